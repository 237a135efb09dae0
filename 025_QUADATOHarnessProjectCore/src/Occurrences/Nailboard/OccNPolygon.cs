using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard {
    /// <summary>
    /// Represents a 2D polygon with multiple points.
    /// </summary>
    /// <example>
    /// The following code sample creates a new 2D polygon occurrence
    /// with three points, and sets its properties.
    /// <code language="CSharp">
    /// static void Main() {
    ///   try {
    ///     Document doc = Application.View.ActiveDocument;
    ///     if (doc == null)
    ///       return;
    ///     // create a new triangle occurrence in active document
    ///     OccNbPolygon triangle = new OccNbPolygon(doc.GridLayer);
    ///     // prepare three triangle corner points
    ///     System.Drawing.PointF p1 = new System.Drawing.PointF(10.0f, 30.0f);
    ///     System.Drawing.PointF p2 = new System.Drawing.PointF(40.0f, 50.0f);
    ///     System.Drawing.PointF p3 = new System.Drawing.PointF(70.0f, 10.0f);
    ///     // set triangle point positions
    ///     triangle.AddPoint(new Transform2DProperty&lt;LengthProperty&gt;(Transform2D.MakeTranslation(p1.X, p1.Y)));
    ///     triangle.AddPoint(new Transform2DProperty&lt;LengthProperty&gt;(Transform2D.MakeTranslation(p2.X, p2.Y)));
    ///     triangle.AddPoint(new Transform2DProperty&lt;LengthProperty&gt;(Transform2D.MakeTranslation(p3.X, p3.Y)));
    ///     // close the polygon
    ///     triangle.IsClosed = true;
    ///   } catch (Exception exc) {
    ///     MessageBox.Show("Exception: " + exc.Message);
    ///   }
    /// }
    /// </code>
    /// </example>
    [SerializedClass("o2_polygon")]
    [ApiClass(ApiName = "OccNbPolygon", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiClass(ApiName = "OccCdPolygon", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration" })]
    [Serializable]
  public class OccNPolygon : OccBaseNailEntity, IFillable, IMultiplePoints2DObject {

        #region Properties

        /// <summary>
        /// Lists of points' positions composing this polygon (in the drawing ACS).
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.Point2ListEditorNB", Name = "pgnPoints", Description = "pgdPoints", Category = "pgcAdvanced", Options = EditableOptions.IncludeSubProperties)]
        [ApiProperty(ApiName = "PointsPositions", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PointsPositions/*", PropertyType = "List<Transform2DProperty<LengthProperty>>", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]
        [ForceRefresh]  
        public ValueHolderListList Points_VH {
            // The whole point list reads as null when the renderable is missing or is not an
            // R2DPolygon. Treat null apart from an empty polygon.
            get {
                R2DPolygon polygon = GetRenderable() as R2DPolygon;
                return ((null != polygon) ? polygon.Points_VH : null);
            }
            // The list is replaced as a whole on the R2DPolygon. With no polygon the assignment is
            // lost.
            set {
                R2DPolygon polygon = GetRenderable() as R2DPolygon;
                if (null != polygon)
                    polygon.Points_VH = value;
            }
        }

        /// <summary>
        /// See <see cref="IFillable"/>.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FillEditor", Name = "pgnFill", Description = "pgdFill", Category = "pgcAppearance")]
        [ApiProperty(ApiName = "Filling", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Filling/*", PropertyType = "ApiFilling", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]    
        public FlexFill FillUI {
            // The cast reads the Fill declared on BaseTransform2DFilledRenderable, so a same-named
            // member hidden on R2DPolygon is bypassed. With no polygon the result is
            // FlexFill.Default, never null.
            get {
                R2DPolygon polygon = GetRenderable() as R2DPolygon;
                return ((null != polygon) ? ((BaseTransform2DFilledRenderable)polygon).Fill : FlexFill.Default);
            }
            // The fill is written through the base type as well, so reads and writes use the same
            // member. Without a polygon the fill is dropped.
            set {
                R2DPolygon polygon = GetRenderable() as R2DPolygon;
                if (null != polygon)
                    ((BaseTransform2DFilledRenderable)polygon).Fill = value;
            }
        }


        #endregion

        #region Object Creation/Deletion

        /// <summary>
        /// Constructor used by the serialization manager. Do not use!
        /// </summary>
        public OccNPolygon()
            : base() {
        }

        /// <summary>
        /// Creates a new 2D polygon occurrence in a selected container.
        /// </summary>
        /// <param name="drawing">Drawing to create the poduct in.</param>
        public OccNPolygon(Flex2DDrawing drawing) :
            base(drawing) {
            // Only this constructor sets the polygon type tag. Serialized polygons get it on load.
            _type = OCC_TYPE.nPOLYGON;
        }

        #endregion

        #region Overridden Properties and Functions

        /// <summary>
        /// See <see cref="QUADATO.Harness.ProjectCore.OccurrenceBase.DisabledScale"/>.
        /// </summary>
        protected override bool DisabledScale {
            // Returning false keeps scaling enabled for polygons.
            get { return false; }
        }


        /// <summary>
        /// Calculate RelationAction for polygon, because polygon has pefectly defined size and position.
        /// But Because polygon is generated again evry time document is load we have to change the relaction,
	    /// to avoid eliminiting overlaped entity
	    /// </summary>
        protected override RelationAction GetRelAction(RelationAction origRelAct) {
            // ReplaceOnPosition becomes RemoveOutsideFromSelection. Everything else becomes
            // RemoveOverlappedFromSelection, so a polygon rebuilt on load is not removed as an
            // overlap.
            switch (origRelAct) {
                case RelationAction.ReplaceOnPosition:
                    return RelationAction.RemoveOutsideFromSelection;
                default:
                    return RelationAction.RemoveOverlappedFromSelection;
            }
        }

        #endregion
       
    
    }
}
