/*
 * Terminal strip: a composed unit whose terminals are child connectors of terminal type, plus
 * support patterns of terminals, linked to the strip through terminal strip connection relations
 * kept by the organizer. Adding a terminal or pattern works by building commands. There is a
 * connection command and, optionally, property-change commands that give each new terminal fresh
 * level designations and a free device position, worked out from the strip's other terminals.
 * Visibility state and bounding box come from a recursive list of graphical children, and relation
 * signals sent to the strip produce no commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [SerializedClass("OccTerminalStrip")]
    [ApiClass(ApiName = "OccWsTerminalStrip", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [ApiClass(ApiName = "OccWdTerminalStrip", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Documentation)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Exportable3D" })]
    public class OccTerminalStrip : OccComposedUnit, IUVPDOccTerminalStrip
    {
        protected OccTerminalStrip() { Init(); }

        public OccTerminalStrip(FlexDesigner designer)
            : base(designer) { Init(); }

        public OccTerminalStrip(FlexDesigner designer, string name, bool isArtificial)
            : base(designer, name, isArtificial) { Init(); }

        // Called by each constructor, so every strip is of terminal strip type and independent
        // whichever way it is built.
        private void Init()
        {
            _type = OCC_TYPE.wTerminalStrip;
            _independent = true;
        }

        public override bool IsExportable
        {
            get { return true; }
        }

        [Editable(Name = "pgnP8Exportable", Description = "pgdP8Exportable", Category = "pgcAdvanced")]
        public override bool P8Exportable
        {
            get { return GetP8Exportable(); }
            set
            {
                // The value is stored and copied to the strip's direct graphical accessories only.
                // The getter reads through GetP8Exportable.
                _p8Exportable = value;
                foreach (var graphicalChildren in GetGraphicalAccessories())
                {
                    graphicalChildren.P8Exportable = value;
                }
                SetDocumentDirty();
            }
        }

        public override OCC_TYPE TreeViewType
        {
            get
            {
                // The tree shows the strip with the connector type rather than its own.
                return OCC_TYPE.wCONNECTOR;
            }
        }

        public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            // Only connectors of terminal type count as terminals here, and graphical accessories are
            // left out so each terminal is listed once.
            return GetAllChildrenOccurrences()
                .Where(occ => occ is OccConnector && ((OccConnector)occ).ConnectableObjectType == ConnectableObjectType.Terminal)
                .OfType<BaseGraphOcc>()
                .WhereNot(occ => occ.IsGraphicalAccessory());
        }

        public override IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            // Unlike GetAllGraphicalSuborderedObjects, this also includes support patterns.
            return GetAllChildrenOccurrences()
                .Where(occ => occ is OccConnector && ((OccConnector)occ).ConnectableObjectType == ConnectableObjectType.Terminal || occ is OccSupportPattern);
        }

        public override IEnumerable<BaseOccurrence> GroupedOccurrences()
        {
            // Members are the occurrences the organizer slaves to this strip through terminal
            // strip connection relations.
            return _organizer.GetSlavedOccs(this, RelationType.OccOcc_TerminalStripConnection);
        }

        public List<BaseOccurrence> GetGraphicalChildrenRecursively()
        {

            // Order: the accessories of each terminal, then the terminals, then the strip's own
            // accessories.
            List<BaseOccurrence> list = GetAllGraphicalSuborderedObjects()
                .SelectMany(occ => occ.GetGraphicalAccessories())
                .Concat(GetAllGraphicalSuborderedObjects()
                ).Concat(GetGraphicalAccessories()).ToList();
            // Adds one level of suborder objects from any assemblies in the list. ToList is needed
            // because AddRange would otherwise enumerate the list while it grows.
            list.AddRange(list.OfType<BaseAssemblyOcc>().SelectMany(ass => ass.GetAllGraphicalSuborderedObjects()).ToList());
            return list;
        }

        public override BaseOccurrence.VisibilityType CheckVisibilityComplex()
        {
            // Any child whose Visible differs from the strip makes the state mixed. With no
            // children, the strip's own flag decides.
            foreach (var item in GetGraphicalChildrenRecursively())
            {
                if (item.Visible != this.Visible) return VisibilityType.NotSpecified;
            }
            if (Visible) return VisibilityType.Visible;
            return VisibilityType.NotVisible;
        }

        // Overridden only to attach a custom property editor; getting and setting are the base
        // behaviour.
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.SelectableTSCheck, QUADATO.Harness.Designer", Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get => base.Selectable;
            set => base.Selectable = value;
        }

        public override Box GetBoundingBox()
        {
            // Starts from an invalid box, so a strip with no graphical children returns
            // Box.Invalid. Renderables are measured via ComputeBoundingBox(true).
            Box box = Box.Invalid;
            var geoms = GetGraphicalChildrenRecursively().OfType<BaseGraphOcc>();
            foreach (BaseGraphOcc s in geoms)
            {
                Box currentBox = s.GetRenderable().ComputeBoundingBox(true);
                box.Add(currentBox);
            }
            return box;
        }

        protected override void PropagateComposedUnitName()
        {
            // The cast holds because GetAllGraphicalSuborderedObjects yields only terminal
            // connectors.
            GetAllGraphicalSuborderedObjects().ForEach(occ => ((OccConnector)occ).RenameBasedOnParentTerminalStrip());
        }

        public override bool ShowProperty(string name)
        {
            // Harness and cable unit groups are shown for strips whatever the base decides.
            if(name == "PG_Harness" || name == "PG_CableUnit")
            {
                return true;
            }
            return base.ShowProperty(name);
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // Relation signals stop here: no commands, no forced invoker, and outContinue set to
            // false.
            outData = null;
            outAction = default(RelationAction);
            outContinue = false;
            outForcedInvoker = null;
            return new List<DynamicCommandItem>();
        }

        public List<DynamicCommandItem> CreateAddTerminalOrPatternCmds(BaseOccurrence occurrence, bool changeOccProperties = false)
        {
            List<DynamicCommandItem> dynamicCmds = new List<DynamicCommandItem>();

            // Anything other than a terminal connector or a patterned terminal yields no commands
            // at all, not even the connection one.
            if (!((occurrence is OccConnector) && ((OccConnector)occurrence).ConnectableObjectType == ConnectableObjectType.Terminal ||
                occurrence is OccSupportPattern &&  ((OccSupportPattern)occurrence).IsPatternedOccTerminal))
            {
                return new List<DynamicCommandItem>();
            }

            dynamicCmds.Add(new DynamicCommandItem(occurrence, DynamicCommands.CreateConnection, this));

            if (changeOccProperties)
            {
                var allTerminals = new List<OccConnector>();

                if(occurrence is OccSupportPattern pattern)
                {
                    // A pattern contributes all the terminals it groups, each cast to
                    // OccConnector.
                    allTerminals.AddRange(pattern.GroupedOccurrences().Cast<OccConnector>());
                }
                else
                {
                    allTerminals.Add(occurrence as OccConnector);
                }

                int increment = 0;
                int levelIncrement = 0;
                // The commands are only built here, so later terminals must skip the positions and
                // levels that earlier ones will take. Example: a pattern of two terminals with two
                // pin levels each gives the first additionalIncrement 0 and levelIncrement 0, and
                // the second 1 and 2.
                allTerminals.ForEach(t =>
                {
                    dynamicCmds.AddRange(CreateChangeTerminalPropertiesCmds(t, increment++, levelIncrement));
                    levelIncrement += t.Pins.GroupBy(p => p.PinInfo.Level).Count();
                });
            }

            // When the strip has no members yet and a single connector is added, the strip takes
            // the connector's transform. Patterns never set it.
            if (!GroupedOccurrences().Any() && occurrence is OccConnector)
            {
                GetRenderable().Transform = (occurrence as OccConnector).GetRenderable().Transform;
            }

            return dynamicCmds;
        }

        public void RemoveTerminalOrPattern(BaseOccurrence occurrence)
        {
            // Does nothing if there is no organizer.
            _organizer?.RemoveOccRelations(this, occurrence);
        }

        public List<DynamicCommandItem> CreateChangeTerminalPropertiesCmds(OccConnector terminal, int additionalIncrement, int levelIncrement)
        {
            List<ChangedItem> changedItems = new List<ChangedItem>();

            // These queries are lazy and re-run on each use below. The terminal itself is excluded
            // so its own values don't count as taken.
            var allOtherTerminals = GetAllGraphicalSuborderedObjects().Cast<OccConnector>().Where(occ => occ != terminal);
            var allLevelDesignations = allOtherTerminals.SelectMany(occ => occ.TerminalLevelDesignations.Values).Distinct();
            var allDevicePositions = allOtherTerminals.Select(occ => occ.TerminalDevicePosition);

            int maxLevelDesignation = 0;
            foreach (var levelDesignation in allLevelDesignations)
            {
                // Values that are not integers parse as 0 and so never raise the maximum.
                int.TryParse(levelDesignation, out int result);
                if (result > maxLevelDesignation)
                {
                    maxLevelDesignation = result;
                }
            }

            // One designation per pin level, in ascending level order. With a highest existing
            // designation of 4 and level increment 1, levels A and B get 6 and 7.
            var newTerminalPinGroups = terminal.Pins.GroupBy(p => p.PinInfo.Level).OrderBy(group => group.Key);

            // Keyed by pin level, so the terminal's existing designations are replaced by a whole
            // new set.
            StringDict newLeveldesignations = new StringDict();
            for (int i = 0; i < newTerminalPinGroups.Count(); i++)
            {
                newLeveldesignations.Add(newTerminalPinGroups.ElementAt(i).Key, (maxLevelDesignation + i + 1 + levelIncrement).ToString());
            }

            var ld = new ChangedItem(terminal, "TerminalLevelDesignations", terminal.TerminalLevelDesignations.Copy(), newLeveldesignations, false);
            changedItems.Add(ld);

            // Picks the lowest positive integer, as a string, not used by another terminal, after
            // skipping additionalIncrement free ones. Example: with others at "1" and "3" and
            // additionalIncrement 1, i runs 1 to 4; 2 is free but skipped, and 4 is taken. The
            // bound leaves at least additionalIncrement + 1 free numbers, so a position is always
            // found.
            int countOfPositions = allDevicePositions.Count() + 1;
            int additional = additionalIncrement;

            for (int i = 1; i <= countOfPositions + additionalIncrement; i++)
            {
                if (!allDevicePositions.Contains(i.ToString()))
                {
                    if (additional > 0)
                    {
                        additional--;
                        continue;
                    }

                    var dp = new ChangedItem(terminal, "TerminalDevicePosition", terminal.TerminalDevicePosition, i.ToString(), false);
                    changedItems.Add(dp);

                    break;
                }
            }

            // Level designations and device position travel in one property-change command on the
            // strip.
            return new List<DynamicCommandItem>() { new DynamicCommandItem(this, DynamicCommands.CmdPropertyChange, changedItems) };
        }
    }
}
