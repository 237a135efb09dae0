/*
 * A decorable definition that also reports the Type of its decoration context.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDecorationDefinition : IDecorable
    {
        Type DecorationContextType
        {
            get;
        }
    }
}
