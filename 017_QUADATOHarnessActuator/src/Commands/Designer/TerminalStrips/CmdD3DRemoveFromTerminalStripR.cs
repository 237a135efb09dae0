/*
 * Detaches the collected terminals or support patterns from whichever strip holds them, as a
 * recordable command. Execute runs the base step, the removal and then Finish. Each occurrence's
 * previous strip goes into RelationHolder so Undo can re-add it through
 * ModifyOccurrencesAndStripsBasedOnCachedRelation. Name and terminal-property caches are only
 * cleared here, so undo restores strip membership alone.
 */
using System.Linq;

using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.TerminalStrips
{
    [CommandRecord("D3DRemoveFromTerminalStrip")]
    public class CmdD3DRemoveFromTerminalStripR : CmdD3DTerminalStripsModifyBase
    {
        // Serialization constructor
        public CmdD3DRemoveFromTerminalStripR()
            :base()
        {

        }

        public CmdD3DRemoveFromTerminalStripR(FlexBaseOrganizer org)
            : base(org)
        {

        }

        public override void Undo()
        {
            ModifyOccurrencesAndStripsBasedOnCachedRelation();
            base.Undo();
        }

        public override void Redo()
        {
            RemoveOccurrencesFromTerminalStrip();
            base.Redo();
        }

        //this is used when the command is executed in the flow or recorded
        protected override BaseRecordableCommand CreateClone()
        {
            // Only the organizer and treeview flag are carried into the clone.
            return new CmdD3DRemoveFromTerminalStripR(_org)
            {
                HandleTreeviewUpdate = this.HandleTreeviewUpdate
            };
        }

        public override void Execute()
        {
            base.Execute();
            RemoveOccurrencesFromTerminalStrip();
            Finish();
        }

        private void RemoveOccurrencesFromTerminalStrip()
        {
            DisableTreeViewUpdate();

            // Clearing NameCache and TerminalPropertiesCache makes undo skip name and property
            // restoring.
            RelationHolder.Clear();
            NameCache.Clear();
            TerminalPropertiesCache.Clear();

            foreach (var occToRemove in Occurrences)
            {
                // Occurrences with no strip are still recorded with null, and undo then adds them
                // nowhere.
                var oldStrip  = Organizer.GetMasterOccs(occToRemove).OfType<OccTerminalStrip>().DefaultIfEmpty().First();
                RelationHolder.Add(occToRemove, oldStrip);
                oldStrip?.RemoveTerminalOrPattern(occToRemove);
            }

            // Here the refresh happens while updates are still disabled; the add command refreshes
            // after enabling them.
            RefreshTerminalTreeviewOccs();

            EnableTreeViewUpdate();
        }
    }
}
