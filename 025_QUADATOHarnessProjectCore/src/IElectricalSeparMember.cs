/*
 * An occurrence that belongs to an electrical separation, which it names by a settable separation
 * code string added to IOccurrence.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore
{
    public interface IElectricalSeparMember: IOccurrence
    {
        string SeparationCode { get; set; }
    }
}
