/*
 * Exposes a nailboard device occurrence that adds nothing to its base assembly type except an
 * internal constructor taking the occurrence ID.
 */
using QUADATO.Harness.API;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using HPD = QUADATO.Harness.ProjectCore;
using HPD_ = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbDevice : BaseNbAssembly
    {
        internal OccNbDevice(string id) : base(id) { }
    }
}
