/*
 * Shared engine for library replace commands. It narrows the user's selection, derives the
 * parents, runs a batch built by the subclass, and records pairs of old and new occurrences so
 * that later commands can copy data across. PlaceParts subscribes ASubcommandFinished before the
 * batch runs, and OnBatchFinished unsubscribes it, so the handler is attached only while one batch
 * is running. Subclasses fill the replace map through AddReplaceRecord during a subcommand
 * callback. They then call the CreateCommandsFor helpers, which turn every recorded pair into
 * group, electrical option, property, user property and name transfer commands.
 */
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public abstract class CmdD3DReplaceMulticmdBaseR : CmdD3DCreateLibMulticmdBaseR, ILibraryRePlaceCommand
    {
        #region Members

        /// <summary>
        /// The children list is set in PlaceParts. The parent sequence is a deferred SelectMany
        /// query, so it is rebuilt from the organizer each time it is enumerated and may hold
        /// duplicates when children share a master.
        /// </summary>
        protected IEnumerable<BaseOccurrence> _selectedParents, _selectedChilds;    // replace from these occurrences
        protected BaseOccurrence _occToReplace;
        protected BaseOccurrence _createdOccurrence;

        /// <summary>
        /// Each tuple is (old occurrence, new occurrence), in the order records were added.
        /// </summary>
        private List<Tuple<BaseOccurrence, BaseOccurrence>> _replaceMap;            // save replace records to organize copying of data after command execution

        #endregion Members

        #region Constructors

        protected CmdD3DReplaceMulticmdBaseR()
        {
            // Both constructors create the map, so AddReplaceRecord and the transfer helpers can
            // run without a null check.
            Init();
        }

        protected CmdD3DReplaceMulticmdBaseR(FlexBaseOrganizer org, BookmarkList bmk, CategoryType[] cat) : base(org, bmk, cat)
        {
            Init();
        }

        private void Init()
        {
            _replaceMap = new List<Tuple<BaseOccurrence, BaseOccurrence>>();
        }

        #endregion Constructors

        #region Protected functions

        /// <summary>
        /// Executed after part selection to narrow the occurrences that should be replaced.
        /// </summary>
        /// <param name="selected">Selection made by the user.</param>
        /// <returns>Occurrences to replace.</returns>
        protected virtual List<BaseOccurrence> SelectOccsToReplace(IEnumerable<BaseOccurrence> selected)
        {
            // By default every selected occurrence is replaced.
            return selected.ToList();
        }

        protected virtual void ASubcommandFinished(object sender, SubCommandFinishEventArgs e)
        {
            // A null event argument is ignored and nothing is chained.
            if (e == null) return;
            ChainDataInCommandQueueForCustomAttachedParts(e.Command, e.NextCommand);
        }

        /// <summary>
        /// Assigns the output part to the input of the next command 
        /// </summary>
        /// <param name="cmd">Current Command</param>
        /// <param name="nextCommand">The next Command</param>
        protected void ChainDataInCommandQueueForCustomAttachedParts(ICommand cmd, ICommand nextCommand)
        {
            // Output is handed to the next command only when both sides support chaining and the
            // output is an occurrence; otherwise the next command's input stays as it was.
            if(cmd is ICommandChainDataOutput dataOut 
                && nextCommand is ICommandChainDataInput dataIn)
            {
                if(dataOut.OutputObject is BaseOccurrence outputPart)
                    dataIn.InputObject = outputPart;
            }
        }

        protected void AddReplaceRecord(BaseOccurrence oldObject, BaseOccurrence newObject)
        {
            // Duplicate pairs are not filtered, so the same pair added twice yields duplicate
            // transfer commands.
            _replaceMap.Add(Tuple.Create(oldObject, newObject));
        }

        protected BaseOccurrence GetMateObject(BaseOccurrence occ)
        {
            // Searches both directions: passing an old occurrence returns its new mate, and
            // passing a new one returns its old mate. The first matching record wins, and null
            // comes back when the occurrence is in no record.
            return _replaceMap.Select(t =>
            {
                if (t.Item1 == occ)
                    return t.Item2;
                if (t.Item2 == occ)
                    return t.Item1;
                return null;
            })
            .WhereNotNull().FirstOrDefault();
        }

        protected IEnumerable<Command> CreateCommandsForGroupInheritance()
        {
            // The query is deferred, so one inherit command per record is built when the handler
            // enumerates it; records added later would also appear.
            return _replaceMap.Select(t => 
                new CmdD3DInheritGroupRelations(_org)
                    .WithInput(RecordableCommandsUtil.GetOccInput(t.Item1, "SourceOccurrence"))
                    .WithInput(RecordableCommandsUtil.GetOccInput(t.Item2, "Occurrence")));
        }

        protected Command CreateCommandsForCopyingElectricalOptions()
        {
            var command = new CmdPropertyChange(null);
            foreach (Tuple<BaseOccurrence, BaseOccurrence> t in _replaceMap)
            {
                // One property-change command covers all pairs. Each item targets the new
                // occurrence and pairs its current options with the old occurrence's options.
                command.AddChangedItem(new ChangedItem(t.Item2, "ElOptions", t.Item2.ElOptions.Clone(), t.Item1.ElOptions.Clone()));
            }

            return command;
        }

        protected Command CreateCommandsForPropertyTransfer()
        {
            var command = new CmdOccMultiCmdHandler(_org);
            foreach (Tuple<BaseOccurrence, BaseOccurrence> t in _replaceMap)
            {
                // Pairs where either side does not support property transfer are skipped without
                // notice.
                if (t.Item1 is IOccPropertyTransfer source)
                {
                    if (t.Item2 is IOccPropertyTransfer target)
                        command.AddCommand(new CmdOccPropertyTransfer(_org, source, target));
                }
            }
            return command;
        }

        protected Command CreateCommandsForUserDefinedPriopertyTransfer()
        {
            var command = new CmdOccMultiCmdHandler(_org);
            foreach (var t in _replaceMap)
            {
                // One merge command per pair, even when the organizer is not a FlexDesigner; in
                // that case the cast gives null.
                command.AddCommand(new CmdD3DMergeOccurrencesProperties(_org as FlexDesigner, t.Item1, t.Item2));
            }
            return command;
        }

        protected Command CreateCommandsForOccurrenceNameTransfer()
        {
            var command = new CmdPropertyChange(null);
            foreach (Tuple<BaseOccurrence, BaseOccurrence> t in _replaceMap)
            {
                // Gives every new occurrence the old occurrence's name, with the new one's current
                // name as the other value of the change.
                command.AddChangedItem(new ChangedItem(t.Item2, "Name", t.Item2.Name, t.Item1.Name));
            }

            return command;
        }

        #endregion Protected functions

        #region Public properties
        public override BaseOccurrence OccToReplace
        {
            get
            {
                return _occToReplace;
            }
            set
            {
                _occToReplace = value;
            }
        }

        public override BaseOccurrence CreatedOccurrence
        {
            get { return _createdOccurrence; }
        }
        #endregion Public properties

        /// <summary>
        /// Places the selected part.
        /// </summary>
        /// <param name="selected">The selection.</param>
        protected override void PlaceParts(IEnumerable<BaseOccurrence> selected)
        {
            // Narrow the occurrences to replace
            _selectedChilds = SelectOccsToReplace(selected);
            // Parents are derived from the narrowed children, so overriding GetParents changes
            // both the place inputs and the pairing.
            _selectedParents = _selectedChilds.SelectMany(GetParents);

            CommandBatch<Command> batch = CreateCommandBatch();

            // Subscribing before the batch starts ensures the first subcommand completion already
            // reaches the handler.
            SubcommandFinished += ASubcommandFinished;
            RunCommandBatch(batch);
        }

        protected virtual IEnumerable<BaseOccurrence> GetParents(BaseOccurrence child)
        {
            // Virtual group masters are excluded, so grouping structures are not treated as
            // parents.
            return _org.GetMasterOccs(child).WhereNot(occ => occ is IVirtualOccGroupMaster);
        }

        protected abstract CommandBatch<Command> CreateCommandBatch();
        protected abstract BaseRecordableCommand CreateReplaceCommand();
        protected override void OnBatchFinished(object sender, EventArgs ea)
        {
            // Unsubscribed first so that later batches on this command do not call the handler
            // again.
            SubcommandFinished -= ASubcommandFinished;
            base.OnBatchFinished(sender, ea);
            // Only a successful batch sets the result, and it keeps the last created occurrence;
            // otherwise the result keeps its earlier value.
            if (Status == CommandStatus.FINISHED_SUCCESSFUL)
                _createdOccurrence = GetCreatedOccurrences().LastOrDefault();
        }
        
        protected abstract IEnumerable<BaseOccurrence> GetCreatedOccurrences();


        #region Overrides
        public override void Dispose()
        {
            // Drops references to occurrences and records before the base class is disposed.
            _occToReplace = null;
            _selectedChilds = null;
            _selectedParents = null;
            _replaceMap = null;

            base.Dispose();
        }
        #endregion Overrides

        #region ILibraryRePlaceCommand implementation

        public bool ForceCheckIsPartReplacable
        {
            // Always reports true, and the setter ignores any value, so replaceability is always
            // checked.
            get { return true; }
            set { }
        }

        public bool ShowLinkDialog
        {
            get { return _showLinkDialog; }
            set { _showLinkDialog = value; }
        }

        public bool BrowseForPart
        {
            get { return _browseForPart; }
            set { _browseForPart = value; }
        }

        /// <summary>
        /// No failure text is ever provided.
        /// </summary>
        public string FailMessage => string.Empty;

        public abstract bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart);
       

        #endregion ILibraryRePlaceCommand implementation

        /// <summary>
        /// Browsing and the link dialog are both on by default.
        /// </summary>
        protected bool _browseForPart = true;
        protected bool _showLinkDialog = true;
    }
}
