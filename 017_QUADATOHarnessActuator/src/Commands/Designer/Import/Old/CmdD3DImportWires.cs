/*
 * Imports wires from a table, one row per wire, into the designer. Each row's values are read by
 * the column index constants, checked, and then either applied to an existing wire or cable slot
 * or turned into a new wire between the named parts and pins. Execute hands the column labels and
 * the row handler to the import form, then either shows the wizard or loads data and a column map
 * given to the private constructor. UpdateByName decides for each row whether an independent wire,
 * a wire inside a forked cable, or a latent wire or shield slot matches; only when it returns
 * false does impWires go on to create a new wire. Sub-commands run during the import go into
 * _mCablecmd (cable, harness, option, strip-length and latent-wire edits) or _replaces
 * (replacements, rerouting and surface-protection updates), and Redo and Undo replay both around
 * the base command. _prevState marks wires this import met, so GetAdditionalOccsToDelete can pick
 * rapid-prototype cables none of whose wires were met.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using System.Data;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.MathLib;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Library.Events;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;

using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Tasks;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;

using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;

using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
    public partial class CmdD3DImportWires : CmdD3DImportBaseObsolete
    {
        /// <summary>
        /// Row data and column mapping supplied by the private constructor; when _data is null,
        /// Execute opens the import wizard instead of loading them.
        /// </summary>
        private System.Data.DataTable _data;
        private int[] _map;
        /// <summary>
        /// Collects the sub-commands run while rows are imported (cable, harness, option,
        /// strip-length, latent-wire and shield edits), so Undo and Redo can replay them as one
        /// unit.
        /// </summary>
        private CmdOccMultiCmdHandler _mCablecmd;
        private List<OccBundle> _bundles;

        /// <summary>
        /// Localized messages are looked up once per instance; the third argument is the text used
        /// when no translation exists, and placeholders such as {0} are filled by the AddMessage
        /// helpers.
        /// </summary>
        private string _lrs_foundNotWire = Singleton<LRS>.Instance["Studio", "foundNotWire", "foundNotWire"];
        private string _lrs_WireExists = Singleton<LRS>.Instance["Studio", "impWireExists", "impWireExists"];
        private string _lrs_CannotFindPart = Singleton<LRS>.Instance["Studio", "impCannotFind", "impCannotFind"];
        private string _lrs_CannotFindPartAH = Singleton<LRS>.Instance["Studio", "impCannotFindAH", "Cannot find Harness Expert 1 Empty Cable '{0}'."];
        private string _lrs_Pin = Singleton<LRS>.Instance["Studio", "missingPin", "missingPin"];
        private string _lrs_wireTerminal = Singleton<LRS>.Instance["Studio", "wireterminaladded", "wireterminaladded"];
        private string _lrs_seal = Singleton<LRS>.Instance["Studio", "sealadded", "A cavity seal '{0}' was added to the pin '{1}' cnn {2}"];
        private string _lrs_Reconnected = Singleton<LRS>.Instance["Studio", "reconnected", "reconnected"];
        private string _lrs_find_v1cable = Singleton<LRS>.Instance["Studio", "findv1cable", "Attempting to find version 1 Empty cable..."];
        private string _lrs_Version1Cable = Singleton<LRS>.Instance["Studio", "Version1Cable", "Using version 1 Empty cable '{0}'."];
        private string _lrs_firstWire = Singleton<LRS>.Instance["Studio", "firstWireimport", "Wire '{0}': No Cable wire library name - using first available wire in the cable '{1}'."];

        /// <summary>
        /// Indices into the per-row value list handed to impWires; each constant picks one import
        /// column, e.g. values[PIN_TO] is the target pin name and values[CABLE_ID] the cable name.
        /// </summary>
        public const int WIRE_ID = 0;
        public const int WIRE_LIB = 1;
        public const int WIRE_VARIANT = 2;
        public const int PART_FROM = 3;
        public const int PIN_FROM = 4;
        public const int TERM_FROM = 5;
        public const int TERMVARIANT_FROM = 6;
        public const int STRIP_FROM = 7;
        public const int PART_TO = 8;
        public const int PIN_TO = 9;
        public const int TERM_TO = 10;
        public const int TERMVARIANT_TO = 11;
        public const int STRIP_TO = 12;
        public const int CABLE_ID = 13;
        public const int OPTION = 14;
        public const int HARNESS = 15;
        public const int EL_CLASS = 16;
        public const int SEP_CLASS = 17;
        public const int SEAL_FROM = 18;
        public const int SEALVARIANT_FROM = 19;
        public const int SEAL_TO = 20;
        public const int SEALVARIANT_TO = 21;
        public const int CABLE_WIRE_ID = 22;
        public const int ASM_FROM = 23;
        public const int ASM_TO = 24;
        public const int PIN_CPD_FROM = 25;
        public const int PIN_LEVEL_FROM = 26;
        public const int PIN_PLUGDT_FROM = 27;
        public const int PIN_CPD_TO = 28;
        public const int PIN_LEVEL_TO = 29;
        public const int PIN_PLUGDT_TO = 30;

        /// <summary>
        /// Public entry point with no prepared data or map, so Execute shows the wizard.
        /// </summary>
        public CmdD3DImportWires(FlexDesigner workspace, QUADATO.Harness.ProjectCore.IImportForm impf, TaskList outtasks, TaskList importInfo)
            : this(null, null, workspace, impf, outtasks, importInfo)
        { }

        /// <summary>
        /// Cache of harness-expert cables keyed by name, upper-cased when lookups ignore case;
        /// UpdateBundles walks it, so only cables resolved through FindAHCable get their bundles
        /// refreshed.
        /// </summary>
        private Dictionary<string, OccCableAH> _cables = new Dictionary<string, OccCableAH>();

        /// <summary>
        /// Localized column labels given to the import mapping in Execute; TestEmptyStrings reads
        /// them by the column constants to name empty columns in its error message.
        /// </summary>
        private string[] neededcols =
            new string[] { Singleton<LRS>.Instance["Controls", "ID", "ID"],
                           Singleton<LRS>.Instance["Controls", "LIB", "LIB"],
                           Singleton<LRS>.Instance["Controls", "VAR", "VAR"],
                           Singleton<LRS>.Instance["Controls", "PART_FROM", "PART_FROM"],
                           Singleton<LRS>.Instance["Controls", "PIN_FROM", "PIN_FROM"],
                           Singleton<LRS>.Instance["Controls", "TERM_FROM", "TERM_FROM"],
                           Singleton<LRS>.Instance["Controls", "TERMVARIANT_FROM", "TERMVARIANT_FROM"],
                           Singleton<LRS>.Instance["Controls", "STRIP_FROM", "STRIP_FROM"],
                           Singleton<LRS>.Instance["Controls", "PART_TO", "PART_TO"],
                           Singleton<LRS>.Instance["Controls", "PIN_TO", "PIN_TO"],
                           Singleton<LRS>.Instance["Controls", "TERM_TO", "TERM_TO"],
                           Singleton<LRS>.Instance["Controls", "TERMVARIANT_TO", "TERMVARIANT_TO"],
                           Singleton<LRS>.Instance["Controls", "STRIP_TO", "STRIP_TO"],
                           Singleton<LRS>.Instance["Controls", "CABLE_ID", "CABLE_ID"],
                           Singleton<LRS>.Instance["Controls", "OPTION", "OPTION"],
                           Singleton<LRS>.Instance["Controls", "HARNESS", "HARNESS"],
                           Singleton<LRS>.Instance["Controls", "EL_CLASS", "EL_CLASS"],
                           Singleton<LRS>.Instance["Controls", "SEP_CLASS", "SEP_CLASS"],
                           Singleton<LRS>.Instance["Controls", "SEAL_FROM", "SEAL_FROM"],
                           Singleton<LRS>.Instance["Controls", "SEALVARIANT_FROM", "SEALVARIANT_FROM"],
                           Singleton<LRS>.Instance["Controls", "SEALVARIANT_TO", "SEALVARIANT_TO"],
                           Singleton<LRS>.Instance["Controls", "SEAL_TO", "SEAL_TO"],
                           Singleton<LRS>.Instance["Controls", "CABLE_WIRE_ID", "CABLE_WIRE_ID"],
                           Singleton<LRS>.Instance["Controls", "ASM_FROM", "Assembly From"],
                           Singleton<LRS>.Instance["Controls", "ASM_TO", "Assembly To"],
                           Singleton<LRS>.Instance["Controls", "PIN_CPD_FROM", "PIN_CPD_FROM"],
                           Singleton<LRS>.Instance["Controls", "PIN_LEVEL_FROM", "PIN_LEVEL_FROM"],
                           Singleton<LRS>.Instance["Controls", "PIN_PLUGDT_FROM", "PIN_PLUGDT_FROM"],
                           Singleton<LRS>.Instance["Controls", "PIN_CPD_TO", "PIN_CPD_TO"],
                           Singleton<LRS>.Instance["Controls", "PIN_LEVEL_TO", "PIN_LEVEL_TO"],
                           Singleton<LRS>.Instance["Controls", "PIN_PLUGDT_TO", "PIN_PLUGDT_TO"]
            };




        /// <summary>
        /// Stores the prepared data and map and creates the empty sub-command collector and bundle
        /// list before any row is imported.
        /// </summary>
        private CmdD3DImportWires(System.Data.DataTable data, int[] map, FlexDesigner workspace, IImportForm impf, TaskList outtasks, TaskList importInfo)
            : base(workspace, impf, importInfo)
        {
            _data = data;
            _map = map;
            _mCablecmd = new CmdOccMultiCmdHandler(_organizer, false, true, false);
            _bundles = new List<OccBundle>();

            _typeToClear = typeof(OccWire);
        }

        /// <summary>
        /// Runs the whole import: prepares the column mapping, registers the row handler with the
        /// import form, waits for the wizard, then publishes tasks, refreshes cable bundles,
        /// renders and finishes with the wizard's status.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            var mapping = new ImportMapping();
            mapping.SetColumns(neededcols);
            // Output tasks stay silent while rows are processed and are switched back on just
            // before PropagateTasks publishes them.
            _outputTasks.Silent = true;
            // impWires receives one row as a list of strings indexed by the column constants; the
            // count delegate reports _delCnt back to the form.
            ImportForm.Set(mapping, impWires, ClearAll, SetUpImportDelegate, AfterImport, () => { return _delCnt; }, _tasks, true, _organizer.CurrentView);

            CommandStatus status;
            // Without prepared data the user picks the source and columns in the wizard; otherwise
            // the table and index map from the private constructor are loaded into the mapping and
            // the wizard starts from them.
            if (_data == null)
            {
                status = ImportForm.ShowWizard();
            }
            else
            {
                mapping.Data = _data;
                mapping.SetMapping(_map);
                status = ImportForm.ShowWizardWithPreparedData();
            }

            _outputTasks.Silent = false;
            PropagateTasks(true);
            // Bundles of the cached cables are recomputed once after all rows, not once per
            // imported wire.
            UpdateBundles();
            _organizer.CurrentView.Render();
            Finish(status);
        }

        /// <summary>
        /// Redo replays route replacements, then the base command, then the cable commands; Undo
        /// reverses that order, so cable edits are removed before the occurrences they refer to and
        /// replayed only once the base command has put those back.
        /// </summary>
        public override void Redo()
        {
            // Tree view updates are suspended for the whole replay and re-enabled at the end, so
            // the tree is rebuilt once.
            DisableTreeViewUpdate();

            _replaces.Redo();
            // _render is cleared while the sub-commands replay; one explicit Render follows
            // UpdateBundles.
            _render = false;
            PropagateTasks(true);
            base.Redo();
            _mCablecmd.Redo();
            UpdateBundles();
            _graphicsControl.Render();
            _render = true;

            EnableTreeViewUpdate();
        }

        public override void Undo()
        {
            DisableTreeViewUpdate();

            // Cable edits are undone first, mirroring their last place in Redo.
            _mCablecmd.Undo();
            _render = false;
            UnpropagateTasks(true);
            base.Undo();
            _render = true;
            _replaces.Undo();
            UpdateBundles();
            _graphicsControl.Render();
            _render = true;

            EnableTreeViewUpdate();
        }

        /// <summary>
        /// The guard skips disposing _mCablecmd when the command is already marked disposed;
        /// base.Dispose runs in either case.
        /// </summary>
        public override void Dispose()
        {
            if (!_disposed)
            {
                _mCablecmd.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Rebuilds the bundle of each cable found through FindAHCable during this import.
        /// </summary>
        private void UpdateBundles()
        {
            foreach (var cable in _cables.Values)
            {
                CmdD3DRouteBase.UpdateBundle(cable);
            }
        }

        /// <summary>checks if all needed columns have proper data
        /// </summary>
        /// <param name="vals">value list</param>
        /// <returns>true/false</returns>
        private bool TestEmptyStrings(List<string> vals)
        {
            // Collects labels of empty required columns as "A, B, "; e.g. empty PART_TO and PIN_TO
            // give "PART_TO, PIN_TO, ", which the trims below turn into "PART_TO, PIN_TO" for a
            // single error.
            StringBuilder emptyStrings = new StringBuilder();

            if (vals[WIRE_ID].Trim() == "")
            {
                emptyStrings.Append(neededcols[WIRE_ID] + ", ");
            }

            // The wire library may be empty when the row names a cable, whose slots UpdateByName
            // searches, or when rapid prototyping supplies a default wire.
            if (vals[WIRE_LIB].Trim() == string.Empty && vals[CABLE_ID].Trim() == string.Empty && !_useRapidProto)
            {
                emptyStrings.Append(neededcols[WIRE_LIB] + ", ");
            }

            if (vals[PART_FROM].Trim() == "")
            {
                emptyStrings.Append(neededcols[PART_FROM] + ", ");
            }

            if (vals[PART_TO].Trim() == "")
            {
                emptyStrings.Append(neededcols[PART_TO] + ", ");
            }

            if (vals[PIN_FROM].Trim() == "")
            {
                emptyStrings.Append(neededcols[PIN_FROM] + ", ");
            }

            if (vals[PIN_TO].Trim() == "")
            {
                emptyStrings.Append(neededcols[PIN_TO] + ", ");
            }

            string list = emptyStrings.ToString();

            if (list == string.Empty)
            {
                return true;
            }

            // Trim(' ') removes the trailing space first so that Trim(',') can reach the trailing
            // comma.
            list = list.Trim(' ').Trim(',');

            AddMessageError(_lrs_CannotBeEmpty, list);
            return false;
        }

        /// <summary>
        /// Row handler: returns true when the row was consumed and false when it failed. Steps run
        /// in order: required columns, update of an existing wire or cable slot, library lookup,
        /// end pins, then terminals, seals and the new wire.
        /// </summary>
        private bool impWires(List<string> values)
        {
            if (!TestEmptyStrings(values))
            {
                return false;
            }

            bool ret;
            // true means UpdateByName handled the row, successfully or not, and ret carries the
            // outcome; false means nothing existing took the row, so a new wire is created below.
            if (UpdateByName(values, _caseSensitiveNames, out ret))
            {
                return ret;
            }

            GUIDVer gv;
            // libCheck is true only when GetLibGV fell back to the rapid-prototype wire
            // definition; an empty gv means a missing-wire task has already been added.
            bool libCheck = !GetLibGV(values[WIRE_ID], values[WIRE_LIB], values[WIRE_VARIANT], out gv);
            if (gv.isEmpty())
            {
                return false;
            }

            IOccPin p1;
            IOccPin p2;

            OccOrientedControlPoint pcp1, pcp2;
            BaseOccurrence c1, c2;
            // Both end parts and pins must resolve; FindConnPins has already logged why when it
            // fails.
            if (!FindConnPins(values, out pcp1, out pcp2, out p1, out p2, out c1, out c2, values[HARNESS], _caseSensitiveNames))
            {
                return false;
            }

            OccWireTerminal wt1 = null, wt2 = null;
            OccCavitySeal seal1 = null, seal2 = null;
            seal1 = null;
            seal2 = null;

            // Terminals and seals are created only for a real library wire, not for the
            // rapid-prototype fallback; blank terminal or seal names yield null.
            if (!libCheck)
            {
                wt1 = CreateItemFromLib<OccWireTerminal>(values[TERM_FROM], values[TERMVARIANT_FROM], CategoryType.WireTerminal);
                wt2 = CreateItemFromLib<OccWireTerminal>(values[TERM_TO], values[TERMVARIANT_TO], CategoryType.WireTerminal);
                seal1 = CreateItemFromLib<OccCavitySeal>(values[SEAL_FROM], values[SEALVARIANT_FROM], CategoryType.CavitySeal);
                seal2 = CreateItemFromLib<OccCavitySeal>(values[SEAL_TO], values[SEALVARIANT_TO], CategoryType.CavitySeal);
                AddSeal(p1, seal1);
                AddSeal(p2, seal2);
            }

            // values[7] is the STRIP_FROM column; the wire takes the WIRE_ID value as its name.
            CreateOccurrence(gv, values[WIRE_ID], p1, p2, pcp1, pcp2, wt1, wt2, values[7], values[STRIP_TO], values[CABLE_ID], values[OPTION], values[HARNESS], values[SEP_CLASS], values[EL_CLASS]);
            return true;
        }

        /// <summary>
        /// Compares the wire's current end points e1 and e2 with the target control points and
        /// reconnects only the ends that differ; returns false when both already match. Example: e1
        /// == from_pcp and e2 != to_pcp gives find_from = e1 and find_to = null, so only e2 is
        /// moved to to_pcp.
        /// </summary>
        private bool TestOrReconnectPins(OccWire w, IOccPin from_p, IOccPin to_p, OccOrientedControlPoint from_pcp, OccOrientedControlPoint to_pcp, OccOrientedControlPoint e1, OccOrientedControlPoint e2)
        {
            OccOrientedControlPoint find_from = null, find_to = null;
            if (e1 == from_pcp)
            {
                find_from = e1;
            }
            else if (e2 == from_pcp)
            {
                find_from = e2;
            }

            if (e1 == to_pcp)
            {
                find_to = e1;
            }
            else if (e2 == to_pcp)
            {
                find_to = e2;
            }

            if (find_to != null && find_from != null)
            {
                return false;//nothing differ 
            }

            //both differ
            if (find_to == null && find_from == null)
            {
                // Old ends are paired with targets by position: e1 goes to from_pcp and e2 to
                // to_pcp.
                Reconnect(w, e1, from_pcp, GetPinFromCP(e1, w), from_p);
                Reconnect(w, e2, to_pcp, GetPinFromCP(e2, w), to_p);
            }
            //only the pin to differ
            else if (find_from != null)
            {
                // The end that did not match is the one moved, whichever of e1 and e2 it is.
                var AnotherCP = find_from == e1 ? e2 : e1;
                var a_pin = GetPinFromCP(AnotherCP, w);
                Reconnect(w, AnotherCP, to_pcp, a_pin, to_p);
            }
            //only the pin from differ
            else if (find_to != null)
            {
                var AnotherCP = find_to == e1 ? e2 : e1;
                var a_pin = GetPinFromCP(AnotherCP, w);
                Reconnect(w, AnotherCP, from_pcp, a_pin, from_p);
            }

            return true;
        }

        /// <summary>
        /// Moves one wire end from control point from to control point to, and relinks the wire's
        /// node from pin fromp to pin top; any null argument makes the call do nothing.
        /// </summary>
        private void Reconnect(OccWire w, OccOrientedControlPoint from, OccOrientedControlPoint to, IOccPin fromp, IOccPin top)
        {
            if (w == null || from == null || to == null || fromp == null || top == null) return;

            // The node is fetched before the path changes, while it still sits on the old pin; at
            // the end it is connected to top only if not already connected there.
            var node = w.GetNode(fromp);
            // A bundled special component that is not among the wire's control points is unrouted
            // from the wire's bundles first; the unroute goes into _replaces so Undo and Redo
            // replay it with the path reconnect.
            if (Core.Utils.Utils.ObjectIs<OccSpecialComponentBase>(from) && ((OccSpecialComponentBase)from).IsBundled && !w.HasControlPoint(from.ID))
            {
                var unroutecmd = new CmdD3DUnrouteDynamic(_organizer, w, _organizer.GetMasterOccs<OccBundle, IOccBundle>(w));
                unroutecmd.Execute();
                _replaces.AddCommand(unroutecmd);
            }


            // The cylinder holding the old end tells CmdD3DReconnectPathDynamic which part of the
            // wire's path to rewire from from to to.
            string cylid = w.GetCylinderbyControlPoint(from).ID;
            var rPathResulting = new CmdD3DReconnectPathDynamic(this._organizer, w.ID, cylid, from.ID, to.ID);
            rPathResulting.Execute();
            _replaces.AddCommand(rPathResulting);



            //reconnect node to front and back
            if (node.GetConnectedPin(false) != top) node.ConnectToPin(top as BaseOccurrence);
            // The info message names both control points, their connectors and the wire.
            AddMessageInfo(_lrs_Reconnected, from.Name, GetConnName(fromp), to.Name, GetConnName(top), w.Name);
        }

        /// <summary>
        /// Returns the pin of cp the wire has a node on: cp itself when it is such a pin, else the
        /// first virtual pin of a super pin or special component that has a node, else null.
        /// </summary>
        private IOccPin GetPinFromCP(OccOrientedControlPoint cp, OccWire w)
        {
            if (w.GetNode(cp as IOccPin) != null)
            {
                return cp as IOccPin;
            }
            else if (Core.Utils.Utils.IsTypeof<OccSuperPin>(cp) || Core.Utils.Utils.IsTypeof<OccFlatSuperPin>(cp) || Core.Utils.Utils.IsTypeof<OccInLineSuperPin>(cp))
            {
                foreach (var ipin in (cp as OccSuperPin).GetVirtualPins())
                {
                    if (w.GetNode(ipin) != null)
                    {
                        return ipin;
                    }
                }
            }
            else if (cp is OccSpecialComponentBase)
            {
                foreach (var ipin in (cp as OccSpecialComponentBase).GetVirtualPins())
                {
                    if (w.GetNode(ipin) != null)
                    {
                        return ipin;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Display name for messages: the owning connector, else the special component, else "---".
        /// </summary>
        private string GetConnName(IOccPin iop)
        {
            if (iop.Connector != null)
                return iop.Connector.Name;
            else if (iop.SpecialComponent != null)
                return iop.SpecialComponent.Name;
            else
                return "---";
        }

        /// <summary>
        /// Resolves the wire library entry. Returns false only when rapid prototyping replaced a
        /// missing entry with the project's RP wire; a true return can still leave gv empty, in
        /// which case an add-wire task and a critical message are logged.
        /// </summary>
        private bool GetLibGV(string name, string libname, string variant, out GUIDVer gv)
        {
            bool resLib = true;

            gv = getLibent(libname, variant, CategoryType.Wire);

            if (_useRapidProto && gv.isEmpty())
            {
                // The project settings name the RP wire definition used as the fallback entity.
                gv = FlexProject.CurrentProject.LibraryPool.GetEntityRPWire(_organizer.Project.Settings.RPWireDefinition).GuidVer;
                resLib = false;
            }

            if (gv.isEmpty())
            {
                AddTaskNoWire(name, libname, variant);
            }

            return resLib;
        }

        /// <summary>
        /// Replaces the wire with the highest library version of its part when its version differs;
        /// nothing happens when the library returns no part.
        /// </summary>
        private void CheckVersion(OccWire w)
        {
            var gp = LibrarySystem.Provider.GetHighestVersionPart(w.LibID);
            if (gp == null)
                return;

            if (w.LibVersion != gp.Version)
            {
                // The info message is logged only when Replace reports success.
                bool result = Replace(w, gp.GuidVer, gp.Name);
                if (result)
                {
                    AddMessageInfo(_lrs_foundCheckVersion, w.Name);
                }
            }
        }

        /// <summary>
        /// Runs a wire replacement without rendering. A finished command is kept in _replaces; a
        /// canceled one logs its fail message and returns false; any other state returns true
        /// without being recorded.
        /// </summary>
        private bool Replace(OccWire w, GUIDVer gv, string libname)
        {
            var rpl = new CmdD3DReplaceWire(_organizer, null);
            rpl.PartGuidVer = gv;
            rpl.Items.Add(w);
            rpl.AllowRender = false;
            rpl.Execute();

            if (rpl.IsFinished)
            {
                _replaces.AddCommand(rpl);
            }
            else if (rpl.IsCanceled)
            {
                AddMessageError(_lrs_Cannotreplace, w.Name, libname, rpl.FailMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies a strip length from the row to one wire node; empty text, a null node or text
        /// the STRIP_LENGTH property cannot parse leave the node unchanged.
        /// </summary>
        private void SetUpStripLen(OccNode n, string stripLen)
        {
            if (String.IsNullOrEmpty(stripLen) || n == null) return;

            var prop = new Property(PropDefArray.Instance[FLEX_PROPERTY.STRIP_LENGTH], true);

            if (prop.Parse(stripLen) == true)
            {
                var cmd = new CmdPropertyChange(null, false, false);
                // Two changes in one command: the customize flag goes from false to true and
                // StripLength takes the parsed value, with the old length cloned as the undo
                // value; the command is recorded in _mCablecmd.
                cmd.AddChangedItem(new ChangedItem(n, "CustomizeStripLength", false, true));
                cmd.AddChangedItem(new ChangedItem(n, "StripLength", n.StripLength.Clone(), prop.ValueHolder));
                cmd.Execute();
                _mCablecmd.AddCommand(cmd);
            }
        }

        /// <summary>Creates OccWireTerminal/OccCavitySeal from library specified by Name and Variant
        /// OccWireTerminal/OccCavitySeal are Added to the _organizer
        /// </summary> 
        /// <param name="partName">Name of the part to create</param>
        /// <param name="partVariant">Libvariant of the part to create</param>
        /// <param name="cattype">library category of the part</param>
        private T CreateItemFromLib<T>(string partName, string partVariant, CategoryType cattype) where T : BaseOccurrence
        {
            // A blank name is not an error: the item is simply absent and null is returned without
            // a message.
            if (partName == null || partName.Trim() == string.Empty)
            {
                return null;
            }

            OccFactory occFactory = FlexProject.CurrentProject.OccurrenceFactory;

            GUIDVer gv = getLibent(partName, partVariant, cattype);
            if (gv.isEmpty())
            {
                AddMessageError(_lrs_cannotfindInLib, partName);
                return null;
            }

            SortedOccurrences undoList;
            // Every occurrence the factory creates for the part is added to the organizer and the
            // list kept in _undolist; the returned main occurrence is null if it is not of type T.
            undoList = occFactory.CreateOccurrenceFromLibrary(gv.GUID, gv.Version, _organizer, false, QUADATO.Harness.Core.LibEntities.Enums.LinkType.None, false);
            _undolist.Add(undoList);
            foreach (BaseOccurrence occ in undoList)
            {
                _organizer.AddOccurrence(occ);
            }
            return undoList.Occurrence as T;
        }

        /// <summary>
        /// Puts the wire into the harness-expert cable named by the row. A blank id does nothing;
        /// an unknown cable logs an add-cable task and an error.
        /// </summary>
        private void AddWire2AHCable(OccWire w, OccOrientedControlPoint pin1, OccOrientedControlPoint pin2, string cableId, bool caseSensitive)
        {
            if (String.IsNullOrWhiteSpace(cableId))
                return;

            var cable = FindAHCable(cableId, caseSensitive);
            if (cable == null)
            {
                AddTaskNoCableAH(cableId, _lrs_CannotFindPartAH);
                return;
            }

            AddMessageInfo(_lrs_Version1Cable, cableId);

            OccOrientedControlPoint bu_p1, bu_p2;
            cable.GetEndingPoints(out bu_p1, out bu_p2);
            // The wire's ends and the cable's two ending points go through GetSortedOrientedOcp,
            // whose result gives the add command its point order.
            OccOrientedControlPoint[] sorted = CmdD3DRouteBase.GetSortedOrientedOcp(pin1, pin2, bu_p1, bu_p2);

            var cmd = new CmdD3DAddWireToMultipleBundles(_organizer, w, new IOccBundle[] { cable }, sorted, false);
            cmd.Execute();
            _mCablecmd.AddCommand(cmd);
        }

        /// <summary>
        /// Only a non-null command from setOption is recorded in _mCablecmd.
        /// </summary>
        private void SetElOption(BaseOccurrence w, string optiondef)
        {
            IUndoable cmd = setOption(w, optiondef);

            if (cmd != null)
            {
                _mCablecmd.AddCommand(cmd);
            }
        }

        /// <summary>
        /// Assigns the occurrence to the harness named in the row, placing and naming a new harness
        /// when none is found; a blank name leaves the occurrence as it is.
        /// </summary>
        private void SetHarnessByName(BaseOccurrence w, string harnessName, bool caseSensitive)
        {
            if (string.IsNullOrWhiteSpace(harnessName))
            {
                return;
            }

            // An exact-case match is tried first; the second lookup ignores case and runs only
            // when names are not case sensitive.
            OccHarness hnr = _organizer.GetOccurrenceByName<OccHarness>(harnessName, typeof(OccHarness), true);
            if (hnr == null && !caseSensitive)
            {
                hnr = _organizer.GetOccurrenceByName<OccHarness>(harnessName, typeof(OccHarness), caseSensitive);
            }

            if (hnr == null)
            {
                CmdD3DPlaceHarness hcmd = new CmdD3DPlaceHarness(_organizer, null);
                hcmd.Execute();
                hnr = hcmd.Harness;
                hnr.Name = harnessName;
                _mCablecmd.AddCommand(hcmd);
            }

            // Harness placement and propagation both go into _mCablecmd, so they undo with the
            // row's other cable edits.
            CmdD3DPropagateHarnessID harcmd = new CmdD3DPropagateHarnessID(_organizer, new BaseOccurrence[] { w }, hnr, true);
            harcmd.Execute();
            _mCablecmd.AddCommand(harcmd);
        }

        /// <summary>
        /// Checks whether a latent wire's parent cable ends fit the row's end points; cable ends
        /// that are not super pins are not checked. Example: OuterPoint1 is a super pin with ocp2's
        /// ID and OuterPoint2 is no super pin, so bSP1OCP2 is true and the result is true.
        /// </summary>
        private bool CanActivateLWire(OccLatentWire lwire, OccOrientedControlPoint ocp1, OccOrientedControlPoint ocp2)
        {
            var lwire_p = lwire.GetParentEntity();
            var sp1 = lwire_p.OuterPoint1 as OccSuperPin;
            var sp2 = lwire_p.OuterPoint2 as OccSuperPin;
            bool bSP1 = sp1 != null;
            bool bSP2 = sp2 != null;

            //both not superpins, sp1 but not sp2 end , sp2 but not sp1 end
            if (!bSP1 && !bSP2) return true;

            // Each flag tells whether one cable-end super pin is one of the row's two end points.
            bool bSP1OCP1 = bSP1 && sp1.ID == ocp1.ID;
            bool bSP1OCP2 = bSP1 && sp1.ID == ocp2.ID;
            bool bSP2OCP1 = bSP2 && sp2.ID == ocp1.ID;
            bool bSP2OCP2 = bSP2 && sp2.ID == ocp2.ID;

            if ((!bSP1 && (bSP2OCP1 || bSP2OCP2)) || (!bSP2 && (bSP1OCP1 || bSP1OCP2)))
                return true;

            //both SP, but match is on sp1-ocp2 and sp2-ocp1 or sp1-ocp1 and sp2-ocp2
            if (bSP1 && bSP2)
            {
                // With two super-pin ends both must match, in either order; a single match is not
                // enough.
                if ((bSP1OCP1 && bSP2OCP2) || (bSP1OCP2 && bSP2OCP1))
                    return true;
                else
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Same end rule as CanActivateLWire, but the shield must first allow turning conductive,
        /// and when both ends are super pins the result is false.
        /// </summary>
        private bool CanActivateShield(OccCablesShieldGraph shield, OccOrientedControlPoint ocp1, OccOrientedControlPoint ocp2)
        {
            if (!shield.CanTransformToConductive())
                return false;

            var sp1 = shield.OuterPoint1 as OccSuperPin;
            var sp2 = shield.OuterPoint2 as OccSuperPin;
            bool bSP1 = sp1 != null;
            bool bSP2 = sp2 != null;

            //both not superpins, sp1 but not sp2 end , sp2 but not sp1 end
            if (!bSP1 && !bSP2) return true;

            bool bSP1OCP1 = bSP1 && sp1.ID == ocp1.ID;
            bool bSP1OCP2 = bSP1 && sp1.ID == ocp2.ID;
            bool bSP2OCP1 = bSP2 && sp2.ID == ocp1.ID;
            bool bSP2OCP2 = bSP2 && sp2.ID == ocp2.ID;

            if ((!bSP1 && (bSP2OCP1 || bSP2OCP2)) || (!bSP2 && (bSP1OCP1 || bSP1OCP2)))
                return true;

            return false;
        }

        /// <summary>
        /// A row belongs to a cable when CABLE_ID holds non-whitespace text.
        /// </summary>
        private bool IsCableWire(List<string> values)
        {
            return !String.IsNullOrWhiteSpace(values[CABLE_ID]);
        }

        /// <summary>
        /// Tries to apply the row to something that already exists: a wire in a forked cable, a
        /// latent wire or shield slot in a cable, or an independent wire with the row's name. true
        /// means the row was consumed and succeeded tells the outcome; false hands the row back to
        /// impWires, which then goes on to create a new wire.
        /// </summary>
        private bool UpdateByName(List<string> values, bool caseSensitive, out bool succeeded)
        {
            string name = values[WIRE_ID];
            string libname = values[WIRE_LIB];
            string libvar = values[WIRE_VARIANT];

            OccCablesShieldGraph s = null;
            OccLatentWire lw = null;
            OccWire w = null;

            OccCableForked cfk = null;
            // First pass: look for the row's wire already placed inside the named forked cable.
            if (IsCableWire(values))
            {
                cfk = FindCableF(values[CABLE_ID], caseSensitive);
                if (cfk != null)
                {
                    w = FindInCable<OccWire>(values[CABLE_ID], values[CABLE_WIRE_ID], caseSensitive);
                    if (w == null)  //maybe the wire is in duplicit library name after relink... for such scenario fo find in all
                    {
                        w = FindWire(name, caseSensitive, true);
                    }
                    // A non-independent wire whose top cable is this cable already holds the row's
                    // wire. In update mode it is deactivated and the cable's wires marked as met;
                    // otherwise the row is reported as a duplicate name and consumed as failed.
                    if (w != null && !w.Independent && w.GetTopCable() == cfk)
                    {
                        if (_update)
                        {
                            MarkCableAsUsed(cfk);
                            DeActivateWire(w);
                        }
                        else
                        {
                            // _prevState value 1 marks a wire as met by this import;
                            // GetAdditionalOccsToDelete spares cables that hold such a wire.
                            if (_prevState != null)
                                _prevState[w.ID] = 1;

                            AddMessageError(Singleton<LRS>.Instance["Studio", "DupNameFound", "DupNameFound"], name);
                            succeeded = false;
                            return true;
                        }
                    }
                    else if (_useRapidProto)
                    {
                        // In rapid prototyping a new latent wire is made in the cable for this
                        // row, and its name is written into CABLE_WIRE_ID so the slot lookup below
                        // finds it.
                        if (cfk.RapidPrototype)
                        {
                            var lw_rp = cfk.CreateLatentWireRP(name);
                            cfk.AddLatentWireRelationRP(lw_rp);
                            // The new latent wire's structure goes into _undolist.
                            _undolist.Add(lw_rp.GetStructure());
                            values[CABLE_WIRE_ID] = name;
                            MarkCableAsUsed(cfk);
                        }
                    }
                }
                else
                {
                    // FindCableF has already logged the missing forked cable; if no harness-expert
                    // cable of that name exists either, the row is consumed as failed and no wire
                    // is created.
                    var cablecfk = FindOcc<OccCableAH>(values[CABLE_ID], caseSensitive);
                    if (cablecfk == null)
                    {
                        succeeded = false;
                        return true;
                    }
                }
            }

            // Second pass: an independent wire with the row's name.
            w = null;
            w = FindWire(name, caseSensitive, false);
            if (IsCableWire(values))
            {
                // With no cable wire id and no independent wire of the row's name, the cable is
                // searched for a latent wire or shield named like the row's wire, falling back to
                // the cable's first latent wire; with an id, that id alone picks the slot.
                if (string.IsNullOrWhiteSpace(values[CABLE_WIRE_ID]) && w == null)
                {
                    lw = FindInCable<OccLatentWire>(values[CABLE_ID], name, caseSensitive);
                    s = FindInCable<OccCablesShieldGraph>(values[CABLE_ID], name, caseSensitive);
                    if (lw == null && s == null)
                    {
                        lw = FindFirstEmptyWireInCable(values[CABLE_ID], name, caseSensitive);
                    }
                }
                else
                {
                    lw = FindInCable<OccLatentWire>(values[CABLE_ID], values[CABLE_WIRE_ID], caseSensitive);
                    if (lw == null)
                        s = FindInCable<OccCablesShieldGraph>(values[CABLE_ID], values[CABLE_WIRE_ID], caseSensitive);
                }
            }

            // Without a cable slot only an existing independent wire can be updated; if there is
            // none, false is returned so a new wire is created.
            if (lw == null && s == null)
            {
                w = FindWire(name, caseSensitive, false);
                if (w == null)
                {
                    succeeded = false;
                    return false;
                }

                if (_prevState != null)
                    _prevState[w.ID] = 1;
            }

            // Updates run in update mode, and also outside it whenever a cable slot was found.
            if (_update || lw != null || s != null)
            {
                // An independent wire whose library GUID differs from the row's entry is replaced;
                // the rapid-prototype fallback (libCheck true) never triggers a replace.
                if (lw == null && w != null && w.Independent)
                {
                    GUIDVer gv1;
                    GUIDVer gv2 = new GUIDVer(w.LibID, w.LibVersion);
                    bool libCheck = !GetLibGV(name, libname, libvar, out gv1);
                    if (!gv1.isEmpty() && gv1.GUID != gv2.GUID && !libCheck)
                        if (Replace(w, gv1, libname))
                        {
                            AddMessageInfo(_lrs_foundOtherPart, name);
                        }
                }

                OccOrientedControlPoint pcp1, pcp2;
                IOccPin p1, p2;
                BaseOccurrence c1, c2;
                // Failing to resolve the end pins returns false with succeeded false.
                if (FindConnPins(values, out pcp1, out pcp2, out p1, out p2, out c1, out c2, values[HARNESS], caseSensitive))
                {
                    if (lw != null)
                    {
                        // The cable's ends must fit the row's pins before activation; a mismatch
                        // consumes the row as failed.
                        if (!CanActivateLWire(lw, pcp1, pcp2))
                        {
                            _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, Singleton<LRS>.Instance["Commands", "wrong_cable_ends", "Wire {0} cannot be imported to cable {1}"].FormatMe(values[0], values[CABLE_ID])));
                            succeeded = false;
                            return true;
                        }

                        // Activation renames the latent wire to the row's name and connects it; if
                        // an independent wire with that name exists too, a duplicate-name error is
                        // logged but the activated wire is kept.
                        OccWire nw = ActivateLatentWire(lw, name, p1, p2, pcp1, pcp2);

                        if (w != null && nw != null) //dup name found
                        {
                            AddMessageError(Singleton<LRS>.Instance["Commands", "import_gen_duplicity", "Import of wire '{0}' generated a duplicate wire name in the cable '{1}'"], values[0], values[CABLE_ID]);
                        }

                        w = nw;
                        // A failed activation returns false, so impWires goes on to create the
                        // wire instead.
                        if (w == null)
                        {
                            succeeded = false;
                            return false;
                        }
                    }
                    else if (s != null)
                    {
                        // The shield conductor is connected through CmdD3DConnectShieldWiresMulti,
                        // recorded before it runs; s becomes the created shield wire's parent
                        // shield, and any other result returns false.
                        if (!CanActivateShield(s, pcp1, pcp2))
                        {
                            _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, Singleton<LRS>.Instance["Commands", "wrong_cable_ends", "Wire {0} cannot be imported to cable {1}"].FormatMe(values[0], values[CABLE_ID])));
                            succeeded = false;
                            return false;
                        }

                        CmdD3DConnectShieldWiresMulti cmd = new CmdD3DConnectShieldWiresMulti(_organizer, s, p1, p2, pcp1, pcp2);
                        _mCablecmd.AddCommand(cmd);

                        cmd.Execute();
                        if (cmd.CreatedShieldWire is OccShieldWire sw)
                        {
                            s = sw.ParentShield;
                        }
                        else
                        {
                            succeeded = false;
                            return false;
                        }
                    }
                    else if (w != null)
                    {
                        // An existing wire is moved to the row's pins where its real end points
                        // differ, and an independent wire that names a cable is put into that
                        // cable.
                        OccOrientedControlPoint ocp1, ocp2;
                        w.GetRealEndPoints(out ocp1, out ocp2);
                        TestOrReconnectPins(w, p1, p2, pcp1, pcp2, ocp1, ocp2);

                        if (w.Independent && IsCableWire(values))
                        {
                            UpdateCable(w, values[CABLE_ID], pcp1, pcp2, caseSensitive);
                        }
                    }

                    // Strip lengths go on the node at each end, found by control point first and
                    // then by pin.
                    if (w != null)
                    {
                        SetUpStripLen(FindNode(w, pcp1, p1), values[STRIP_FROM]);
                        SetUpStripLen(FindNode(w, pcp2, p2), values[STRIP_TO]);
                    }
                    else if (s != null)
                    {
                        // For a shield the nodes are looked up on the shield graph, by control
                        // point first and then by pin.
                        SetUpStripLen(OccNode.GetNode(s, pcp1) ?? OccNode.GetNode(s, p1 as BaseOccurrence), values[STRIP_FROM]);
                        SetUpStripLen(OccNode.GetNode(s, pcp2) ?? OccNode.GetNode(s, p2 as BaseOccurrence), values[STRIP_TO]);
                    }

                    //create ws terminals
                    OccSingleWireBase wsc = w;
                    // For a shield the conductive shield wire takes the terminals; when s is not a
                    // conductive graph, wsc stays null and nothing is added.
                    if (wsc == null)
                    {
                        wsc = (s as OccCablesShieldGraphCond)?.ShieldWire;
                    }
                    // Rapid-prototype wires get no terminals or seals.
                    if (wsc != null && !wsc.RapidPrototype)
                    {
                        UpdateWireTerminal(wsc, p1, values[TERM_FROM], values[TERMVARIANT_FROM], caseSensitive);
                        UpdateWireTerminal(wsc, p2, values[TERM_TO], values[TERMVARIANT_TO], caseSensitive);
                        UpdateSeal(p1, values[SEAL_FROM], values[SEALVARIANT_FROM]);
                        UpdateSeal(p2, values[SEAL_TO], values[SEALVARIANT_TO]);
                    }
                }
                else
                {
                    succeeded = false;
                    return false;
                }

                // Separation and electrical class apply to wires only; option and harness go to
                // the wire or, without one, to the shield graph.
                if (w != null)
                {
                    w.SeparationCode = values[SEP_CLASS];
                    w.ElClass = values[EL_CLASS];
                }
                BaseOccurrence bao = w ?? (BaseOccurrence)s;

                SetElOption(bao, values[OPTION]);
                SetHarnessByName(bao, values[HARNESS], caseSensitive);
            }

            // The version check applies only to existing wires, not to ones just activated from a
            // latent slot.
            if (_checkversion && lw == null && w != null)
            {
                CheckVersion(w);
            }

            succeeded = true;
            return true;
        }

        /// <summary>
        /// Moves an independent wire into the named harness-expert cable; if it already sits in a
        /// cable of that name nothing changes.
        /// </summary>
        private void UpdateCable(OccWire w, string cableName, OccOrientedControlPoint from, OccOrientedControlPoint to, bool caseSensitive)
        {
            if (String.IsNullOrEmpty(cableName))
                return;

            if (w.IsBundledAnywhere)
            {
                // wire already bundled into the given cable - do not do anything
                if (w.IsInCableAH && _organizer.GetMasterOccsFirst(w, typeof(OccCableAH)).Name.Match(cableName, caseSensitive, true))
                    return;

                // Every bundle holding the wire is unrouted in one command, which goes into
                // _mCablecmd.
                var bundles = _organizer.GetMasterOccsIs<IOccBundle, IOccBundle>(w);

                //unroute it from any existing bundle
                var unroutecmd = new CmdD3DUnrouteDynamic(_organizer, w, bundles);
                unroutecmd.Execute();
                _mCablecmd.AddCommand(unroutecmd);

                //update the surface protection - in case of it was changed
                foreach (IOccBundle bundle in bundles)
                {
                    // Only OccBundle instances get the surface-protection refresh, which is
                    // recorded in _replaces.
                    if (bundle is OccBundle occBundle)
                    {
                        var cmd = new CmdD3dUpdateBundleSP(occBundle, occBundle.SurfaceProtection);
                        cmd.Execute();
                        _replaces.AddCommand(cmd);
                    }
                }
            }

            // Reached after unrouting, or directly when the wire was not bundled.
            AddWire2AHCable(w, from, to, cableName, caseSensitive);
        }

        /// <summary>
        /// Marks each wire of the forked cable as met, but only wires already keyed in _prevState;
        /// does nothing when _prevState is null.
        /// </summary>
        private void MarkCableAsUsed(OccCableForked fok)
        {
            if (_prevState != null)
            {
                fok.GetAllCableSubparts().OfType<OccWire>().ForEach(cw =>
                {
                    if (_prevState.ContainsKey(cw.ID))
                        _prevState[cw.ID] = 1;
                });
            }
        }

        /// <summary>
        /// Each of these helpers pairs a corrective task in _outputTasks with a message in _tasks.
        /// </summary>
        private void AddTaskNoCableAH(string cableId, string message)
        {
            _outputTasks.Add(new AddCableAHTask(cableId, _organizer, _useRapidProto, _caseSensitiveNames, typeof(OccCableForked)));
            AddMessageError(message, cableId);
        }

        private void AddTaskNoConnSplice(string occName, string libName, string variant)
        {
            _outputTasks.Add(new AddConnSpliceTask(_organizer, new ItemID(occName, libName, variant), _useRapidProto, _caseSensitiveNames));
            AddMessageError(_lrs_CannotFindPart, occName);
        }

        /// <summary>
        /// A missing wire library entry is reported as CRITICAL, while missing parts and cables are
        /// errors.
        /// </summary>
        private void AddTaskNoWire(string occName, string libName, string libVariant)
        {
            _outputTasks.Add(new AddOccTasks(_organizer, occName, libName, libVariant, CategoryType.Wire.ToOneItemArray(), OCC_TYPE.wWIRE, _useRapidProto, _caseSensitiveNames, true, typeof(OccWire)));
            AddMessage(TASK_TYPE.CRITICAL, _lrs_cannotfindInLib, libName);
        }

        /// <summary>
        /// Every message goes to _tasks; AddMessageInfo and AddMessageError only fix the type.
        /// </summary>
        private void AddMessage(TASK_TYPE type, string format, params object[] objs)
        {
            _tasks.Add(new TaskInfo(type, format, objs));
        }

        private void AddMessageInfo(string format, params object[] objs)
        {
            AddMessage(TASK_TYPE.INFO, format, objs);
        }

        private void AddMessageError(string format, params object[] objs)
        {
            AddMessage(TASK_TYPE.ERROR, format, objs);
        }

        /// <summary>Finds Assembly connector
        /// </summary>
        /// <param name="asmName">name of the assembly where to search</param>
        /// <param name="connName">connector name to find</param>
        /// <param name="caseSensitive">whether names are compared case sensitively</param>
        /// <returns>connector from assembly</returns>
        private OccConnector FindAssmeblyConnector(string asmName, string connName, bool caseSensitive)
        {
            // Names compare with invariant culture, ignoring case only when caseSensitive is
            // false.
            StringComparison cs = caseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;

            // The first assembly with that name is used; a missing assembly or connector gives
            // null, and FindConnPins then falls back to the general part search.
            BaseAssemblyOcc asm = _organizer.GetOrganizerOccurrences().OfType<BaseAssemblyOcc>()
                .FirstOrDefault(a => string.Equals(a.Name, asmName, cs));

            if (asm == null)
            {
                return null;
            }

            return asm.Children.OfType<OccConnector>().FirstOrDefault(c => string.Equals(c.Name, connName, cs));
        }

        /// <summary>
        /// Part kinds are tried in this order and the first hit wins, so a connector beats a splice
        /// with the same name.
        /// </summary>
        private BaseOccurrence FindConn(string name, string pin, string harnessID, bool caseSensitive)
        {
            return new Type[] { typeof(OccConnector), typeof(OccSplice), typeof(OccFuse), typeof(OccLight), typeof(OccCapacitor), typeof(OccResistor) }.Select(t =>
            {
                return FindConn(name, pin, t, harnessID, caseSensitive);
            }).WhereNotNull().FirstOrDefault();
        }

        /// <summary>
        /// Finds the occurrence of one type with the given name that best fits the pin and harness.
        /// </summary>
        private BaseOccurrence FindConn(string name, string pin, Type typ, string harnessID, bool caseSensitive)
        {
            // Exact-case lookup first; a case-insensitive retry only when that finds nothing and
            // names are not case sensitive.
            var temp = _organizer.GetOccurrencesByName(name, typ, true).ToList();
            if (temp.Count == 0)
            {
                if (!caseSensitive)
                {
                    temp = _organizer.GetOccurrencesByName(name, typ, false).ToList();
                }

                if (temp.Count == 0)
                {
                    return null;
                }
            }

            // A single candidate is returned without checking that it has the pin.
            if (temp.Count == 1)
            {
                return temp[0];
            }

            // With several candidates, those in the named harness come first, then the rest;
            // Distinct drops repeats and keeps that order. The first with the pin wins, else the
            // first in the list. Example: two "X1" connectors, harness H1 named, only the other
            // one has the pin: the H1 one is skipped and the other returned.
            IEnumerable<BaseOccurrence> dest = Enumerable.Empty<BaseOccurrence>();

            if (!String.IsNullOrEmpty(harnessID))
            {
                dest = temp.Where(bo => bo.GetParentHarness() != null && bo.GetParentHarness().Name.Match(harnessID, caseSensitive));
            }

            dest = dest.Concat(temp).Distinct();

            foreach (BaseOccurrence bo in dest)
            {
                if (bo is OccConnector)
                {
                    if ((bo as OccConnector).FindPinByName(pin, caseSensitive) == null)
                    {
                        continue;
                    }
                    return bo;
                }
                else if ((bo as OccSpecialComponentBase)?.FindPinByName(pin, caseSensitive) != null)
                {
                    return bo;
                }
            }

            return dest.FirstOrDefault();
        }

        /// <summary>
        /// Resolves the row's end parts and pins. Returns false, with tasks or errors logged, when
        /// a part or pin is missing, both ends are the same pin, or either end is a flat super pin.
        /// </summary>
        private bool FindConnPins(List<string> values, out OccOrientedControlPoint from_pcp, out OccOrientedControlPoint to_pcp, out IOccPin from_p, out IOccPin to_p, out BaseOccurrence from_c, out BaseOccurrence to_c, string harnessName, bool caseSensitive)
        {
            from_c = to_c = null;
            from_pcp = to_pcp = null;
            from_p = to_p = null;

            // An assembly column restricts the connector search to that assembly; an empty column
            // or a failed lookup falls back to the general search.
            if (!string.IsNullOrEmpty(values[ASM_FROM]))
            {
                from_c = FindAssmeblyConnector(values[ASM_FROM], values[PART_FROM], caseSensitive);
            }

            if (from_c == null)
            {
                from_c = FindConn(values[PART_FROM], values[PIN_FROM], harnessName, caseSensitive);
            }

            if (!string.IsNullOrEmpty(values[ASM_TO]))
            {
                to_c = FindAssmeblyConnector(values[ASM_TO], values[PART_TO], caseSensitive);
            }

            if (to_c == null)
            {
                to_c = FindConn(values[PART_TO], values[PIN_TO], harnessName, caseSensitive);
            }

            // Both missing parts are reported before returning, so one row can add two tasks.
            if (from_c == null)
            {
                AddTaskNoConnSplice(values[PART_FROM], null, null);
            }

            if (to_c == null)
            {
                AddTaskNoConnSplice(values[PART_TO], null, null);
            }

            if (from_c == null || to_c == null)
            {
                return false;
            }

            // Each pin is resolved both as a relation pin and as its oriented control point; only
            // the control points are checked below.
            FindPinOnConnector(values[PIN_FROM], from_c, out from_p, out from_pcp, caseSensitive);
            FindPinOnConnector(values[PIN_TO], to_c, out to_p, out to_pcp, caseSensitive);

            if (from_pcp == null)
            {
                AddMessageError(_lrs_Pin, values[PIN_FROM], values[PART_FROM]);
            }

            if (to_pcp == null)
            {
                AddMessageError(_lrs_Pin, values[PIN_TO], values[PART_TO]);
            }

            if (from_pcp == null || to_pcp == null)
            {
                return false;
            }

            // check whether the pcps are not same - means start and end are on a same pin
            if (from_pcp == to_pcp)
            {
                AddMessageError(Singleton<LRS>.Instance["Commands", "same_start_end_pin", "Wire {0}cannot start and end on a same pin"].FormatMe(values[WIRE_ID]));
                return false;
            }

            // check whether the pcps are not flat superpins
            if (from_pcp is OccFlatSuperPin || to_pcp is OccFlatSuperPin)
            {
                AddMessageError(Singleton<LRS>.Instance["Commands", "import_on_flat", "Wire {0} cannot start or end on a Flat connector"].FormatMe(values[WIRE_ID]));
                return false;
            }

            return true;
        }

        /// <summary>Searches for pins
        /// </summary>
        /// <param name="name">name of the pin</param>
        /// <param name="cn">connector to search</param>
        /// <param name="rel">rel pin</param>
        /// <param name="cp">pcp pin</param>
        public void FindPinOnConnector(string name, BaseOccurrence cn, out IOccPin rel, out OccOrientedControlPoint cp, bool caseSensitive)
        {
            ImportSearchHelper.FindPinOnConnector(_organizer, name, cn, out rel, out cp, caseSensitive);
        }

        /// <summary>
        /// Each call that misses adds a cable task, including calls made through FindInCable and
        /// FindFirstEmptyWireInCable.
        /// </summary>
        private OccCableForked FindCableF(string cableId, bool caseSensitive)
        {
            var cable = FindOcc<OccCableForked>(cableId, caseSensitive);
            if (cable == null)
            {
                AddTaskNoCableAH(cableId, _lrs_CannotFindPart);
            }
            return cable;
        }

        private T FindInCable<T>(string cableId, string wirename, bool caseSensitive) where T : BaseOccurrence
        {
            return ImportSearchHelper.FindInCable<T>(FindCableF(cableId, caseSensitive), wirename, caseSensitive);
        }

        /// <summary>
        /// Takes the cable's first latent wire whatever its name and logs that the row's wire is
        /// mapped onto it.
        /// </summary>
        private OccLatentWire FindFirstEmptyWireInCable(string cablename, string wirename, bool caseSensitive)
        {
            OccLatentWire result = null;

            OccCableForked cable = FindCableF(cablename, caseSensitive);
            if (cable != null)
            {
                result = cable.GetAllSubEntities(false).OfType<OccLatentWire>().FirstOrDefault();

                if (result != null)
                {
                    AddMessageInfo(_lrs_firstWire, wirename, cablename);
                }
            }

            return result;
        }

        /// <summary>
        /// Example: with case-insensitive names, "c1" and "C1" share the cache key "C1"; misses are
        /// not cached, so an unknown cable is searched again on each later row.
        /// </summary>
        private OccCableAH FindAHCable(string cableId, bool caseSensitive)
        {
            OccCableAH cable;
            string searchID = caseSensitive ? cableId : cableId.ToUpperInvariant();
            if (!_cables.TryGetValue(searchID, out cable))
            {
                cable = _organizer.GetOccurrenceByName<OccCableAH>(cableId, typeof(OccCableAH), true);
                if (cable == null && !caseSensitive)
                {
                    cable = _organizer.GetOccurrenceByName<OccCableAH>(cableId, typeof(OccCableAH), caseSensitive);
                }

                if (cable != null)
                {
                    _cables[searchID] = cable;
                }
            }

            return cable;
        }

        /// <summary>
        /// Prefers the node at the control point, when that point is itself a pin, and falls back
        /// to the node at the pin.
        /// </summary>
        private OccNode FindNode(OccSingleWireBase w, OccOrientedControlPoint pinCP, IOccPin pin)
        {
            OccNode node = null;
            if (pinCP != null)
            {
                node = w.GetNode(pinCP as IOccPin);
            }

            if (node == null)
            {
                node = w.GetNode(pin);
            }

            return node;
        }

        /// <summary>
        /// Returns the slave relation of the node whose ID equals the terminal's ID, or null.
        /// </summary>
        private IRelation FindNodeTermRelation(OccNode n, OccWireTerminal t)
        {
            var rels = _organizer.GetSlaveRelationsOcc(n.ID, false);
            if (rels == null)
            {
                return null;
            }
            var rl = rels.Where(ir => ir.ID == t.ID);
            return rl.FirstOrDefault();
        }

        /// <summary>
        /// inCable filters by XOR with Independent: false keeps only independent wires, true only
        /// wires that are not independent. Exact-case matches come first, then a case-insensitive
        /// retry when allowed.
        /// </summary>
        private OccWire FindWire(string name, bool caseSensitive, bool inCable)
        {
            var wires = _organizer.GetOccurrencesByName(name, typeof(OccWire), true).Cast<OccWire>().Where(w => w.Independent ^ inCable);
            if (wires.Any())
            {
                return wires.First();
            }
            if (!caseSensitive)
            {
                return _organizer.GetOccurrencesByName(name, typeof(OccWire), caseSensitive).Cast<OccWire>().Where(w => w.Independent ^ inCable).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Exact-case lookup, then a case-insensitive one when names are not case sensitive.
        /// </summary>
        private T FindOcc<T>(string name, bool caseSensitive)
        {
            var occ = _organizer.GetOccurrenceByName<T>(name, typeof(T), true);

            // not found, so find at least ignoring case if the search is not case sensitive
            if (occ == null && !caseSensitive)
            {
                occ = _organizer.GetOccurrenceByName<T>(name, typeof(T), caseSensitive);
            }

            return occ;
        }

        /// <summary>
        /// Renames before activating, so the activated wire carries the row's name; both commands
        /// go into _mCablecmd. Returns the activated wire, which may be null.
        /// </summary>
        private OccWire ActivateLatentWire(OccLatentWire w, string newname, IOccPin p1, IOccPin p2, OccControlPoint pcp1, OccControlPoint pcp2)
        {
            var cmd = new CmdPropertyChange(_graphicsControl, false, false);

            cmd.AddChangedItem(new ChangedItem(w, "Name", w.Name, newname));
            cmd.Execute();
            _mCablecmd.AddCommand(cmd);

            var actcmd = new CmdD3DLatentWireActivateDynamic(_organizer, w, p1, pcp1, p2, pcp2, true);
            actcmd.Execute();
            _mCablecmd.AddCommand(actcmd);
            return actcmd.Wire;
        }

        /// <summary>
        /// Deactivation is recorded in _mCablecmd like the other cable edits.
        /// </summary>
        private void DeActivateWire(OccWire w)
        {
            var cmd = new CmdD3DLatentWireDeactivateDynamic(_organizer, w);
            cmd.Execute();
            _mCablecmd.AddCommand(cmd);
        }

        /// <summary>
        /// Adds rapid-prototype cables to the deletion set: wires to delete are grouped by top
        /// cable, and a forked cable is returned when every wire in it has _prevState 0, so none
        /// was met by this import. Example: a cable with wires at 0 and 1 is kept.
        /// </summary>
        protected override IEnumerable<BaseOccurrence> GetAdditionalOccsToDelete(List<BaseOccurrence> todel)
        {
            var testwires = todel.OfType<OccWire>().Where(w => w.RapidPrototype).ToLookup(w => w.GetTopCable(), w => w);

            var testwires1 = testwires.Where(g =>
            {
                var cable = g.Key as OccCableForked;
                if (cable == null) return false;

                return cable.GetAllCableSubparts().OfType<OccWire>().All(w => _prevState.ContainsKey(w.ID) && _prevState[w.ID] == 0);
            });

            return testwires1.Select(g => g.Key as BaseOccurrence);
        }
    }
}
