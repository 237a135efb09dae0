/*
 * A command whose input comes from an IUserInputProvider set through SetInputProvider.
 * RequestToken is a Guid, the same type of token that the provider's methods take; SetContext
 * supplies an ICommandContext.
 */
using System;

using QUADATO.Harness.Core.Commands.Interfaces;




namespace QUADATO.Harness.Core.Commands.Recordable.Interfaces
{
    public interface IRecordableCommand : ICommand, ICloneable, IDisposable
    {
        void SetInputProvider(IUserInputProvider provider);
        IUserInputProvider InputProvider { get; }
        Guid RequestToken { get; }
        void SetContext(ICommandContext context);
    }
}
