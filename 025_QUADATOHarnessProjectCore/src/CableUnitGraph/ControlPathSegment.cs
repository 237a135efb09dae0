/*
 * Describes one numbered stretch of a control path between two control points. The constructor
 * assigns the identifiers and then the end points. Only after that does it check validity and ask
 * the path for the length, so the order of those assignments matters. Length and wire count can be
 * overwritten later through their setters.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATO.Harness.ProjectCore.CableUnitGraph
{
    public class ControlPathSegment : IIDentifiable
    {
        string _id;

        string _idw;

        IControlPath _controlPath;

        int _index;

        OccControlPoint _start;

        OccControlPoint _end;

        public string ID { get { return _id; } }

        public string IDW { get { return _idw; } }

        public IControlPath ControlPath { get { return _controlPath; } }

        public int Index { get { return _index; } }

        public OccControlPoint Start { get { return _start; } }

        public OccControlPoint End { get { return _end; } }

        /// <summary>
        /// Valid requires a non-blank ID, both end points present and end points whose IDs differ.
        /// </summary>
        public bool IsValid { get { return !ID.IsNullOrWhiteSpace() && Start != null && End != null && Start.ID != End.ID; } }

        public float Length { get; private set; }

        public int WireCount { get; private set; }

        public ControlPathSegment(IControlPath controlPath, int segmentIndex, OccControlPoint segmentStart, OccControlPoint segmentEnd)
        {
            this._controlPath = controlPath;
            this._index = segmentIndex;
            if (this.ControlPath != null)
            {
                // For path ID "CP7" and index 2 the ID becomes "CP7_2", while IDW keeps the bare
                // path ID.
                this._id = new StringBuilder(this.ControlPath.ID).Append("_").Append(this.Index.ToString()).ToString();
                this._idw = this.ControlPath.ID;
            }
            this._start = segmentStart;
            this._end = segmentEnd;
            // The path is asked for a length only when the segment is valid; otherwise Length
            // stays 0.
            if (this.IsValid)
            {
                this.Length = this.ControlPath.GetSegmentLength(this.Start, this.End);
            }
            // A null path gives 0 and a path that is itself an OccWire gives 1; any other path
            // counts its flattened OccWire and OccVirtualWire children.
            this.WireCount = this.ControlPath == null ? 0 : this.ControlPath is OccWire ? 1 : this.ControlPath.ChildrenFlat().OfTypes<BaseOccurrence, OccWire, OccVirtualWire>().Count();
        }

        /// <summary>
        /// Values rejected by the float IsValid extension leave the current length in place.
        /// </summary>
        public void SetLength(float value)
        {
            if (value.IsValid())
            {
                this.Length = value;
            }
        }

        public void SetWireCount(int value)
        {
            this.WireCount = value;
        }

        /// <summary>
        /// Yields Start and then End, even when either is null.
        /// </summary>
        public IEnumerable<OccControlPoint> EndPoints()
        {
            yield return this.Start;
            yield return this.End;
        }
    }
}
