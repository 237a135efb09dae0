/*
 * Runs a list of undoable sub-commands as one composite command. Execute runs them in list order,
 * stops at the first unsuccessful one only when PropagateBreak is set, and then finishes or breaks
 * as a whole. With WaitForFinish, the composite finishes only once every sub-command reports a
 * finished status; this is checked after the loop and again from each sub-command's AfterExecute
 * event. Undo, Redo and Break touch only sub-commands that finished successfully, with tree-view
 * updates suspended and an optional render afterwards. SortDynCommands orders dynamic command
 * items by a fixed priority table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using static QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBundle;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public class CmdOccMultiCmdHandler : Common.BaseMultiCmdHandlerCmd, IEnumerable<IUndoable>
    {
        /// <summary>
        /// Sub-commands in execution order; both enumerators walk this list, and Dispose sets it to
        /// null.
        /// </summary>
        protected List<IUndoable> _commands;
        protected FlexBaseOrganizer _organizer;

        /// <summary>
        /// Selects last-to-first order for Undo only; Execute and Redo always run first-to-last.
        /// </summary>
        protected bool _reverseUndo;
        /// <summary>
        /// When set, sub-commands that end FINISHED_UNSUCCESSFUL are dropped after Execute, so
        /// later Undo, Redo and Dispose no longer reach them.
        /// </summary>
        protected bool _removeCommandFinishedNotSucessfully;
        protected bool _waitForFinish;
        protected bool _propagateBreak;
        /// <summary>
        /// True only while DoExecute runs, so AfterExecute callbacks raised inside the loop cannot
        /// finish the composite early; Execute makes its own check afterwards.
        /// </summary>
        private bool _executingSubCommands;

        /// <summary>
        /// Raised after each sub-command's Execute, with that sub-command as sender.
        /// </summary>
        public event CommandEventHandler AfterExecuteSubCommand;

        public CmdOccMultiCmdHandler(FlexBaseOrganizer organizer, bool render = false, bool reverseUndo = false, bool removeCommandFinishedNotSucessfully = false)
            : base(organizer.CurrentView)
        {
            this._commands = new List<IUndoable>();
            this._organizer = organizer;
            this._repeatable = false;
            this._render = render;
            // CreateFactoryInstance is virtual, so an override runs here before a derived
            // constructor's body has run.
            this._cmdFac = CreateFactoryInstance(organizer);
            this._reverseUndo = reverseUndo;
            this._removeCommandFinishedNotSucessfully = removeCommandFinishedNotSucessfully;
            this.HandleTreeviewUpdate = false;
        }

        protected virtual void OnAfterExecuteSubCommand(CommandBase cmd)
        {
            this.AfterExecuteSubCommand?.Invoke(cmd, new CommandBaseEventArgs());
        }

        public bool PropagateBreak
        {
            get
            {
                return this._propagateBreak;
            }
            set
            {
                this._propagateBreak = value;
            }
        }

        public bool WaitForFinish
        {
            get
            {
                return this._waitForFinish;
            }
            set
            {
                this._waitForFinish = value;
            }
        }

        /// <summary>
        /// Null commands are ignored.
        /// </summary>
        public void AddCommand(IUndoable cmd, bool disableInnerRender = true)
        {
            if (cmd != null)
            {
                this._commands.Add(cmd);

                // Inner rendering is switched off only when this handler renders itself and
                // disableInnerRender is true. AddCommands passes false, so commands added through
                // it keep their AllowRender value.
                if( cmd is BaseActionCmd activeCmd && this._render && disableInnerRender )
                    activeCmd.AllowRender = false;
            }
        }

        public void AddCommands(IEnumerable<IUndoable> cmds)
        {
            // Null sequences and null entries are skipped.
            cmds.EmptyIfNull()
                .WhereNotNull()
                .ForEach(cmd => AddCommand(cmd, false));
        }

        public void AddCommands(params IUndoable[] cmds)
        {
            AddCommands((IEnumerable<IUndoable>)cmds);
        }

        public override void CreateCommandsFromRelActionItem(IEnumerable<DynamicCommandItem> items)
        {
            foreach (DynamicCommandItem item in items)
            {
                if (item != null)
                {
                    Log.WriteVerbose("CmdOccMultiCmdHandler - creating command {0} for item {1}", item.Command.ToString(), Utils.ToString(item.Item));
                }
                Command cmd = CreateCommand(item);
                // The factory's result is added only if it is not null and not already in the list
                // by equality.
                if (cmd != null && _commands.Contains(cmd) == false)
                {
                    _commands.Add(cmd);
                }
            }
        }

        protected virtual Command CreateCommand(DynamicCommandItem dci)
        {
            return _cmdFac.CreateCommand(dci);
        }

        protected virtual ICommandFactory CreateFactoryInstance(FlexBaseOrganizer org)
        {
            return new DynamicCommandFactory(org);
        }

        public override void Execute()
        {
            base.Execute();
            // Tree-view updates stay off until Finish or Break turns them back on. With
            // WaitForFinish and a sub-command still running, that happens only when the last one
            // finishes.
            DisableTreeViewUpdate();
            Log.WriteVerbose("CmdOccMultiCmdHandler Execute [{0}], render={1}, HandleTreeviewUpdate={2}",
                             _commands != null ? _commands.Count.ToString() : "NULL", _render, this.HandleTreeviewUpdate);
            bool result;
            this._executingSubCommands = true;
            try
            {
                result = DoExecute();
            }
            finally
            {
                // Reset in finally, so an exception from a sub-command does not leave later
                // AfterExecute callbacks unable to finish the composite.
                this._executingSubCommands = false;
            }

            // The failed commands are collected first and removed afterwards, so the list is not
            // changed while it is being indexed.
            if (this._removeCommandFinishedNotSucessfully)
            {
                List<IUndoable> toRemove = new List<IUndoable>();
                for (int i = 0; i < _commands.Count; i++)
                {
                    if (_commands[i].Status == CommandStatus.FINISHED_UNSUCCESSFUL)
                    {
                        toRemove.Add(_commands[i]);
                    }
                }

                foreach (var remove in toRemove)
                {
                    this._commands.Remove(remove);
                }
            }

            // A false result only comes from a failed sub-command with PropagateBreak set; Break
            // then undoes what already succeeded.
            if (result == false)
            {
                Break();
                return;
            }

            // For example, with WaitForFinish and three sub-commands of which one is still
            // running, the composite stays open; the AfterExecute handler finishes it later.
            if (this.WaitForFinish == false || this.CheckAllFinished())
            {
                Finish();
            }
        }

        public override void Finish()
        {
            EnableTreeViewUpdate();
            if (_render)
            {
                _graphicsControl.Render();
            }
            base.Finish();
        }

        public override void Break()
        {
            // Iterates a copy of the list. Sub-commands that succeeded are broken first, then Undo
            // undoes those still reporting FINISHED_SUCCESSFUL.
            foreach (IUndoable cmd in _commands.ToList())
            {
                if (cmd.Status == CommandStatus.FINISHED_SUCCESSFUL)
                {
                    cmd.Break();
                }
            }
            Undo();
            EnableTreeViewUpdate();
            if (_render && _graphicsControl != null)
            {
                _graphicsControl.Render();
            }
            base.Break();
        }

        public override void Undo()
        {
            base.Undo();
            DisableTreeViewUpdate();
            Log.WriteVerbose("CmdOccMultiCmdHandler Undo [{0}], reverse={1}", _commands != null ? _commands.Count.ToString() : "NULL", _reverseUndo);
            Log.IncreaseIndentationLevel();
            if (this._reverseUndo)
            {
                // Reverse order undoes the last successful sub-command first.
                foreach (IUndoable cmd in this.ReverseEnumerator)
                {
                    if (cmd.Status == CommandStatus.FINISHED_SUCCESSFUL)
                    {
                        Log.WriteVerbose("Undoing command: {0}", Utils.ToString(cmd));
                        cmd.Undo();
                    }
                }
            }
            else
            {
                foreach (IUndoable cmd in this)
                {
                    if (cmd.Status == CommandStatus.FINISHED_SUCCESSFUL)
                    {
                        Log.WriteVerbose("Undoing command {0}", Utils.ToString(cmd));
                        cmd.Undo();
                    }
                }
            }
            Log.DecreaseIndentationLevel();
            EnableTreeViewUpdate();

            if (_render && _graphicsControl != null)
            {
                _graphicsControl.Render();
            }
        }

        public override void Redo()
        {
            base.Redo();
            DisableTreeViewUpdate();
            // Redo always replays in list order, whatever _reverseUndo says.
            foreach (IUndoable cmd in this)
            {
                if (cmd.Status == CommandStatus.FINISHED_SUCCESSFUL)
                {
                    cmd.Redo();
                }
            }
            EnableTreeViewUpdate();

            if (_render)
            {
                _graphicsControl.Render();
            }
        }

        public override object Clone()
        {
            // Returns null instead of a copy.
            return null;
        }

        public override void Dispose()
        {
            if (_commands != null)
            {
                // Each sub-command is disposed before the list and organizer references are
                // dropped.
                foreach (IUndoable cmd in this._commands)
                {
                    cmd.Dispose();
                }
                _commands.Clear();
            }

            _organizer = null;
            _commands = null;

            base.Dispose();
        }

        private bool DoExecute()
        {
            foreach (IUndoable cmd in this)
            {
                if (_waitForFinish)
                {
                    // Subscribing before Execute means a sub-command that finishes synchronously
                    // also reaches the handler; the _executingSubCommands flag keeps that call
                    // from finishing the composite.
                    cmd.AfterExecute += CmdOccMultiCmdHandler_AfterExecute;
                }

                // Without PropagateBreak, a failed sub-command does not stop the loop, and
                // DoExecute still returns true.
                if (ExecuteCommand(cmd) == false)
                {
                    if (this.PropagateBreak)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        protected virtual bool ExecuteCommand(IUndoable cmd)
        {
            // A recordable sub-command takes the invoker's input provider before it runs, when an
            // invoker is present.
            if (cmd is IRecordableCommand rc && _invoker != null)
            {
                rc.SetInputProvider(_invoker.InputProvider);
            }

            cmd.Execute();

            // raise own event for allowing command to process post execution of command (e.g. adding a command to the invokers CommandQueue)
            OnAfterExecuteSubCommand((CommandBase)cmd);
            // Only FINISHED_UNSUCCESSFUL counts as failure; a sub-command still running after
            // Execute counts as success here.
            if (cmd.Status == CommandStatus.FINISHED_UNSUCCESSFUL)
            {
                return false;
            }

            return true;
        }

        private void CmdOccMultiCmdHandler_AfterExecute(object sender, CommandBaseEventArgs e)
        {
            // Unsubscribing makes the handler run at most once per sub-command.
            if (Utils.ObjectIs<CommandBase>(sender))
            {
                ((CommandBase)sender).AfterExecute -= CmdOccMultiCmdHandler_AfterExecute;
            }

            if (this._executingSubCommands == false && CheckAllFinished())
            {
                Finish();
            }
        }

        private bool CheckAllFinished()
        {
            // Both finished states count, so a failed sub-command does not keep the composite
            // waiting. An empty list counts as all finished.
            return this._commands.All(c => c.Status == CommandStatus.FINISHED_SUCCESSFUL || c.Status == CommandStatus.FINISHED_UNSUCCESSFUL);
        }

        /// <summary>
        /// Sorts the dynamic command items by their priority.
        /// </summary>
        /// <param name="listIn">List of items (DynamicCommandItems) that shall be sorted</param>
        /// <returns>sorted list</returns>
        public static List<DynamicCommandItem> SortDynCommands(IEnumerable<DynamicCommandItem> listIn)
        {
            // SortedDictionary keeps the keys in ascending order, and items that share a priority
            // keep their input order. For example, MoveBranch (7), CreateBundle (int.MinValue) and
            // ScaleBranch (6) come out as CreateBundle, ScaleBranch, MoveBranch.
            SortedDictionary<int, List<DynamicCommandItem>> sortedDict = new SortedDictionary<int, List<DynamicCommandItem>>();
            List<DynamicCommandItem> res = new List<DynamicCommandItem>();

            foreach (DynamicCommandItem cmd in listIn)
            {
                int priority = GetDynCmdPriority(cmd);
                if (!sortedDict.ContainsKey(priority))
                {
                    sortedDict.Add(priority, new List<DynamicCommandItem>());
                }
                sortedDict[priority].Add(cmd);
            }

            foreach (KeyValuePair<int, List<DynamicCommandItem>> kvp in sortedDict)
            {
                res.AddRange(kvp.Value);
            }

            return res;

        }

        /// <summary>
        /// For each dynamic command, a priority is returned that defines the
        /// order when applying commands after a collision solving result
        /// has been committed.
        /// </summary>
        /// <param name="cmd">command, for that a priority is needed</param>
        /// <returns>command priority</returns>
        private static int GetDynCmdPriority(DynamicCommandItem cmd)
        {
            // Lower values run earlier. Unlisted commands get 5, so they run after int.MinValue
            // entries and before scaling, moving and forking.
            switch (cmd.Command)
            {
                case DynamicCommands.CreateBundle:      // Erzeuge neue Bundle
                    return int.MinValue;

                default:
                    return 5;

                case DynamicCommands.ScaleBranch:
                case DynamicCommands.ScaleBranchLen:    // Skaliere die Länge eines Abzweiges
                    return 6;

                case DynamicCommands.MoveBranch:
                case DynamicCommands.MoveBundle:
                    return 7;

                case DynamicCommands.MoveOccToBranchId:
                    return 8;

                case DynamicCommands.ForkBranch:        // Forke den aktuellen Abzweig
                    return 9;

                case DynamicCommands.Nothing:
                    // Nothing gets 4 only when Data is a CommandSkipAction with the Gfx flag set;
                    // otherwise it gets 10, after forks and before ConnectNodes.
                    if (cmd.Data != null && Utils.IsTypeof<CommandSkipAction>(cmd.Data) && Utils.TestFlag((int)cmd.Data, (int)CommandSkipAction.Gfx))
                    {
                        return 4;
                    }
                    else
                    {
                        return 10;
                    }

                case DynamicCommands.ConnectNodes:      // Connect all unconnected nodes
                    return 11;

                case DynamicCommands.RecalculateNailboardAngles:
                    return 20;

                case DynamicCommands.MoveOccsToBranch:  // kompliziertere Aktionen
                case DynamicCommands.MoveBranchToBundle:        // kompliziertere Aktionen
                    return int.MaxValue;

                case DynamicCommands.UpdateVisuOcc:
                    // Data must hold a DoUpdateOn here, or the unboxing throws. BeforeAndAfter and
                    // unknown values share priority 5.
                    switch ((DoUpdateOn)cmd.Data)
                    {
                        case DoUpdateOn.BeforeOthers:
                            return int.MinValue;

                        case DoUpdateOn.AfterOthers:
                            return int.MaxValue;

                        case DoUpdateOn.BeforeAndAfter:
                        default:
                            return 5;
                    }
            }
        }

        #region IEnumerable implementation

        /// <summary>
        /// Enumerates _commands directly, so the list must not change during a foreach over this
        /// handler.
        /// </summary>
        public IEnumerator<IUndoable> GetEnumerator()
        {
            return this._commands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._commands.GetEnumerator();
        }

        /// <summary>
        /// Walks the list by index from last to first, and yields nothing when _commands is null.
        /// </summary>
        public IEnumerable<IUndoable> ReverseEnumerator
        {
            get
            {
                if (_commands != null)
                {
                    for (int i = _commands.Count - 1; i >= 0; i--)
                    {
                        yield return _commands[i];
                    }
                }
            }
        }

        #endregion IEnumerable implementation

    }
}
