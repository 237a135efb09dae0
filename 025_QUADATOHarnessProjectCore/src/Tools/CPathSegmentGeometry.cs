/*
 * Geometry of a path segment: a first point, a last point, the bend points between them and a
 * swapped flag. Helpers pick whichever endpoint lies further left or further right.
 */
using QUADATO.Harness.MathLib;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public class CPathSegmentGeometry
    {
        Point2 _firstPosition;

        Point2 _lastPosition;

        List<Point2> _bendPositions;

        bool _swapped;

        public CPathSegmentGeometry()
        {
            this._firstPosition = Point2.Zero;
            this._lastPosition = Point2.Zero;
            this._bendPositions = new List<Point2>();
            this._swapped = false;
        }

        public CPathSegmentGeometry(Point2 firstPosition, Point2 lastPosition, IEnumerable<Point2> bendPositions) : this()
        {
            this._firstPosition = firstPosition;
            this._lastPosition = lastPosition;
            // Copies the sequence, so later changes to the caller's collection do not reach this
            // geometry.
            this._bendPositions = new List<Point2>(bendPositions);
        }

        public CPathSegmentGeometry(Point2 firstPosition, Point2 lastPosition, IEnumerable<Point2> bendPositions, bool swapped) : this(firstPosition, lastPosition, bendPositions)
        {
            this._swapped = swapped;
        }

        public Point2 FirstPosition
        {
            get
            {
                return this._firstPosition;
            }
            set
            {
                this._firstPosition = value;
            }
        }

        public Point2 LastPosition
        {
            get
            {
                return this._lastPosition;
            }
            set
            {
                this._lastPosition = value;
            }
        }

        public List<Point2> BendPositions
        {
            get
            {
                // Returns a copy, so adding to or removing from the result leaves the stored bends
                // unchanged.
                return new List<Point2>(this._bendPositions);
            }
            set
            {
                // Stores the given list itself rather than a copy, and turns null into an empty
                // list.
                this._bendPositions = (value ?? new List<Point2>());
            }
        }

        /// <summary>
        /// On equal x the two helpers still return different endpoints: for first (5,0) and last
        /// (5,3), Left is (5,0) and Right is (5,3).
        /// </summary>
        public Point2 LeftPosition { get { return this._firstPosition.x <= this._lastPosition.x ? this._firstPosition: this._lastPosition; } }

        public Point2 RightPosition { get { return this._firstPosition.x > this._lastPosition.x ? this._firstPosition : this._lastPosition; } }

        /// <summary>
        /// Only stored and returned; nothing in this class reads it.
        /// </summary>
        public bool Swapped
        {
            get
            {
                return _swapped;
            }
            set { _swapped = value; }
        }
    }
}
