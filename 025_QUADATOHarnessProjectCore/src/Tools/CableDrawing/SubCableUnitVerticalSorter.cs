/*
 * Orders SubCableUnits from bottom to top by the lowest y of their bounding boxes in a given cable
 * drawing. Each unit's box is computed on first comparison and cached by InstanceID for the
 * sorter's lifetime. A reused sorter therefore keeps using the boxes from its first comparisons.
 */
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    /// <summary>
    /// SubCableUnit comparer that sorts them from bottom to top by current wire routing.
    /// </summary>
    internal class SubCableUnitVerticalSorter : IComparer<SubCableUnit>
    {
        private FlexCableDrawing _cableDrawing;

        /// <summary>
        /// Cache of bounding boxes keyed by InstanceID, so a sort computes each unit's box once.
        /// </summary>
        private Dictionary<Guid, Box> _scuBoxes;

        /// <summary>
        /// Creates SubCableUnitVerticalSorter instance.
        /// </summary>
        /// <param name="cableDrawing">Cable drawing.</param>
        public SubCableUnitVerticalSorter(FlexCableDrawing cableDrawing)
        {
            if (cableDrawing == null)
                throw new ArgumentNullException(nameof(cableDrawing), "Cable drawing given to SubCableUnitVerticalSorter cannot be null.");

            _cableDrawing = cableDrawing;
            _scuBoxes = new Dictionary<Guid, Box>();
        }


        /// <inheritdoc />
        public int Compare(SubCableUnit x, SubCableUnit y)
        {
            if (!_scuBoxes.ContainsKey(x.InstanceID))
                _scuBoxes[x.InstanceID] = x.GetBoundingBox(_cableDrawing);

            if (!_scuBoxes.ContainsKey(y.InstanceID))
                _scuBoxes[y.InstanceID] = y.GetBoundingBox(_cableDrawing);

            // These hold y values despite the names; min.y 2.0 against 3.5 returns -1, so x sorts
            // below y.
            float x1 = _scuBoxes[x.InstanceID].min.y;
            float x2 = _scuBoxes[y.InstanceID].min.y;

            if (x1 < x2)
                return -1;
            else if (x2 < x1)
                return 1;
            else
                return 0; // bodies are equal
        }
    }
}
