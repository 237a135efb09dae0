/*
 * A command that supports Undo and Redo, with a name, a description and an AddToHistoryList
 * switch.
 */
using System;




namespace QUADATO.Harness.Core.Commands.Interfaces
{
    public interface IUndoable : ICommand, ICloneable, IDisposable
    {
        string UndoName { get; set; }
        string UndoDescription { get; set; }
        void Undo();
        void Redo();
        bool AddToHistoryList { get; set; }
    }
}
