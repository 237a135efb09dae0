/*
 * Runs an interactive, recordable command that places an outer dimension between two dimension
 * points of a cable drawing. The data requests ask for a first point, then ask again for a second
 * point until CanCreateDimension accepts the pair, then ask for a 2D position. The handlers store
 * each pick in a field that the highlight predicates and CreateOccurrences read later. While the
 * cursor moves, the immediate handler calls EstablishOccurrence as long as no dimension exists and
 * moves the dimension's text, and the final handler calls Finish. CreateOccurrences resolves both
 * picks to control points and positions, measures the route along the layout graph plus an
 * adjustment, and registers the new dimension with the drawing.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.MathLib;
using System.Collections.Generic;
using System;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore;
using System.Linq;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class CmdC2DPlaceOuterDimennsionR : CmdD3DCreatePlaceOccRecordable
    {
        #region Protected members
        protected FlexCableDrawing _cDrawing;
        protected OccurrenceWithDimensionPointType _point1;
        protected OccurrenceWithDimensionPointType _point2;
        protected Point3 _distance;
        /// <summary>
        /// Stays null until CreateOccurrences succeeds; the immediate distance handler reads it to
        /// decide whether the occurrence still has to be established.
        /// </summary>
        protected OccCOuterDimension _outerDimension;
        /// <summary>
        /// Holds the reasons collected by CreateOccurrences when the picks are rejected;
        /// PostWarning includes it in its message.
        /// </summary>
        protected string _errorMessage;

        #endregion Protected members
        #region Constructors

        public CmdC2DPlaceOuterDimennsionR(FlexCableDrawing cDrawing) : base(cDrawing)
        {
            _cDrawing = cDrawing;
        }
        #endregion Constructors

        protected override BaseRecordableCommand CreateClone()
        {
            // The clone is built from _org alone, so none of the picked points or the created
            // dimension carry over and the clone starts with no picks.
            return new CmdC2DPlaceOuterDimennsionR(_org as FlexCableDrawing);
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new OccurrenceWithDimensionPointTypeRequest(this,
                                                         "DimennsionPoint1",
                                                          OutputHandlerP1,
                                                          OccurrenceWithDimensionPointTypeRequest.CreateArgs(_org, false, false, CanSelect, CanHighlight1),
                                                          _org as FlexCableDrawing);
            // The second point is requested again until CanCreateDimension accepts the pair. The
            // check runs only when the iterator is resumed after the second request is yielded, so
            // it sees the pick stored by OutputHandlerP2.
            bool bDimensioning = true;

            do
            {
                yield return new OccurrenceWithDimensionPointTypeRequest(this,
                                                        "DimennsionPoint2",
                                                         OutputHandlerP2,
                                                         OccurrenceWithDimensionPointTypeRequest.CreateArgs(_org, false, false, CanSelect, CanHighlight2),
                                                         _org as FlexCableDrawing);


                bDimensioning = CanCreateDimension();
            }
            while (bDimensioning == false);


            // The same request feeds both distance handlers: the immediate one previews the text
            // position, and the other one stores the final position and finishes.
            yield return new Point2Request(this, "DimennsionDistance", OutputHandlerDistance, OutputHandlerDistanceImediate);
        }

        public override void Dispose()
        {
            base.Dispose();
            _cDrawing = null;
            _point1 = _point2 = null;
            _outerDimension = null;
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            // Either result is null when the pick is not an OccCPoint, a connectable object or a
            // control path end symbol; the check below rejects that case.
            OccCPoint p1 = GetPointForInputOccurrence(_point1.Occurrence);
            OccCPoint p2 = GetPointForInputOccurrence(_point2.Occurrence);

            // The first pick becomes destNode and the second becomes sourceNode, and both length
            // calls below take them in that order.
            BaseOccurrence destNode = CableDrawingUtilities.GetLayoutOccurrence(_point1.Occurrence);
            BaseOccurrence sourceNode = CableDrawingUtilities.GetLayoutOccurrence(_point2.Occurrence);

            Point3 point1 = GetDimensioningPoint(_point1.DimensionPointType, _point1.Occurrence as IWithDimensionPoints);
            Point3 point2 = GetDimensioningPoint(_point2.DimensionPointType, _point2.Occurrence as IWithDimensionPoints);

            // On rejection the returned SortedOccurrences is empty and _outerDimension stays null,
            // so the immediate handler returns without touching the dimension.
            if (p1 == null || p2 == null || point1.IsValid() == false || point2.IsValid() == false)
            {
                // The reasons are joined without separators; for example, if neither pick is a
                // control point, the message is "Point1 is not control pointPoint2 is not control
                // point".
                _errorMessage = (p1 == null ? "Point1 is not control point" : string.Empty) + (p2 == null ? "Point2 is not control point" : string.Empty) 
                    + (point1.IsValid() ? string.Empty : "Position of point1 is not valid.") + (point2.IsValid() ? string.Empty : "Position of point2 is not valid.") ;
                PostWarning();
                return new SortedOccurrences();
            }

            var cableUnit = (_point1.Occurrence as ICableDrawingOccurrence).GetCableUnit();
            int subCableUnitIndex = (_point1.Occurrence as ICableDrawingOccurrence).GetSubCableUnitIndex();

            // The graph is looked up with the cable unit of the first picked occurrence but with
            // the sub cable unit index of its resolved control point p1.
            CuLayoutGraph graph = _cDrawing.GetLayoutGraph(cableUnit.ID, p1.GetSubCableUnitIndex());

            float computedLength = CableDrawingUtilities.CalculateLength(destNode, sourceNode, graph);

            // The adjustment depends on the two dimension point types and is added to the route
            // length; for example, a route length of 120 with an adjustment of -5 gives 115.
            float adjustLengthBy = CableDrawingUtilities.AdjustLengthBy(destNode, sourceNode, _point1.DimensionPointType, _point2.DimensionPointType, _cDrawing, graph);

            computedLength += adjustLengthBy;

            _outerDimension = new OccCOuterDimension(_org as FlexCableDrawing, computedLength, AutodimensionType.Unset);
            // Links the dimension to the cable unit and to the sub cable unit index of the first
            // picked occurrence.
            new BaseAdapter().CreateCableUnitRelations(_outerDimension, cableUnit, _cDrawing, subCableUnitIndex);

            // The dimension is added to the drawing before the relations to the two control points
            // are created.
            _cDrawing.AddOccurrence(_outerDimension);

            CableDrawingUtilities.OuterDimCreateRelations(_outerDimension, p1, p2, _point1.DimensionPointType, _point2.DimensionPointType);

            // The dimension line ends are the 3D dimension points reduced to 2D with ToPoint2.
            _outerDimension.DimLinePosition1 = point1.ToPoint2();
            _outerDimension.DimLinePosition2 = point2.ToPoint2();

            // The graphics are created here, which is why the graphics overrides below are empty.
            _outerDimension.CreateRenderable(_cDrawing.CurrentView.Scene, _cDrawing.LayerMan.ZOrderMan);

            return new SortedOccurrences() { Occurrence = _outerDimension };
        }

        /// <summary>
        /// Posts warning message saying that dimension cannot be created.
        /// </summary>
        protected virtual void PostWarning()
        {
            // Declared virtual so that a derived command can report the failure in another way.
            RedPillMod.Assert(false, "dev.user", string.Format("{0} : {1}", "Can not create dimension", _errorMessage), false, true);
        }

        protected override void AttachGraphics() { }

        protected override void LoadGraphics() { }

        protected override void PlaceOccurrence() { }

        protected override void SetupOccurrences() { }

        #region Data request handlers

        public void OutputHandlerP1(OccurrenceWithDimensionPointType[] input)
        {
            // An empty array leaves the field null. CanCreateDimension then returns false, and
            // CanHighlight2 rejects every candidate.
            _point1 = input.FirstOrDefault();
        }

        public void OutputHandlerP2(OccurrenceWithDimensionPointType[] input)
        {
            _point2 = input.FirstOrDefault();
        }

        public void OutputHandlerDistance(Point3 input)
        {
            _distance = input;
            // Stores the last cursor position and then completes the command.
            Finish();
        }

        public void OutputHandlerDistanceImediate(Point3 input)
        {
            _distance = input;

            // As long as creation keeps failing, each cursor move tries again, and each failed try
            // posts another warning.
            if (_outerDimension == null)
            {
                EstablishOccurrence();
            }

            if (_outerDimension == null)
            {
                return;
            }

            // The text follows the cursor; UpdateContent rebuilds the dimension and the view is
            // rendered so the change shows immediately.
            _outerDimension.TextPosition_VH = input.ToPoint2().ToValueHolderList();
            _outerDimension.UpdateContent(true);
            (_org as FlexCableDrawing).CurrentView.Render();
        }
        #endregion Data request handlers

        #region Predicates
        public bool CanSelect(BaseOccurrence occurrence)
        {
            return true;
        }

        public bool CanHighlight1(BaseOccurrence occurrence)
        {
            return occurrence is IWithDimensionPoints;
        }

        /// <summary>
        /// A candidate is allowed only if it has dimension points, belongs to the same cable unit
        /// and sub cable unit index as the first pick, is not the same point as the first pick, and
        /// has a possible route when a layout graph exists.
        /// </summary>
        public bool CanHighlight2(BaseOccurrence occurrence)
        {
            if (!(occurrence is IWithDimensionPoints))
                return false;

            if (_point1 == null)
            {
                return false;
            }
            
            OccCCableUnit cUnit1 = (_point1.Occurrence as ICableDrawingOccurrence).GetCableUnit();
            int subCUnitIndex1 = (_point1.Occurrence as ICableDrawingOccurrence).GetSubCableUnitIndex();

            ICableDrawingOccurrence occ = occurrence as ICableDrawingOccurrence;

            if (occ == null)
                return false;

            OccCCableUnit cUnit2 = occ.GetCableUnit();
            int subCUnitIndex2 = occ.GetSubCableUnitIndex();

            if (cUnit1 == cUnit2 && subCUnitIndex1 == subCUnitIndex2)
            {

                if (AreOccurrencesSame(occ as BaseOccurrence, _point1.Occurrence))
                    return false;

                CuLayoutGraph graph = _cDrawing.GetLayoutGraph(_point1.Occurrence);

                if (graph != null)
                {
                    return CableDrawingUtilities.IsRoutePossible(graph.FindRoute(occ as BaseOccurrence, _point1.Occurrence), _cDrawing);
                }

                // At this point the candidate already failed the sameness check above, so without
                // a graph this returns true.
                return !AreOccurrencesSame(occ as BaseOccurrence, _point1.Occurrence);
            }
            return false;
        }
        #endregion Predicates

        #region Helpers
        private bool CanCreateDimension()
        { 
            if( _point1 == null || _point2 == null)
            {
                return false;
            }

            // Two end nodes of the same leading part are accepted only if one of the part's
            // virtual paths joins them, in either order; otherwise the pair is rejected even
            // though the nodes differ.
            if (_point1.Occurrence is OccCLeadingPartEndNode && _point2.Occurrence is OccCLeadingPartEndNode)
            {
                OccCLeadingPartEndNode lpartEndNode1 = _point1.Occurrence as OccCLeadingPartEndNode;
                OccCLeadingPartEndNode lpartEndNode2 = _point2.Occurrence as OccCLeadingPartEndNode;

                if (lpartEndNode1.LeadingPart != null && lpartEndNode2.LeadingPart != null && lpartEndNode1.LeadingPart.ID == lpartEndNode2.LeadingPart.ID)
                {
                    if (lpartEndNode1.LeadingPart.VirtualPathsEndPoints.Any((virtPath) => { return (virtPath.First.ID == lpartEndNode1.ID && virtPath.Second.ID == lpartEndNode2.ID) || (virtPath.First.ID == lpartEndNode2.ID && virtPath.Second.ID == lpartEndNode1.ID); }))
                    {
                        return true;
                    }
                    return false;
                }
            }

            // Any other pair is accepted as long as both picks are not the same point.
            return !AreOccurrencesSame(_point1.Occurrence, _point2.Occurrence);
        }

        private bool AreOccurrencesSame(BaseOccurrence occ1, BaseOccurrence occ2)
        {
            if (occ1 == occ2)
                return true;

            // Two different occurrences also count as the same when GetPointForLayoutNode gives
            // the same result for both IDs.
            return CableDrawingUtilities.GetPointForLayoutNode(occ1.ID, _cDrawing) == CableDrawingUtilities.GetPointForLayoutNode(occ2.ID, _cDrawing);
        }

        /// <summary>
        /// Gets position of a dimension point of the given type for the given occurrenece implementing the <see cref="IWithDimensionPoints"/> interface.
        /// </summary>
        /// <param name="type">Type of the dimension point. Look at the <see cref="DimensionPointType"/> enum to get list of the dimension point types.</param>
        /// <param name="occurrence">Reference to the occurrence implementing the <see cref="IWithDimensionPoints"/> interface.</param>
        /// <returns>3D position of a dimension point defined by the type.</returns>
        private Point3 GetDimensioningPoint(DimensionPointType type, IWithDimensionPoints occurrence)
        {
            // Returns Invalid when the occurrence does not implement IWithDimensionPoints;
            // CreateOccurrences checks IsValid and rejects that case.
            if (occurrence == null)
                return Point3.Invalid;

            // Searches linearly and returns the value of the first entry whose key matches the
            // type.
            foreach (KeyValuePair<DimensionPointType, Point3> kvp in occurrence.DimensionPoints)
            {
                if (type == kvp.Key)
                    return kvp.Value;
            }
            return Point3.Invalid;
        }

        /// <summary>
        /// Checks whether an object is an instance of <see cref="OccCPoint"/> or not.
        /// If yes the method returns the object as an instance of <see cref="OccCPoint"/>.
        /// If not, the method tries to get the <see cref="OccCPoint"/> of a connectable object or a control path end symbol.
        /// </summary>
        /// <param name="userInput">The object that is being check whether it is an instance of <see cref="OccCPoint"/> or not.</param>
        /// <returns>Reference to the corresponding <see cref="OccCPoint"/> or null if none can be found.</returns>
        private OccCPoint GetPointForInputOccurrence(BaseOccurrence userInput)
        {
            // The checks run in this order, and the first type that matches decides the result.
            if (userInput is OccCPoint)
            {
                return userInput as OccCPoint;
            }
            else if (userInput is OccCConnectableObject)
            {
                return (userInput as OccCConnectableObject).Point;
            }
            else if (userInput is OccCControlPathEndSymbol)
            {
                return (userInput as OccCControlPathEndSymbol).Point;
            }
            return null;
        }
        #endregion Helpers
    }
}
