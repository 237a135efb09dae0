// A check of project objects (those its filter names) that reports one message.
using System;
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.EServices
{
    public interface IVerification : IVerificationBase, IMessage
    {
        void Execute(StorableObject oObject1);

        IEnumerable<Type> ObjectsFilter { get; }

        Type AdditionalObjectsFilter { get; }
    }
}
