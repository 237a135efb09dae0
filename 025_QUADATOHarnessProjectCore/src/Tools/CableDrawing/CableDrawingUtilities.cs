/*
 * Helpers for flex cable drawings: they sort occurrence types into groups, collect a cable unit's
 * occurrences and split them into sub cable units, and work out whether an occurrence faces left
 * or right so its symbol renderable and library view can match. Sub cable units are built from
 * CONSISTS_OF relations between a cable unit and its slaved occurrences, and the relation's Order
 * serves as the sub cable unit index. Side resolution comes in two forms: ExtendsToStatic corrects
 * the stored Side by the layout graph's outward direction, and ExtendsToDynamic compares positions
 * with a predecessor node and falls back to ExtendsToStatic. OccCGraphGetView and
 * OccWithSideAllignRenderable both rely on ExtendsToStatic, and all state is read through the
 * occurrence's organizer.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;
using System.Linq;


namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{

    public static partial class CableDrawingUtilities
    {
        /// <summary>
        /// True for six surface protection types: the generic surface protection type plus loom,
        /// shrink tubing, wrap tape, braided sleeve and flex tubing. Every other type returns
        /// false.
        /// </summary>
        public static bool IsOccurrenceTypeOfSurfaceProtection(OCC_TYPE OccType)
        {
            switch (OccType)
            {
                case OCC_TYPE.cSURFACEPROTECTION:
                case OCC_TYPE.cLOOM:
                case OCC_TYPE.cSHRINKTUBING:
                case OCC_TYPE.cWRAPTAPE:
                case OCC_TYPE.cBRAIDEDSLEEVE:
                case OCC_TYPE.cFLEXTUBING:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Leading parts here are clips, grommets, loops and the generic leading part type.
        /// </summary>
        public static bool IsOccurrenceTypeOfLeadingParts(OCC_TYPE OccType)
        {
            return OccType == OCC_TYPE.cCLIP || OccType == OCC_TYPE.cLEADINGPART || OccType == OCC_TYPE.cGROMMET || OccType == OCC_TYPE.cLOOP;
        }

        /// <summary>
        /// Free entities cover primitive geometry, text, every table type listed, the outer
        /// dimension, annotations and dimensions. Enum members are matched exactly as named,
        /// including their differing prefixes.
        /// </summary>
        public static bool IsOccurrenceTypeOfFreeEntity(OCC_TYPE OccType)
        {
            return OccType == OCC_TYPE.nPOINT
                    || OccType == OCC_TYPE.nLINE
                    || OccType == OCC_TYPE.nSPLINE
                    || OccType == OCC_TYPE.nPOLYLINE
                    || OccType == OCC_TYPE.nPOLYGON
                    || OccType == OCC_TYPE.nRECTANGLE
                    || OccType == OCC_TYPE.nGRID
                    || OccType == OCC_TYPE.nCIRCLE
                    || OccType == OCC_TYPE.nELLIPSE
                    || OccType == OCC_TYPE.nARC
                    || OccType == OCC_TYPE.nTEXT
                    || OccType == OCC_TYPE.nTABLE

                    || OccType == OCC_TYPE.bNOTES_TABLE
                    || OccType == OCC_TYPE.nPATTERN_LEGEND_TABLE
                    || OccType == OCC_TYPE.nWIRE_RUN_TABLE
                    || OccType == OCC_TYPE.nACCESSORYLIST_TABLE
                    || OccType == OCC_TYPE.nBOM_TABLE
                    || OccType == OCC_TYPE.nASSEMBLY_TABLE
                    || OccType == OCC_TYPE.cCABLEUNITS_TABLE
                    || OccType == OCC_TYPE.nCONTROL_PATH_TABLE
                    || OccType == OCC_TYPE.nSURFACE_PROTECTION_TABLE

                    || OccType == OCC_TYPE.cOUTER_DIM
                    || OccType == OCC_TYPE.nANNOTATION
                    || OccType == OCC_TYPE.nDIMENSION;
        }

        public static bool IsOccurrenceTypeOfFreeSymbols(OCC_TYPE OccType)
        {
            return OccType == OCC_TYPE.nPART
                    || OccType == OCC_TYPE.nPART_BACKSHELL
                    || OccType == OCC_TYPE.nPART_HOUSING
                    || OccType == OCC_TYPE.nSYMBOL
                    || OccType == OCC_TYPE.nSYMBOL_LIB;
        }

        public static bool IsOccurrenceTypeOfBackgrounds(OCC_TYPE OccType)
        {
            return OccType == OCC_TYPE.nDRAWING_HEADER
                    || OccType == OCC_TYPE.nBORDER
                    || OccType == OCC_TYPE.nRASTER;
        }

        /// <summary>
        /// A terminal strip always counts as connectable. A connector counts only if none of its
        /// relations is a CONTROL_HARNESS_TERMINATION. An empty list makes All true, so a connector
        /// with no relations counts. The list is only read for connectors.
        /// </summary>
        public static bool IsOccurrenceTypeOfConnectableObjects(OCC_TYPE occurrenceType, List<IRelation> relationList)
        {
            if (occurrenceType == OCC_TYPE.cTERMINALSTRIP
                    || (occurrenceType == OCC_TYPE.cCONNECTOR
                            && relationList.All(rel => rel.Type != RelationType.CONTROL_HARNESS_TERMINATION)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get Occurrences related to CableUnit occurrence for their movement.
        /// </summary>
        /// <param name="cableUnit"></param>
        /// <param name="includeEndNodes">Specifies if end nodes are returned from function as well.</param>
        /// <param name="includeDecorations">Specifies if decorations are returned from function as well.</param>
        /// <returns></returns>
        public static IEnumerable<IDrawingGraphicalOccurrence> CableUnitGetOccsForMovement(this OccCCableUnit cableUnit, bool includeEndNodes, bool includeDecorations)
        {
            // Drops null entries and keeps only occurrences that are not slaved to a transform
            // master, meaning either the interface is absent or its TransformMaster is null. The
            // query is lazy and runs when the caller enumerates.
            IEnumerable<IDrawingGraphicalOccurrence> occs = cableUnit.GetOccurrencesForHighlightSet()
                .Where(o => o != null)
                .Where(occ => !(occ is IOccWithTransformMaster) || (occ as IOccWithTransformMaster).TransformMaster == null);
            // Regular occurrences are always yielded. End nodes and decoration sets are yielded
            // only when their matching flag is set.
            foreach (var occ in occs)
            {
                var isEndNode = occ is OccCLeadingPartEndNode;
                var isDecoration = occ is OccNDecorationSet;
                if (!isEndNode && !isDecoration)
                {
                    yield return occ;
                }

                if (includeEndNodes && isEndNode)
                {
                    yield return occ;
                }

                if (includeDecorations && isDecoration)
                {
                    yield return occ;
                }
            }
        }

        /// <summary>
        /// Returns the first master cable unit of the occurrence, or null if the occurrence or its
        /// organizer is null.
        /// </summary>
        public static OccCCableUnit GetCableUnit(BaseOccurrence CableUnitOccurrence)
        {
            return CableUnitOccurrence?.ParentOrganizer?.GetMasterOccsFirst<OccCCableUnit>(CableUnitOccurrence);
        }

        /// <summary>
        /// Each call rebuilds the full sub cable unit list through GetSubCableUnits and scans it. A
        /// match needs both the cable unit ID and the relation order, and null is returned when
        /// nothing matches.
        /// </summary>
        public static SubCableUnit GetSubCableUnit(FlexCableDrawing cableDrawing, ICableDrawingOccurrence occurrence)
        {
            foreach (var subCableUnit in GetSubCableUnits(cableDrawing))
            {
                if (subCableUnit.CableUnitId == occurrence.GetCableUnit().ID && subCableUnit.SubCableUnitId == occurrence.GetSubCableUnitIndex()) return subCableUnit;
            }
            return null;
        }

        /// <summary>
        /// Gives the Order of the CONSISTS_OF relation from the owning cable unit, which is the sub
        /// cable unit index. Returns -1 if there is no cable unit or no such relation. Example: a
        /// relation with Order 2 returns 2.
        /// </summary>
        internal static int GetSubCableUnitIndex(BaseOccurrence occ)
        {
            int retVal = -1;
            var cableUnit = GetCableUnit(occ);
            if (cableUnit != null)
            {
                var rel = cableUnit.ParentOrganizer.GetRelation(cableUnit, occ, RelationType.CONSISTS_OF);
                if (rel != null)
                    retVal = rel.Order;
            }
            return retVal;
        }

        /// <summary>
        /// Get Occurrences related to CableUnit occurrence in groups of subcableunits.
        /// </summary>
        /// <param name="cableUnit"></param>
        /// <returns></returns>
        internal static IEnumerable<List<BaseOccurrence>> CableUnitGetSubcableUnits(OccCCableUnit cableUnit)
        {
            // Only flex cable drawings hold sub cable units, so any other organizer yields an
            // empty sequence.
            FlexCableDrawing organizer = cableUnit.ParentOrganizer as FlexCableDrawing;
            if (organizer == null)
                return Enumerable.Empty<List<BaseOccurrence>>();

            // Groups slave relations by Order and sorts the groups ascending, turning each group
            // into one list of occurrences. Example: relations with orders 2, 0, 2 for occurrences
            // a, b, c give [[b], [a, c]]. Relation types are not filtered here, and evaluation is
            // deferred until enumeration.
            var subs = organizer.GetSlaveRelationsOcc(cableUnit.ID, false)
                .Select(rel => Tuple.Create(rel.Order, organizer.GetOccurrenceByRel(rel)))
                .GroupBy(t => t.Item1)
                .OrderBy(g => g.Key)
                .Select(g => g.Select(t => t.Item2).ToList());
            return subs;
        }

        internal static List<SubCableUnit> GetSubCableUnits(FlexCableDrawing organizer)
        {
            List<SubCableUnit> retVal = new List<SubCableUnit>();

            // Copies the cable units to a list before the loop, so the organizer query is finished
            // before relations are read.
            foreach (OccCCableUnit cableUnitOcc in organizer.GetOrganizerOccurrencesIs<OccCCableUnit, OccCCableUnit>().ToList())
            {
                // A new dictionary is made for each cable unit, so equal Order values from
                // different cable units never merge.
                Dictionary<int, SubCableUnit> subCableUnits = new Dictionary<int, SubCableUnit>();
                IEnumerable<BaseOccurrence> cauUnitSlavedOccs = organizer.GetSlavedOccs(cableUnitOcc);
                foreach (var occ in cauUnitSlavedOccs)
                {
                    // Slaved occurrences that have no CONSISTS_OF relation to this cable unit are
                    // skipped.
                    IRelation rel = organizer.GetRelation(cableUnitOcc, occ, RelationType.CONSISTS_OF);
                    if (rel != null)
                    {
                        SubCableUnit scu;
                        if (!subCableUnits.TryGetValue(rel.Order, out scu))
                        {
                            scu = new SubCableUnit();
                            scu.CableUnitId = cableUnitOcc.ID;
                            scu.CableUnitIdW = cableUnitOcc.IDW;
                            scu.SubCableUnitId = rel.Order;
                            subCableUnits.Add(rel.Order, scu);
                        }

                        // Control points provide the stored layout, namely the left and right main
                        // nodes of their layout graph. If a sub cable unit has several control
                        // points with graphs, the last one read overwrites the values.
                        if (occ is OccCControlPoint)
                        {
                            CuLayoutGraph lGraph = organizer.GetLayoutGraph(occ);
                            if (lGraph != null)
                            {
                                // The layout object is created on first need and reused after
                                // that.
                                scu.StoredLayout = scu.StoredLayout ?? new SubCableUnitLayout();
                                scu.StoredLayout.LeftMainNodeId = lGraph.LeftMainNode?.ID;
                                scu.StoredLayout.LeftMainNodeName = lGraph.LeftMainNode?.Name;
                                scu.StoredLayout.RightMainNodeId = lGraph.RightMainNode?.ID;
                                scu.StoredLayout.RightMainNodeName = lGraph.RightMainNode?.Name;
                            }
                        }

                        // Only derived drawing occurrences are recorded. A control point is
                        // recorded too if it implements that interface. Indexing by rel.Order
                        // returns the same object as scu.
                        var drawingOcc = occ as IDerivedDrawingOccurrence;
                        if (drawingOcc != null)
                        {
                            subCableUnits[rel.Order].AddOccurrence(drawingOcc);
                        }
                    }
                }
                // A sub cable unit is kept only if both its ID list and its IDW list are
                // non-empty. A group holding only non-derived occurrences is therefore dropped.
                foreach (var subCableUnit in subCableUnits.Values.Where(scu => scu.OccurrencesIDs.Any() && scu.OccurrencesIDWs.Any()))
                {
                    retVal.Add(subCableUnit);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns nothing for a null cable unit or a non-flex organizer. Indices follow the order
        /// in which each Order first appears and are not sorted. The list is built eagerly on the
        /// first MoveNext, and yielding happens after that.
        /// </summary>
        internal static IEnumerable<int> CableUnitGetSubcableUnitIndices(OccCCableUnit cableUnit)
        {
            if (cableUnit != null)
            {
                if (!(cableUnit.ParentOrganizer is FlexCableDrawing))
                    yield break;

                List<int> subIndices = ((cableUnit.ParentOrganizer as FlexCableDrawing)
                    .GetSlaveRelationsOcc(cableUnit)
                    .Where(rel => rel.Type == RelationType.CONSISTS_OF)
                    .Distinct(rel => rel.Order)
                    .Select(rel => rel.Order)).ToList();

                foreach (int subIndex in subIndices)
                    yield return subIndex;
            }
        }

        /// <summary>
        /// Returns side of occurrence based on its location within layout graph.
        /// This function is for internal usage only.
        /// </summary>
        /// <returns></returns>
        public static DirectionEnum ExtendsToStatic(this IOccWithSide occSide)
        {
            // An Unset stored side stays Unset. Otherwise the layout graph decides: an outward
            // position keeps Side, an inward one flips it, and an unknown direction gives Unset.
            // Example: stored Left on an inward branch returns Right. A missing organizer or graph
            // also returns Unset.
            if (occSide.Side != DirectionEnum.Unset)
            {
                var organizer = (occSide as ICableDrawingOccurrence)?.CableDrawing;
                var graph = organizer?.GetLayoutGraph(occSide as BaseOccurrence);
                if (graph != null)
                {
                    var onOutwardDir = graph.IsOnOutwardDirection(GetLayoutOccurrence(occSide as BaseOccurrence), organizer);
                    if (onOutwardDir == null)
                    {
                        return DirectionEnum.Unset;
                    }
                    else if (onOutwardDir == false)
                    {
                        return GetOppositeSide(occSide.Side);
                    }
                    else
                    {
                        return occSide.Side;
                    }
                }
            }

            return DirectionEnum.Unset;
        }


        /// <summary>
        /// Returns side of occurrence based on its location within layout graph.
        /// This function is for internal usage only.
        /// </summary>
        /// <returns></returns>
        public static DirectionEnum ExtendsToDynamic(this IOccWithSide occSide)
        {
            // Works from actual positions. The point used is the occurrence itself when it is a
            // point, or the end symbol's Point; any other type leaves it null, which leads to the
            // static fallback.
            var occ = GetLayoutOccurrence(occSide as BaseOccurrence);
            if (occ != null)
            {
                OccCPoint tmpPntOccLeft;
                OccCPoint occPoint = occSide is OccCPoint
                    ? (occSide as OccCPoint)
                    : (occSide is OccCControlPathEndSymbol ? (occSide as OccCControlPathEndSymbol).Point : null);

                var graph = (occSide as ICableDrawingOccurrence).CableDrawing.GetLayoutGraph(occSide as BaseOccurrence);
                // Without a graph or a node for the layout occurrence there are no predecessors to
                // compare, so control goes to the fallback.
                var grfNode = graph?.GetNodeByID(occ.ID);

                if (grfNode != null)
                {
                    foreach (CuLayoutGraphNode preedecessorNode in grfNode.Predecessors)
                    {
                        // A connectable object is replaced by its point so that both sides of the
                        // comparison have a Translation.
                        BaseOccurrence predecessorOcc = occ.ParentOrganizer.GetOccurrenceByID(preedecessorNode.ID);
                        if (predecessorOcc is OccCConnectableObject)
                            predecessorOcc = (predecessorOcc as OccCConnectableObject).Point;
                        tmpPntOccLeft = predecessorOcc as OccCPoint;
                        // The first predecessor that resolves to a point decides the result.
                        // Predecessors that do not resolve are skipped.
                        if (occPoint != null && tmpPntOccLeft != null)
                        {
                            var vComparedPosition = occPoint.Translation;
                            var vPredecessorPosition = tmpPntOccLeft.Translation;
                            var vDelta = new Vector2(vComparedPosition.x - vPredecessorPosition.x, vComparedPosition.y - vPredecessorPosition.y);
                            // Positions more than 1e-05 apart are compared only on x. Example:
                            // occurrence at x=10 and predecessor at x=4 gives Right. If x is equal
                            // and only y differs, x is not less, so the result is also Right.
                            if (vDelta.Length > 1e-05f)
                            {
                                return vComparedPosition.x < vPredecessorPosition.x
                                        ? DirectionEnum.Left
                                        : DirectionEnum.Right;
                            }
                            else
                            {
                                // If the positions are basicly the same we have to expect the sides of the occurrence and use them.
                                bool? isOnOutwardDir = occ.ParentOrganizer is FlexCableDrawing ? graph.IsOnOutwardDirection(grfNode.ID, occ.ParentOrganizer as FlexCableDrawing) : null;
                                // For coincident points the node's own side is used, flipped only
                                // when the direction is known to be inward. Unlike
                                // ExtendsToStatic, an unknown direction keeps the side here
                                // instead of returning Unset.
                                return isOnOutwardDir == null || isOnOutwardDir == true ? grfNode.Position.Side : ToOppositeDirection(grfNode.Position.Side);
                            }
                        }
                    }
                }
            }
            // Reached when there is no layout occurrence, graph node or point, or when no
            // predecessor resolves to a point.
            return ExtendsToStatic(occSide);
        }

        /// <summary>
        /// This function has to be called for all classes inheriting from OccWithSide if
        /// direction occurrence side is changed after renderable is created.
        /// Reason is that TransformMaster renderable is created only once with the same parent and 
        /// visualization occurrence.
        /// </summary>
        public static bool OccWithSideUpdateRenderable(this IOccWithSide occSide)
        {
            // Returns true only when a new renderable was actually built.
            if (occSide == null)
            {
                return false;
            }

            if (occSide is OccCGraphBase)
            {
                var occGraph = occSide as OccCGraphBase;
                var renderable = occGraph.GetRenderable();
                // Rebuilding needs an existing renderable, a drawing and its layer manager,
                // because the z-order manager comes from it.
                if (renderable != null && occGraph.Drawing != null && occGraph.Drawing.LayerMan != null)
                {
                    // Translation, parent and visibility are read before teardown, because
                    // removing and detaching lose them.
                    var occTranslation = occGraph.Translation;
                    var chacheRenderableParent = renderable.Parent;
                    var properties = new OldRndToNewRndProperties { Visible = occGraph.Visible };

                    // Order matters: remove the renderable from the occurrence, detach graphics,
                    // create the new renderable under the cached parent, and only then dispose the
                    // old one.
                    occGraph.RemoveRenderable(renderable);
                    occGraph.DetachGraphics();
                    occGraph.CreateRenderable(chacheRenderableParent, occGraph.Drawing.LayerMan.ZOrderMan);
                    renderable.Dispose();

                    //restore changes that are applied only to child renderables (that are not stored in occurrence)
                    occGraph.Translation = occTranslation;
                    // Pin control points are laid out again only when the occurrence asks for it
                    // and implements IOccLayoutPins.
                    if (occSide.LayoutingPinsNeeded && occSide is IOccLayoutPins)
                        (occSide as IOccLayoutPins).LayoutPinControlPoints();

                    occGraph.Visible = properties.Visible;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// It is required to rotate and translate symbol renderable.
        /// </summary>
        /// <param name="occSide"></param>
        /// <param name="symbolRnd"></param>
        public static void OccWithSideAllignRenderable(IOccWithSide occSide, R2DCSymbol symbolRnd, bool correctSideLoaded)
        {
            // Nothing is changed unless there is a cable drawing view and a connecting point for
            // that view.
            View cableDrawingView = occSide.GetCableDrawingView();
            if (cableDrawingView != null)
            {
                var connectingPoint = occSide.GetConnectingPointInfo(cableDrawingView.ID);
                if (connectingPoint != null)
                {
                    var side = occSide.ExtendsToStatic();

                    //translate renderable to move connecting point into zero position
                    if (symbolRnd != null)
                        symbolRnd.TranslateBy(connectingPoint.Position * -1);

                    // The non-short-circuit & gives the same result as && here. With a
                    // side-specific symbol, Right rotates by π minus the point's rotation and Left
                    // by minus that rotation. Example: rotation 0 on Right turns the symbol by π.
                    // An Unset side is only translated.
                    if (side == DirectionEnum.Right & correctSideLoaded)
                    {
                        if (symbolRnd != null)
                            symbolRnd.RotateBy(new Vector3(0, 0, (float)Math.PI - connectingPoint.Rotation), Point3.Zero);
                    }
                    else if (side == DirectionEnum.Left & correctSideLoaded)
                    {
                        if (symbolRnd != null)
                            symbolRnd.RotateBy(new Vector3(0, 0, connectingPoint.Rotation * -1), Point3.Zero);
                    }

                    // A generic symbol is turned by the minimal angle from its connecting point
                    // direction to the target. The target is +X for Left and −X otherwise, which
                    // includes Unset. Example: rotation 0 with a Right target is a turn of
                    // magnitude π.
                    if (!correctSideLoaded)
                    {
                        //rotate renderable taking into account actual connecting point rotation and target side
                        var cpDirection = Vector2.UnitX.GetRotated(connectingPoint.Rotation);
                        var targetDirection = side == DirectionEnum.Left ? Vector2.UnitX : Vector2.NegativeUnitX;
                        var vector = new Vector3(0, 0, cpDirection.GetMinimalAngleTo(targetDirection));
                        if (symbolRnd != null)
                            symbolRnd.RotateBy(vector, Point3.Zero);
                    }
                }
            }
        }

        /// <summary>
        /// Same as IConnectionPoints.GetConnectingPointInfo but accepting IOccConnectionPoints as an argument
        /// </summary>
        /// <param name="occConnPoints"></param>
        /// <param name="viewID"></param>
        /// <returns></returns>
        public static ConnectingPointInfo ConnPointInfoGetConnectingPointInfo(this IOccConnectionPoints occConnPoints, string viewID)
        {
            // Returns the first connecting point whose View equals viewID in an ordinal,
            // case-sensitive string comparison, or null if none matches.
            foreach (var connPoint in occConnPoints.ConnectingPoints)
            {
                if (connPoint.View == viewID)
                    return connPoint;
            }

            return null;
        }

        /// <summary>
        /// Get Index of cable unit relation to which given occurrence is assigned.
        /// </summary>
        /// <param name="Occ"></param>
        /// <returns></returns>
        public static int OccCGetCableUnitIndex(BaseOccurrence Occ)
        {
            // The index is returned only for a flex drawing where the occurrence has exactly one
            // CONSISTS_OF master relation. Zero or several relations give -1.
            if (Occ != null && Occ.ParentOrganizer is FlexCableDrawing)
            {
                var cauRels = ((Occ.ParentOrganizer as FlexCableDrawing)
                    .GetMasterRelationsOcc(Occ)
                    .Where(Rel => Rel.Type == RelationType.CONSISTS_OF)).ToList<IRelation>();
                if (cauRels.Count() == 1)
                {
                    return cauRels[0].Order;
                }
            }

            return -1;
        }

        /// <summary>
        /// Get view from graphical occurrence libEntity depending in extendTo type.
        /// </summary>
        /// <param name="graphOcc"></param>
        /// <returns></returns>
        public static View OccCGraphGetView(this OccCGraphBase graphOcc)
        {
            // Fallback chain: the Left or Right view for a resolved side, then the LibPrevId view
            // when the side is Unset, then the generic cable drawing view, then the entity's first
            // view. The result is null when there is no lib entity or it has no views.
            if (graphOcc == null)
                return null;

            var libPool = graphOcc.ParentOrganizer?.LibraryPool;
            var libEntity = graphOcc.GetLibEntity();
            if (libEntity != null)
            {
                View view = null;
                if (graphOcc is IOccWithSide)
                {
                    var occSide = (graphOcc as IOccWithSide).ExtendsToStatic();
                    if (occSide == DirectionEnum.Left)
                    {
                        view = BaseGraphOcc.GetView(libEntity, libPool, ViewDocumentType.CableDrawingLeft);
                    }
                    else if (occSide == DirectionEnum.Right)
                    {
                        view = BaseGraphOcc.GetView(libEntity, libPool, ViewDocumentType.CableDrawingRight);
                    }
                    else if (graphOcc.LibPrevId.IsNotNullOrEmpty())
                    {
                        view = BaseGraphOcc.GetView(libEntity, libPool, graphOcc.LibPrevId);
                    }
                    // Also covers a side-specific lookup that found nothing.
                    view = view ?? BaseGraphOcc.GetView(libEntity, libPool, ViewDocumentType.CableDrawing);
                }
                if (view == null)
                {
                    // For occurrences that are not IOccWithSide, this is the first lookup.
                    view = BaseGraphOcc.GetView(libEntity, libPool, ViewDocumentType.CableDrawing);
                }
                if (view == null)
                {
                    view = libEntity.Views.FirstOrDefault();
                }
                return view;
            }
            return null;
        }
    }
}
