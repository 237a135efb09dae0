/*
 * Represents a light component on a cable drawing. It marks the occurrence as a light and takes
 * its display settings from the Lights item of the cable drawing display configuration. Rated
 * current and power consumption are read from the library Light entity behind the occurrence, and
 * it is drawn with an R2DCLight renderable. The sizing hooks of the base class are answered here:
 * the size always counts as set, and a non-positive renderable size is replaced by a width derived
 * from the top control path.
 */
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing | ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdLight")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "RefDes", "ShowDrawing", "ShowSymbol", "PinCount", "CavitySize", "SpliceSize_VH", "AvoidApplyDisplayConfiguration", "Supplier", "Manufacturer", "WeightPerItem", "CostPerItem", "Temperature", "MinimumOrderQuantity", "ManufacturingColor", "LeadTime", "Selectable", "LibraryName", "ERPNumber" })]
    [SerializedClass("occclight")]
    public class OccCLight : OccCSpecialComponentBase, IUVPLight
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public OccCLight()
        {
            // Both constructors end in the same Initialize call, so an occurrence made either way
            // reports the light type.
            Initialize();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OccCLight(FlexCableDrawing cableDrawing)
            : base(cableDrawing)
        {
            Initialize();
        }

        /// <summary>
        ///  Initiadization of class in other method is necessary because of inheritance
        /// </summary>
        private void Initialize()
        {
            // The occurrence type is fixed here and not passed to the base constructor, so it is
            // assigned after the base construction has run.
            _type = OCC_TYPE.cLIGHT;
                
        }
        #endregion

        #region Methods

        protected override DecorablePathControlPointSettingItem ExtractDisplayConfigItem(DisplayConfigurations.CableDrawing.CableDrawingDisplayConfiguration displayConfiguration)
        {
            // A null display configuration yields null instead of throwing, so the caller sees no
            // Lights setting item.
            return displayConfiguration?.Lights;
        }

        public override bool ShowProperty(string propertyName)
        {
            // Only these two electrical properties are forced visible; every other name, including
            // the ones listed in the ApiIgnoreProperties attribute, is decided by the base class.
            switch (propertyName)
            {
                case "PowerConsumption":
                case "RatedCurrent":
                    return true;
                default:
                    return base.ShowProperty(propertyName);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets value which represents light nominal current [A]
        /// </summary>
        [ApiProperty(ApiName = "RatedCurrent",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/RatedCurrent/*",
            PropertyType = "CurrentProperty", IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable("pgnRatedCurrent", "pgdRatedCurrent", "pgcGeneral", UNIT_CLASS.CURRENT, readOnly: true)]
        public ValueHolder RatedCurrent
        {
            get
            {
                // Returns null when the occurrence has no Light library entity or the entity has
                // no rated current, so a caller or property grid must accept a null holder.
                return LightEntity?.RatedCurrent?.ValueHolder;
            }
        }

        /// <summary>
        /// Gets Power Consumption Value of light.
        /// </summary>
        [ApiProperty(ApiName = "PowerConsumption",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/PowerConsumption/*",
            PropertyType = "PowerProperty", IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable("pgnConsumption", "pgdConsumption", "pgcGeneral", UNIT_CLASS.POWER, readOnly: true)]
        public ValueHolder PowerConsumption
        {
            get
            {
                // Returns null, as RatedCurrent does, when the Light entity or its consumption
                // value is missing.
                return LightEntity?.Consumption?.ValueHolder;
            }

        }
        // Tells code that works through the special-component base which kind of component this
        // occurrence is.
        public override SpecialComponentTypeOcc SpecialComponentType => SpecialComponentTypeOcc.Light;
        #endregion

        #region IUVPLight implementation

        /// <summary>
        /// Gets value from the library
        /// </summary>
        protected Light LightEntity => GetLibEntity() as Light;

        #endregion //IUVPLight implementation
        #region IDrawable implementation

        /// <summary>
        /// Obtain the true if the size is set, otherwise false (when the size is NaN).
        /// </summary>
        protected override bool IsSizeSet => true;

        /// <summary>
        /// In this derived class the R2DCLight renderable is returned
        /// </summary>
        protected override R2DCBaseLinePoint CreateDrawingRenderable()
        {
            // Called by the base GetDrawingRenderable, which then copies colour, line width,
            // pattern, obesity, visibility and size onto this instance.
            return new R2DCLight();
        }

        protected override float RecalculateSizeFromRenderable(float size)
        {
            // A zero or negative size is treated as unusable and replaced by twice the top
            // rendered obesity. For example, with obesity 0.003 a size of 0 becomes 0.006, while a
            // size of 0.01 is returned unchanged.
            if (size <= 0.0f)
            {
                size = 2 * GetTopRenderedObesity();
            }

            return size;
        }
        #endregion

    }
}
