using System;
using System.Collections.Generic;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard {
    /// <summary>
    /// Represents a 2D polyline oocurrence with mulitple points.
    /// </summary>
    /// <example>
    /// The following code sample creates a new 2D polyline occurrence
    /// with three points, and sets its properties.
    /// <code language="CSharp">
    /// static void Main() {
    ///   try {
    ///     Document doc = Application.View.ActiveDocument;
    ///     if (doc == null)
    ///       return;
    ///     // create a new triangle occurrence in active document
    ///     OccNbPolyline triangle = new OccNbPolyline(doc.GridLayer);
    ///     // prepare three triangle corner points
    ///     PointF p1 = new PointF(10.0f, 30.0f);
    ///     PointF p2 = new PointF(40.0f, 50.0f);
    ///     PointF p3 = new PointF(70.0f, 10.0f);
    ///     // set triangle point positions
    ///     triangle.AddPoint(Transform2D.MakeTranslation(p1.X, p1.Y));
    ///     triangle.AddPoint(Transform2D.MakeTranslation(p2.X, p2.Y));
    ///     triangle.AddPoint(Transform2D.MakeTranslation(p3.X, p3.Y));
    ///     // add the first point again - create an arrowhead at the end of the polyline
    ///     triangle.AddPoint(Transform2D.MakeTranslation(p1.X, p1.Y));
    ///     triangle.IsClosed = false;
    ///     // set the line width and color
    ///     triangle.Width_VH = 2.0f;
    ///     triangle.LinePattern = new LPattern(net.RGB(255, 0, 0));
    ///   } catch (Exception exc) {
    ///     System.Windows.Forms.MessageBox.Show("Exception: " + exc.Message);
    ///   }
    /// }
    /// </code>
    /// </example>
    [SerializedClass("o2_pline")]
    [ApiClass(ApiName = "OccNbPolyline", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiClass(ApiName = "OccCdPolyline", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration" })]
    [Serializable]
    public class OccNPolyline : OccBaseNailEntity, IMultiplePoints2DObject {
        
        #region Properties

        /// <summary>
        /// Lists of points' positions composing this polyline (in the drawing ACS).
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.Point2ListEditorNB", Name = "pgnPoints", Description = "pgdPoints", Category = "pgcAdvanced", Options = EditableOptions.IncludeSubProperties)]
        [ApiProperty(ApiName = "PointsPositions", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PointsPositions/*", PropertyType = "List<Transform2DProperty<LengthProperty>>", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]
        [ForceRefresh]   
        public ValueHolderListList Points_VH {
            // The point list reads as null when the renderable is missing or is not an
            // R2DPolyline.
            get {
                R2DPolyline polyline = GetRenderable() as R2DPolyline;
                return ((null != polyline) ? polyline.Points_VH : null);
            }
            // The list is forwarded only to an R2DPolyline. With any other renderable it is
            // discarded.
            set {
                R2DPolyline polyline = GetRenderable() as R2DPolyline;
                if (null != polyline)
                    polyline.Points_VH = value;
            }
        }

        #endregion

        #region Object Creation/Deletion

        /// <summary>
        /// Constructor used by the serialization manager. Do not use!
        /// </summary>
        public OccNPolyline()
            : base() {
        }

        /// <summary>
        /// Creates a new 2D polyline occurrence in a selected container.
        /// </summary>
        /// <param name="drawing">Drawing to create the poduct in.</param>
        public OccNPolyline(Flex2DDrawing drawing) :
            base(drawing) {
            // Only this constructor sets the polyline type tag.
            _type = OCC_TYPE.nPOLYLINE;
        }

        #endregion

        #region Overridden Properties and Functions

        /// <summary>
        /// See <see cref="QUADATO.Harness.ProjectCore.OccurrenceBase.DisabledScale"/>.
        /// </summary>
        protected override bool DisabledScale {
            // Returning false keeps scaling enabled for polylines.
            get { return false; }
        }

        /// <summary>
        /// Calculate RelationAction for polyline, because polyline has pefectly defined size and position.
        /// But Because polyline is generated again evry time document is load we have to change the relaction
	    /// so as to avoid eliminiting overlaped entity
	    /// </summary>
        protected override RelationAction GetRelAction(RelationAction origRelAct) {
            // The same remapping as polygon and line: ReplaceOnPosition becomes
            // RemoveOutsideFromSelection, and any other action becomes
            // RemoveOverlappedFromSelection.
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
