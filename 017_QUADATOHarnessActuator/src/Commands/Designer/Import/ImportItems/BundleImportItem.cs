/*
 * Reads one bundle row of variable width: name and colour in fixed columns 0 and 1, then any
 * number of control-point values, all of which go into the ControlPoints list. The indexer
 * override sends positions 0 and 1 to the reflected fields and every later position to the list.
 * Load and ToStringArray bypass FieldCount so that the whole row is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    public class BundleImportItem : BundleBaseImportItem
    {
        /// <summary>
        /// Count of fixed leading columns; a position p at or beyond it maps to ControlPoints[p -
        /// 2].
        /// </summary>
        private const int _fixedColsCnt = 2;

        /// <summary>
        /// Ime kolone za kontrolne tocke
        /// </summary>
        public const String CPColKey = "point_start_index";

        [ImportItem("Color", 1)]
        public string Color = "";

        /// <summary>
        /// Tagged so that NeededCols names this column, but only positions below _fixedColsCnt
        /// reach the reflection accessors.
        /// </summary>
        [ImportItem(CPColKey, 2)]
        public List<string> ControlPoints;

        public BundleImportItem()
        {
            ControlPoints = new List<string>();
        }

        public override string this[int idx]
        {
            get
            {
                if (idx < _fixedColsCnt)
                    return base[idx];

                // Positions past the end of the list read as empty; for example, with three
                // control points, position 5 maps to index 3 and returns String.Empty.
                return ControlPoints.Count > idx - 2 ? ControlPoints[idx - _fixedColsCnt] : String.Empty;
            }
            set
            {
                if (idx < _fixedColsCnt)
                {
                    base[idx] = value;
                    return;
                }

                var cpIdx = idx - _fixedColsCnt;
                // An index at or past Count appends; when Capacity is below the index, empty
                // strings are added first so the value lands at that index.
                if (ControlPoints.Count <= cpIdx)
                {
                    if (ControlPoints.Capacity < cpIdx)
                    {
                        ControlPoints.Capacity += cpIdx - ControlPoints.Count;
                        for (int i = ControlPoints.Count; i < cpIdx; i++)
                            ControlPoints.Add(String.Empty);
                    }

                    ControlPoints.Add(value);
                    return;
                }

                ControlPoints[cpIdx] = value;
            }
        }

        public override void Load(IEnumerable<string> dataRow)
        {
            var lst = dataRow.ToList();
            // Capacity is never set below the current count, so it cannot be negative or too small.
            ControlPoints.Capacity = Math.Max(ControlPoints.Count, lst.Count - _fixedColsCnt);
            // Unlike the base Load, every value in the row is applied; on a fresh item the
            // positions arrive in order, so each control point is appended at index position - 2.
            for (var idx = 0; idx < lst.Count; idx++)
            {
                this[idx] = lst[idx];
            }
        }

        public override string[] ToStringArray()
        {
            var res = new string[_fixedColsCnt + ControlPoints.Count];
            res[0] = Name;
            res[1] = Color;

            for (int i = 0; i < ControlPoints.Count; i++)
                res[i + _fixedColsCnt] = ControlPoints[i];

            return res;
        }

        /// <summary>
        /// A bundle needs a name, a colour and at least two control points.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid()
                && !String.IsNullOrWhiteSpace(Color)
                && ControlPoints.Count > 1;
        }
    }
}
