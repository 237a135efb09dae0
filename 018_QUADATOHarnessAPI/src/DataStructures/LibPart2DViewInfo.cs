using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Represent 2D library part abstract view information
    /// </summary>
    public class LibPart2DViewInfo : LibPartViewInfo
    {
        /// <summary>
        /// Adds nothing to the base; the type only marks the view as 2D.
        /// </summary>
        internal LibPart2DViewInfo(QUADATO.Harness.Core.LibEntities.View view) : base(view)
        {
        }
    }
}
