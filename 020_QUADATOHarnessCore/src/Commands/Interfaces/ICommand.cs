/*
 * Declares the members every command type shares: Execute, Break, Suspend and Awake to control it,
 * a read-only Status and Disposed flag, its history and parent-invoker links, and the
 * BeforeExecute, AfterExecute and PropagatedHistoryChange events. Settable flags then tell the
 * host how to treat command panels, the tree view and the wait cursor.
 */
using System;


namespace QUADATO.Harness.Core.Commands.Interfaces
{
    public interface ICommand : ICloneable, IDisposable
    {
        void Execute();
        void Break();
        void Suspend();
        void Awake();
        HistoryList PropagatedHistory { get; }
        CommandInvoker ParentInvoker { get; set; }
        CommandStatus Status { get; }
        bool Repeatable { get; }
        bool RequiresWaitCursor { get; set; }
        bool Disposed { get; }
        event Events.CommandEventHandler BeforeExecute;
        event Events.CommandEventHandler PropagatedHistoryChange;
        event Events.CommandEventHandler AfterExecute;
        bool SelectLastPanelOnFinish { get; set; }
        bool HandleCommandPannels { get; set; }
        bool SelectCommandPanelOnStart { get; set; }
        bool HandleTreeviewUpdate { get; set; }
 
    }
}
