/*
 * Creates connector symbols for connectable objects in a cable drawing and places them beside
 * their object. CreateSymbolOccurrence accepts an object only when its IsAssembly and
 * IsAssemblySymbol flags agree, and stores it in _controllingOcc. GetBoundingBox and
 * HorizontalOffsetDirection later read that field, so they describe the object last accepted for
 * creation. The side comes from the cable unit's layout graph. The symbol is centred vertically
 * and placed outside horizontally, with a horizontal gap instead of the base's vertical one.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Geometries;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.ProjectCore.CableUnitGraph;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

    /// <summary>
    /// Styled nail symbol creator for connectable objects
    /// </summary>
    class StyledCdConnObjectSymbolCreator : StyledCdPointItemCreator<OccCConnectableObject, OccNConnectorSymbol>
    {

        /// <summary>
        /// Last connectable object accepted by CreateSymbolOccurrence, and null until the first
        /// one. GetBoundingBox uses it as a fallback, and HorizontalOffsetDirection uses it as the
        /// node to look up.
        /// </summary>
        protected OccCConnectableObject _controllingOcc;

        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="forceCreate"></param>
        /// <param name="forceRemove"></param>
        public StyledCdConnObjectSymbolCreator(Flex2DDrawing drawing, bool forceCreate, bool forceRemove)
            : base(drawing, forceCreate, forceRemove)
        {
            // With VerticalLocation Center the base adds no vertical offset anyway; this keeps the
            // value zero as well.
            _verticalOffset = 0.0f;
            // Gap in drawing units between object box and symbol, signed by
            // HorizontalOffsetDirectionMultiplier: +0.02 for Right, -0.02 for Left, 0 for anything
            // else.
            _horizontalOffset = 0.02f;
        }

        protected override Box GetBoundingBox(BaseOccurrence controllingOcc)
        {
            // A null argument, or one that is not a connectable object, falls back to the stored
            // _controllingOcc.
            OccCConnectableObject connOcc = controllingOcc is OccCConnectableObject ? controllingOcc as OccCConnectableObject : _controllingOcc;
            if (connOcc != null && connOcc.Symbol != null) {
                // Determine size of symbol even if it's invisible
                bool msymVisible = connOcc.Symbol.Visible;
                // Visibility is forced on only while the box is read and restored right after, so
                // measuring does not change what is shown.
                connOcc.Symbol.Visible = true;
                Box bbox = connOcc.Symbol.BoundingBox;
                connOcc.Symbol.Visible = msymVisible;
                return bbox;
            }

            // Without a symbol, the base measures the controlling occurrence's own renderable or
            // returns Box.Zero.
            return base.GetBoundingBox(controllingOcc);
        }

        protected override BaseOccurrence CreateSymbolOccurrence(BaseOccurrence controllingOcc)
        {
            OccCConnectableObject co = controllingOcc as OccCConnectableObject;
            // conObject is the same reference as co.
            OccCConnectableObject conObject = co;
            // Objects with flag pairs (true, true) and (false, false) get a symbol. Pairs (true,
            // false) and (false, true) fall through to null.
            if (co != null && conObject.IsAssembly == conObject.IsAssemblySymbol) {
                // Stored before returning so the later direction and bounding-box queries refer to
                // this object.
                _controllingOcc = conObject;
                // CableDrawing is _drawing cast with as to FlexCableDrawing, so it is null when
                // the drawing is another type.
                return new OccNConnectorSymbol(CableDrawing, conObject) {
                };
            }
            return null;
        }



        protected override DirectionEnum HorizontalOffsetDirection
        {
            get
            {
                // Reads _controllingOcc, so the result depends on the last object accepted by
                // CreateSymbolOccurrence.
                OccCCableUnit mCblUnit = CableDrawingUtilities.GetCableUnit(_controllingOcc);
                int mSubCblUnitIndex = CableDrawingUtilities.GetSubCableUnitIndex(_controllingOcc);
                // With no cable unit or a negative sub cable unit index, the layout graph is
                // skipped and the base default Right is used.
                if (mCblUnit != null && mSubCblUnitIndex >= 0) {
                    CuLayoutGraph layoutGraph = CableDrawing.GetLayoutGraph(mCblUnit.ID, mSubCblUnitIndex);
                    // Unset gives a multiplier of 0 in the base, so no signed horizontal gap is
                    // added.
                    if (layoutGraph == null)
                        return DirectionEnum.Unset;

                    DirectionEnum side = layoutGraph.GetSideForNode(_controllingOcc.ID);
                    bool? isOnOutwardDirection = layoutGraph.IsOnOutwardDirection(_controllingOcc.ID, CableDrawing);
                    if (isOnOutwardDirection.HasValue) {
                        // The result is Right for a node on the Right side with the outward flag
                        // true, or on the Left side with it false. Any other combination with a
                        // known flag gives Left, including other side values.
                        if ((side == DirectionEnum.Right && isOnOutwardDirection == true)
                            || (side == DirectionEnum.Left && isOnOutwardDirection == false)) {
                            return DirectionEnum.Right;
                        }
                        else {
                            return DirectionEnum.Left;
                        }
                    }
                }
                // A null outward flag also ends here and gets the base default Right.
                return base.HorizontalOffsetDirection;
            }
        }

        protected override TxtVLocation VerticalLocation
        {

            // Center aligns the mid-heights of the object box and the symbol box; the base adds no
            // vertical offset for Center.
            get { return TxtVLocation.Center; }
        }

        protected override TxtHLocation HorizontalLocation
        {
            // Outside makes the base push the symbol past the object's box edge on the side given
            // by HorizontalOffsetDirection.
            get { return TxtHLocation.Outside; }
        }
    }
}
