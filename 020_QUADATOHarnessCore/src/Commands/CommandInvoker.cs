/*
 * Runs and tracks commands for a WinForms harness. ExecuteCommand attaches handlers to a command
 * and executes it. The command's BeforeExecute and AfterExecute events add it to and remove it
 * from the running list, and finished undoable commands go into a HistoryList. Running commands
 * can be suspended into a stack of groups and awoken later, or broken; the default command is
 * suspended instead of broken and is woken when nothing else runs. Undo, redo and every history
 * property go through CheckForPropagatedHistory, so a running command that supplies its own
 * history takes over. The modifyLock flag keeps handlers from editing the collections while the
 * kill and dispose loops walk them, and recording and replay go to a lazily created
 * CommandRecorder and CommandPlayer that share the invoker's input provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Commands
{
	public class CommandInvoker : IDisposable
	{
		#region Private variables

		/// <summary>
		/// Set while KillAllRunningAndSuspendedCommands or Dispose walk the collections. While it
		/// is true, the break, suspend and awake helpers and both execute handlers leave
		/// _RunningCommands and _SuspendedCommandsHistory unchanged.
		/// </summary>
		private bool modifyLock;
		protected HistoryList _History;
		private List<ICommand> _RunningCommands;
		/// <summary>
		/// Stack of suspended groups. SuspendRunningCommands pushes one group per call at the end,
		/// AwakeSuspendCommands pops from the end, and index 0 holds the oldest group.
		/// </summary>
		private List<List<ICommand>> _SuspendedCommandsHistory;
		/// <summary>
		/// Command most recently passed to ExecuteCommand. It is disposed and dropped once it
		/// reports FINISHED_UNSUCCESSFUL.
		/// </summary>
		private ICommand _LastCommand;
		private ICommand _DefaultCommand;
		private bool _disposed;
		private readonly IUserInputProvider _input;
		private CommandRecorder _recorder;
		private CommandPlayer _player;
		/// <summary>
		/// Applied by ExecuteCommand to every IRecordableCommand before it runs, and also handed to
		/// the CommandPlayer.
		/// </summary>
		private Action<IRecordableCommand> _cmdInitializer;

		#endregion

        #region Constructors

        public CommandInvoker(Action<IRecordableCommand> cmdInitializer = null, Control parent = null)
		{
			this._RunningCommands = new List<ICommand>();
			this._History = new HistoryList();
			_SuspendedCommandsHistory = new List<List<ICommand>>();
            // A parent control selects the action-panel input provider; without one, the plain
            // provider is used. The same instance is later shared with the recorder and the
            // player.
            _input = (parent != null) ? new InputProviderWithActionPanel(parent) : new InputProvider() as IUserInputProvider;
			_cmdInitializer = cmdInitializer;
		}

		/// <summary>
		/// Only stores the default command. It is not put in the running list here;
		/// AwakeSuspendCommands adds it when nothing runs and no group is suspended.
		/// </summary>
		public CommandInvoker(ICommand defaultCommand) : this(null, null)
		{
			this._DefaultCommand = defaultCommand;
		}

		#endregion
		#region Events

		public event CommandFinishedEventHandler CommandFinished;
		public event HistoryChangedEventHandler HistoryChanged;
		public event CommandStartEventHandler CommandStart;

		public event AfterCommandStatusChange AfterCmdStatusChanged;
		public event BeforeCommandStatusChange BeforeCmdStatusChanged;
		public event BeforeCommandStatusChange BeforeCmdUndo;
		public event BeforeCommandStatusChange BeforeCmdRedo;
		public event BeforeCommandStatusChange AfterCmdUndo;
		public event BeforeCommandStatusChange AfterCmdRedo;

        protected void OnAfterCmdUndo(CommandStatusChanges e)
        {
            AfterCmdUndo?.Invoke(this, e);
        }

        protected void OnAfterCmdRedo(CommandStatusChanges e)
        {
            AfterCmdRedo?.Invoke(this, e);
        }

        protected void OnBeforeCmdUndo(CommandStatusChanges e)
        {
            BeforeCmdUndo?.Invoke(this, e);
        }

        protected void OnBeforeCmdRedo(CommandStatusChanges e)
        {
            BeforeCmdRedo?.Invoke(this, e);
        }

		protected void OnHistoryChanged(EventArgs e)
		{
            HistoryChanged?.Invoke(this, e);
		}

		protected void OnCommandFinished(CommandFinishedEventArgs e)
		{
            CommandFinished?.Invoke(this, e);
		}

		protected void OnCommandStart(CommandStartEventArgs e)
		{
            Log.WriteVerbose("Invoker: starting command {0} ".FormatMe(e.Command.GetType().Name));
            CommandStart?.Invoke(this, e);
		}

		protected void OnAfterCmdStatusChanged(CommandStatusChanges e)
		{
            AfterCmdStatusChanged?.Invoke(this, e);
		}

		protected void OnBeforeCmdStatusChanged(CommandStatusChanges e)
		{
            BeforeCmdStatusChanged?.Invoke(this, e);
		}

		#endregion

		#region PublicProperties

		/// <summary>
		/// Resets all sequences recorded in history.
		/// </summary>
		public void ClearHistoryList()
		{
			// Clears whichever history is active, which may belong to a running command rather
			// than to this invoker.
			this.CheckForPropagatedHistory().ClearHistory();
		}

        public HistoryList GetHistoryObject()
        {
            return CheckForPropagatedHistory();
        }

		/// <summary>
		/// Breaks all running commands except preserve. The default command is suspended instead of broken.
		/// </summary>
		/// <param name="preserve"></param>
		public void BreakRunningCommands(ICommand preserve)
		{
			// Does nothing while a kill or dispose loop holds the lock.
			if (!this.modifyLock)
			{
				List<ICommand> temp = new List<ICommand>();
				// A copy is iterated so that handlers removing commands from _RunningCommands
				// during Break cannot disturb the loop. Broken commands are not removed from the
				// running list here.
				temp.AddRange(this._RunningCommands);
				temp.Remove(preserve);
				foreach (var item in temp)	//breaking current running tasks for new one to start
				{
					// In both branches the wait cursor is reset before the state change. The
					// suspended default is not removed from the running list by this method.
					if (item == this._DefaultCommand)
					{
						this.SetWaitUI(item, false);
						item.Suspend();
					}
					else
					{
						this.SetWaitUI(item, false);
						item.Break();
					}

				}

			}
		}

		/// <summary>
		/// All curretly running commands are Broken and suspended commands are Killed.
		/// </summary>
		/// <param name="preserve"></param>
		public void KillAllRunningAndSuspendedCommands(ICommand preserve)
		{
			this.modifyLock = true;//prevents CommandInvoker to change _RunningCommands or _SuspendedCommandHistory collections
			// Gathers every running command except preserve, plus the members of every suspended
			// group, into one list before anything is changed.
			List<ICommand> ToBreak = new List<ICommand>();
			ToBreak.AddRange(this._RunningCommands);
			ToBreak.Remove(preserve);
			List<ICommand> tempList = new List<ICommand>();
			foreach (List<ICommand> item in this._SuspendedCommandsHistory)
			{
				tempList.Clear();
				tempList.AddRange(item);
				foreach (ICommand i in tempList)
				{
					ToBreak.Add(i);
				}
			}
			foreach (ICommand item in ToBreak)  //breaking current running tasks for new one to start
			{
				if ((item != this._DefaultCommand) || item != preserve)
				{
					// The default command is only suspended and not disposed, so it survives the
					// kill. Every other command is broken and then disposed, with status events
					// raised before and after each change.
					if (item == this._DefaultCommand)
					{
						this.OnBeforeCmdStatusChanged(new CommandStatusChanges(item, item.Status));
						this.SetWaitUI(item, false);
						item.Suspend();
						this.OnAfterCmdStatusChanged(new CommandStatusChanges(item, item.Status));
					}
					else
					{
						this.OnBeforeCmdStatusChanged(new CommandStatusChanges(item, item.Status));
						this.SetWaitUI(item, false);
						item.Break();
						this.OnAfterCmdStatusChanged(new CommandStatusChanges(item, item.Status));
						if (!item.Disposed)
						{
							item.Dispose();
						}
					}
				}
			}
			// Afterwards the running list holds only preserve (or nothing when preserve is null),
			// no suspended groups remain, and the lock is released.
			this._RunningCommands.Clear();
			if (preserve != null)
			{
				this._RunningCommands.Add(preserve);
			}
			this._SuspendedCommandsHistory.Clear();
			this.modifyLock = false;
		}

		public bool SuspendedCommandsHistoryContains(ICommand cmd)
		{
			// Only the oldest group, at index 0, is searched; a command that sits only in a later
			// group gives false.
			return this.SuspendedCommandsHistoryCount > 0 && this._SuspendedCommandsHistory[0].Contains(cmd);
		}

		public int SuspendedCommandsHistoryCount
		{
			get
			{
				// Dispose sets the stack to null, so the count reads 0 afterwards.
				if (this._SuspendedCommandsHistory != null)
				{
					return this._SuspendedCommandsHistory.Count;
				}
				return 0;
			}
		}

		/// <summary>
		/// Suspends all running commands except preserve. Commands that stay suspended are stored in the suspended history.
		/// </summary>
		/// <param name="preserve"></param>
		public void SuspendRunningCommands(ICommand preserve)
		{
			if (!this.modifyLock)
			{
				List<ICommand> ToBreak = new List<ICommand>();
				ToBreak.AddRange(this._RunningCommands);
				ToBreak.Remove(preserve);
				// The running list is reset to just preserve before the others are suspended, so
				// handlers that run during Suspend already see the new list.
				this._RunningCommands.Clear();
				if (preserve != null)
				{
					this._RunningCommands.Add(preserve);
				}
				foreach (ICommand item in ToBreak)
				{
					this.OnBeforeCmdStatusChanged(new CommandStatusChanges(item, item.Status));
					this.SetWaitUI(item, false);
					item.Suspend();
					this.OnAfterCmdStatusChanged(new CommandStatusChanges(item, item.Status));
				}
				List<ICommand> tempList = new List<ICommand>();
				tempList.AddRange(ToBreak);
				foreach (var item in tempList)
				{
					// Commands that end up finished while being suspended are dropped from the
					// group. For example, three suspended commands of which one reports
					// FINISHED_SUCCESSFUL push a group of two. An empty group is not pushed at
					// all.
					if((item.Status == CommandStatus.FINISHED_SUCCESSFUL) || (item.Status == CommandStatus.FINISHED_UNSUCCESSFUL))
					{
						ToBreak.Remove(item);
					}
				}
				if (ToBreak.Count != 0)
				{
					this._SuspendedCommandsHistory.Add(ToBreak);
				}
			}
		}

		/// <summary>
		/// Pops suspended groups until one yields a command still in SUSPENDED state and moves
		/// those commands into the running list, then calls Awake on the last popped group. With no
		/// groups, the default command is awoken and made running, but only if nothing else runs.
		/// </summary>
		public void AwakeSuspendCommands(ICommand caller)
		{
			if (!this.modifyLock)
			{
				List<ICommand> LastSuspended = null;
				if (this._SuspendedCommandsHistory.Count != 0)
				{
					// Popping repeats while the running list stays empty and stops once the stack
					// is empty. Example: stack [A] [B], B finished meanwhile, nothing running. The
					// loop pops [B] and adds nothing, then pops [A] and adds A. If the running
					// list already had entries, only one group is popped.
					do 
					{
						if (this._SuspendedCommandsHistory.Count == 0)
						{
							break;
						}
						LastSuspended = this._SuspendedCommandsHistory[this._SuspendedCommandsHistory.Count-1];
						this._SuspendedCommandsHistory.RemoveAt(this._SuspendedCommandsHistory.Count-1);
						// The caller is taken out of the group, so it is neither re-added as
						// running nor awoken.
						LastSuspended.Remove(caller);
						foreach (ICommand item in LastSuspended)
						{
							if (item.Status == CommandStatus.SUSPENDED)
							{
								this._RunningCommands.Add(item);
							}
						}
					} while ((this._RunningCommands.Count == 0) && (this._SuspendedCommandsHistory.Count >= 0));
					// Only the last popped group is awoken, and Awake is called on each of its
					// members, not only on those that were SUSPENDED.
					if (LastSuspended != null)
					{
						foreach (ICommand item in LastSuspended)
						{
							this.OnBeforeCmdStatusChanged(new CommandStatusChanges(item, item.Status));
							item.Awake();
							this.OnAfterCmdStatusChanged(new CommandStatusChanges(item, item.Status));
						}
					}
					LastSuspended.Clear();
				}
				else
				{
					if ((this._RunningCommands.Count <= 0) && (this._DefaultCommand != null))
					{
						this.OnBeforeCmdStatusChanged(new CommandStatusChanges(this._DefaultCommand, this._DefaultCommand.Status));
						this._DefaultCommand.Awake();
						this._RunningCommands.Add(this._DefaultCommand);
						this.OnAfterCmdStatusChanged(new CommandStatusChanges(this._DefaultCommand, this._DefaultCommand.Status));
					}
				}
			}
			// Runs even under the lock: a last command that failed is disposed and forgotten.
			if ((this._LastCommand != null) && (this._LastCommand.Status == CommandStatus.FINISHED_UNSUCCESSFUL))
			{
				if (!this._LastCommand.Disposed)
				{
					this._LastCommand.Dispose();
				}
				this._LastCommand = null;
			}
		}
		/// <summary>
		/// Executes specified Command from the start, subscribes to its events and registers it with this invoker.
		/// </summary>
		/// <param name="Command"></param>
		/// <returns></returns>
		public bool ExecuteCommand(ICommand Command)
		{
			// CommandStart is raised even when the command is already running. In that case no
			// handlers are attached and it is not executed again, but it still becomes
			// LastCommand.
			this.OnCommandStart(new CommandStartEventArgs(Command));
            if (this._RunningCommands.Contains(Command))
            {
                //do nothing
            }
            else
            {
                Command.AfterExecute += new CommandEventHandler(this.Command_AfterExecute);
                Command.BeforeExecute += new CommandEventHandler(this.Command_BeforeExecute);
                Command.PropagatedHistoryChange += new CommandEventHandler(this.Command_OnPropagatedHistoryChange);
                Command.ParentInvoker = this;//mandatory
                // Recordable commands are passed to the initializer, when one was supplied, before
                // they run.
                IRecordableCommand irc = Command as IRecordableCommand;
                if (irc != null)
                {
                    if (_cmdInitializer != null)
                    {
                        _cmdInitializer(irc);
                    }
                }
                this.OnBeforeCmdStatusChanged(new CommandStatusChanges(Command, Command.Status));
                if (this._DefaultCommand != null)
                {
                    // Same type as the default command. If it is the default instance itself and
                    // is suspended, all other running and suspended commands are killed with it
                    // preserved, and it is awoken instead of executed. Otherwise a suspended
                    // default is broken before the new command executes.
                    if (this._DefaultCommand.GetType() == Command.GetType())
                    {
                        //for command starts via grip start
                        if (this._DefaultCommand == Command && this._DefaultCommand.Status == CommandStatus.SUSPENDED)
                        {
                            this.KillAllRunningAndSuspendedCommands(Command);
                            this._DefaultCommand.Awake();
                        }
                        else //for command starts via context menu start
                        {
                            if (this._DefaultCommand.Status == CommandStatus.SUSPENDED)
                            {
                                this.SetWaitUI(this._DefaultCommand, false);
                                this._DefaultCommand.Break();
                            }
                            this.RunCommand(Command);
                        }
                    }
                    else
                    {
                        this.RunCommand(Command);
                    }
                }
                else
                {
                    this.RunCommand(Command);
                }
				this.OnAfterCmdStatusChanged(new CommandStatusChanges(Command, Command.Status));
			}
			// A previous last command that failed is disposed before being replaced; a successful
			// one is only dropped from the field.
			if ((this._LastCommand != null) && (this._LastCommand.Status == CommandStatus.FINISHED_UNSUCCESSFUL))
			{
				if (!this._LastCommand.Disposed)
				{
					this._LastCommand.Dispose();
				}
				this._LastCommand = null;
			}
			this._LastCommand = Command;
			// The result is always true.
			return true;
		}

		/// <summary>
		/// The only place Execute is called. Adding to _RunningCommands happens in
		/// Command_BeforeExecute, not here.
		/// </summary>
		private void RunCommand(ICommand cmd)
		{
			cmd.Execute();
		}

		/// <summary>
		/// Raises HistoryChanged without altering any history.
		/// </summary>
		protected internal void ForceHistoryChange()
		{
			this.OnHistoryChanged(new EventArgs());
		}

		/// <summary>
		/// Undoes the current command in history.
		/// </summary>
		public void Undo()
		{
			if (this.CheckForPropagatedHistory() != null)
			{
				HistoryList hl = this.CheckForPropagatedHistory();
				// Current indexes the entry that Undo will revert. At Current = -1, GetCurrent
				// returns null, so no before or after events fire, but hl.Undo still runs and
				// returns false.
				ICommand last = hl.GetCurrent(hl.Current);
				if (last != null)
				{
					this.OnBeforeCmdUndo(new CommandStatusChanges(last, last.Status));
					this.SetWaitUI(last, true);
				}
				hl.Undo();
				// HistoryChanged is raised after every call, even when nothing was undone.
				this.OnHistoryChanged(new EventArgs());
				if(last != null)
				{
					this.OnAfterCmdUndo(new CommandStatusChanges(last, last.Status));
					this.SetWaitUI(last, false);
				}
			}
			// A forced full collection follows every undo, whether or not a history was found.
			this.CollectMemory();
		}

		/// <summary>
		/// Redoes the command following the current one in history.
		/// </summary>
		public void Redo()
		{
			if (this.CheckForPropagatedHistory() != null)
			{
				HistoryList hl = this.CheckForPropagatedHistory();
				// The entry to redo sits one past Current; with Current 2 and five entries, index
				// 3 is redone.
				ICommand last = hl.GetCurrent(hl.Current + 1);
				if (last != null)
				{
					this.OnBeforeCmdRedo(new CommandStatusChanges(last, last.Status));
					this.SetWaitUI(last, true);
				}
				hl.Redo();
				this.OnHistoryChanged(new EventArgs());
				if(last != null)
				{
					this.OnAfterCmdRedo(new CommandStatusChanges(last, last.Status));
					this.SetWaitUI(last, false);
				}
			}
			this.CollectMemory();
		}

		/// <summary>
		/// True if any running command, or any member of any suspended group, is not the default
		/// command; with nothing running and nothing suspended, the result is false.
		/// </summary>
		public bool RunningOrSuspendedCommandExistExceptDefault()
		{
			foreach (ICommand cmd in this._RunningCommands)
			{
				if (cmd != this._DefaultCommand)
				{
					return true;
				}
			}
			foreach (List<ICommand> collection in this._SuspendedCommandsHistory)
			{
				foreach (ICommand cmd in collection)
				{
					if (cmd != this._DefaultCommand)
					{
						return true;
					}
				}
			}

			return false;
		}

        /// <summary>
        /// Permanent command that is running in background.
        /// Upon termination of other commands holding focus it awakes automatically.
        /// </summary>
		public ICommand DefaultCommand
		{
			get
			{
				return this._DefaultCommand;
			}
			set
			{
				this._DefaultCommand = value;
			}
		}

		/// <summary>
		/// Returns reference to command that was last successfully executed and not finished by command Break method.
		/// </summary>
		public ICommand LastCommand
		{
			get
			{
				// Reading the property forgets a disposed command and disposes and forgets a
				// failed one, so the getter can change state.
				if (this._LastCommand != null)
				{
					if (this._LastCommand.Disposed)
					{
						this._LastCommand = null;
					}
					else if (this._LastCommand.Status == CommandStatus.FINISHED_UNSUCCESSFUL)
					{
						if (!this._LastCommand.Disposed)
						{
							this._LastCommand.Dispose();
						}
						this._LastCommand = null;
					}
				}
				return this._LastCommand;
			}
			set
			{
				this._LastCommand = value;
			}
		}

		/// <summary>
		/// Exposes the live list, not a copy. Assigning replaces the list that the invoker and its
		/// handlers use.
		/// </summary>
		public List<ICommand> RunningCommands
		{
			get
			{
				return this._RunningCommands;
			}
			set
			{
				this._RunningCommands = value;
			}
		}

		/// <summary>
		/// A fresh list from the active history, oldest applied entry first.
		/// </summary>
		public List<IUndoable> UndoList
		{
			get
			{
				if (this.CheckForPropagatedHistory() != null)
				{
					return this.CheckForPropagatedHistory().UndoList;
				}
				return null;
			}
		}

		/// <summary>
		/// A fresh list of the entries after Current in reverse order, so the next one to redo
		/// comes last.
		/// </summary>
		public List<IUndoable> RedoList
		{
			get
			{
				if (this.CheckForPropagatedHistory() != null)
				{
					return this.CheckForPropagatedHistory().RedoList;
				}
				return null;
			}
		}

		/// <summary>
		/// Unlike UndoList, this returns the history's own list, so editing it alters the history.
		/// </summary>
		public List<IUndoable> HistoryList
		{
			get
			{
				return this.CheckForPropagatedHistory().List;
			}
		}

		/// <summary>
		/// Setting it walks the active history one step at a time through HistoryList.Undo or Redo.
		/// The invoker's undo and redo events and HistoryChanged are not raised.
		/// </summary>
		public int HistoryCurrent
		{
			get
			{
				return this.CheckForPropagatedHistory().Current;
			}
			set
			{
				this.CheckForPropagatedHistory().Current = value;
			}
		}

		/// <summary>
		/// Maximum number of entries kept. Zero or less disables trimming and also makes CanUndo
		/// false.
		/// </summary>
		public int UndoSteps
		{
			get
			{
				return this.CheckForPropagatedHistory().HistoryLength;
			}
			set
			{
				this.CheckForPropagatedHistory().HistoryLength = value;
			}
		}

		public bool CanUndo
		{
			get
			{
				return this.CheckForPropagatedHistory().CanUndo;
			}
		}

		public bool CanRedo
		{
			get
			{
				return this.CheckForPropagatedHistory().CanRedo;
			}
		}

		#endregion

		#region PrivateMethods

		private void Command_BeforeExecute(object sender, CommandBaseEventArgs e)
		{
			if (!this.modifyLock)
			{
				// Called when the command raises BeforeExecute. The Contains check keeps a command
				// listed only once even if it raises the event repeatedly.
				if (!this._RunningCommands.Contains(sender as ICommand))
				{
					this._RunningCommands.Add(sender as ICommand);
				}
			}

		}

		private void Command_AfterExecute(object sender, CommandBaseEventArgs e)
		{
			if (!this.modifyLock)
			{
				if (sender is ICommand)
				{
					var undo = sender as IUndoable;
					// An undoable command that asks for history and did not fail is added while it
					// is still in the running list. That way a history it propagates can still be
					// found by CheckForPropagatedHistory; removing it first could send the entry
					// elsewhere.
					if (undo != null && undo.AddToHistoryList && (sender as ICommand).Status != CommandStatus.FINISHED_UNSUCCESSFUL && CheckForPropagatedHistory() != null)
					{

						CheckForPropagatedHistory().AddCommand(sender as IUndoable);
					}
				}
				// The command is then removed from the running list and the three handlers
				// attached by ExecuteCommand are detached, so a later ExecuteCommand of the same
				// instance attaches them again.
				this._RunningCommands.Remove(sender as ICommand);
				(sender as ICommand).AfterExecute -= new CommandEventHandler(this.Command_AfterExecute);
				(sender as ICommand).BeforeExecute -= new CommandEventHandler(this.Command_BeforeExecute);
				(sender as ICommand).PropagatedHistoryChange -= new CommandEventHandler(this.Command_OnPropagatedHistoryChange);
			}
			else
			{
				// Under the lock only the handlers are detached; the bulk loop deals with the
				// collections itself.
				if (sender is ICommand)
				{
					(sender as ICommand).AfterExecute -= new CommandEventHandler(this.Command_AfterExecute);
					(sender as ICommand).BeforeExecute -= new CommandEventHandler(this.Command_BeforeExecute);
					(sender as ICommand).PropagatedHistoryChange -= new CommandEventHandler(this.Command_OnPropagatedHistoryChange);
				}
			}
			// The cursor reset and CommandFinished happen whether or not the lock was held.
			if (sender is ICommand)
			{
				this.SetWaitUI(sender as ICommand, false);
				this.OnCommandFinished(new CommandFinishedEventArgs(sender as ICommand));
			}
		}

		/// <summary>
		/// No action is taken; CheckForPropagatedHistory reads PropagatedHistory whenever it is
		/// needed.
		/// </summary>
		private void Command_OnPropagatedHistoryChange(object sender, CommandBaseEventArgs e)
		{
		}

		/// <summary>
		/// Forces a full blocking collection, waits for the finalizers it queued, then collects
		/// again so objects released by those finalizers are reclaimed.
		/// </summary>
		private void CollectMemory()
		{
			GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
			// WaitForFullGCComplete(3000) stood here: without RegisterForFullGCNotification it returns at
			// once on .NET and it throws NotImplementedException on Mono; waiting for the finalizers of the
			// forced collection is what the pause is for.
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}

		/// <summary>
		/// Only commands flagged RequiresWaitCursor change the cursor: true shows the wait cursor
		/// and false restores the default one. Cursor.Current is global, so resetting it for one
		/// command also clears a wait cursor set for another.
		/// </summary>
		private void SetWaitUI(ICommand cmd, bool value)
		{
			if (cmd == null)
			{
				return;
			}
			if (!cmd.RequiresWaitCursor)
			{
				return;
			}

			Cursor.Current = value ? Cursors.WaitCursor : Cursors.Default;
		}

		/// <summary>
		/// Returns the PropagatedHistory of the first running command, in list order, that has one;
		/// otherwise the invoker's own history. After Dispose the running list is null, so the own
		/// history is returned.
		/// </summary>
		HistoryList CheckForPropagatedHistory()
		{
			HistoryList hl = this._History;
			if (this._RunningCommands != null)
			{
				foreach (ICommand item in this._RunningCommands)
				{
					if (item.PropagatedHistory != null)
					{
						hl = item.PropagatedHistory;
						break;
					}
				}
			}
			return hl;
		}

		#endregion

		#region Disposal

		/// <summary>
		/// This allows disposal of CommandInvoker. Running commands are broken, suspended commands are broken and disposed,
		/// the default command and the history are disposed.
		/// </summary>
		public void Dispose()
		{
			// A second call returns at once.
			if (this._disposed)
			{
				return;
			}

			// The lock keeps handlers triggered by Break and Dispose from editing the collections
			// being enumerated.
			modifyLock = true;

			// Recording is stopped before any command is broken.
			if (Recording)
			{
				RecordingStop();
			}

			//break running commands
			foreach (ICommand item in this._RunningCommands)
			{
				// Running commands are broken but not disposed here; only the default command is
				// disposed further down.
				this.SetWaitUI(item, false);
				item.Break();
			}
			foreach (List<ICommand> cmdGroup in this._SuspendedCommandsHistory)
			{
				foreach (ICommand item in cmdGroup)
				{
					this.modifyLock = true;
					this.SetWaitUI(item, false);
					item.Break();
					if (!item.Disposed)
					{
						item.Dispose();
					}
					this.modifyLock = false;
				}
			}
            if(this._input is IDisposable)
            {
                ((IDisposable)this._input).Dispose();
            }
            // The default command is disposed unless it already was.
            if (this._DefaultCommand != null && !this._DefaultCommand.Disposed)
            {
                this._DefaultCommand.Dispose();
            }
            this._DefaultCommand = null;
			this._LastCommand = null;
			// With the collections set to null, SuspendedCommandsHistoryCount reads 0 and
			// CheckForPropagatedHistory falls back to the own history, which is disposed next.
			this._SuspendedCommandsHistory = null;
			this._RunningCommands = null;
			this._History.Dispose();
			this._disposed = true;

			modifyLock = false;
		}
        #endregion

        #region Recording

        public IUserInputProvider InputProvider
        {
            get { return _input; }
        }

        private CommandRecorder Recorder
        {
            // Created on first use. The Recording property reads the field directly, so checking
            // it never creates a recorder.
            get { return _recorder ?? (_recorder = new CommandRecorder(this, _input)); }
        }

        private CommandPlayer Player
        {
            // Created on first use, including when ReplayStepping or Replaying is merely read.
            get { return _player ?? (_player = new CommandPlayer(this, _input, _cmdInitializer)); }
        }

        public bool Recording
        {
            get { return _recorder != null && _recorder.Recording; }
        }

        public void RecordingStart(string filepath)
        {
            Recorder.StartRecording(filepath);
        }

        public void RecordingStop()
        {
            if (Recording)
                Recorder.StopRecording();
        }

        public bool ReplayStepping
        {
            // Stepping is the inverse of the player's batch flag.
            get { return !Player.PlayBatch; }
            private set { Player.PlayBatch = !value; }
        }

        public bool Replaying
        {
            get { return Player.CanPlay; }
        }

        public void ReplayBatch(string filepath, Delegate PlayerEndedDelegate = null)
        {
            Player.StartReplay(filepath, PlayerEndedDelegate);
        }

        public void ReplayRest()
        {
            // Only acts in stepping mode: it switches to batch mode and plays the next command,
            // leaving further playback to the player.
            if (!ReplayStepping)
                return;

            ReplayStepping = false;
            PlayNext();
        }

        public void LoadReplay(string filepath)
        {
            Player.LoadReplay(filepath);
        }

        public void ReplayOneCommand()
        {
            // Forces stepping for one command, then keeps stepping only while the player can still
            // play, so stepping turns off after the last command.
            ReplayStepping = true;
            PlayNext();
            ReplayStepping = Player.CanPlay;
        }

        private void PlayNext()
        {
            if (Player.CanPlay)
                Player.PlayNext();
        }

        public void StopReplay()
        {
            // Unloads the replay and returns to batch mode.
            Player.UnloadReplay();
            ReplayStepping = false;
        }

        #endregion
    }

    /// <summary>
    /// Linear undo history. _Current is the index of the last applied entry, or -1 when none is
    /// applied; entries after it can be redone until AddCommand discards them.
    /// </summary>
    public class HistoryList : IDisposable
	{

		#region PublicMethods

		/// <summary>
		/// Returns specified ICommand from undolist. 1st one has index 0 and so on.
		/// </summary>
		/// <param name="order"></param>
		/// <returns></returns>
        public IUndoable GetCurrent(int order)
		{
			// Out-of-range orders, including -1, return null.
			if ((this._History.Count > order) && order >= 0)
			{
				return this._History[order];
			}
			return null;
		}

		/// <summary>
		/// specifies how many steps you want to be able to undo(specify by default command)
		/// </summary>
		public int HistoryLength
		{
			get
			{
				return this._HistoryLength;
			}
			set
			{
				this._HistoryLength = value;
			}
		}


		/// <summary>
		/// Set it for example after BreakGuard to be able to redo it
		/// </summary>
		public int Current
		{
			get
			{
				return this._Current;
			}
			set
			{
				// Values below -1 are ignored; -1 means nothing applied. Each step moves through
				// Undo or Redo so side effects run in order.
				if ((value >= -1) && (value <= this._History.Count))
				{
					// Moving down calls Undo once per step; from Current 3 to value 1, entries 3
					// and 2 are undone.
					if (value < this._Current)
					{
						for (int i = this._Current; i != value; i--)
						{
							this.Undo();
						}
						return;
					}
					// Moving up calls Redo once per step. With value equal to Count, the last call
					// finds no entry and returns false without moving.
					if (value > this._Current)
					{
						for (int i = this._Current; i != value; i++)
						{
							this.Redo();
						}
					}
				}
			}
		}

        protected internal List<IUndoable> List
		{
			get
			{
				return this._History;
			}
		}

		/// <summary>
		/// Number of commands in history
		/// </summary>
		public int Count
		{
			get
			{
				return this._History.Count;
			}
		}

		/// <summary>
		/// Gets the list of currently undoable Commands. The last one has latest index.
		/// </summary>
        protected internal List<IUndoable> UndoList
		{
			get
			{
                List<IUndoable> ret = new List<IUndoable>();
				// Lists every applied entry from index 0 up to Current.
				for (var i = 0; i <= this._Current; i++)
				{
					ret.Add(this._History[i]);
				}
				return ret;
			}
		}

		/// <summary>
		/// Returns list of commands to be redone.
		/// </summary>
        protected internal List<IUndoable> RedoList
		{
			get
			{
                List<IUndoable> ret = new List<IUndoable>();
				//REVERSE
				for (var i = this._History.Count - 1; i > this._Current; i--)
				{
					ret.Add(this._History[i]);
				}
				return ret;
			}
		}

		/// <summary>
		/// Adds command to history, discarding redoable commands and commands over the history length.
		/// </summary>
		/// <param name="Command"></param>
        public void AddCommand(IUndoable Command)
		{
			// Entries after Current are redo entries; they are disposed and removed before the new
			// one is appended. With five entries and Current 2, indices 4 and 3 go and the new
			// entry lands at 3.
			if (this._Current != this._History.Count)
			{
				for (var i = this._History.Count - 1; i >= this._Current + 1; i--)
				{
					this._History[i].Dispose();
					this._History.RemoveAt(i);
				}
			}
			this._History.Add(Command);
			// With a positive length, the oldest entries are disposed and dropped from the front.
			// With length 3 and four entries, index 0 goes. A length of zero or less keeps
			// everything.
			if (this._HistoryLength > 0)
			{
				var overcount = 0;
				while (this._History.Count > this._HistoryLength)
				{
					this._History[0].Dispose();
					this._History.RemoveAt(0);
					overcount++;
				}
			}
			// Current always ends on the newest entry.
			this._Current = this._History.Count - 1;
		}

		//erases whole history and all commands are disposed
		public void ClearHistory()
		{
			// Disposes every entry and resets Current to -1, leaving nothing to undo or redo.
			foreach (var cmd in this._History)
			{
				cmd.Dispose();
			}
			this._History.Clear();
			this._Current = -1;
		}

		/// <summary>
		/// Undoes one Command.
		/// </summary>
		/// <returns></returns>
		public bool Undo()
		{
			if (this._Current >= 0)
			{
				// Reverts the entry at Current, then steps back; at -1 nothing happens and false
				// is returned.
				this._History[this._Current].Undo();
				this._Current--;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reverts one Command applied by Undo. Can not be used after new command is issued.
		/// Redone command is now one step after current.
		/// </summary>
		/// <returns></returns>
		public bool Redo()
		{
			// Needs an entry at Current + 1, which is redone and becomes current.
			if ((this._Current + 2) <= this._History.Count)
			{
				this._History[this._Current + 1].Redo();
				this._Current++;
				return true;
			}
			return false;
		}

		public bool CanUndo
		{
			get
			{
				// Also false when HistoryLength is zero or less, even if entries exist.
				return (this._Current >= 0) && (this._HistoryLength > 0);
			}
		}

		public bool CanRedo
		{
			get
			{
				return (this._Current + 2) <= this._History.Count;
			}
		}

		#endregion

        #region Destructor and private variables

        public void Dispose()
		{
			foreach (var c in this._History)
			{
				// ParentInvoker is cleared before each entry is disposed. Current is not reset
				// here.
				c.ParentInvoker = null;
				c.Dispose();

			}
			this._History.Clear();
		}

		List<IUndoable> _History = new List<IUndoable>();
		private int _Current = -1;
		/// <summary>
		/// The initial length comes from the shared settings, read when the HistoryList is created.
		/// </summary>
		private int _HistoryLength = Settings.Settings.Common.UndoSteps;
		#endregion
	}



}
