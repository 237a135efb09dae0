using System;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Primitives;


namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard {
    /// <summary>
    /// Represents a 2D line.
    /// </summary>
    /// <example>
    /// The following code sample creates a new 2D line occurrence,
    /// and sets its properties.
    /// <code language="CSharp">
    /// static void Main() {
    ///   try {
    ///     Document doc = Application.View.ActiveDocument;
    ///     if (doc == null)
    ///       return;
    ///     // create a new line occurrence in active document
    ///     OccNbLine line = new OccNbLine(doc.GridLayer);
    ///     // set two line end points - a diagonal
    ///     line.StartingPointPosition = new Transform2DProperty&lt;LengthProperty&gt;(new System.Drawing.PointF(10.0f, 30.0f));
    ///     line.EndPointPosition = new Transform2DProperty&lt;LengthProperty&gt;(new System.Drawing.PointF(40.0f, 50.0f));
    ///   } catch (Exception exc) {
    ///     System.Windows.Forms.MessageBox.Show("Exception: " + exc.Message);
    ///   }
    /// }
    /// </code>
    /// </example>
    [SerializedClass("o2_line")]
    [ApiClass(ApiName = "OccNbLine", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiClass(ApiName = "OccCdLine", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration" })]
    [Serializable]
  public class OccNLine : OccBaseNailEntity {

        #region Properties

        /// <summary>
        /// Position of starting point of the line.
        /// </summary>
        /// <remarks>
        /// This property allows getting or setting values in the following
        /// units: <see cref="UNIT_CLASS.LENGTH"/>.
        /// </remarks>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnStartPoint", Description = "pgdStartPoint", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.IncludeSubProperties)]
        [ApiProperty(ApiName = "StartingPointPosition", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/StartingPointPosition/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]  
        [ForceRefresh]                
        public ValueHolderList StartPoint_VH {
            // The start point reads as null when the renderable is missing or is not an R2DLine.
            get {
                R2DLine line = GetRenderable() as R2DLine;
                return ((null != line) ? line.StartPoint_VH : null);
            }
            // Without an R2DLine the start point is dropped and not kept for later.
            set {
                R2DLine line = GetRenderable() as R2DLine;
                if (null != line)
                    line.StartPoint_VH = value;
            }
        }

        /// <summary>
        /// Position of end point of the line.
        /// </summary>
        /// <remarks>
        /// This property allows getting or setting values in the following
        /// units: <see cref="UNIT_CLASS.LENGTH"/>.
        /// </remarks>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnEndPoint", Description = "pgdEndPoint", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.IncludeSubProperties)]
        [ApiProperty(ApiName = "EndPointPosition", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/EndPointPosition/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.ReadOnly)]  
        [ForceRefresh]                
        public ValueHolderList EndPoint_VH {
            // The end point reads as null under the same conditions as the start point.
            get {
                R2DLine line = GetRenderable() as R2DLine;
                return ((null != line) ? line.EndPoint_VH : null);
            }
            // The end point is forwarded only to an R2DLine. The two ends are set separately, with
            // no check that they differ.
            set {
                R2DLine line = GetRenderable() as R2DLine;
                if (null != line)
                    line.EndPoint_VH = value;
            }
        }

        #endregion

        #region Object Creation/Deletion

        /// <summary>
        /// Constructor used by the serialization manager. Do not use!
        /// </summary>
        public OccNLine()
            : base() {
        }

        /// <summary>
        /// Creates a new 2D line occurrence in a selected container.
        /// </summary>
        /// <param name="drawing">Drawing to create the line in.</param>
        public OccNLine(Flex2DDrawing drawing) :
            base(drawing) {
            // Only this constructor assigns the line type tag. Objects from the serialization
            // constructor get it from the saved document.
            _type = OCC_TYPE.nLINE;
        }

        #endregion

        #region Overridden Properties and Functions

        /// <summary>
        /// See <see cref="QUADATO.Harness.ProjectCore.OccurrenceBase.DisabledScale"/>.
        /// </summary>
        protected override bool DisabledScale {
            // Returning false keeps scaling enabled for lines.
            get { return false; }
        }

        /// <summary>
        /// Calculate RelationAction for line, because line has pefectly defined size and position.
        /// But Because line is generated again evry time document is load we have to change the relaction,
	    /// to avoid eliminiting overlaped entity
	    /// </summary>
        protected override RelationAction GetRelAction(RelationAction origRelAct) {
            // The same remapping as the other drawing elements: ReplaceOnPosition becomes
            // RemoveOutsideFromSelection, and anything else becomes RemoveOverlappedFromSelection,
            // whatever was asked.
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
