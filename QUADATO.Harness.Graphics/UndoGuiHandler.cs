using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Graphics
{
    /// <summary>Names an object that undo records touch: its ids from the top object (the drawing) down.</summary>
    public sealed class HPath
    {
        public HPath(params string[] ids)
        {
            Ids = ids ?? new string[0];
        }

        public IReadOnlyList<string> Ids { get; }

        public override string ToString() => string.Join("/", Ids);
    }

    /// <summary>One undoable step made of the graphics changes done while it is open; Signatures name the objects it belongs to.</summary>
    public class UndoableGlobalCommandBase
    {
        public UndoableGlobalCommandBase(HPath[] signatures)
        {
            Signatures = signatures ?? new HPath[0];
        }

        public HPath[] Signatures { get; }
    }

    /// <summary>
    /// Undo of one graphics control's changes: Begin opens a global command (a Begin inside an open one joins
    /// it), the matching End closes it.
    /// </summary>
    public class UndoGuiHandler
    {
        private int _depth;

        /// <summary>The open global command; null when none is open.</summary>
        public UndoableGlobalCommandBase Current { get; private set; }

        public void BeginUndoableGlobalCommand(UndoableGlobalCommandBase command)
        {
            if (_depth++ == 0)
                Current = command;
        }

        public void EndUndoableGlobalCommand()
        {
            if (_depth == 0 || --_depth > 0)
                return;
            Current = null;
        }
    }

    /// <summary>
    /// The handler used where no control is (plug-ins): Init opens the transaction the changes run in, naming
    /// the command type that runs it.
    /// </summary>
    public sealed class UndoRedoGuiHandler : UndoGuiHandler
    {
        public static UndoRedoGuiHandler Instance { get; } = new UndoRedoGuiHandler();

        private Type _transactionCommandType;

        public bool IsTransactionInitialized() => _transactionCommandType != null;

        public void Init(Type commandType) => _transactionCommandType = commandType;
    }
}
