/*
 * Collects outer dimensions into per-cable-unit groups and runs their layout. Dimensions are filed
 * first by cable unit ID, then by an integer index within that unit, and each (ID, index) pair
 * owns one DimensionsLayouter built against the shared drawing. Callers add every dimension with
 * AddDimension and then call LayoutDimensions once to have each group lay out its own dimensions.
 */
using Enums = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using System.Collections.Generic;

using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    internal class DimensionsLayouters
    {
        /// <summary>
        /// Keyed by cable unit ID, then by the index passed to AddDimension; inner maps and
        /// layouters are created on first use and never removed here.
        /// </summary>
        private Dictionary<string, Dictionary<int, DimensionsLayouter>> _layouters;

        private FlexCableDrawing _cDrawing;

        #region constructors

        public DimensionsLayouters(FlexCableDrawing cDrawing)
        {
            _layouters = new Dictionary<string, Dictionary<int, DimensionsLayouter>>();
            _cDrawing = cDrawing;
        }

        #endregion constructors

        #region properties

        public IEnumerable<OccCOuterDimension> Dimensions
        {
            get
            {
                foreach (var layouter in Layouters)
                    foreach (var dim in layouter.Dimensions)
                        yield return dim;
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Returns false and stores nothing when the dimension or cable unit is null or either
        /// direction is Unset; otherwise it creates any missing map or layouter, hands the
        /// dimension over and returns true. Two calls with the same unit ID and index feed the same
        /// layouter.
        /// </summary>
        public bool AddDimension(OccCOuterDimension dimension, OccCCableUnit cableUnit, int cuIndex,
            Enums.DirectionEnum hDirection, Enums.VerticalDirectionEnum vDirection)
        {
            if (dimension == null || cableUnit == null || hDirection == Enums.DirectionEnum.Unset || vDirection == Enums.VerticalDirectionEnum.Unset)
            {
                return false;
            }

            if (!_layouters.ContainsKey(cableUnit.ID))
            {
                _layouters.Add(cableUnit.ID, new Dictionary<int, DimensionsLayouter>());
            }

            var cuLayouters = _layouters[cableUnit.ID];
            if (!cuLayouters.ContainsKey(cuIndex))
            {
                cuLayouters.Add(cuIndex, new DimensionsLayouter(_cDrawing, cableUnit.ID, cuIndex));
            }

            cuLayouters[cuIndex].AddDimension(dimension, hDirection, vDirection);

            return true;
        }

        /// <summary>
        /// Layouters run one after another in dictionary enumeration order; no ordering between
        /// cable units or indices is imposed here.
        /// </summary>
        public void LayoutDimensions()
        {
            var layouters = Layouters;
            foreach (var layouter in layouters)
            {
                layouter.LayoutDimensions();
            }
        }

        /// <summary>
        /// Yields every layouter across all cable units. The lookup of the cable unit occurrence
        /// does not affect what is yielded.
        /// </summary>
        private IEnumerable<DimensionsLayouter> Layouters
        {
            get
            {
                foreach (var pair in _layouters)
                {
                    var cableUnit = _cDrawing.GetOccurrenceByID(pair.Key);
                    foreach (var layouter in pair.Value)
                    {
                        yield return layouter.Value;
                    }
                }
            }
        }

        #endregion methods
    }
}
