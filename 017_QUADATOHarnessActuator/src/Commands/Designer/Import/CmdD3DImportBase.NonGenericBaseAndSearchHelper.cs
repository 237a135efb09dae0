/*
 * Supplies the shared base for commands that import tabular data into a designer, and a static
 * helper that looks up existing occurrences and pins. Executing the command kills running and
 * suspended commands, and finishing or breaking it wakes suspended ones again. Derived commands
 * supply the type to clear, the needed columns, the existing item names and the data. From these
 * the base builds delete commands, either for every independent occurrence that passes a predicate
 * or for those recorded in _prevState. Occurrence lookups try the object id, then the full
 * designation, then the name, and fall back to the name when the id is not in the P8 format.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Interfaces;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Actuator.Commands.CommonOcc;


namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    public abstract class CmdD3DImportBase : CmdBasePointOcc
    {
        protected TaskList _studioTasks = null;
        protected ImportEntSettings _importSettings = null;

        /// <summary>
        /// Keyed by occurrence ID. InitPrevState fills every entry with 0, and DeleteNotInList
        /// deletes only the entries whose value is still 0.
        /// </summary>
        protected Dictionary<string, int> _prevState = null;

        public event ProgressHandler OnProgressChanged;

        protected void RaiseOnProgressChanged(float prog) {
            if (OnProgressChanged != null) {
                OnProgressChanged(this, prog);
            }
        }

        public event EPCancelableEventHandler OnCancelQuery;
        /// <summary>
        /// Returns false when nothing is subscribed. All subscribers receive the same args object,
        /// so the Cancel value left by the last handler decides the result.
        /// </summary>
        protected bool ShouldCancel() {
            bool result = false;
            if (OnCancelQuery != null) {
                EPCancelEventArg args = new EPCancelEventArg();
                OnCancelQuery(this, args);
                result = args.Cancel;
            }

            return result;
        }

        public TaskList ImportInfoTasks { get; set; } = null;

        /// <summary>
        /// The tasks list used here comes from the designer, while import messages go to the
        /// separate importInfo list passed in.
        /// </summary>
        protected CmdD3DImportBase(FlexDesigner designer, TaskList importInfo) : base(designer, null) {
            ImportInfoTasks = importInfo;
            _studioTasks = designer.Tasks;
        }

        public int SuccessCount
        {
            get; protected set;
        }

        public int FailedCount
        {
            get; protected set;
        }

        public int DeletedCount {
            get; protected set;
        }

        public override void Execute()
        {
            // Other commands are killed before base.Execute runs, so the import starts with no
            // other command active.
            Log.WriteVerbose("Cmd {0} executing", this.GetType().Name);
            // Kill all RUNNING commands
            _invoker.KillAllRunningAndSuspendedCommands(this);
            base.Execute();
        }

        protected override void Finish(Core.Commands.CommandStatus FinishType)
        {
            base.Finish(FinishType);
            // Awake suspendended commands
            _invoker.AwakeSuspendCommands(this);
        }

        public override void Break()
        {
            base.Break();
            // Awake suspendended commands
            _invoker.AwakeSuspendCommands(this);
        }

        public override void Undo()
        {
            bool raise = this.Designer.SelectSet.RaiseSelChanged;
            this.Designer.SelectSet.RaiseSelChanged = false;
            this.Designer.SelectSet.RaiseSelChanged = raise;

            // The current selection is read, cleared and re-added before the base undo runs and
            // the control is rendered again.
            BaseOccurrence[] selectedOccsSurvived = this.Designer.SelectSet.GetSelectionArray();
            this.Designer.SelectSet.Clear();
            this.Designer.SelectSet.Add(selectedOccsSurvived);

            base.Undo();
            this.RenderControl();
        }

        public override void Redo()
        {
            base.Redo();
            this.RenderControl();
        }

        public void SetUpImportSettings(ImportEntSettings presets)
        {
            // Stores a clone rather than the passed object. _importSettings starts null and
            // FindOccurrenceByName reads CaseSensitive from it, so this must be called before any
            // name lookup.
            this._importSettings = presets.Clone();
        }

        /// <summary>
        /// Lazy iterator over organizer occurrences that are Independent and pass the predicate. A
        /// null predicate yields an empty sequence rather than every occurrence.
        /// </summary>
        private IEnumerable<BaseOccurrence> GetOccsByFilter(Predicate<BaseOccurrence> includeFunction)
        {
            if (includeFunction == null)
            {
                yield break;
            }
            foreach(var occ in Designer.GetOrganizerOccurrences())
            {
                if (occ.Independent && includeFunction(occ)) yield return occ;
            }
        }

        protected DynamicCommandItem DeleteAll(Predicate<BaseOccurrence> includeFunction)
        {
            // Materialized with ToList, so the delete command gets a fixed set chosen at this
            // moment rather than a lazy query.
            var deleted = GetOccsByFilter(includeFunction).ToList(); 

            return new DynamicCommandItem(null, DynamicCommands.DeleteMultipleOcc, deleted);
        }

        /// <summary>
        /// Records the occurrences that pass the filter and are not named by the derived class.
        /// Each occurrence gets the key "cable/name", where cable is the top cable name for a wire
        /// and empty otherwise. For example, wire W1 in cable C1 gives "C1/W1" and a connector X1
        /// gives "/X1". If GetExistingItemsNames yields ("C1","W1"), that wire is left out and
        /// every other match is stored with value 0.
        /// </summary>
        protected void InitPrevState(Predicate<BaseOccurrence> includeFunction)
        {
            if (includeFunction == null)
            {
                this._prevState = new Dictionary<string, int>();
                return;
            }

            // Distinct removes repeated tuples, which would otherwise give ToDictionary duplicate
            // keys.
            var dict = GetExistingItemsNames().Distinct().ToDictionary(s => s.Item1 + "/" + s.Item2,s=> s);
            this._prevState = GetOccsByFilter(includeFunction).Where(occ =>
            {
                string id = "";
                if (occ is OccWire)
                {
                    IOccCable cbl = ((OccWire)occ).GetTopCable();
                    if (cbl != null)
                    {
                        id = cbl.Name;
                    }
                }
                id = id + "/" + occ.Name;

                return dict.ContainsKey(id) == false;
            }).ToDictionary(occ => occ.ID, _ => 0);
        }

        /// <summary>
        /// Each ID with value 0 is resolved back to its occurrence through FindInstance before the
        /// delete command is built.
        /// </summary>
        protected DynamicCommandItem DeleteNotInList(Dictionary<string, int> prevState)
        {
            var deleted = prevState
                .Where(kvp => kvp.Value == 0)
                .Select(kvp => SelfControler<BaseOccurrence>.FindInstance(kvp.Key))
                .ToList();

            return new DynamicCommandItem(null, DynamicCommands.DeleteMultipleOcc, deleted);
        }

        /// <summary>
        /// Compares the exact runtime type, so subclasses of TypeToClear are not included. The same
        /// holds for the method below.
        /// </summary>
        protected virtual bool IncludeOccInDeleteAll(BaseOccurrence bo)
        {
            return bo.GetType() == this.TypeToClear;
        }

        protected virtual bool IncludeOccInDeleteNotInList(BaseOccurrence bo)
        {
            return bo.GetType() == this.TypeToClear;
        }

        /// <summary>
        /// Searches by object id and then by full designation only when the item id is in the P8
        /// format, and otherwise goes straight to the name. Unlike the helper version, it does not
        /// skip a designation made only of '+', '-' and '='.
        /// </summary>
        protected T FindOcc<T>(ImportItems.ItemID itemID)
            where T : BaseOccurrence
        {

            T toret = null;

            if (itemID.IsP8IDFormat)
            {
                toret = FindOccurrenceByP8ObjectId<T>(itemID.P8ObjectID); // first try search by Id (if exists)
                if (toret == null) // but if not right - only by P8FullDT
                {
                    toret = FindOccurrenceByP8FullDT<T>(itemID.P8FullDT); // second try search by P8FullDt (if exists)
                }
            }
            if (toret == null) // if first two attempts failed
            {
                toret = FindOccurrenceByName<T>(itemID.OccName); // and try by name
            }

            return toret;
        }

        protected T FindOccurrenceByName<T>(string name)
            where T : BaseOccurrence
        {
            return ImportSearchHelper.FindOccurrenceByName<T>(this.Designer, name, this._importSettings.CaseSensitive);
        }

        protected T FindOccurrenceByP8ObjectId<T>(string objID)
            where T : BaseOccurrence
        {
            return ImportSearchHelper.FindOccurrenceByP8ObjectId<T>(this.Designer, objID);
        }

        protected T FindOccurrenceByP8FullDT<T>(string fullDT)
            where T : BaseOccurrence
        {
            return ImportSearchHelper.FindOccurrenceByP8FullDT<T>(this.Designer, fullDT);
        }

        /// <summary>
        /// Splits optiondef on '|' and collects the ids of all electric options whose names match
        /// any part. For "A|B" with options named A and C, only A's id is collected. The property
        /// change executes immediately and the executed command is returned. When nothing matches,
        /// null is returned and nothing changes.
        /// </summary>
        protected CmdPropertyChange setOption(BaseOccurrence w, string optiondef)
        {
            string[] optdefs = optiondef.Split('|');
            List<string> fnd = new List<string>();
            foreach (string opt in optdefs)
                foreach (ElectricOption elo in Designer.Project.ElOptions)
                    if (elo.Name.Match(opt)) fnd.Add(elo.Id);
            if (fnd.Count > 0)
            {
                ExchElOptions newvalue = new ExchElOptions(fnd, w);
                CmdPropertyChange setOptionCommand = new CmdPropertyChange(Designer.CurrentView, false, false);
                setOptionCommand.AddChangedItem(new ChangedItem(w, "ElOptions", w.ElOptions.Clone(), newvalue, false));
                setOptionCommand.Execute();
                return setOptionCommand;
            }
            return null;
        
        }

        /// <summary>
        /// Messages go to ImportInfoTasks, not to the designer's _studioTasks.
        /// </summary>
        private void AddMessage(QUADATO.Harness.Core.Tasks.TASK_TYPE type, string format, params object[] objs)
        {
            ImportInfoTasks.Add(new TaskInfo(type, format, objs));
        }

        private void AddMessageInfo(string format, params object[] objs)
        {
            AddMessage(TASK_TYPE.INFO, format, objs);
        }

        private void AddMessageError(string format, params object[] objs)
        {
            AddMessage(TASK_TYPE.ERROR, format, objs);
        }

        /// <summary>
        /// Divides each component by the default unit ratio for the class, computed in double and
        /// then cast to float. With a ratio of 1000, (2000, 0, 500) becomes (2, 0, 0.5).
        /// </summary>
        protected MathLib.Vector3 ScaleVector(MathLib.Vector3 val, QUADATO.Harness.Common.UNIT_CLASS uClass)
        {
            Unit loUnit = Core.Settings.Settings.GetUnits().GetDefaultUnit(uClass.ToUnitClass());
            double rat = 1.0 / loUnit.Ratio;
            return new MathLib.Vector3((float)(val.x * rat), (float)(val.y * rat), (float)(val.z * rat));
        }

        /// <summary>
        /// Message texts are fetched from the LRS singleton by section and key when each command
        /// instance is created.
        /// </summary>
        protected string _lrs_cannotfindInLib = QUADATO.Harness.Common.Singleton<LRS>.Instance["Studio", "cannotfindInLib", "cannotfindInLib"];
        protected string _lrs_imported = QUADATO.Harness.Common.Singleton<LRS>.Instance["Studio", "imported_item", "imported_item"];
        private string _lrs_CannotFindPart = QUADATO.Harness.Common.Singleton<LRS>.Instance["Studio", "impCannotFind", "impCannotFind"];
        protected string _lrs_foundCheckVersion = QUADATO.Harness.Common.Singleton<LRS>.Instance["Studio", "foundCheckVer", "foundCheckVer"];
        protected string _lrs_foundOtherPart = QUADATO.Harness.Common.Singleton<LRS>.Instance["Studio", "foundOtherPart", "foundOtherPart"];
        protected string _lrs_Cannotreplace = QUADATO.Harness.Common.Singleton<LRS>.Instance["Studio", "cannotReplace", "cannotReplace"];
        protected string _lrs_CannotBeEmpty = QUADATO.Harness.Common.Singleton<LRS>.Instance["Studio", "cannotbeEmpty", "cannotbeEmpty"];

        /// <summary>
        /// Used by both Include predicates, which test for this exact type.
        /// </summary>
        protected abstract Type TypeToClear
        {
            get;
        }

        public abstract string[] GetNeededCols();

        /// <summary>
        /// Pairs of (cable name, item name) that InitPrevState joins as "cable/name" to exclude
        /// occurrences from _prevState.
        /// </summary>
        protected abstract IEnumerable<Tuple<string, string>> GetExistingItemsNames();

        public abstract void SetDataToProcess(IList<string[]> data);

    }

    public static class ImportSearchHelper
    { 
        /// <summary>
        /// The full-designation search runs only if P8FullDT still has non-whitespace left after
        /// removing '+', '-' and '='. For example, "+-=" becomes "" and is skipped, so the lookup
        /// falls through to the name.
        /// </summary>
        public static T FindOcc<T>(FlexDesigner dsg, Designer.Import.ImportItems.ItemID itemID, bool caseSensitive)
            where T : BaseOccurrence
        {
            T toret = null;

            if (itemID.IsP8IDFormat)
            {
                toret = FindOccurrenceByP8ObjectId<T>(dsg, itemID.P8ObjectID); // first try search by Id (if exists)
                if (toret == null && string.IsNullOrWhiteSpace(itemID.P8FullDT.Replace("+", "").Replace("-", "").Replace("=", "")) == false) // but if not right - only by P8FullDT
                {
                    toret = FindOccurrenceByP8FullDT<T>(dsg, itemID.P8FullDT); // second try search by P8FullDt (if exists)
                }
            }
            if (toret == null) // if first two attempts failed
            {
                toret = FindOccurrenceByName<T>(dsg, itemID.OccName, caseSensitive); // and try by name
            }

            return toret;
        }

        public static T FindOccurrenceByName<T>(FlexDesigner dsg, string name, bool caseSensitive)
            where T : BaseOccurrence
        {
            // Returns the first occurrence of type T among those with this name, and null if there
            // is none.
            return dsg.GetOccurrencesByName(name, null, caseSensitive).OfType<T>().FirstOrDefault();
        }

        public static T FindOccurrenceByP8ObjectId<T>(FlexDesigner dsg, string objID)
            where T : BaseOccurrence
        {
            if (String.IsNullOrEmpty(objID)) return null;
            // A null or empty id returns null at once instead of matching occurrences whose
            // FullObjectId is empty.
            return dsg.GetOrganizerOccurrences().OfType<T>().FirstOrDefault(bo => (string)bo.FullObjectId == objID);
        }

        public static T FindOccurrenceByP8FullDT<T>(FlexDesigner dsg, string fullDT)
            where T : BaseOccurrence
        {

            if (String.IsNullOrEmpty(fullDT)) 
                return null;

            return ImportSearchHelper.FindOccurrencesByP8FullDT<T>(dsg, fullDT).FirstOrDefault();
        }

        /// <summary>
        /// Compares Name to fullDT with string ==, which is ordinal and case-sensitive. Null or
        /// empty input returns null rather than an empty sequence, so callers must check it, as
        /// FindOccurrenceByP8FullDT does.
        /// </summary>
        public static IEnumerable<T> FindOccurrencesByP8FullDT<T>(FlexDesigner dsg, string fullDT)
            where T : BaseOccurrence
        {
            if (String.IsNullOrEmpty(fullDT))
                return null;

            return dsg.GetOrganizerOccurrences().OfType<T>().Where(bo => bo.Name == fullDT);
        }

        /// <summary>
        /// The type checks run in order and the first match wins. A connector gives the average of
        /// its pin centers, a control point its center and an assembly its origin. Any other type
        /// gives Point3.Invalid.
        /// </summary>
        public static MathLib.Point3 GetConnectorPosition(BaseOccurrence occ)
        {
            if (occ is OccConnector)
            {
                return ((OccConnector)occ).Children.OfType<OccPin>().Select(p => p.Center).ToPoint3List().Average();
            }
            else if (occ is OccControlPoint)
            {
                return ((OccControlPoint)occ).Center;
            }
            else if(occ is BaseAssemblyOcc)
            {
                return ((BaseAssemblyOcc)occ).GetOrigin();
            }

            return MathLib.Point3.Invalid;
        }

        public static QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence FindConnectorPart(FlexDesigner dsg, Designer.Import.ImportItems.ItemID itemID, bool caseSensitiveName)
        {
            return FindConnectorPart(dsg, itemID.P8FullDT, caseSensitiveName);
        }

        /// <summary>
        /// Matches objectID against occurrence names through the full-designation lookup. It tries
        /// OccConnector, then OccSpecialComponentBase, then BaseAssemblyOcc, and returns the first
        /// hit or null.
        /// </summary>
        public static QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence FindConnectorPart(FlexDesigner dsg, string objectID, bool caseSensitiveName)
        {
            BaseOccurrence connector = ImportSearchHelper.FindOccurrenceByP8FullDT<OccConnector>(dsg, objectID);
            if (connector == null)
            {
                connector = ImportSearchHelper.FindOccurrenceByP8FullDT<OccSpecialComponentBase>(dsg, objectID);
                if (connector == null)
                {
                    connector = ImportSearchHelper.FindOccurrenceByP8FullDT<BaseAssemblyOcc>(dsg, objectID);
                }
            }

            return connector;
        }

        /// <summary>
        /// Both outputs start as null and stay null for a null connector. A special component
        /// searches its own virtual pins. Otherwise the first linked super pin's virtual pins are
        /// searched, and if there is none, the directly linked pins are searched.
        /// </summary>
        public static void FindPinOnConnector(FlexDesigner dsg, string name, BaseOccurrence cn, out IOccPin rel, out OccOrientedControlPoint cp, bool caseSensitive, List<BaseOccurrence> undolist = null)
        {
            rel = null;
            cp = null;
            if (cn == null) return;

            if (cn is OccSpecialComponentBase)
            {
                if (FindPinInList(((OccSpecialComponentBase)cn).GetVirtualPins(), name, out rel, caseSensitive))
                {
                    cp = (OccSpecialComponentBase)cn;
                }
            }
            else
            {
                // Takes the first OccSuperPin among the occurrences slaved to the connector
                // through OccOccLink.
                OccSuperPin supPin = dsg.GetSlavedOccs(cn, RelationType.OccOccLink).Where(p => p is OccSuperPin).FirstOrDefault() as OccSuperPin;
                if (supPin != null)
                {
                    if (FindPinInList(supPin.GetVirtualPins(), name, out rel, caseSensitive))
                    {
                        // cp is the pin's connection pin, or the super pin itself when the pin has
                        // none.
                        cp = rel.ConnectionPin;
                        if (cp == null) cp = supPin;
                    }
                }
                else
                {
                    if (FindPinInList(dsg.GetSlavedOccsIs<IOccPin, IOccPin>(cn, RelationType.OccOccLink), name, out rel, caseSensitive))
                    {
                        cp = rel.ConnectionPin;
                        // If the pin has no connection pin and is not an OccOrientedControlPoint,
                        // this cast leaves cp null while rel is set.
                        if (cp == null) cp = rel as OccOrientedControlPoint;
                    }
                }
            }

            var actualCn = cn as OccConnector;

            // When nothing was found on a rapid-prototype connector with a super pin, a virtual
            // pin with the requested name is created and related. This happens only when undolist
            // is supplied, and the new pin is added to it.
            if (actualCn != null && actualCn.RapidPrototype && actualCn.SuperPin != null && rel == null && undolist != null)
            {
                var vp = actualCn.SuperPin.CreateVirtualPin(name, null, null, null, null, null);
                actualCn.SuperPin.AddVirtualPinRelation(vp);
                undolist.Add(vp);
                cp = actualCn.SuperPin;
                rel = vp;
            }
        }

       
        /// <summary>
        /// The first pass uses Match's default comparison. Only when it finds nothing and
        /// case-insensitive matching was asked for does a second pass run with Match(pinName,
        /// false). The lazy query is enumerated again by Any and by FirstOrDefault.
        /// </summary>
        private static bool FindPinInList(IEnumerable<QUADATO.Harness.ProjectCore.IOccPin> allPins, string pinName, out IOccPin rel, bool caseSensitive)
        {
            rel = null;

            var pinsToConsider = allPins.Where(pinn => pinn.Name.Match(pinName));
            if(pinsToConsider.Any() == false && caseSensitive == false)
                pinsToConsider = allPins.Where(pinn => pinn.Name.Match(pinName, caseSensitive));

            rel = pinsToConsider.FirstOrDefault();

            return rel != null;
        }

        /// <summary>
        /// A null cable returns null. A rapid-prototype cable returns its first sub-entity of type
        /// T without checking the wire name.
        /// </summary>
        public static T FindInCable<T>(OccCableForked cable, string wirename, bool caseSensitive)
            where T : BaseOccurrence
        {
            if (cable == null) return null;
            if (cable.RapidPrototype)
            {
                return cable.GetAllSubEntities(false).OfType<T>().FirstOrDefault();
            }

            T b =
            cable.GetAllSubEntities(false).OfType<T>().FirstOrDefault(w => // case sensitive
                    w.LibraryName.Match(wirename));

            // The case-insensitive fallback runs only when the first pass found nothing and
            // caseSensitive is false.
            if (b != null || caseSensitive == true)
            {
                return b;
            }

            return cable.GetAllSubEntities(false).OfType<T>().FirstOrDefault(w => // case insensitive
                    w.LibraryName.Match(wirename, false));
        }
    }
}
