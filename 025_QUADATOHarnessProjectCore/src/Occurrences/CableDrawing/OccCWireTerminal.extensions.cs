/*
 * Represents a wire terminal occurrence on a cable drawing and exposes the terminal's library data
 * as read-only property-grid values. Each getter looks up the library entity again through
 * GetLibEntity and, when it is not a WireTerminal, returns a fixed fallback instead: a zero length
 * in the current length unit, an empty value, true, or an empty string. Both constructors set the
 * occurrence type to cWIRE_TERMINAL through Initialize, and ShowProperty swaps per-unit cost and
 * weight for per-item ones.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using System.Collections.Generic;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdWireTerminalNonGraph")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Manufacturer", "Supplier" })]
    [SerializedClass("occcwireterminal")]
    public class OccCWireTerminal : OccCNonGraphDerrivedBase
    {
        public OccCWireTerminal()
        {
            // Shared with the organizer constructor so both creation paths set the same type tag.
            Initialize();
        }

        public OccCWireTerminal(FlexBaseOrganizer organizer) : base(organizer)
        {
            Initialize();
        }

        private void Initialize()
        {
            _type = OCC_TYPE.cWIRE_TERMINAL;
        }

        public override bool ShowProperty(string propertyName)
        {
            switch (propertyName)
            {
                // Per-unit cost and weight are hidden while per-item cost and weight are forced
                // visible; any other name is left to the base class.
                case "CostPerUnit":
                    return false;
                case "WeightPerUnit":
                    return false;
                case "CostPerItem":
                    return true;
                case "WeightPerItem":
                    return true;
                default:
                    return base.ShowProperty(propertyName);
            }
        }

        // Computed anew by the cable drawing utilities on every access; nothing is cached on the
        // occurrence.
        public IEnumerable<OccCNode> Nodes => CableDrawingUtilities.WtermGetNodes(this);

        #region WireTerminal[]pg
        [Editable(Name = "pgnStripLength", Description = "pgdStripLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder StripLength
        {
            get
            {
                // The 'as' cast makes a missing or differently typed library entity take the
                // fallback branch instead of throwing.
                WireTerminal libEntity = GetLibEntity() as WireTerminal;
                if (libEntity != null)
                {
                    return libEntity.StripLen.ValueHolder;
                }
                // Fallback is zero in the length unit currently chosen in the settings, so the
                // grid still shows a value with a unit.
                return new ValueHolder(0.0, Core.Settings.Settings.GetUnits().Length);
            }
        }
        [Editable(Name = "pgnAddOnLength", Description = "pgdAddOnLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder AddOnLength
        {
            get
            {
                WireTerminal libEntity = GetLibEntity() as WireTerminal;
                if (libEntity != null)
                {
                    // Like StripLength, a non-WireTerminal entity falls through to a zero length.
                    return libEntity.AddOnLen.ValueHolder;
                }
                return new ValueHolder(0.0, Core.Settings.Settings.GetUnits().Length);
            }
        }
        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder OutsideDiameter
        {
            get
            {
                WireTerminal libEntity = GetLibEntity() as WireTerminal;
                if (libEntity != null)
                {
                    // The fallback below is a zero length in the current unit, the same as the
                    // other length properties.
                    return libEntity.OutsideDiameter.ValueHolder;
                }
                return new ValueHolder(0.0, Core.Settings.Settings.GetUnits().Length);
            }
        }

        [Editable(Name = "pgnInsulationCrimp", Description = "pgdInsulationCrimp", Category = "pgcGeneral", UnitClass = UNIT_CLASS.BOOL)]
        public bool InsulationCrimp
        {
            get
            {
                WireTerminal libEntity = GetLibEntity() as WireTerminal;
                if (libEntity != null)
                {
                    // The library value is cast straight to bool; with no WireTerminal entity the
                    // terminal counts as insulation-crimped.
                    return (bool)libEntity.InsulationCrimp;
                }
                return true;
            }
        }

        [Editable(Name = "pgnInsulationCrimp", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.NONE)]
        public ValueHolder CoreSizeInterval
        {
            get
            {
                WireTerminal libEntity = GetLibEntity() as WireTerminal;
                if (libEntity != null)
                {
                    return libEntity.CoreSize.ValueHolder;
                }
                // Falls back to a zero length in the current unit, like the length properties
                // above.
                return new ValueHolder(0.0, Core.Settings.Settings.GetUnits().Length);
            }
        }

        [Editable(Name = "pgnBaseMaterial", Description = "pgdBaseMaterial", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.NONE)]
        public ValueHolder BaseMaterial
        {
            get
            {
                WireTerminal libEntity = GetLibEntity() as WireTerminal;
                if (libEntity != null)
                {
                    return libEntity.BaseMaterial.ValueHolder;
                }
                // Material text falls back to an empty value rather than null.
                return new ValueHolder("");
            }
        }

        [Editable(Name = "pgnPlating", Description = "pgdPlating", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.NONE)]
        public ValueHolder Plating
        {
            get
            {
                WireTerminal libEntity = GetLibEntity() as WireTerminal;
                if (libEntity != null)
                {
                    return libEntity.Plating.ValueHolder;
                }
                // Plating also falls back to an empty text value.
                return new ValueHolder("");
            }
        }
        [Editable(Name = "pgnPullOfForce", Description = "pgdPullOfForce", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.FORCE)]
        public ValueHolder PullOfForce
        {
            get
            {
                WireTerminal libEntity = GetLibEntity() as WireTerminal;
                if (libEntity != null)
                {
                    return libEntity.PulloffForce.ValueHolder;
                }
                // Falls back to an empty text value, not to a zero force.
                return new ValueHolder("");
            }
        }

        [Editable(Name = "pgnWireTerminalGender", Description = "pgdWireTerminalGender", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.NONE)]
        public string Gender
        {
            get
            {
                WireTerminal libEntity = GetLibEntity() as WireTerminal;
                if (libEntity != null)
                {
                    // Takes the stored numeric gender, casts it through int to the Gender enum and
                    // asks the LRS singleton for its text under the "Library" key; e.g. a stored
                    // 1.0 becomes Gender value 1 before the lookup.
                    return QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance.GetEnum<Core.LibEntities.Enums.Gender>("Library", (Core.LibEntities.Enums.Gender)(int)libEntity.Gender.ValueHolder.NumVal);
                }
                // Without a WireTerminal entity the gender is an empty string, never null.
                return string.Empty;
            }
        }
        #endregion
    }
}
