/*
 * Represents a resistor placed on a cable drawing, whose resistance and power-dissipation values
 * are read from the linked resistor library entity rather than stored on the occurrence. Both
 * constructors run Initialize, so the occurrence type is cRESISTOR however the object is created.
 * The base special-component class gets the resistor-specific pieces through overrides: the
 * display-configuration entry, the renderable to create, the size fallback and which property
 * names to show.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using CODEGEN = QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [CODEGEN.ApiClass(DocumentSelection = CODEGEN.ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdResistor")]
    [CODEGEN.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "RefDes", "ShowDrawing", "ShowSymbol", "PinCount", "CavitySize", "SpliceSize_VH", "AvoidApplyDisplayConfiguration", "Supplier", "Manufacturer", "WeightPerItem", "CostPerItem", "Temperature", "MinimumOrderQuantity", "ManufacturingColor", "LeadTime", "Selectable", "LibraryName", "ERPNumber" })]
    [SerializedClass("occcresistor")]
    public class OccCResistor : OccCSpecialComponentBase, IUVPResistor
    {    
        public OccCResistor()
        {
            // Shared with the other constructor so the type tag is set the same way on both
            // creation paths.
            Initialize();
        }

        public OccCResistor(FlexCableDrawing cableDrawinig) : base(cableDrawinig)
        {
            Initialize();
        }

        private void Initialize()
        {
            _type = OCC_TYPE.cRESISTOR;
        }

        [CODEGEN.ApiProperty(ApiName = "Resistance",
            PropertyType = "ResistanceProperty",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Resistance/*",
            IsReadOnly = true,
            DataRequest = CODEGEN.ApiDataReaderRequest.LibraryData)]
        [Editable("pgnResistance", "pgdResistance", "pgcGeneral", UNIT_CLASS.RESISTANCE, readOnly: false)]
        public ValueHolder Resistance
        {
            get
            {
                // Yields null when the library entity is missing, is not a Resistor, or has no
                // resistance value, so callers must be ready for null.
                return ResistorEntity?.Resistance?.ValueHolder;
            }
        }

        [CODEGEN.ApiProperty(ApiName = "PowerDissipation",
            PropertyType = "PowerProperty",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/PowerDissipation/*",
            IsReadOnly = true,
            DataRequest = CODEGEN.ApiDataReaderRequest.LibraryData)]
        [Editable("pgnPowerDissipation", "pgdPowerDissipation", "pgcGeneral", UNIT_CLASS.POWER, readOnly: false)]
        public ValueHolder PowerDissipation
        {
            get
            {
                // Same null chain as Resistance: no Resistor entity or no power value gives null.
                return ResistorEntity?.PowerDissipation?.ValueHolder;
            }
        }

        public override SpecialComponentTypeOcc SpecialComponentType
        {
            get
            {
                return SpecialComponentTypeOcc.Resistor;
            }
        }

        // Resolved again on every access; the 'as' cast turns a library entity of another type
        // into null instead of throwing.
        protected Resistor ResistorEntity => GetLibEntity() as Resistor;
        // Always true for resistors, whatever size value is currently held.
        protected override bool IsSizeSet => true;

        protected override DecorablePathControlPointSettingItem ExtractDisplayConfigItem(CableDrawingDisplayConfiguration displayConfiguration)
        {
            // Picks the resistor entry of the configuration; a null configuration gives null.
            return displayConfiguration?.Resistor;
        }

        public override bool ShowProperty(string propertyName)
        {
            switch (propertyName)
            {
                // Both library-driven values are always shown for resistors, even where the base
                // class would hide them; every other name is decided by the base.
                case "PowerDissipation":
                    return true;
                case "Resistance":
                    return true;
                default:
                    return base.ShowProperty(propertyName);
            }
        }

        protected override R2DCBaseLinePoint CreateDrawingRenderable()
        {
            // Each call builds a new resistor renderable.
            return new R2DCResistor();
        }

        protected override Single RecalculateSizeFromRenderable(Single size)
        {
            // A size of zero or less counts as unset and falls back to twice the top rendered
            // obesity, e.g. size 0 with obesity 1.5 gives 3; a positive size is returned
            // unchanged.
            if (size <= 0.0)
            {
                size = 2f * GetTopRenderedObesity();
            }

            return size;
        }
    }
}
