using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Represent 3D library part abstract view information
    /// </summary>
    public class LibPart3DViewInfo : LibPartViewInfo
    {
        /// <summary>
        /// Adds nothing to the base; the type only marks the view as 3D.
        /// </summary>
        internal LibPart3DViewInfo(QUADATO.Harness.Core.LibEntities.View view) : base(view)
        {
        }
    }
}
