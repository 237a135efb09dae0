/*
 * A two-step hook around a named property change: BeforePropChange returns a string-keyed
 * dictionary of ChangedItem, which AfterPropChange then receives for the same name.
 */
using System.Collections.Generic;

using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.Interfaces
{
    public interface IPropCmdChangeOwnGen
    {
        Dictionary<string, ChangedItem> BeforePropChange(string Name);
        void AfterPropChange(string Name, Dictionary<string, ChangedItem> changes);
    }


}
