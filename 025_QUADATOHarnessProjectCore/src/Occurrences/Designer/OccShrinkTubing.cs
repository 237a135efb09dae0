using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    ///     The shrink tubing occurrence.
    /// </summary>
    [ApiClass(ApiName = "OccWsShrinkTubing", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
    [ApiClass(ApiName = "OccWdShrinkTubing", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "InBom", "P8Exportable", "Length_VH", "Supplier", "Manufacturer" })]
    [SerializedClass("o3_shrinktub")]
    public class OccShrinkTubing : OccSurfaceProtectionBase, IOccShrinkTubing, IUVPDOccShrinkTubing
    {
        /// <summary>
        ///     The ratio between the free and shrinked pipe.
        /// </summary>
        [Serialized("_lc")] protected ValueHolder _lengthCorrection;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OccShrinkTubing" /> class.
        /// </summary>
        public OccShrinkTubing()
        {
            // The parameterless constructor is the deserialization path; material and pattern come
            // from the stored ids.
            this._type = OCC_TYPE.wSHRINK_TUBING;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="OccShrinkTubing" /> class.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        public OccShrinkTubing(FlexBaseOrganizer workspace)
            : this(workspace, string.Empty, 0)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="OccShrinkTubing" /> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="libID">The lib unique identifier.</param>
        /// <param name="libVersion">The lib version.</param>
        public OccShrinkTubing(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            // Type tag set after base initialization, as in the other sleeve types.
            this._type = OCC_TYPE.wSHRINK_TUBING;
        }

        /// <summary>
        ///     Gets the diameter.
        /// </summary>
        /// <value>The diameter.</value>
        [ApiProperty(ApiName = "Diameter", PropertyType = "LengthProperty", IsReadOnly = true)]
        [DocumentationInclude(ApiName = "Diameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Diameter/*")]
        [ApiDataReadable]
        [Editable(Name = "pgnBeforeShrink", Description = "pgdBeforeShrink", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder BeforeShrink
        {
            get { return this.GetLibEntityShrinkTube().BeforeShrink.ValueHolder; }
        }

        /// <summary>
        ///     Gets the shrink diameter.
        /// </summary>
        /// <value>The shrink diameter.</value>
        [ApiProperty(ApiName = "ShrinkDiameter", PropertyType = "LengthProperty", IsReadOnly = true)]
        [DocumentationInclude(ApiName = "ShrinkDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ShrinkDiameter/*")]
        [ApiDataReadable]
        [Editable(Name = "pgnShrinkDiameter", Description = "pgdShrinkDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder ShrinkDiameter
        {
            get { return this.GetLibEntityShrinkTube().ShrinkDiameter.ValueHolder; }
        }

        /// <summary>
        ///     Gets or sets the length correction.
        /// </summary>
        /// <value>The length correction.</value>
        [ApiProperty(ApiName = "LengthCorrection", PropertyType = "PercentProperty")]
        [DocumentationInclude(ApiName = "LengthCorrection", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LengthCorrection/*")]
        [ApiDataReadable]
        [Editable(Name = "pgnLengthCorrection", Description = "pgdLengthCorrection", Category = "pgcGeneral", UnitClass = UNIT_CLASS.PERCENT)]
        [ForceRefresh]
        public ValueHolder LengthCorrection
        {
            get
            {
                if (this._lengthCorrection == null)
                {
                    // Cloned from the library on first access, so later edits stay local to this
                    // occurrence and are serialized under "_lc".
                    this._lengthCorrection = this.GetLibEntityShrinkTube().LengthCorrection.ValueHolder.Clone();
                }

                return this._lengthCorrection;
            }
            set
            {
                // Values outside -100..100 are silently ignored, keeping the previous correction,
                // unlike the fill ratio, which is clamped.
                if (value.NumVal >= -100.0 && value.NumVal <= 100.0)
                {
                    this._lengthCorrection = value;
                    this.SetDocumentDirty();
                    this.ResetTreeViewName();
                }
            }
        }

        /// <summary>
        /// Gets the length correction.
        /// </summary>
        /// <returns>System.Double.</returns>
        public double GetLengthCorrection() => this.Length*(this.LengthCorrection.NumVal/100.0);

        /// <summary>
        ///     Gets the lib entity shrink tube.
        /// </summary>
        /// <returns>ShrinkTubing.</returns>
        private ShrinkTubing GetLibEntityShrinkTube() => this.GetLibEntity() as ShrinkTubing;
    }
}
