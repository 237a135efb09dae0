#region

using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;

#endregion

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    ///     The flexible tubing occurrence.
    /// </summary>
    [Serializable]
    [ApiClass(ApiName = "OccWsFlexibleTubing", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
    [ApiClass(ApiName = "OccWdFlexibleTubing", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "InBom", "P8Exportable", "Length_VH", "Supplier", "Manufacturer" })]
    [SerializedClass("o3_flextube")]
    public class OccFlexTubing : OccSurfaceProtectionBase, IUVPDOccFlexTubing
    {
        /// <summary>
        ///     The max fill ratio
        /// </summary>
        [Serialized("fillrat")] protected ValueHolder _maxFillRatio;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OccFlexTubing" /> class.
        /// </summary>
        public OccFlexTubing() => this._type = OCC_TYPE.wFLEXTUBING;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OccFlexTubing" /> class.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        public OccFlexTubing(FlexBaseOrganizer workspace)
            : this(workspace, string.Empty, 0)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="OccFlexTubing" /> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="libID">The lib unique identifier.</param>
        /// <param name="libVersion">The lib version.</param>
        public OccFlexTubing(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            // Set after the base constructor, so base setup runs before the flexible-tubing type
            // tag is set.
            this._type = OCC_TYPE.wFLEXTUBING;
        }

        /// <summary>
        ///     Gets the outer diameter.
        /// </summary>
        /// <value>The outer diameter.</value>
        [ApiProperty(ApiName = "OutsideDiameter", PropertyType = "LengthProperty", IsReadOnly = true)]
        [DocumentationInclude(ApiName = "OutsideDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*")]
        [ApiDataReadable]
        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder OutsideDiameter_VH => this.OuterDiameter.ValueHolder;

        /// <summary>
        ///     Gets the inner diameter.
        /// </summary>
        /// <value>The inner diameter.</value>
        [ApiProperty(ApiName = "InsideDiameter", PropertyType = "LengthProperty", IsReadOnly = true)]
        [DocumentationInclude(ApiName = "InsideDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/InsideDiameter/*")]
        [ApiDataReadable]
        [Editable(Name = "pgnInnerDiameter", Description = "pgdInnerDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder InnerDiameter_VH => this.InnerDiameter.ValueHolder;

        /// <summary>
        ///     Gets the bending radius.
        /// </summary>
        /// <value>The bending radius.</value>
        [ApiProperty(ApiName = "MinBendingRadiusFactor", PropertyType = "DecimalProperty", IsReadOnly = true)]
        [DocumentationInclude(ApiName = "MinBendingRadiusFactor", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MinBendingRadiusFactor/*")]
        [ApiDataReadable]
        [Editable(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder MinBendRadius_VH => this.MinBendRadius.ValueHolder;

        /// <summary>
        ///     Gets the fill ratio.
        /// </summary>
        /// <value>The fill ratio.</value>
        [ApiProperty(ApiName = "FillRatio", IsReadOnly = false, PropertyType = "PercentProperty")]
        [DocumentationInclude(ApiName = "FillRatio", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FillRatio/*")]
        [ApiDataReadable]
        [Editable(Name = "pgnFillRatioMax", Description = "pgdFillRatioMax", Category = "pgcGeneral", UnitClass = UNIT_CLASS.PERCENT)]
        [ForceRefresh]
        public ValueHolder FillRatioMax_VH
        {
            get
            {
                // Lazily copies the library fill ratio; until first read or write the occurrence
                // follows no value of its own, and afterwards the copy is serialized under
                // "fillrat".
                if (this._maxFillRatio == null)
                {
                    // The library value is cloned so edits here never change the shared library
                    // entity.
                    this._maxFillRatio = this.LibEntity.FillRatio.ValueHolder.Clone();
                }
                return this._maxFillRatio;
            }
            set
            {
                // Out-of-range input is clamped rather than rejected: 120 becomes 100 and -5
                // becomes 0. The passed holder itself is modified and kept.
                if (value.NumVal > 100.0)
                {
                    value.NumVal = 100.0;
                }
                if (value.NumVal < 0.0)
                {
                    value.NumVal = 0.0;
                }
                this._maxFillRatio = value;
                // The document is marked dirty and the tree name reset because the tree label may
                // show the fill ratio.
                this.SetDocumentDirty();
                this.ResetTreeViewName();
            }
        }

        /// <summary>
        ///     Gets the inner diameter.
        /// </summary>
        /// <value>The inner diameter.</value>
        public Property InnerDiameter => this.LibEntity.InnerDiameter;

        /// <summary>
        ///     Gets the outer diameter.
        /// </summary>
        /// <value>The outer diameter.</value>
        public Property OuterDiameter => this.LibEntity.OuterDiameter;

        /// <summary>
        ///     Gets the minimum bend radius.
        /// </summary>
        /// <value>The minimum bend radius.</value>
        public Property MinBendRadius => this.LibEntity.BendRadius;

        /// <summary>
        ///     Gets the library entity.
        /// </summary>
        private FlexTubing LibEntity => this.GetLibEntity() as FlexTubing;
    }
}
