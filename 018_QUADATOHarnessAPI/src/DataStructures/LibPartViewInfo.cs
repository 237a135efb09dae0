using System.Drawing;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Represent base class for library part abstract view information
    /// </summary>
    public abstract class LibPartViewInfo
    {
        /// <summary>
        /// Gets the Id of the view.
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the preview of the view.
        /// </summary>
        public Image Preview { get; }

        /// <summary>
        /// Id, name and preview are copied once when the object is built and are not refreshed
        /// afterwards.
        /// </summary>
        internal LibPartViewInfo(QUADATO.Harness.Core.LibEntities.View view)
        {
            Id = view.ID;
            Name = view.Name;
            Preview = view.Preview;
        }

        internal static LibPartViewInfo CreateLibPartViewInfo(QUADATO.Harness.Core.LibEntities.View view)
        {
            // The 3D check comes first, so a view flagged both 3D and 2D is treated as 3D.
            if (view.Is3D)
            {
                return new LibPart3DViewInfo(view);
            }

            if (view.Is2D)
            {
                return new LibPart2DViewInfo(view);
            }

            // A view that is neither 3D nor 2D gives null, so callers must handle a null result.
            return null;
        }
    }
}
