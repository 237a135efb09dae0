/*
 * Holds the intersection points found on one renderable together with its local-to-global matrix,
 * and reports the highest and lowest of them by y. Points are added one at a time with Add, and
 * the extreme points are found by sorting a copy of the list on first read and then cached.
 */
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public class RenderableIntersections
    {
        private List<Point2> _intersectionsLocal;
        private Matrix4 _toGlobal;
        private Point2 _topMostGlobal;
        private Point2 _bottomMostGlobal;

        public RenderableIntersections(Matrix4 toGlobal)
        {
            _intersectionsLocal = new List<Point2>();
            _toGlobal = toGlobal;
            _topMostGlobal = Point2.Invalid;
            _bottomMostGlobal = Point2.Invalid;
        }

        public IEnumerable<Point2> IntersectionsLocal
        {
            get
            {
                return _intersectionsLocal;
            }
        }

        public IEnumerable<Point2> IntersectionsGlobal
        {
            get
            {
                return _intersectionsLocal;
            }
        }

        /// <summary>
        /// Invalid points are skipped and return false. A valid point is always stored, but true is
        /// returned only when it is the first one in the list.
        /// </summary>
        public bool Add(Point2 point)
        {
            if (point.IsValid())
            {
                if (_intersectionsLocal.Count > 0)
                {
                    _intersectionsLocal.Add(point);
                }
                else
                {
                    _intersectionsLocal.Add(point);
                    return true;
                }
            }

            return false;
        }

        public int Count
        {
            get
            {
                if (_intersectionsLocal == null)
                    return 0;
                return _intersectionsLocal.Count;
            }
        }

        /// <summary>
        /// Computed lazily: the sort puts larger y first, so element 0 is the highest point, and
        /// the result is kept in the field for later reads. With no points, Point2.Invalid is
        /// returned.
        /// </summary>
        public Point2 TopMostGlobal
        {
            get
            {
                if (_topMostGlobal.IsInvalid())
                {
                    if (Count > 0)
                    {
                        var globals = IntersectionsGlobal.ToList();
                        globals.Sort((point1, point2) =>
                        {
                            if (point1.y > point2.y)
                            {
                                return -1;
                            }
                            else if (point2.y > point1.y)
                            {
                                return 1;
                            }

                            return 0;
                        });

                        _topMostGlobal = globals[0];
                    }
                }

                return _topMostGlobal;
            }
        }

        public Point2 BottomMostGlobal
        {
            get
            {
                if (_bottomMostGlobal.IsInvalid())
                {
                    if (Count > 0)
                    {
                        var globals = IntersectionsGlobal.ToList();
                        // Mirror of the top-most sort: smaller y first, so element 0 is the lowest
                        // point; ties keep no particular order since List.Sort is not stable.
                        globals.Sort((point1, point2) =>
                        {
                            if (point1.y < point2.y)
                            {
                                return -1;
                            }
                            else if (point2.y < point1.y)
                            {
                                return 1;
                            }

                            return 0;
                        });

                        _bottomMostGlobal = globals[0];
                    }
                }

                return _bottomMostGlobal;
            }
        }
    }
}
