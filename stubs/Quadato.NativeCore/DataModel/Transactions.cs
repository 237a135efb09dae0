// Stand-in for the platform's native core: its transactions and undo steps. Each is an open recording of the writes
// made while it runs (see UndoLog): a transaction that ends without commit takes them back; an undo step, once
// closed, can take them back later.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Implementation
{
    internal sealed class RecordingState
    {
        public List<UndoRecord> Records;
        public bool Open;
        public bool Committed;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMTransactionHelper
    {
        private long storage;

        public static DMTransactionHelper* Begin()
        {
            return NativeHandle.New<DMTransactionHelper>(new RecordingState { Records = UndoLog.Begin(), Open = true });
        }

        /// <summary>Makes the writes final (they join the enclosing recording, if any).</summary>
        public static void Commit(DMTransactionHelper* p)
        {
            RecordingState state = NativeHandle.Get<RecordingState>(p);
            if (state.Open)
            {
                state.Open = false;
                state.Committed = true;
                UndoLog.End(state.Records);
            }
        }

        /// <summary>Ends the transaction: one not committed takes its writes back. Frees it.</summary>
        public static void End(DMTransactionHelper* p)
        {
            RecordingState state = NativeHandle.Get<RecordingState>(p);
            if (state != null && state.Open)
            {
                state.Open = false;
                UndoLog.Rollback(state.Records);
                UndoLog.End(state.Records);
            }
            NativeHandle.Delete(p);
        }

        public static bool IsImplicitTransactionCommitted(DMTransactionHelper* p)
        {
            return NativeHandle.Get<RecordingState>(p).Committed;
        }

        /// <summary>Whether any transaction or undo step is open in the native core.</summary>
        public static bool IsRunning()
        {
            return UndoLog.Depth > 0;
        }
    }
}

namespace Quadato.DorvaLix.DataModel
{
    using Quadato.DorvaLix.DataModel.Implementation;

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMUndoHelper
    {
        private long storage;

        public static DMUndoHelper* Begin()
        {
            return NativeHandle.New<DMUndoHelper>(new RecordingState { Records = UndoLog.Begin(), Open = true });
        }

        /// <summary>Closes the step: later writes are no longer part of it.</summary>
        public static void Close(DMUndoHelper* p)
        {
            RecordingState state = NativeHandle.Get<RecordingState>(p);
            if (state.Open)
            {
                state.Open = false;
                UndoLog.End(state.Records);
            }
        }

        /// <summary>Takes back the writes of the step (closing it first).</summary>
        public static void Undo(DMUndoHelper* p)
        {
            DMUndoHelper.Close(p);
            UndoLog.Rollback(NativeHandle.Get<RecordingState>(p).Records);
        }

        public static void Delete(DMUndoHelper* p)
        {
            NativeHandle.Delete(p);
        }
    }
}
