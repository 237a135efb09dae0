/*
 * Splice occurrence in the designer workspace, exposed to the API under four class names, two for
 * the designer and two for documentation, with many component properties left out. Its embedded
 * length and splice type are read-only views of the attached library entity, read again on every
 * access through SpliceEntity. The embedded length is hidden from the grid for abutting splices.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using LibEntities = QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [SerializedClass("o3_splice")]
    [ApiClass(ApiName = "OccWsSplice", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [ApiClass(ApiName = "OccWdSplice", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Documentation)]
    [ApiClass(ApiName = "OccWsRapidSplice", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [ApiClass(ApiName = "OccWdRapidSplice", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Documentation)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Exportable3D", "Supplier", "Manufacturer", "Color", "InBom",
        "P8Exportable", "Size_VH", "CavitySize", "StripLength",
        "AddOnLength", "RefDes", "PreferedPlating", "PlugRequired",
        "WireTerminalRequired", "TerminalOnPinRequired", "SealRequired",
        "MultiplePinSealRequired", "Selectable", "Anchored" })]
    public class OccSplice : OccSpecialComponentBase, IOccSplice
    {
        // Both constructors set the occurrence type to the splice kind.
        public OccSplice() { _type = OCC_TYPE.wSPLICE; }
        public OccSplice(FlexBaseOrganizer workspace) : base(workspace) { _type = OCC_TYPE.wSPLICE; }

        [ApiProperty(ApiName = "EmbeddedLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/EmbeddedLength/*",
            PropertyType = "LengthProperty", IsReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.ProjectData, ApiClassNames = new[] { "OccWsSplice", "OccWdSplice" })]
        [Editable(Name = "pgnEmbededLength", Description = "pgdEmbededLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder EmbededLength
        {
            get
            {
                var emb = SpliceEntity?.EmbededLength;
                // With no splice entity or no embedded length, a zero value in the current length
                // unit is returned instead of null.
                return emb?.ValueHolder ?? new ValueHolder(0, Settings.GetUnits().Length);
            }
        }

        [ApiProperty(ApiName = "SpliceType", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/SpliceType/*",
            PropertyType = "ApiSpliceType", IsReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnSpliceType", Description = "pgdSpliceType", Category = "pgcAdvanced")]
        public string SpliceType
        {
            get
            {
                var splice = SpliceEntity;
                if (splice != null)
                {
                    // The stored numeric value is truncated to int, cast to the library SpliceType
                    // enum and turned into a string by LRS under the "Library" group. Without a
                    // splice entity the result is empty.
                    return LRS.Instance.GetEnum("Library", (LibEntities.Enums.SpliceType)(int)splice.SpliceType.ValueHolder.NumVal);
                }
                return string.Empty;
            }
        }

        // Null when there is no library entity or it is not a splice, which sends the getters to
        // their fallbacks.
        private LibEntities.Entities.Splice SpliceEntity => LibEntity as LibEntities.Entities.Splice;

        public override bool ShowProperty(string name)
        {
            if (name == "EmbededLength")
            {
                // EmbededLength is hidden for abutting splices and always shown when no splice
                // entity is attached, without asking the base. Other splice types defer to the
                // base rule.
                var sp = SpliceEntity;
                if (sp != null)
                {
                    if ((int)sp.SpliceType.ValueHolder.NumVal == (int)LibEntities.Enums.SpliceType.Abutting)
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            return base.ShowProperty(name);
        }

        // Unlike EmbededLength, this gives the raw property and returns null rather than a zero
        // value when no splice entity is attached.
        public Property GetEmbededLength() => SpliceEntity?.EmbededLength;
    }
}
