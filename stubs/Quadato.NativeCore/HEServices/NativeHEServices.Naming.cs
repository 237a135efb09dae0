// Stand-in for the platform's native core: the host's naming engine (evaluating full and visible names of functions,
// finding the name-giving function, sorting the logical functions of a page). The stand-in holds no naming rules:
// every naming job is refused plainly.
using System;

public static unsafe partial class NativeHEServices
{
    /// <summary>Refuses the naming job: the stand-in has no naming engine.</summary>
    public static void RefuseNaming(string strJob)
    {
        throw new NotSupportedException("The host's naming engine is not available: " + strJob + ".");
    }
}
