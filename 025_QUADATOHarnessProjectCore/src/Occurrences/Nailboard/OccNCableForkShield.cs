/*
 * Represents a shield element of a cable fork on a nailboard. Its read-only properties come from
 * the cable sub-entity, but only when that entity is a CableEntShield; otherwise they fall back to
 * an empty string or ValueHolder.Invalid. The core size shows in the property grid only for
 * shields that act as wires. Selecting the shield also selects the shield-wire occurrences that
 * the nailboard slaves to it. Its renderer is a R2DCableForkShield.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers;
using QUADATO.Harness.Core.Props;

using System;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;




namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [ApiClass(ApiName = "OccNbShield", DocumentSelection = ApiAttribute.DocumentSelectionFlags.RACEW)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "FillPattern" })]
    [SerializedClass("o2_cablefs")]
    public class OccNCableForkShield : OccNCableForkElement
    {
        #region properties
        #region general
        // The name comes from the sub-entity only when it is a shield. A missing sub-entity, or
        // one of any other cable type, gives an empty string.
        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                CableEntity cabUsed = GetCableSubEntity();

                if (cabUsed != null && cabUsed is CableEntShield)
                {
                    return cabUsed.Name;
                }
                return "";
            }
        }

        // Reads the core size from the shield library entity on each access. It returns
        // ValueHolder.Invalid when there is no shield; ShowProperty decides whether the grid lists
        // it.
        [ApiProperty(ApiName = "CrossSection", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*", PropertyType = "AreaProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.AREA, ReadOnly = true)]
        public ValueHolder CoreSize_VH
        {
            get
            {
                CableEntShield cab = GetCableSubEntity() as CableEntShield;
                if (cab != null)
                {
                    return cab.CoreSize_VH;
                }
                return ValueHolder.Invalid;
            }
        }
        #endregion

        #region advanced
        // There is only a getter, so the value always comes from the shield entity's
        // MaterialCode_str. It is string.Empty when the sub-entity is missing or is not a shield.
        [ApiProperty(ApiName = "MaterialCode", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaterialCode/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
        public string MaterialCode
        {
            get
            {
                CableEntShield cab = GetCableSubEntity() as CableEntShield;
                if (cab != null)
                {
                    return cab.MaterialCode_str;
                }
                return string.Empty;
            }
        }
        #endregion
        #endregion

        #region constructor
        // Unlike the other two constructors, this one does not assign _type.
        public OccNCableForkShield()
        {
            
        }

        // Both graph constructors hand the nailboard, source graph occurrence and inputs to the
        // base, then mark the type as nCABLEFORK_SHIELD.
        public OccNCableForkShield(FlexNailboard nailboard, OccCablesShieldGraph occShield,  Flex2DDrawingInputs inputs)
            : base(nailboard, occShield, inputs)
        {
            _type = OCC_TYPE.nCABLEFORK_SHIELD;
          
        }
       
        public OccNCableForkShield(FlexNailboard nailboard, OccCablesShieldGraphCond occShieldC, Flex2DDrawingInputs inputs)
            : base(nailboard, occShieldC, inputs)
        {
            _type = OCC_TYPE.nCABLEFORK_SHIELD;
        }
        #endregion

        #region protected methods
        // The fill pattern is not passed on, so the shield renderer gets only the segments, hatch
        // settings and register flag.
        protected override R2DChannel CreateNewRndr(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Pattern fillPattern, bool register)
        {
            return new R2DCableForkShield(segmentInfos, segHatchCfg, register);
        }
        #endregion

        #region public methods
        // The base check runs first and can hide any property. CoreSize_VH is then shown only for
        // a shield with ActAsWire set. For example, a shield with ActAsWire false hides it, and so
        // does a missing sub-entity. All other names stay visible.
        public override bool ShowProperty(string name)
        {
            if (!base.ShowProperty(name))
                return false;

            if (name == "CoreSize_VH")
            {
                CableEntShield cab = GetCableSubEntity() as CableEntShield;
                if (cab != null && cab.ActAsWire)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        // Always true, so selecting this occurrence passes the selection on through
        // GetTransferSelectionTo.
        public override bool TransferSelection
        {
            get
            {
                return true;
            }
        }

        // Adds the slaved OccNShieldWire occurrences from the nailboard to the base targets.
        // AddIfNotPresent keeps an occurrence that is already in the list from appearing twice.
        public override List<BaseOccurrence> GetTransferSelectionTo()
        {
            List<BaseOccurrence> occs = base.GetTransferSelectionTo();

            occs.AddIfNotPresent(Nailboard.GetSlavedOccsFirstIs<OccNShieldWire>(this));

            return occs;
        }
        #endregion
    }
}
