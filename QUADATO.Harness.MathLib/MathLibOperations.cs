// 017's CmdD3DPlaceControlPathBase.cs imports this class statically
// (`using static QUADATO.Harness.MathLib.MathLibOperations;`) and calls nothing of it, so it holds no members.
namespace QUADATO.Harness.MathLib
{
    /// <summary>Operations on the MathLib types that callers import statically (none is called yet).</summary>
    public static class MathLibOperations
    {
    }
}
