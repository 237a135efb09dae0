/*
 * Exposes a grommet occurrence of the cable drawing; it adds nothing to BaseCdLeadingPart and only
 * passes the occurrence ID to the base constructor.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents a grommet occurrence in the cable drawing.
    /// </summary>
    public class OccCdGrommet : BaseCdLeadingPart
    {
        internal OccCdGrommet(string id) : base(id)
        {

        }
    }
}
