/*
 * An undoable command that also exposes its ChangedItems, typed as a mutable List of ChangedItem.
 */
using System;
using System.Collections.Generic;




namespace QUADATO.Harness.Core.Commands.Interfaces
{
    public interface IPropertyStorage : IUndoable, ICommand, ICloneable, IDisposable
    {
        List<QUADATO.Harness.Core.Common.ChangedItem> ChangedItems { get; }
    }
}
