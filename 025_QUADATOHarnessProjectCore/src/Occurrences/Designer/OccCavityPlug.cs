/*
 * Models a cavity plug as an attached-part occurrence. Both constructors stamp the cavity-plug
 * type tag. CavitySize reads its value from the library CavityPlug entity. GetPin walks the
 * organizer's master relations to find the pin that carries the plug. CanAddCavityPlug is the
 * static gate that is checked before a plug is placed on a pin.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.PlatformCore;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsCavityPlug")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdCavityPlug")]
    [SerializedClass("o3_plug")]
    public class OccCavityPlug : OccAttachedPart, IOccCavityPlug, IUVPDOccCavityPlug
    {

        public OccCavityPlug()
        {
            // _type is set in both constructors, so the instance carries the cavity-plug tag
            // whichever constructor builds it.
            _type = OCC_TYPE.wCAVITY_PLUG;
        }

        public OccCavityPlug(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            _type = OCC_TYPE.wCAVITY_PLUG;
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
                var cp = GetLibEntity() as CavityPlug;
                // If the library entity is missing or is not a CavityPlug, this returns 0.0 in the
                // current settings' length unit instead of null, so callers always get a value.
                return cp != null ? cp.Cavity_size.ValueHolder : new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        public IOccPin GetPin()
        {
            // Returns null when _organizer is null, and the cast gives null if the first master is
            // not an IOccPin.
            return _organizer?.GetMasterOccsFirstIs<IOccPin>(this) as IOccPin;
        }

        public static bool CanAddCavityPlug(IOccPin pin)
        {
            // A plug goes only on a non-null pin that has no plug yet and is not connected; a
            // cavity seal needs the opposite Connected state.
            return pin != null && pin.GetCavityPlug() == null && !pin.Connected;
        }
    }
}
