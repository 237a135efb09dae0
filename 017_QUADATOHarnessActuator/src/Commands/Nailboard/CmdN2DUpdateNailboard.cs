/*
 * Runs a one-shot nailboard update. Execute kills the invoker's running and suspended commands;
 * clears the selection, the highlights and the history; and updates the nailboard with tree view
 * updates off. It then re-renders, reloads the tree, breaks itself and wakes suspended commands.
 * The command is not repeatable and has empty undo and redo.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;


namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DUpdateNailboard : BasePointCommand
    {
        private FlexNailboard _nailboard;

        public CmdN2DUpdateNailboard(FlexNailboard nailboard) : base(nailboard.CurrentView, null)
        {
            _repeatable = false;
            _nailboard = nailboard;
        }

        public override void Execute()
        {
            base.Execute();

            _invoker.KillAllRunningAndSuspendedCommands(this);

            _nailboard.CurrentView.Cursor = Cursors.WaitCursor;
            _nailboard.SelectSetClear();
            _nailboard.HighlightSet.Clear();
            _invoker.ClearHistoryList();

            DisableTreeViewUpdate();

            // A failed update is logged and shown, and the render, tree reload and cursor reset
            // below still run.
            try
            {
                _nailboard.Update();
            }
            catch (Exception ex)
            {
                string actExcMessage = ex.Message;
                Log.WriteException(ex, true);
                FlexMessageBox.Error("Nailboard", "ErrUpdatingNB", actExcMessage);
            }

            _nailboard.CurrentView.Render();
            _nailboard.ReloadOccTreeView();

            EnableTreeViewUpdate();

            _nailboard.CurrentView.Cursor = Cursors.Default;

            Break();
            _invoker.AwakeSuspendCommands(this);
        }

        public override void Undo()
        {
        }

        public override void Redo()
        {
        }

        /// <summary>
        /// No clone is made; callers get null.
        /// </summary>
        public override object Clone()
        {
            return null;
        }
    }
}
