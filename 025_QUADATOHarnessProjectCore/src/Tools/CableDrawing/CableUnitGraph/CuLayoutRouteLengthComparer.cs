/*
 * Orders cable-unit layout routes by their drawn length in one cable drawing, placing routes whose
 * length cannot be computed after all measurable ones.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public class CuLayoutRouteLengthComparer : IComparer<CuLayoutRoute>
    {
        private FlexCableDrawing _cDrawing;

        public CuLayoutRouteLengthComparer(FlexCableDrawing cableDrawing)
        {
            // Null is rejected here so that Compare can pass the drawing straight to
            // CalculateLength.
            if (cableDrawing == null)
            {
                throw new ArgumentNullException("cableDrawing",
                    "Cable drawing was not supplied to route comparer.");
            }

            _cDrawing = cableDrawing;
        }

        /// <summary>
        /// Routes of 12, NaN and 7 sort as 7, 12, NaN, and two NaN routes compare equal. A route
        /// caches the first valid length it computes, whatever drawing is passed later.
        /// </summary>
        public int Compare(CuLayoutRoute x, CuLayoutRoute y)
        {
            float length1 = x.CalculateLength(_cDrawing);
            float length2 = y.CalculateLength(_cDrawing);
            if (length1.IsValid() && length2.IsValid())
            {
                // Equal lengths compare as equal. Sorting is not stable for ties.
                return length1.CompareTo(length2);
            }
            else if (length1.IsValid())
            {
                return -1;
            }
            else if (length2.IsValid())
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
