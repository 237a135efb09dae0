/*
 * Drives a CommandInvoker with two hand-made commands over a shared list of strings. One appends a
 * value and reports itself finished; the other breaks during Execute. The invoker records only
 * finished commands, so Undo and Redo replay their list edits. The broken command ends
 * unsuccessful and leaves nothing to undo.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>A finished command lands in the invoker's history and is undone and redone through it.</summary>
    public class CommandTests
    {
        /// <summary>
        /// Appends one value to a list it shares with the test, and Undo and Redo remove and re-add
        /// that value, so the list shows exactly where the history stands.
        /// </summary>
        private class AppendCommand : Command
        {
            private readonly List<string> _target;
            private readonly string _value;

            public AppendCommand(List<string> target, string value)
            {
                _target = target;
                _value = value;
            }

            public override string UndoName { get; set; } = "append";
            public override string UndoDescription { get; set; } = "append";

            public override void Execute()
            {
                base.Execute();
                _target.Add(_value);
                // Finish comes after the edit, and the first test shows that a finished command
                // becomes undoable through the invoker.
                Finish();
            }

            public override void Undo()
            {
                // List.Remove drops the first equal item, so with duplicate values an earlier copy
                // goes, not the one this command added last.
                _target.Remove(_value);
                base.Undo();
            }

            public override void Redo()
            {
                _target.Add(_value);
                base.Redo();
            }

            public override void Suspend() { }
            public override void Awake() { }
            /// <summary>
            /// The clone holds the same target list reference, not a copy of the list.
            /// </summary>
            public override object Clone() => new AppendCommand(_target, _value);
        }

        [Fact]
        public void InvokerUndoesAndRedoesFinishedCommands()
        {
            var list = new List<string>();
            var invoker = new CommandInvoker();

            invoker.ExecuteCommand(new AppendCommand(list, "a"));
            invoker.ExecuteCommand(new AppendCommand(list, "b"));
            Assert.Equal(new[] { "a", "b" }, list);
            Assert.True(invoker.CanUndo);

            // Trace: [a, b] becomes [a], then Redo restores [a, b]; undoing again and executing c
            // gives [a, c] with nothing left to redo.
            invoker.Undo();
            Assert.Equal(new[] { "a" }, list);
            Assert.True(invoker.CanRedo);

            invoker.Redo();
            Assert.Equal(new[] { "a", "b" }, list);

            // A new command after an undo drops what could have been redone.
            invoker.Undo();
            invoker.ExecuteCommand(new AppendCommand(list, "c"));
            Assert.Equal(new[] { "a", "c" }, list);
            Assert.False(invoker.CanRedo);
        }

        [Fact]
        public void BrokenCommandStaysOutOfTheHistory()
        {
            var invoker = new CommandInvoker();
            var broken = new BreakingCommand();

            invoker.ExecuteCommand(broken);

            Assert.Equal(CommandStatus.FINISHED_UNSUCCESSFUL, broken.Status);
            Assert.False(invoker.CanUndo);
        }

        private class BreakingCommand : Command
        {
            public override string UndoName { get; set; } = "break";
            public override string UndoDescription { get; set; } = "break";

            public override void Execute()
            {
                base.Execute();
                // Break runs after base.Execute and Finish is never called, which leaves the
                // status FINISHED_UNSUCCESSFUL and the invoker's CanUndo false.
                Break();
            }

            public override void Suspend() { }
            public override void Awake() { }
            public override object Clone() => new BreakingCommand();
        }
    }
}
