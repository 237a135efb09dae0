/*
 * Extends a command with the FileName it handled and a read-only Successfull result.
 */
using System;


namespace QUADATO.Harness.Core.Commands.Interfaces
{
    public interface ICommandExchange : ICommand, ICloneable, IDisposable
    {
        string FileName { get; }
        bool Successfull { get; }
    }
}
