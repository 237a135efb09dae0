/*
 * A capacitor special component on a cable drawing that exposes read-only maximum voltage and
 * capacity taken from its library Capacitor entity. Both values are always shown in the grid and
 * come out null when there is no matching entity. It draws with a capacitor renderable, uses the
 * Capacitor item of the display configuration, and always counts its size as set. A non-positive
 * size is replaced by twice the top rendered thickness.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdCapacitor")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        "RefDes",
        "ShowDrawing",
        "ShowSymbol",
        "PinCount",
        "CavitySize",
        "SpliceSize_VH",
        "AvoidApplyDisplayConfiguration",
        "Supplier",
        "Manufacturer",
        "WeightPerItem",
        "CostPerItem",
        "Temperature",
        "MinimumOrderQuantity",
        "ManufacturingColor",
        "LeadTime",
        "Selectable",
        "LibraryName",
        "ERPNumber"
    })]
    [Common.Persistence.SerializedClass("occccapacitor")]
    public class OccCCapacitor : OccCSpecialComponentBase, IUVPCapacitor
    {
        #region constructors

        public OccCCapacitor()
            : base()
        {
            // Both constructors end in Initialize, so the type tag is set whichever path builds
            // the object.
            Initialize();
        }

        public OccCCapacitor(FlexCableDrawing cableDrawing)
            : base(cableDrawing)
        {
            Initialize();
        }

        private void Initialize()
        {
            _type = OCC_TYPE.cCAPACITOR;
        }

        #endregion constructors

        #region properties

        // This is null when the library entity is not a Capacitor or has no maximum voltage; the
        // same holds for Capacity below.
        [ApiProperty(
            ApiName = "MaximalVoltage",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*",
            PropertyType = "VoltageProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable("pgnMaxVoltage", "pgdMaxVoltage", "pgcGeneral", UnitClass = UNIT_CLASS.VOLTAGE, ReadOnly = true)]
        public ValueHolder MaxVoltage => CapacitorEntity?.MaxVoltage?.ValueHolder;

        [ApiProperty(
            ApiName = nameof(Capacity),
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Capacity/*",
            PropertyType = "CapacitanceProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable("pgnCapacity", "pgdCapacity", "pgcGeneral", UnitClass = UNIT_CLASS.CAPACITY, ReadOnly = true)]
        public ValueHolder Capacity => CapacitorEntity?.Capacity?.ValueHolder;

        public override SpecialComponentTypeOcc SpecialComponentType => SpecialComponentTypeOcc.Capacitor;

        // The as-cast yields null for any other library entity type, which the ?. chains on the
        // properties rely on.
        protected Capacitor CapacitorEntity => GetLibEntity() as Capacitor;

        // This always reports the size as set, so base logic never treats a capacitor as unsized.
        protected override bool IsSizeSet => true;

        #endregion properties

        protected override DecorablePathControlPointSettingItem ExtractDisplayConfigItem(CableDrawingDisplayConfiguration displayConfiguration)
            => displayConfiguration?.Capacitor;

        public override bool ShowProperty(string propertyName)
        {
            // Both capacitor values are always shown, even when they read null; other names fall
            // back to the base rules.
            switch (propertyName)
            {
                case nameof(MaxVoltage):
                    return true;
                case nameof(Capacity):
                    return true;
                default:
                    return base.ShowProperty(propertyName);
            }
        }

        protected override R2DCBaseLinePoint CreateDrawingRenderable()
            => new R2DCCapacitor();

        protected override float RecalculateSizeFromRenderable(float size)
        {
            // For example, size 0 with a top obesity of 1.5 becomes 3; any positive size is
            // returned unchanged.
            if (size <= 0f)
            {
                size = 2f * GetTopRenderedObesity();
            }
            return size;
        }
    }
}
