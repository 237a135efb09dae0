/*
 * Plain holder for a position and a length, with no checks.
 */
namespace QUADATO.Harness.Core.Library
{
    public class PositionInfo
    {
        public int Position;
        public int Length;

        public PositionInfo()
        {
        }
    }
}
