/*
 * Models a cavity seal as an attached-part occurrence. Both constructors set the cavity-seal type
 * tag. CavitySize and DiameterInterval are read-only values taken from the library CavitySeal
 * entity, and each falls back to a zero length when that entity cannot be resolved. The static
 * CanAddCavitySeal decides whether a pin may receive a seal. It requires a connected pin, which is
 * the opposite of the cavity-plug rule.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.PlatformCore;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsCavitySeal")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdCavitySeal")]
    [SerializedClass("o3_seal")]
    public class OccCavitySeal : OccAttachedPart, IOccCavitySeal, IUVPDOccCavitySeal
    {
        public OccCavitySeal()
        {
            // Setting the tag in both constructors keeps the type consistent however the object is
            // created.
            _type = OCC_TYPE.wCAVITY_SEAL;
        }

        public OccCavitySeal(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            _type = OCC_TYPE.wCAVITY_SEAL;
        }

        [EditableAttribute(Name = "pgnCavitySize", Description = "pgdCavitySize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(
            ApiName = "CavitySize",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CavitySize/*",
            PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder CavitySize
        {
            get
            {
                var cs = GetLibEntity() as CavitySeal;
                // Falls back to 0.0 in the current length unit when GetLibEntity is not a
                // CavitySeal.
                return cs != null ? cs.Cavity_size.ValueHolder : new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        [EditableAttribute(Name = "pgnDiameter", Description = "pgdDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(
            ApiName = "Diameter",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Diameter/*",
            PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder DiameterInterval
        {
            get
            {
                CavitySeal dc = GetLibEntity() as CavitySeal;
                // This is exposed to the API as "Diameter" but reads the entity's Diameters value.
                // It uses the same zero-length fallback as CavitySize.
                return dc != null ? dc.Diameters.ValueHolder : new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        public static bool CanAddCavitySeal(IOccPin pin)
        {
            // Allowed only for a non-null, connected pin that has no seal yet. For example, an
            // unconnected pin is refused here but may take a plug instead.
            return pin != null && pin.GetCavitySeal() == null && pin.Connected;
        }
    }
}
