using System.Collections.Generic;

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
    /// Wire contract in the cable drawing, where the wire may also act as a control path.
    /// </summary>
    public interface IOccCWire : IDrawingWireOccurrence
    {
        /// <summary>
        /// Start and end pins mark where the wire's path begins and ends, and GetLengthInSegment
        /// measures between them.
        /// </summary>
        OccCPin StartPin { get; }
        OccCPin EndPin { get; }
        /// <summary>
        /// Meant to be read together with IsControlPath, which tells whether this view applies.
        /// </summary>
        OccCControlPath AsControlPath { get; }
        bool IsControlPath { get; }
        string ERPNumber { get; }

        /// <summary>
        /// returns where is the segment that should be used for labels and bom stuff
        /// </summary>
        /// <returns></returns>
        Point3[] GetBOMAnnotationHookupPoints(out OccCControlPathSegment segment);
        /// <summary>
        /// Start and end nodes are separate types from the pins, so code must not treat them as the
        /// same object.
        /// </summary>
        OccCNodeStart StartNode { get; }
        OccCNodeEnd EndNode { get; }
        System.Collections.Generic.IEnumerable<OccCSegment> Segments { get; }

        void Rerender();

        /// <summary>
        /// returns length of start pin -> end pin in given segment (polyline)
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        float GetLengthInSegment(OccCSegment segment);
        /// <summary>
        /// Returns a List, so callers receive a mutable collection.
        /// </summary>
        List<OccCPoint> GetPathControlPoints();
        /// <summary>
        /// Tells apart jumper wires, which connect pins directly.
        /// </summary>
        bool IsJumper { get; }
    }
}
