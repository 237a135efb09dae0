using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    /// <summary>
    /// A control path the user can bend by hand.
    /// </summary>
    public interface IUserBendableControlPath : IOccurrence
    {
        /// <summary>
        /// A set value overrides the computed direction. Unset means no override, because
        /// DirectionEnum has no third direction.
        /// </summary>
        DirectionEnum OverriddenDirection { get; set; }

        /// <summary>
        /// is this path not bundled or wrapped by some other path between those two points.
        /// go from point1, to first end of control path, then recursively through all bundles/control paths that are described to be wrapped in the path until
        /// not the May fly away, then till point2
        /// if the point 1 is before the point2 on the chain from the _wraps_ attribute, we return true;
        /// otherwise this tries to get from point2 till point1, by the same process - and this is possible only if wrapping is cyclic. (or wrapping is both ways)
        /// then we return false.
        /// This does not check if the point is really nested on which the wrap and so on changed. Relation via _wraps_ and _combines_ attribute are used only, 
        /// if there is a cycle anywhere, can loop forever.
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        bool IsNotBundledBetween(BaseOccurrence point1, BaseOccurrence point2);

        /// <summary>
        /// Each control-path segment is one piece of the bent path, placed between two of its
        /// hookup points.
        /// </summary>
        IEnumerable<OccCControlPathSegment> ControlPathSegments { get; }
        /// <summary>
        /// Call after changing the segments or the direction so that the drawn path matches them.
        /// </summary>
        void Rerender();

        /// <summary>
        /// in final path, there must not be identical points next to each other. this must return unique value in Final path
        /// </summary>
        /// <returns></returns>
        Point3 GetHookUpDefaultPosition();

    }
}
