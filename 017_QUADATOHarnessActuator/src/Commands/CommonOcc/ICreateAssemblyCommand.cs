/*
 * Declares a command that carries a settable list of linked GUID and version entries.
 */
using QUADATO.Harness.Core.Library;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public interface ICreateAssemblyCommand
    {
        List<GUIDVerLinkEntry> LinkedGuidVers { get; set; }
    }
}
