using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using System;


namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence of a cable tie
    /// </summary>
    [Serializable, SerializedClass("o3_tieEC"), ApiClass(ApiName = "OccWsCableTieAccessory",  DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer), ApiClass(ApiName = "OccWdCableTieAccessory", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
    public class OccTieEC : BaseEncapsulatedOcc
    {
        /// <summary>
        /// constructor
        /// </summary>
        public OccTieEC() : this(null) { }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="organizer">organizer</param>
        public OccTieEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccTieEC"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="libID">The lib identifier.</param>
        /// <param name="libVersion">The lib version.</param>
        public OccTieEC(FlexBaseOrganizer organizer, String libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
			// Set after the base constructor, which assigns the generic "other" type.
			_type = OCC_TYPE.wTIE;
        }

        #region Properties

        /// <summary>
        /// Cable tie library entity.
        /// </summary>
        protected Tie LibEntityTie
        {
            get
            {
                return this.GetLibEntity() as Tie;
            }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        [ApiProperty(ApiName = "Width", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Size/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
        [Editable(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral", ReadOnly = true, UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder Width_VH
        {
            get
            {
                // Width, colour and maximum diameter all come from the library Tie and throw when
                // that entity is missing or of another type.
                return this.LibEntityTie.Width.ValueHolder;
            }
        }

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*", PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral", ReadOnly = true)]
        public virtual FlexColor Color
        {
            get
            {
                return this.LibEntityTie.Color;
            }
        }

        /// <summary>
        /// Gets the maximum diameter.
        /// </summary>
        /// <value>
        /// The maximum diameter.
        /// </value>
        [ApiProperty(ApiName = "MaximalDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaximalDiameter/*",  PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
        [Editable(Name = "pgnMaxDiameter", Description = "pgdMaxDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder MaxDiameter_VH
        {
            get
            {
                return this.LibEntityTie.MaxBundleDiameter.ValueHolder;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// A cable tie only shows its cost and weight but not the price/weight per lenght unit
        /// </summary>
        /// <param name="name">the property name</param>
        /// <returns>true is to be shown</returns>
        public override bool ShowProperty(string name)
        {
            // A tie is counted per piece, so the per-length-unit cost and weight are hidden.
            if (name == "CostPerItem") return true;
            if (name == "WeightPerItem") return true;
            if (name == "CostPerUnit") return false;
            if (name == "WeightPerUnit") return false;
            return base.ShowProperty(name);
        }

        #endregion
    }
}
