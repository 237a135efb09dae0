using System;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib; 


using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib.Styling;
using System.Drawing.Drawing2D;



namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard {
    /// <summary>
    /// Represents a 2D point.
    /// </summary>
    /// <example>
    /// The following code sample creates a new 2D point occurrence,
    /// and sets its properties.
    /// <code language="CSharp">
    /// static void Main() {
    ///   try {
    ///     Document doc = Application.View.ActiveDocument;
    ///     if (doc == null)
    ///       return;
    ///     // create a new point occurrence in active document
    ///     OccNbPoint pt = new OccNbPoint(doc.GridLayer);
    ///     // set a center where point should be placed
    ///     pt.Center_VH = Transform2D.MakeTranslation(10.0f, 20.0f);
    ///     // enlarge the point size
    ///     pt.Size_VH = new Transform2DProperty&lt;LengthProperty&gt;(50.0f);
    ///     // set its color
    ///     pt.LinePattern = new LPattern(net.RGB(255, 0, 0), 10);
    ///   } catch (Exception exc) {
    ///     System.Windows.Forms.MessageBox.Show("Exception: " + exc.Message);
    ///   }
    /// }
    /// </code>
    /// </example>
    [SerializedClass("o2_point")]
    [ApiClass(ApiName = "OccNbPoint", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiClass(ApiName = "OccCdPoint", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration", "Rotation_VH", "Scale_VH", "Width_VH" })]
    [Serializable]
    public class OccNPoint : OccBaseNailEntity {

        #region Properties

        /// <summary>
        /// Center of the point.
        /// </summary>
        /// <remarks>
        /// This property allows getting or setting values in the following
        /// units: <see cref="UNIT_CLASS.LENGTH"/>.
        /// </remarks>
        public ValueHolderList Center_VH {
            // The center reads as null when the renderable is missing or is not an R2DPoint.
            // Unlike the other position properties it carries no editor or scripting attribute
            // here.
            get {
                R2DPoint pt = GetRenderable() as R2DPoint;
                return ((null != pt) ? pt.Center_VH : null);
            }
            // The center is set on the R2DPoint only. With no point renderable the value is
            // discarded.
            set {
                R2DPoint pt = GetRenderable() as R2DPoint;
                if (null != pt)
                    pt.Center_VH = value;
            }
        }


        /// <summary>
        /// Size of the point.
        /// </summary>
        /// <remarks>
        /// This property allows getting or setting values in the following
        /// units: <see cref="UNIT_CLASS.LENGTH"/>.
        /// </remarks>
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAdvanced")]
        [ApiProperty(ApiName="Size", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name='Properties']/Size/*", PropertyType = "DecimalProperty", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]  
        public float Size_VH {
            // A missing point reads as size 0f, which looks the same as a real zero size.
            get {
                R2DPoint pt = GetRenderable() as R2DPoint;
                return ((null != pt) ? pt.Size_VH : 0f);
            }
            // The size is passed as-is, with no check for negative or zero values.
            set {
                R2DPoint pt = GetRenderable() as R2DPoint;
                if (null != pt)
                    pt.Size_VH = value;
            }
        }

        /// <summary>
        /// See <see cref="QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailEntity.Rotation_VH"/>.
        /// </summary>
        public override ValueHolder Rotation_VH {
            // This override adds no behaviour. It behaves exactly as the base member, which the
            // class attribute lists as ignored for this type.
            get {
                return base.Rotation_VH;
            }
            set {
                base.Rotation_VH = value;
            }
        }

        /// <summary>
        /// See <see cref="QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailEntity.Scale_VH"/>.
        /// </summary>
        public override ValueHolder Scale_VH {
            // This override adds no behaviour. It only defers to the base scale, which is also in
            // the ignored list.
            get {
                return base.Scale_VH;
            }
            set {
                base.Scale_VH = value;
            }
        }

        /// <summary>
        /// See <see cref="QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailEntity.Width_VH"/>.
        /// </summary>
        public override ValueHolder Width_VH {
            // This override adds no behaviour. It only defers to the base width, which is also in
            // the ignored list.
            get {
                return base.Width_VH;
            }
            set {
                base.Width_VH = value;
            }
        }

        /// <summary>
        /// See <see cref="QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailEntity.LinePattern"/>.
        /// </summary>
        public override LPattern LinePattern {
            // This override adds no behaviour. The line pattern is the colour a point is drawn
            // with, as in the example.
            get {
                return base.LinePattern;
            }
            set {
                base.LinePattern = value;
            }
        }        

        #endregion

        #region Object Creation/Deletion

        /// <summary>
        /// Constructor used by the serialization manager. Do not use!
        /// </summary>
        public OccNPoint()
            : base() {
        }

        /// <summary>
        /// Creates a new 2D point occurrence in a selected container.
        /// </summary>
        /// <param name="nailboard">Drawing to create the point in.</param>
        public OccNPoint(Flex2DDrawing nailboard)
            : base(nailboard) {
            // Only this constructor sets the point type tag.
            _type = OCC_TYPE.nPOINT;
        }

        #endregion


        #region Overridden Properties and Functions

        /// <summary>
        /// Description in <see cref="QUADATO.Harness.ProjectCore.OccurrenceBase.MayCauseOverlap"/>.
        /// </summary>
        protected override RelationAction GetRelAction(RelationAction origRelAct) {
            // The same rule as the other elements: ReplaceOnPosition narrows to
            // RemoveOutsideFromSelection, and all else becomes RemoveOverlappedFromSelection.
            // DisabledScale is not overridden here, so the point keeps the base behaviour.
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
