/*
 * Runs a list of commands one after another, starting each one only when the previous one raises
 * AfterExecute, so a command may finish long after its Execute returns. StartExecution opens an
 * enumerator over the list and MoveNext starts the first command. For each command, the init
 * callback runs, then Execute. When that command's AfterExecute fires, the handler detaches
 * itself, calls the finish callback and advances. Once the list is exhausted, CurrentCommand
 * becomes null and Finished is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;

namespace QUADATO.Harness.Core.Commands
{
    public class CommandSequenceExecutor<T> where T: class, ICommand
    {
        private readonly List<T>    _commands;
        private IEnumerator<T>      _enum;
        private readonly Action<T>  _initCmd;
        private readonly Action<T>  _onFinished;

        public event EventHandler Finished;

        public CommandSequenceExecutor(Action<T> initBefore, Action<T> onFinished)
        {
            _commands = new List<T>();
            _initCmd = initBefore;
            _onFinished = onFinished;
        }

        public bool IsRunning
        {
            // Stays false before StartExecution because _enum is still null.
            get { return (_enum != null && !IsFinished); }
        }

        public bool IsFinished
        {
            get; private set;
        }

        public IEnumerable<T> Commands
        {
            get
            {
                // Returns a copy, so callers cannot change the list being enumerated.
                return _commands.ToList().AsReadOnly();
            }
        }

        public T CurrentCommand
        {
            get; private set;
        }

        public void AddCommand(T cmd)
        {
            _commands.Add(cmd);
        }

        public void AddCommands(IEnumerable<T> cmds)
        {
            _commands.AddRange(cmds);
        }

        public void StartExecution()
        {
            // A second call during a run is ignored; after the run has finished, a call enumerates
            // the whole list again from the start.
            if (IsRunning)
                return;

            _enum = _commands.GetAppendableEnumerator();
            IsFinished = false;
            MoveNext();
        }

        private bool MoveNext()
        {
            if (!_enum.MoveNext())
            {
                IsFinished = true;
                CurrentCommand = null;

                if (Finished != null)
                    Finished(this, new EventArgs());

                return false;
            }
            else
            {
                CurrentCommand = _enum.Current;
                if (CurrentCommand != null)
                    RunCommand(CurrentCommand);
            }
            return true;
        }

        private void RunCommand(T cmd)
        {
            BeforeSubcommandExecute(cmd);
            // Subscribing before Execute matters, because a command that finishes inside Execute
            // raises AfterExecute at once, which nests the next MoveNext inside this call.
            cmd.AfterExecute += cmd_AfterExecute;
            cmd.Execute();
        }

        void cmd_AfterExecute(object sender, CommandBaseEventArgs e)
        {
            T cmd = sender as T;
            if (cmd == null)
                return;

            // Detaching stops a later run of the same command from advancing this sequence again.
            cmd.AfterExecute -= cmd_AfterExecute;
            OnSubcommandFinished(cmd);
        }

        protected void BeforeSubcommandExecute(T cmd)
        {
            if (_initCmd != null)
                _initCmd(cmd);
        }

        protected void OnSubcommandFinished(T cmd)
        {
            if (_onFinished != null)
                _onFinished(cmd);

            MoveNext();
        }

    }
}
