/*
 * Records the display settings of the automatic dimensions in a cable drawing so they can be
 * copied back onto dimensions created later between the same two points. Initialize snapshots
 * every auto dimension into a map keyed by its two point IDs, and SetDimension looks a dimension
 * up by its points and overwrites its settings with the stored ones. Initialize must run before
 * SetDimension, which otherwise finds no entries and leaves the dimension unchanged.
 */
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public class DimensionsPropertiesHolder
    {
        /// <summary>
        /// Snapshot of one dimension's styling, text, line, orientation, layer and visibility
        /// settings; the constructor reads them off a dimension and SetProperties writes the same
        /// set back.
        /// </summary>
        private class DimensionProperties
        {
            private FlexColor _color;
            private FlexFont _font;
            private bool _showUnits;
            private bool _showLines;
            private string _textPrefix;
            private string _textSuffix;
            private ValueHolderList _textPosition;
            private PropertyList _properties;
            private bool _avoidDisplayConfiguration;
            private LPattern _linePattern;
            private ValueHolder _lineWidth;
            private DimOrientation _orientation;
            private string _layerId;
            private bool _visible;
            private bool _visibleByUser;

            internal DimensionProperties(OccCOuterDimension dimension)
            {
                _color = dimension.Color;
                _font = dimension.FontUI;
                _showUnits = dimension.ShowUnits;
                _showLines = dimension.ShowLines;
                _textPrefix = dimension.TextPrefix;
                _textSuffix = dimension.TextSuffix;
                _textPosition = dimension.TextPosition_VH.Clone();
                _properties = dimension.Properties.Clone();
                _avoidDisplayConfiguration = dimension.AvoidApplyDisplayConfiguration;
                _linePattern = dimension.Pattern;
                _lineWidth = dimension.Width_VH;
                _orientation = dimension.Orientation;
                _layerId = dimension.LayerId;
                _visibleByUser = dimension.VisibleByUser;
                _visible = dimension.Visible;
            }

            internal void SetProperties(OccCOuterDimension dimension)
            {
                dimension.Color = _color;
                dimension.TextPrefix = _textPrefix;
                dimension.TextSuffix = _textSuffix;
                dimension.ShowUnits = _showUnits;
                dimension.ShowLines = _showLines;
                dimension.FontUI = _font;
                // Clone is called again on restore, so the instances held in this snapshot are
                // never assigned to a dimension, and one snapshot can be applied to many
                // dimensions.
                dimension.TextPosition_VH = _textPosition.Clone();
                dimension.Properties = _properties.Clone();
                dimension.AvoidApplyDisplayConfiguration = _avoidDisplayConfiguration;
                dimension.Pattern = _linePattern;
                dimension.Width_VH = _lineWidth;
                dimension.Orientation = _orientation;
                dimension.LayerId = _layerId;
                dimension.Visible = _visible;
                dimension.VisibleByUser = _visibleByUser;
            }
        }

        private Dictionary<string, DimensionProperties> _properties;
        public DimensionsPropertiesHolder()
        {
            _properties = new Dictionary<string, DimensionProperties>();
        }

        /// <summary>
        /// Clears earlier entries first, so a null drawing leaves the holder empty. Only dimensions
        /// flagged IsAutoDimension are recorded; when two share the same point key, the one
        /// enumerated later overwrites the earlier.
        /// </summary>
        public void Initialize(FlexCableDrawing cDrawing)
        {
            _properties.Clear();
            if (cDrawing == null)
            {
                return;
            }

            var dimensions = cDrawing.GetOrganizerOccurrences<OccCOuterDimension, OccCOuterDimension>();
            foreach (var dim in dimensions.Where(dim => dim.IsAutoDimension))
            {
                AddDimension(dim);
            }
        }

        /// <summary>
        /// A null dimension, missing points or no matching entry all leave the dimension untouched
        /// without error.
        /// </summary>
        public void SetDimension(OccCOuterDimension dimension)
        {
            if (dimension != null)
            {
                var props = GetProperties(dimension.Point1, dimension.Point2);
                if (props != null)
                {
                    props.SetProperties(dimension);
                }
            }
        }

        private void AddDimension(OccCOuterDimension dimension)
        {
            if (dimension != null)
            {
                var key = CreateKeyForPoints(dimension.Point1, dimension.Point2);
                if (!key.IsNullOrEmpty())
                {
                    _properties[key] = new DimensionProperties(dimension);
                }
            }
        }

        /// <summary>
        /// The key is the two point IDs joined in the given order, so points "A" and "B" give "AB"
        /// and swapping them gives "BA". An empty string is returned when either point is null;
        /// AddDimension skips that key, so lookups with a null point never match.
        /// </summary>
        private string CreateKeyForPoints(OccCPoint point1, OccCPoint point2)
        {
            if (point1 != null && point2 != null)
            {
                return point1.ID + point2.ID;
            }

            return string.Empty;
        }

        /// <summary>
        /// Tries the given order first and then the reversed one, so a dimension stored from A to B
        /// is still found when queried from B to A.
        /// </summary>
        private DimensionProperties GetProperties(OccCPoint point1, OccCPoint point2)
        {
            string key = CreateKeyForPoints(point1, point2);
            if (_properties.ContainsKey(key))
            {
                return _properties[key];
            }

            key = CreateKeyForPoints(point2, point1);
            if (_properties.ContainsKey(key))
            {
                return _properties[key];
            }

            return null;
        }
    }
}
