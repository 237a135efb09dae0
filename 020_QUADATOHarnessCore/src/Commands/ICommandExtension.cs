using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Interfaces;

namespace QUADATO.Harness.Core.Commands
{
    /// <summary>
    /// Bulk helpers for command lists; all treat a null list as empty.
    /// </summary>
    public static class ICommandExtension
    {
        /// <summary>
        /// Executes all contained <see cref="ICommand"/>'s
        /// </summary>
        /// <param name="cmds">The commands.</param>
        public static void ExecuteAll(this IEnumerable<ICommand> cmds)
        {
            // A null sequence runs nothing; commands run in order and each Execute is called
            // without waiting for it to finish, so asynchronous commands may still be working when
            // this returns.
            cmds.EmptyIfNull().ForEach(c => c.Execute());
        }

        /// <summary>
        /// Undo all contained <see cref="IUndoable"/>'s
        /// </summary>
        /// <param name="cmds">The commands.</param>
        /// <param name="reverse">if set to <c>true</c> all commands will be undone in reverse order.</param>
        public static void UndoAll(this IEnumerable<IUndoable> cmds, bool reverse = true)
        {
            (reverse ? cmds.EmptyIfNull().Reverse() : cmds.EmptyIfNull()).ForEach(c => c.Undo());
        }

        /// <summary>
        /// Redo all contained <see cref="IUndoable"/>'s
        /// </summary>
        /// <param name="cmds">The commands.</param>
        public static void RedoAll(this IEnumerable<IUndoable> cmds)
        {
            // Redo keeps the given order, unlike UndoAll which reverses by default, so redoing a
            // list undone with UndoAll restores the original sequence.
            cmds.EmptyIfNull().ForEach(c => c.Redo());
        }
    }
}
