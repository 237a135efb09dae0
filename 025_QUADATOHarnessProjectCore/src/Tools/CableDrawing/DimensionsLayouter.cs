/*
 * Places the text of outer dimensions for one sub-cable unit, given by cable unit ID and index,
 * above or below that unit's drawn occurrences. Callers first register each dimension with
 * AddDimension, which files it into one of four quadrants by its horizontal and vertical
 * direction. LayoutDimensions then may merge a left quadrant into the right one on the same
 * vertical side or the reverse, and sorts each quadrant from narrowest to widest. It packs each
 * quadrant into layers whose dimension lines do not overlap in x, and stacks the layers outward
 * from the occurrences' bounding box. A lone total-length dimension is placed instead just below
 * the lowest text of the other dimensions in its sub-cable unit.
 */
using System.Collections;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    class DimensionsLayouter
    {
        /// <summary>
        /// Quadrant keys; LayoutDimensions treats RightUp and LeftUp as stacking upward and the
        /// other two as stacking downward.
        /// </summary>
        enum DimensionGroup
        {
            RightUp = 1,
            LeftUp = 2,
            LeftDown = 3,
            RightDown = 4
        }

        /// <summary>
        /// Result kinds of EvaluatePosition, which returns every value except Unknown.
        /// </summary>
        enum DimensionPosition
        {
            Unknown,
            LeftOf,
            RightOf,
            Inside,
            IntersectToLeft,
            IntersectToRight
        }

        /// <summary>
        /// Keeps one list per quadrant; the constructor creates all four lists so the indexers
        /// never meet a missing key.
        /// </summary>
        class DimensionQuadrants
        {
            private Dictionary<DimensionGroup, List<OccCOuterDimension>> _groups;

            public DimensionQuadrants()
            {
                _groups = new Dictionary<DimensionGroup, List<OccCOuterDimension>>();
                _groups[DimensionGroup.RightUp] = new List<OccCOuterDimension>();
                _groups[DimensionGroup.LeftUp] = new List<OccCOuterDimension>();
                _groups[DimensionGroup.LeftDown] = new List<OccCOuterDimension>();
                _groups[DimensionGroup.RightDown] = new List<OccCOuterDimension>();
            }

            /// <summary>
            /// Any horizontal direction other than Left counts as right, and any vertical direction
            /// other than Up counts as down, so Right with Down lands in RightDown.
            /// </summary>
            public void Add(OccCOuterDimension dimension, DirectionEnum horizDir, VerticalDirectionEnum vertDir)
            {
                if (horizDir == DirectionEnum.Left)
                {
                    if (vertDir == VerticalDirectionEnum.Up)
                    {
                        _groups[DimensionGroup.LeftUp].Add(dimension);
                    }
                    else
                    {
                        _groups[DimensionGroup.LeftDown].Add(dimension);
                    }
                }
                else
                {
                    if (vertDir == VerticalDirectionEnum.Up)
                    {
                        _groups[DimensionGroup.RightUp].Add(dimension);
                    }
                    else
                    {
                        _groups[DimensionGroup.RightDown].Add(dimension);
                    }
                }
            }

            /// <summary>
            /// List.Remove drops only the first match and does nothing if the dimension is not in
            /// that quadrant.
            /// </summary>
            public void Remove(OccCOuterDimension dimension, DimensionGroup quadrant)
            {
                _groups[quadrant].Remove(dimension);
            }

            /// <summary>
            /// The dimension is appended at the end of the target list, so order there holds only
            /// until SortByWidthAscending runs.
            /// </summary>
            public void TransferBetweenQuadrants(OccCOuterDimension dimension, DimensionGroup from, DimensionGroup to)
            {
                Remove(dimension, @from);
                _groups[to].Add(dimension);                
            }

            /// <summary>
            /// Narrow dimensions come first so that, with first-fit layering, they take the inner
            /// layers nearest the occurrences. A pair with equal Width yields 1 both ways, so their
            /// relative order is not fixed.
            /// </summary>
            public void SortByWidthAscending()
            {
                foreach (var quadrant in _groups.Keys)
                {
                    _groups[quadrant].Sort((dim1, dim2) => (dim1.Width < dim2.Width ? -1 : 1));
                }
            }

            /// <summary>
            /// Fixed order in which LayoutDimensions walks the quadrants, both when layering and
            /// when placing.
            /// </summary>
            public IEnumerable<DimensionGroup> Groups
            {
                get
                {
                    yield return DimensionGroup.RightUp;
                    yield return DimensionGroup.LeftUp;
                    yield return DimensionGroup.LeftDown;
                    yield return DimensionGroup.RightDown;
                }
            }

            /// <summary>
            /// Lazy concatenation, so it reflects the lists as they are at the moment it is
            /// enumerated.
            /// </summary>
            public IEnumerable<OccCOuterDimension> AllDimensions
            {
                get 
                {
                    return RightUp.Concat(LeftUp).Concat(LeftDown).Concat(RightDown);
                }
            }

            public IEnumerable<OccCOuterDimension> LeftUp 
            { 
                get 
                {
                    return _groups[DimensionGroup.LeftUp];
                }
            }

            public IEnumerable<OccCOuterDimension> LeftDown 
            { 
                get
                {
                    return _groups[DimensionGroup.LeftDown];
                }
            }

            public IEnumerable<OccCOuterDimension> RightUp
            {
                get
                {
                    return _groups[DimensionGroup.RightUp];
                }
            }

            public IEnumerable<OccCOuterDimension> RightDown 
            { 
                get
                {
                    return _groups[DimensionGroup.RightDown];
                }
            }

            /// <summary>
            /// Returns the live list, so enumerating it while dimensions are transferred out of it
            /// would throw; the outer TransferBetweenQuadrants walks by index for that reason.
            /// </summary>
            public IEnumerable<OccCOuterDimension> this[DimensionGroup group]
            {
                get { return _groups[group]; }
            }

            /// <summary>
            /// Throws ArgumentOutOfRangeException if index is outside the quadrant's list.
            /// </summary>
            public OccCOuterDimension this[DimensionGroup group, int index]
            {
                get { return _groups[group][index]; }
            }
        }

        /// <summary>
        /// First-fit packing of dimensions into layers; within one layer no two dimension lines
        /// overlap in x.
        /// </summary>
        class DimensionLayers
        {
            private List<List<OccCOuterDimension>> _layers;
            
            public DimensionLayers()
            {
                _layers = new List<List<OccCOuterDimension>>();
                // Lets the first AddDimension find a layer. All over an empty list is true, so the
                // first dimension always lands in layer 0.
                _layers.Add(new List<OccCOuterDimension>()); //add default layer
            }

            /// <summary>
            /// Scans layers from the innermost and puts the dimension in the first one where it
            /// lies wholly left or right of every member. Shared endpoints count as outside.
            /// Example: layer 0 holds span [0,10]; [10,20] joins layer 0, while [5,15] overlaps and
            /// ends up in a new layer 1.
            /// </summary>
            public void AddDimension(OccCOuterDimension dimension)
            {
                for (int i=0; i<_layers.Count; i++)
                {
                    if (_layers[i].All( dimInLayer => IsOutside(dimension, dimInLayer)))
                    {
                        _layers[i].Add(dimension);
                        return;
                    }
                }

                //when dimension hasn't been added to any layer, this means that it intersects with 
                //the others on each one. So a new layer have to be created, and dimension added to it
                _layers.Add(new List<OccCOuterDimension>());
                // The new layer is the outermost, one layer offset further from the occurrences
                // than the previous one.
                _layers[_layers.Count - 1].Add(dimension);
            }

            public IEnumerable<List<OccCOuterDimension>> Layers
            {
                get { return _layers; }
            }

            public int LayersCount
            {
                get { return _layers.Count; }
            }

            public List<OccCOuterDimension> this[int index]
            {
                get { return _layers[index]; }
            }
        }

        /// <summary>
        /// Queried for the occurrences whose boxes bound the layout and for the list of sub-cable
        /// units.
        /// </summary>
        private FlexCableDrawing _cDrawing;
        /// <summary>
        /// Insertion-order copy of every added dimension, used for the total-length special case.
        /// </summary>
        private List<OccCOuterDimension> _dimensions;
        private DimensionQuadrants _quadrants;
        /// <summary>
        /// Together with _cuIndex, selects which occurrences count as part of this sub-cable unit.
        /// </summary>
        private string _cableUnitId;
        private int _cuIndex;

        public DimensionsLayouter(FlexCableDrawing cableDrawing, string cableUnitID, int cuIndex)
        {
            _cDrawing = cableDrawing;
            _cableUnitId = cableUnitID;
            _cuIndex = cuIndex;
            _dimensions = new List<OccCOuterDimension>();
            _quadrants = new DimensionQuadrants();
        }

        /// <summary>
        /// A null dimension, as when no dimension was added and FirstOrDefault returns null, gives
        /// 0.01, which yields a layer offset of 0.02.
        /// </summary>
        public float MeasureDimensionHeight(OccCOuterDimension dim)
        {
            if (dim != null)
                return dim.MeasureTextHeight();
            else
                return 0.01f;
        }

        /// <summary>
        /// Lays the display text out as a renderable at the origin and returns its bounding-box
        /// width and height. A null dim throws, because TextToDisplay is read first.
        /// </summary>
        public Tuple<float, float> MeasureDimension(OccCOuterDimension dim)
        {
            var text = dim.TextToDisplay;
            var textObj = new R2DText(Point3.Zero, 0, text, TextBrackets.None, FlexFont.Default, FlexLocation.Default);
            var textBox = textObj.BoundingBox;

            //coordinates in external dimension space, not in graph base space
            return new Tuple<float, float>(textBox.Width, textBox.Height);
        }

        /// <summary>
        /// No duplicate check, so adding the same dimension twice puts it twice in both the flat
        /// list and its quadrant.
        /// </summary>
        public void AddDimension(OccCOuterDimension dimension, DirectionEnum horizontalDirection, VerticalDirectionEnum verticalDirection)
        {
            _dimensions.Add(dimension);
            _quadrants.Add(dimension, horizontalDirection, verticalDirection);
        }

        public void LayoutDimensions()
        {
            // Every layer in every quadrant uses the same spacing: twice the text height of the
            // first dimension in quadrant order. For example, a height of 2 gives an offset of 4.
            var sampleDimension = _quadrants.AllDimensions.FirstOrDefault();
            var layerOffset = 2 * MeasureDimensionHeight(sampleDimension);
            if (float.IsNaN(layerOffset))
                layerOffset = 0.05f;

            // Must run before sorting and layering so that moved dimensions are sorted and layered
            // within their new quadrant.
            JoinQuadrants(); //check if quadrants can't be joined

            _quadrants.SortByWidthAscending(); //sort dimensions from narrowest to widest

            // Each quadrant gets its own layers, so dimensions in different quadrants never
            // compete for the same layer.
            Dictionary<DimensionGroup, DimensionLayers> layersInGroups = new Dictionary<DimensionGroup, DimensionLayers>();
            layersInGroups[DimensionGroup.RightUp] = new DimensionLayers();
            layersInGroups[DimensionGroup.LeftUp] = new DimensionLayers();
            layersInGroups[DimensionGroup.LeftDown] = new DimensionLayers();
            layersInGroups[DimensionGroup.RightDown] = new DimensionLayers();
            
            // Gathers graph occurrences of this sub-cable unit plus decoration sets whose
            // decorated occurrence belongs to it.
            var allOccs = _cDrawing.GetOrganizerOccurrencesIs<OccCGraphBase, OccCGraphBase>().Where(occ => IsPartOfSubcableUnit(occ)).ToList<BaseOccurrence>();
            allOccs.AddRange(_cDrawing.GetOrganizerOccurrences<OccNDecorationSet, OccNDecorationSet>().Where(
                occ => 
                    occ.DecoratedOccurrence is OccCGraphBase && IsPartOfSubcableUnit(occ.DecoratedOccurrence as OccCGraphBase)));
            var boundingBoxes = new List<Box>();
            // Outer dimensions are excluded so their own text does not push the start lines
            // outward. Boxes that are invalid or zero in 2D are skipped.
            foreach (var occ in allOccs.OfType<BaseGraphOcc>().WhereNotIsType(typeof(OccCOuterDimension)))
            {
                var rend = occ.GetRenderable();
                if (rend != null)
                {
                    var bbox = rend.BoundingBox;
                    if (bbox.IsValid() && !bbox.IsZero2D())
                        boundingBoxes.Add(bbox);
                }
            }

            var subcu = CableDrawingUtilities.GetSubCableUnits(_cDrawing).FirstOrDefault(subCu => subCu.CableUnitId == _cableUnitId 
                                                                                                  && subCu.SubCableUnitId == _cuIndex);
            if (subcu != null)
                subcu.GetBoundingBox(_cDrawing);
            var occsBbox = boundingBoxes.Sum();

            //partition dimensions into layers
            foreach (DimensionGroup group in _quadrants.Groups)
            {
                // Quadrant lists are already sorted here, so insertion order decides which
                // dimension claims the inner layers.
                foreach (var dim in _quadrants[group])
                {
                    layersInGroups[group].AddDimension(dim);
                }
            }


            // Up quadrants start at the top edge of the combined box and move toward +y; down
            // quadrants start at the bottom edge and move toward -y.
            float yStartDown = occsBbox.min.y;
            float yStartUp = occsBbox.max.y;
            // Applies only when the single added dimension is a total-length one. The layering
            // computed above is then discarded.
            if (Dimensions.Count() == 1 && Dimensions.ElementAt(0).IsTotalLengthDimension)
            {
                LayoutTotalLengthDimension(layerOffset, yStartDown);
                return;
            }

            foreach (var group in _quadrants.Groups)
            {
                float yStart = (group == DimensionGroup.LeftUp || group == DimensionGroup.RightUp) ? yStartUp : yStartDown;
                // Sign that turns the same offset into upward or downward steps.
                float direction = (group == DimensionGroup.LeftUp || group == DimensionGroup.RightUp) ? 1 : -1;
                for (int i=0; i<layersInGroups[group].LayersCount; i++)
                {
                    foreach (var dim in layersInGroups[group][i])
                    {
                        // Only y is set from the layer; x stays at the dimension's TextCenter.
                        // Example: top edge 100 and offset 4 put the first up layer at 104 and the
                        // second at 108.
                        var textPos = new Point2(dim.TextCenter, yStart + direction * layerOffset);
                        dim.TextPosition_VH = textPos.ToValueHolderList();
                    }
                    // Advances one layer for the next layer's dimensions.
                    yStart = yStart + direction * layerOffset;                    
                }
            }
        }

        /// <summary>
        /// Returns false for a null occurrence, a missing cable unit or a negative sub-cable unit
        /// index. Otherwise both the ID and the index must match this layouter's.
        /// </summary>
        private bool IsPartOfSubcableUnit(OccCGraphBase occ)
        {
            if (occ != null)
            {
                var cu = occ.GetCableUnit();
                int cuIndex = occ.GetSubCableUnitIndex();
                if (cu != null && cuIndex >= 0)
                {
                    return cu.ID == CableUnitID && cuIndex == SubcableUnitIndex;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        public IEnumerable<OccCOuterDimension> Dimensions
        {
            get { return _dimensions; }
        }

        public string CableUnitID
        {
            get { return _cableUnitId; }
        }

        public int SubcableUnitIndex
        {
            get { return _cuIndex; }
        }

        /// <summary>
        /// Compares the x spans of the dimension lines, not the text widths used for sorting.
        /// Touching ends count as left of, for example [0,5] against [5,9].
        /// </summary>
        private static bool IsLeftOf(OccCOuterDimension testedDimension, OccCOuterDimension baseDimension)
        {
            float testedMaxInX = Math.Max(testedDimension.DimLinePosition1.x, testedDimension.DimLinePosition2.x);
            float baseMinInX = Math.Min(baseDimension.DimLinePosition1.x, baseDimension.DimLinePosition2.x);
            if (testedMaxInX <= baseMinInX)
                return true;
            return false;
        }

        /// <summary>
        /// For each quadrant, finds its x reach: the minimum LeftPoint x and the maximum RightPoint
        /// x. A null point maps to float.MaxValue or float.MinValue so it cannot win the min or max
        /// unless all points are null. On each vertical side at most one transfer happens, because
        /// of the else-if.
        /// </summary>
        private void JoinQuadrants()
        {
            var quadrantsHorizontalReach = new Dictionary<DimensionGroup, DimensionGroupHorizontalReach>()
            {
                {DimensionGroup.LeftDown, new DimensionGroupHorizontalReach()},
                {DimensionGroup.RightDown, new DimensionGroupHorizontalReach()},
                {DimensionGroup.RightUp, new DimensionGroupHorizontalReach()},
                {DimensionGroup.LeftUp, new DimensionGroupHorizontalReach()}
            };

            quadrantsHorizontalReach[DimensionGroup.LeftDown].LeftReach =
                _quadrants[DimensionGroup.LeftDown].MinSafe<OccCOuterDimension>(dim => dim.LeftPoint != null ? dim.LeftPoint.Translation.x : float.MaxValue, float.MinValue);
            quadrantsHorizontalReach[DimensionGroup.LeftDown].RightReach =
                _quadrants[DimensionGroup.LeftDown].MaxSafe<OccCOuterDimension>(dim => dim.RightPoint != null ? dim.RightPoint.Translation.x : float.MinValue, float.MinValue);
            quadrantsHorizontalReach[DimensionGroup.RightDown].LeftReach =
                _quadrants[DimensionGroup.RightDown].MinSafe<OccCOuterDimension>(dim => dim.LeftPoint != null ? dim.LeftPoint.Translation.x : float.MaxValue, float.MaxValue);
            quadrantsHorizontalReach[DimensionGroup.RightDown].RightReach =
                _quadrants[DimensionGroup.RightDown].MaxSafe(dim => dim.RightPoint != null ? dim.RightPoint.Translation.x : float.MinValue, float.MaxValue);
            quadrantsHorizontalReach[DimensionGroup.LeftUp].LeftReach =
                _quadrants[DimensionGroup.LeftUp].MinSafe(dim => dim.LeftPoint != null ? dim.LeftPoint.Translation.x : float.MaxValue, float.MinValue);
            quadrantsHorizontalReach[DimensionGroup.LeftUp].RightReach =
                _quadrants[DimensionGroup.LeftUp].MaxSafe(dim => dim.RightPoint != null ? dim.RightPoint.Translation.x : float.MinValue, float.MinValue);
            quadrantsHorizontalReach[DimensionGroup.RightUp].LeftReach =
                _quadrants[DimensionGroup.RightUp].MinSafe(dim => dim.LeftPoint != null ? dim.LeftPoint.Translation.x : float.MaxValue, float.MaxValue);
            quadrantsHorizontalReach[DimensionGroup.RightUp].RightReach =
                _quadrants[DimensionGroup.RightUp].MaxSafe(dim => dim.RightPoint != null ? dim.RightPoint.Translation.x : float.MinValue, float.MaxValue);            

            // Example: LeftDown spans 30..60 and RightDown spans 10..90, so 30 >= 10 and every
            // LeftDown dimension moves to RightDown. With spans 0..50 and 20..80 neither test
            // holds and both quadrants stay.
            if (quadrantsHorizontalReach[DimensionGroup.LeftDown].LeftReach >= quadrantsHorizontalReach[DimensionGroup.RightDown].LeftReach)
            {
                TransferBetweenQuadrants(DimensionGroup.LeftDown, DimensionGroup.RightDown);
            }
            else if (quadrantsHorizontalReach[DimensionGroup.RightDown].RightReach <= quadrantsHorizontalReach[DimensionGroup.LeftDown].RightReach)
            {
                TransferBetweenQuadrants(DimensionGroup.RightDown, DimensionGroup.LeftDown);
            }

            // Same two tests for the upper quadrants.
            if (quadrantsHorizontalReach[DimensionGroup.LeftUp].LeftReach >= quadrantsHorizontalReach[DimensionGroup.RightUp].LeftReach)
            {
                TransferBetweenQuadrants(DimensionGroup.LeftUp, DimensionGroup.RightUp);
            }
            else if (quadrantsHorizontalReach[DimensionGroup.RightUp].RightReach <= quadrantsHorizontalReach[DimensionGroup.LeftUp].RightReach)
            {
                TransferBetweenQuadrants(DimensionGroup.RightUp, DimensionGroup.LeftUp);
            }
        }

        /// <summary>
        /// Walks backward because each transfer removes the item from the list being indexed; going
        /// from the end keeps the remaining indices valid. The moved items arrive in reverse order,
        /// which the later sort overrides.
        /// </summary>
        private void TransferBetweenQuadrants(DimensionGroup from, DimensionGroup to)
        {
            for (int i = _quadrants[from].Count() - 1; i >= 0; i--)
            {
                _quadrants.TransferBetweenQuadrants(_quadrants[from, i], from, to);
            }
        }
        /// <summary>
        /// special case when dimension is a total length, it has to be layouted differently 
        /// </summary>
        private void LayoutTotalLengthDimension(float layerOffset, float yStartDown)
        {
            // The only dimension added, as checked by the caller.
            var totalLengthDimension = Dimensions.ElementAt(0);
            var cu = totalLengthDimension.GetCableUnit();
            // With no cable unit or no sub-cable unit index, the text position is left unchanged.
            if (cu == null)
                return;

            int cuIndex = totalLengthDimension.GetSubCableUnitIndex();
            if (cuIndex == -1) 
                return;

            var cuID = cu.ID;


            // Searches the whole organizer of the dimension, so it also sees outer dimensions in
            // the same sub-cable unit that were never added to this layouter.
            var otherDimensionsInSameCu = totalLengthDimension.ParentOrganizer.GetOrganizerOccurrences<OccCOuterDimension, OccCOuterDimension>()
                .Where(dim =>
                {
                    var dimCu = dim.GetCableUnit();
                    if (dimCu == null)
                        return false;
                    int dimCuIndex = dim.GetSubCableUnitIndex();
                    if (dimCuIndex == -1)
                        return false;
                    return dimCu.ID == cuID && dimCuIndex == cuIndex;
                })
                .Except(new OccCOuterDimension[] {totalLengthDimension}).ToList();

            // Takes the lowest y among their current text positions, read from the second entry of
            // TextPosition_VH. With none, it falls back to the bottom edge of the occurrences.
            float startY = otherDimensionsInSameCu.Count > 0 ? (float)otherDimensionsInSameCu.Min(dim => dim.TextPosition_VH[1].NumVal) : yStartDown;

            // One layer offset below that line. Example: lowest other text at -20 and an offset of
            // 4 give -24.
            var pos = new Point2(totalLengthDimension.TextCenter, (float)startY - layerOffset);
            totalLengthDimension.TextPosition_VH = pos.ToValueHolderList();
        }

        /// <summary>
        /// Mirror of IsLeftOf: touching ends count as right of.
        /// </summary>
        private static bool IsRightOf(OccCOuterDimension testedDimension, OccCOuterDimension baseDimension)
        {
            float testedMinInX = Math.Min(testedDimension.DimLinePosition1.x, testedDimension.DimLinePosition2.x);
            float baseMaxInX = Math.Max(baseDimension.DimLinePosition1.x, baseDimension.DimLinePosition2.x);
            if (testedMinInX >= baseMaxInX)
                return true;
            return false;
        }

        /// <summary>
        /// Containment with equal ends allowed. Example: [2,5] is inside [0,10], and a span is
        /// inside itself.
        /// </summary>
        private static bool IsInside(OccCOuterDimension testedDimension, OccCOuterDimension baseDimension)
        {
            float testedMinX = Math.Min(testedDimension.DimLinePosition1.x, testedDimension.DimLinePosition2.x);
            float testedMaxX = Math.Max(testedDimension.DimLinePosition1.x, testedDimension.DimLinePosition2.x);
            float baseMaxX = Math.Max(baseDimension.DimLinePosition1.x, baseDimension.DimLinePosition2.x);
            float baseMinX = Math.Min(baseDimension.DimLinePosition1.x, baseDimension.DimLinePosition2.x);
           
            if (testedMinX >= baseMinX && testedMaxX <= baseMaxX)
                return true;
            return false;
        }

        /// <summary>
        /// True only when the x spans do not overlap beyond a shared endpoint; this is the test
        /// that lets two dimensions share a layer.
        /// </summary>
        private static bool IsOutside(OccCOuterDimension testedDimension, OccCOuterDimension baseDimension)
        {
            return IsLeftOf(testedDimension, baseDimension) || IsRightOf(testedDimension, baseDimension);
        }

        /// <summary>
        /// Checks Inside first, so identical spans give Inside. A partial overlap is labelled by
        /// whose minimum x is smaller. Example: tested [0,6] against base [4,10] gives
        /// IntersectToLeft. A tested span that encloses the base, such as [0,20] against [4,10],
        /// also gives IntersectToLeft.
        /// </summary>
        private static DimensionPosition EvaluatePosition(OccCOuterDimension testedDimension, OccCOuterDimension baseDimension)
        {
            if (IsInside(testedDimension, baseDimension)) return DimensionPosition.Inside; 
            if (IsLeftOf(testedDimension, baseDimension)) return DimensionPosition.LeftOf;
            if (IsRightOf(testedDimension, baseDimension)) return DimensionPosition.RightOf;

            float testedMinX = Math.Min(testedDimension.DimLinePosition1.x, testedDimension.DimLinePosition2.x);
            float baseMinX = Math.Min(baseDimension.DimLinePosition1.x, baseDimension.DimLinePosition2.x);
            if (testedMinX < baseMinX) 
                return DimensionPosition.IntersectToLeft;
            else
                return DimensionPosition.IntersectToRight;
        }

        /// <summary>
        /// Outermost x values reached by one quadrant's dimensions, filled by JoinQuadrants.
        /// </summary>
        class DimensionGroupHorizontalReach
        {
            public float LeftReach { get; set; }
            public float RightReach { get; set; }
        }
    }
}
