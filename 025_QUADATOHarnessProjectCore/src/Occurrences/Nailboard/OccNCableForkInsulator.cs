/*
 * Insulator layer of a forked cable, drawn as an R2DCableForkInsulator channel. It reads its
 * library name and material code from the insulator sub-entity that the owning fork resolves by
 * library ID. Rapid-prototype insulators keep their colour across parent updates, and which style
 * properties the grid shows depends on whether this is the top-level layer.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.CodeGenAttributes;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable()]
    [SerializedClass("o2_cablefi")]
    [ApiClass(ApiName = "OccNbInsulator", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Width_VH", "Color" })]
    public class OccNCableForkInsulator : OccNCableForkTopLayer
    {
        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                // Returns an empty string when the sub-entity is missing or is not a
                // CableEntInsulator.
                CableEntity lib = this.GetCableSubEntity();
                if (lib != null && lib is CableEntInsulator)
                    return lib.Name;
                return "";
            }
        }


        [ApiProperty(ApiName = "MaterialCode", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.LibraryData, DocumentationPath = "docs/members[@name='Properties']/MaterialCode/*", DocumentationFile = "../../Documentation/docsOccProperties.xml", IsReadOnly = true)]
        [Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
        public String MaterialCode
        {
            get
            {
                // Returns an empty string unless the sub-entity is a CableEntInsulator.
                var lib = GetCableSubEntity() as CableEntInsulator;
                if (lib != null)
                    return lib.MaterialCode_str;
                return String.Empty;
            }
        }

        public OccNCableForkInsulator()
        {
        }

        public OccNCableForkInsulator(FlexNailboard nailboard, OccCablesInsulatorGraph occIsulator, Flex2DDrawingInputs inputs)
            : base(nailboard, occIsulator, inputs)
        {
            // Only the occurrence type tag differs from the base constructor's work.
            this._type = OCC_TYPE.nCABLEFORK_INSULATOR;
        }

        #region IParentDependent

        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            // In rapid prototype mode the colour from before the base update is restored as both
            // line and pattern colour, undoing any recolouring done by the update.
            FlexColor clr = this.Color;
            base.UpdateMeByOcc(occ, data);
            if (RapidPrototype) SetColor(clr);
            if (RapidPrototype) SetPatternColor(clr);
        }

        #endregion

        protected override R2DChannel CreateNewRndr(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Core.Appearance.Pattern fillPattern, bool register)
        {
            // Supplies the insulator-specific renderable whenever the base class builds a channel
            // renderable.
            return new R2DCableForkInsulator(segmentInfos, segHatchCfg, fillPattern, register);
        }

        public override bool ShowProperty(string name)
        {
            // On the top-level layer, a fill pattern with an original or override set shows
            // PatternColor and hides line style and colour. Without one, it shows line style and
            // colour and hides PatternColor.
            if (IsTopLevelLayer())
            {
                bool tmpOverrideFillPatternIsSet = FillPattern != null && (FillPattern.Original != null || FillPattern.Override != null);
                switch (name)
                {
                    case "LinePattern":
                    case "LineW_VH":
                    case "Color":
                        return !tmpOverrideFillPatternIsSet;
                    case "PatternColor":
                        return tmpOverrideFillPatternIsSet;
                    default:
                        return base.ShowProperty(name);
                }
            }
            else
            {
                // Lower layers never show pattern settings, and always show line pattern, line
                // width and colour.
                switch (name)
                {
                    case "PatternColor":
                    case "FillPattern":
                        return false;
                    case "LinePattern":
                    case "LineW_VH":
                    case "Color":
                        return true;
                    default:
                        return base.ShowProperty(name);
                }
            }
        }
    }
}
