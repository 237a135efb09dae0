/*
 * Links 2D cable-drawing occurrences to their 3D counterparts and adds boundary control points for
 * cable elements. CreateRelationsships looks up the 3D occurrence behind a 2D one and adds a
 * RoutedPath relation to the 2D copy of each slaved 3D occurrence, filtered by the type lists a
 * subclass supplies. For top-layer cable elements, GenerateAdditionalOccurences adds 2D control
 * points for the first and last 3D super pins when they belong to another cable unit. It then
 * relinks the bundle's routed paths. GetCp2dForCp3d leaves those foreign pins out of normal point
 * mapping.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    /// <summary>
    /// Subclasses provide both type lists, which are matched by exact runtime type through Contains
    /// on GetType, so derived types of a listed type do not match.
    /// </summary>
    public abstract class CableElementAdapter : ControlPathAdapter
    {
        /// <summary>
        /// A slaved 3D occurrence gets a 2D relation only if its exact type is in this list.
        /// </summary>
        protected abstract IList<Type> GetAllowedSuboccurrences();
        /// <summary>
        /// If the 3D counterpart's exact type is not listed, no relations are added beyond those of
        /// the base adapter.
        /// </summary>
        protected abstract IList<Type> GetAllowedOccurrences();

        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);

            // Only derived occurrences carry the IDW that leads back to the 3D model.
            if (!(occ2D is ICableDrawingDerrivedOcc derrived2d))
            {
                return;
            }

            var obj3d = designer3D.GetOccurrenceByID(derrived2d.IDW);
            if (obj3d == null)
            {
                return;
            }
            if (!GetAllowedOccurrences().Contains(obj3d.GetType()))
            {
                return;
            }
            // The loop runs over a copy of the slaved list, taken before any relation is added.
            foreach (var slavedOcc in new List<BaseOccurrence>(designer3D.GetSlavedOccs(obj3d, RelationType.RoutedPath)))
            {
                if (!GetAllowedSuboccurrences().Contains(slavedOcc.GetType()))
                {
                    continue;
                }

                // Slaved 3D occurrences with no 2D counterpart in the drawing are skipped.
                if (!(designer2D.GetOccurrenceByIDW(slavedOcc.ID) is BaseOccurrence occ2DSlaved))
                {
                    continue;
                }

                // The flag is false only for the pair shield to shield wire; every other
                // combination passes true.
                var isParentShield = !(occ2D is OccCShield && occ2DSlaved is OccCCableShieldWire);

                designer2D.AddOccOccRelation(occ2D, occ2DSlaved, RelationType.RoutedPath, -1, GetRelationActions(RelationType.RoutedPath), isParentShield);
            }
        }

        public override List<BaseOccurrence> GenerateAdditionalOccurences(
            BaseOccurrence occ2D,
            OccCCableUnit cableUnit,
            FlexDesigner designer3d,
            FlexCableDrawing designer2d)
        {
            var baseResults = base.GenerateAdditionalOccurences(occ2D, cableUnit, designer3d, designer2d);

            // Boundary points are added only for top-layer cable elements.
            if (occ2D is OccCCableElement cableElement && cableElement.IsTopLayer)
            {
                if (designer3d.GetOccurrenceByID(cableElement.IDW) is OccControlPath cpath3d)
                {
                    bool anyPointAdded = false;
                    // Only the first and the last of these 3D ids are examined below.
                    var cp3dIds = GetControlPoints(occ2D, designer2d, designer3d);
                    if (cp3dIds.Any())
                    {
                        if (designer3d.GetOccurrenceByID(cp3dIds.FirstOrDefault()) is OccSuperPin superPin)
                        {
                            // With the null-conditional operators, two missing parent units
                            // compare equal and add no point, while one missing unit counts as a
                            // different unit.
                            if (superPin.GetParentCableUnit()?.ID != cpath3d.GetParentCableUnit()?.ID)
                            {
                                var existing = FindIfExists(cableElement, superPin.ID);
                                // An existing 2D point for this pin is reused, so a pin is not
                                // created twice.
                                var starting2d = existing ?? CreateNewPoint(designer2d, superPin);
                                AddPointToCable(cableElement, starting2d, true);
                                baseResults.Add(starting2d);
                                anyPointAdded = true;
                            }
                        }
                    }

                    // Requiring more than one id keeps a single-id list from being used as both
                    // start and end.
                    if (cp3dIds.Count > 1)
                    {
                        if (designer3d.GetOccurrenceByID(cp3dIds.LastOrDefault()) is OccSuperPin superPin)
                        {
                            if (superPin.GetParentCableUnit()?.ID != cpath3d.GetParentCableUnit()?.ID)
                            {
                                var existing = FindIfExists(cableElement, superPin.ID);
                                var ending2d = existing ?? CreateNewPoint(designer2d, superPin);
                                AddPointToCable(cableElement, ending2d, false);
                                baseResults.Add(ending2d);
                                anyPointAdded = true;
                            }
                        }
                    }

                    // Routed paths are relinked only after a boundary point was added.
                    if (anyPointAdded)
                    {
                        if (cpath3d is IOccBundle bundle)
                        {
                            // Only routed paths that list this 3D path among their parents are
                            // related.
                            foreach (var routed in bundle.GetAllRoutedPaths().OfType<OccControlPath>()
                                .Where(routed => routed.Parents.Any(parent => parent.ID == cpath3d.ID)))
                            {
                                if (designer2d.GetOccurrenceByIDW(routed.ID) is OccCControlPath routed2D)
                                {
                                    var isParentShield = !(occ2D is OccCShield && routed2D is OccCCableShieldWire);
                                    designer2d.AddOccOccRelation(occ2D, routed2D, RelationType.RoutedPath, -1, GetRelationActions(RelationType.RoutedPath), isParentShield);
                                }
                            }
                        }
                    }
                }
            }

            return baseResults;
        }

        /// <summary>
        /// A super pin from a different cable unit than the path yields no point. For top-layer
        /// elements, GenerateAdditionalOccurences adds such pins itself. A point led by a clip maps
        /// to the clip's tracked 2D occurrence. Because of the as-cast, the single result is null
        /// when the tracker has no match or the match is not an OccCPoint.
        /// </summary>
        protected override IEnumerable<OccCPoint> GetCp2dForCp3d(
            OccCControlPath cPath2d,
            List<string> cp3dIds,
            int cPointIndex,
            FlexCableDrawing designer2d,
            FlexDesigner designer3d,
            OccurrenceTracker occTracker,
            OccCCableUnit cableUnit)
        {
            var cp3dOcc = designer3d.GetOccurrenceByID(cp3dIds[cPointIndex]);
            if (cp3dOcc is OccSuperPin cp3d)
            {
                if (designer3d.GetOccurrenceByID(cPath2d.IDW) is BaseOccurrence cPath3d
                    && cp3d.GetParentCableUnit()?.ID != cPath3d.GetParentCableUnit()?.ID)
                {
                    return Enumerable.Empty<OccCPoint>();
                }
            }
            if (cp3dOcc is OccPointLeadingPart pointLeading)
            {
                if (pointLeading.LeadingPart is OccClip)
                {
                    return Enumerable.Repeat(occTracker.GetAddedOccurrenceByIDW(pointLeading.LeadingPart.ID) as OccCPoint, 1);
                }
            }

            return Enumerable.Repeat(occTracker.GetAddedOccurrenceByIDW(cp3dIds[cPointIndex]) as OccCPoint, 1);
        }

        private OccCControlPoint FindIfExists(OccCCableElement cableElement, string point3dIdw)
        {
            // The cable is searched first, then its content, and the first control point whose IDW
            // equals the 3D id is returned; null if none matches.
            var opaths3d = new List<OccCControlPath>() { cableElement.Cable };
            opaths3d.AddRange(cableElement.Cable.AllContent);
            foreach (var oPath in opaths3d)
            {
                if (oPath.GetPathControlPoints().FirstOrDefault(cp => cp.IDW == point3dIdw) is OccCControlPoint foundPoint)
                {
                    return foundPoint;
                }
            }
            return null;
        }

        private OccCControlPoint CreateNewPoint(FlexCableDrawing cableDrawing, OccSuperPin deriveFrom)
        {
            var newPoint = new OccCControlPoint(cableDrawing);
            newPoint.Name = deriveFrom.Name;
            // Setting IDW to the pin's ID is what lets FindIfExists find this point on a later
            // call.
            newPoint.IDW = deriveFrom.ID;
            cableDrawing.AddOccurrence(newPoint);
            return newPoint;
        }

        private void AddPointToCable(OccCCableElement cableElement, OccCControlPoint newPoint, bool asFirstPoint)
        {
            // If the cable's top layer is not a cable element, nothing is inserted, though the
            // caller still adds the point to its results.
            if (cableElement.Cable.TopLayer is OccCCableElement topLayer)
            {
                var opaths2d = new List<OccCControlPath>() { topLayer, topLayer.Cable };
                opaths2d.AddRange(topLayer.AsControlPathWithContent.AllContent);
                foreach (var oPath in opaths2d)
                {
                    // Paths that already hold this point, compared by 2D ID, are skipped, so a
                    // reused point is not inserted twice.
                    if (oPath.GetPathControlPoints().Any(cp => cp.ID == newPoint.ID))
                    {
                        continue;
                    }

                    if (asFirstPoint)
                    {
                        // Index 0 makes the point the path's start; otherwise it is appended as
                        // the end.
                        oPath.InsertControlPoint(newPoint, 0);
                    }
                    else
                    {
                        oPath.AppendControlPoint(newPoint);
                    }
                }
            }

        }
    }
}
