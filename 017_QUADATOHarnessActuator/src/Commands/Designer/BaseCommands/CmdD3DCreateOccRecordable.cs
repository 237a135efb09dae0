using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    public abstract class CmdD3DCreateOccRecordable : BaseRecordableOccCommand, ICreateOccCommand
    {
        // Occurrence created by this command - can be a PTT or a plain part
        protected SortedOccurrences _occs;
        /// <summary>
        /// Relations one level around the created occurrences, captured at Finish and restored on
        /// Redo.
        /// </summary>
        Dictionary<BaseOccurrence, RelSnapshot> _relSnapshot;

        protected abstract SortedOccurrences CreateOccurrences();
        protected abstract void SetupOccurrences();
        protected abstract void LoadGraphics();
        protected abstract void AttachGraphics();

        protected CmdD3DCreateOccRecordable()
        {
            // for serialization only
        }

        protected CmdD3DCreateOccRecordable(FlexBaseOrganizer org) :
            base(org)
        {
            RequiresWaitCursor = true;
        }

        public BaseOccurrence CreatedOccurrence
        {
            get
            {
                return _occs == null ? null : _occs.Occurrence;
            }
        }

        protected virtual IEnumerable<BaseOccurrence> CreatedOccurrences
        {
            get
            {
                // Returns an empty array rather than null when nothing was created, so callers can
                // enumerate without checks.
                return _occs == null ? new BaseOccurrence[0] : _occs.AllOccurrences;
            }
        }


        public SortedOccurrences CreatedOccurrenceSorted
        {
            get
            {
                return _occs;
            }
        }

        protected void EstablishOccurrence()
        {
            // Null means there is nothing to place; Break removes anything already created and
            // ends the command.
            _occs = CreateOccurrences();
            if (_occs == null)
                Break();
            else
                EstablishOccurrenceInternal();
        }

        protected virtual void EstablishOccurrenceInternal() // virtual so I can have more control in descendants
        {
            // Order matters: tree view and cursor are suspended first, then occurrences are set
            // up, graphics loaded and attached, and AfterLoadAttach restores the UI.
            BeforeLoadAttach();
            SetupOccurrences();
            LoadGraphics();
            AttachGraphics();
            AfterLoadAttach();
        }

        protected virtual void BeforeLoadAttach()
        {
            DisableTreeViewUpdate();
            SetWaitCursor(true);
        }

        protected virtual void AfterLoadAttach()
        {
            EnableTreeViewUpdate();
            SetWaitCursor(false);
        }

        public override void Finish()
        {
            // Reattach the graphics to the renderable, so we can have proper selection behavior. This needs to be done after
            // this command overrides everything and just before finishing it, since we attach and detach the graphics in the
            // process of PTT building or in case of discarding from BuildPart state.
            CreatedOccurrences.ForEach(bo =>
            {
                bo.ReAttachGraphics(ParentRenderable);
                bo.Selectable = bo.Highlightable = true;
            });
            // Taken after the graphics are reattached and before base.Finish, so Redo restores the
            // relations as they were when the command finished.
            _relSnapshot = _org.CreateRelationSnapshot1Level(_occs);

            base.Finish();
           
        }

        public override void Break()
        {
            DetachAndRemove(CreatedOccurrences);
            base.Break();
        }

        public override void Dispose()
        {
            // Occurrences are disposed only if the command ends undone; otherwise they remain part
            // of the design.
            if (_unDone && CreatedOccurrences != null)
            {
                // Dispose occurrences
                // it is possible to dispose of parts that were not connected, that's why I check for null
                CreatedOccurrences.ForEach(o => { o.Dispose(); });
            }

            _occs = null;
            base.Dispose();
        }

        public override void Undo()
        {
            // Tree view updates are suspended while occurrences are removed and resumed only after
            // base.Undo.
            DisableTreeViewUpdate();
            DetachAndRemove(CreatedOccurrences);
            AfterDetach();
            base.Undo();
            EnableTreeViewUpdate();
        }

        public override void Redo()
        {
            // Occurrences are re-added before the relation snapshot is restored, because the
            // restored relations refer to them.
            AddAndAttach(CreatedOccurrences);
            _org.RestoreRelationSnapshotOcc(_relSnapshot);

            AfterAttach();

            base.Redo();
        }

        public virtual void AfterAttach()
        {
            // hook for descendants, called after the occurrences are reattached
        }

        public virtual void AfterDetach()
        {
            // hook for descendants, called after the occurrences are detached
        }

        /// <summary>
        /// Creates output objects for a command.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<CommandDataOutput> CreateDataOutputs()
        {
            // Published under the name "Occurrence" for commands chained after this one.
            yield return new CommandDataOutput("Occurrence").WithData(RecordableCommandsUtil.GetOccsInput(CreatedOccurrences));
        }
    }
}
