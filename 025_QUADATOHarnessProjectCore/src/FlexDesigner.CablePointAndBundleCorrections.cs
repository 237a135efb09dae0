/*
 * Repairs inconsistent cable data held by the designer's organizer, with one method per kind of
 * problem: forked-cable control points whose type does not match their place in a cylinder,
 * bundles that reference missing cylinders or points, bundle middle points of the wrong type, and
 * orphaned subparts. Each Correct method scans the organizer's occurrences and returns false when
 * there is nothing to repair. Otherwise it reports or deletes the faulty items and returns true.
 * The two point repairs report through RedPillMod.FailByPET and then change point types through
 * convert commands from the IoC command factory, each executed and disposed in turn.
 */
using System;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Autocheck;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Autochecks;

namespace QUADATO.Harness.ProjectCore
{
    public abstract partial class FlexDesigner : FlexBaseDesigner
    {
        public new abstract partial class FlexDesignerData : FlexBaseDesignerData
        {
            /// <summary>
            /// Gathers, for each forked cable's top graph and each layer that GetSubparts(true)
            /// yields for it, the slaved control points on which that layer is the master bundle.
            /// Each point is paired with its current type and its correct type, and the list is
            /// ordered by ID so that points are reported and fixed in a stable order.
            /// </summary>
            private bool CorrectCableControlPoints()
            {
                var troublePoints = _organizer.GetOrganizerOccurrences()
                    .OfType<OccCableForked>()
                    .Select(c => c.GetTopCableEntity())
                    .OfType<OccCablesSubpartGraph>()
                    .SelectMany(top => top.GetSubparts(true).Prepend(top))
                    .OfType<OccCablesSubpartGraph>()
                    .SelectMany(layer => _organizer.GetSlavedOccsIs<OccControlPoint>(layer)
                        .Where(layer.IsMasterBundleOnPoint)
                        .Select(cp => Tuple.Create(cp, GetPointType(cp), GetCorrectPointType(layer, cp), layer))
                    )
                    .OrderBy(t => t.Item1.ID)
                    .ToArray();

                // Keeps only mismatches and never targets Existing, which is the result when no
                // specific type can be decided. For example, current MiddlePoint with correct
                // EndPoint is kept, while current EndPoint with correct Existing is dropped.
                troublePoints = troublePoints
                    .Where(t => t.Item2 != t.Item3 && t.Item3 != OccCableForked.CablePointType.Existing)
                    .ToArray();

                if (troublePoints.IsNullOrEmpty()) return false;

                // The report groups the fixed points by the first top path of each point and lists
                // one path per line with its point names.
                RedPillMod.FailByPET("Fixed cable's control points types:\n{0}".FormatMe(troublePoints
                    .GroupBy(t => t.Item1.GetTopPath_First() as OccControlPath, t => t.Item1)
                    .Select(g => "{0}: {1}".FormatMe(g.Key.NameWithParent, g.Select(s => s.Name).Aggregate(", ")))
                    .Aggregate("\n")
                ));

                var studioCommandFactory = SimpleIoCContainer.GetInstance<IStudioCommandFactory>();

                foreach (var point in troublePoints)
                {
                    var cp = point.Item1;
                    // The first OccControlPath among all top paths both receives the new point and
                    // performs the swap.
                    var parentPath = cp.GetTopPath_All().OfType<OccControlPath>().FirstOrDefault();

                    // A point whose current type is Existing is not converted. A new point of the
                    // target type is created at the same center and swapped into the path in its
                    // place.
                    if (point.Item2 == OccCableForked.CablePointType.Existing)
                    {
                        var newCp = CreateControlPoint(parentPath, cp.Center, point.Item3);
                        parentPath.SwapControlPoints(cp, newCp);
                    }
                    else
                    {
                        // Defaults to ToEndPoint; the switch then maps each of the three concrete
                        // target types to its conversion.
                        var conversionType = OccControlPoint.ConvertActionData.ConversionType.ToEndPoint;
                        switch (point.Item3)
                        {
                            case OccCableForked.CablePointType.MiddlePoint: conversionType = OccControlPoint.ConvertActionData.ConversionType.ToNonOrientedPoint; break;
                            case OccCableForked.CablePointType.EndPoint: conversionType = OccControlPoint.ConvertActionData.ConversionType.ToEndPoint; break;
                            case OccCableForked.CablePointType.MultiLayer: conversionType = OccControlPoint.ConvertActionData.ConversionType.ToMultilayerEndPoint; break;
                        }
                        var corrCommand = studioCommandFactory.CreateCommand(_organizer, new DynamicCommandItem(point.Item1, DynamicCommands.CmdConvertControlPoint,
                            new OccControlPoint.ConvertActionData(point.Item1.ID, conversionType))
                        );

                        corrCommand.Execute();
                        corrCommand.Dispose();
                    }
                }

                return true;
            }

            /// <summary>
            /// Returns null for Existing or any type not listed.
            /// </summary>
            private static OccControlPoint CreateControlPoint(OccControlPath parentPath, Point3 pos, OccCableForked.CablePointType type)
            {
                switch (type)
                {
                    case OccCableForked.CablePointType.MiddlePoint: return OccControlPoint.CreatePointOcc<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(parentPath, pos);
                    case OccCableForked.CablePointType.EndPoint: return OccControlPoint.CreatePointOcc<OccEndPoint, R3DEndPoint>(parentPath, pos);
                    case OccCableForked.CablePointType.MultiLayer: return OccControlPoint.CreatePointOcc<OccMultiLayerEndPoint, R3DEndPoint>(parentPath, pos);
                    default:
                        return null;
                }
            }

            private static OccCableForked.CablePointType GetPointType(OccControlPoint cp)
            {
                return OccCableForked.GetCurrentPointType(cp);
            }

            /// <summary>
            /// Checks run in a fixed order, and the first match decides the type.
            /// </summary>
            private static OccCableForked.CablePointType GetCorrectPointType(OccCablesSubpartGraph parentLayer, OccControlPoint cp)
            {
                var subLayers = parentLayer.GetSubparts(false).ToArray();

                // The predicate given to GetCablePointType asks whether any non-wire sublayer has
                // this point as OuterPoint1 or OuterPoint2.
                if (OccCableForked.GetCablePointType(cp, ocp => subLayers.WhereNotIsType(typeof(OccWire)).WhereNotNull().Any(sl => sl.OuterPoint1 == cp || sl.OuterPoint2 == cp)) == OccCableForked.CablePointType.Existing)
                    return OccCableForked.CablePointType.Existing;

                var cyls = parentLayer.Indexer.GetCylsOfPoint(cp.ID, true).ToArray();
                // A point lying on zero cylinders, or on more than one, cannot be classified, so
                // it stays Existing.
                if (cyls.Length != 1) return OccCableForked.CablePointType.Existing;

                var cpList = parentLayer.Indexer.GetPointsOfCyl(cyls[0].Key, true);
                if (cpList.Count < 2) return OccCableForked.CablePointType.Existing;

                // The point list is ordered, so an ID that is neither first nor last is interior.
                // With points [4, 7, 9], point 7 gives MiddlePoint, while point 9 falls through to
                // the next check.
                if (cpList[0] != cp.ID && cpList[cpList.Count - 1] != cp.ID)
                    return OccCableForked.CablePointType.MiddlePoint;

                // An end point that some sublayer path does not contain spans layers, so it
                // becomes MultiLayer; otherwise it is a plain EndPoint.
                if (subLayers.OfType<OccControlPath>().Any(sl => !sl.HasControlPoint(cp.ID)))
                    return OccCableForked.CablePointType.MultiLayer;

                return OccCableForked.CablePointType.EndPoint;
            }

            /// <summary>
            /// A bundle counts as corrupted if any of its cylinder IDs has no RenderableConfig or
            /// any of its point IDs resolves to no occurrence. Removal, the localized message and
            /// the return value all come from DeleteWithMessage, which receives the silent flag.
            /// </summary>
            private bool CorrectBundlesWithoutPolycylinders(bool silent)
            {
                var troubleBundles = _organizer.GetOrganizerOccurrences()
                    .OfType<OccBundle>()
                    .Where(b =>
                        b.Indexer.GetCylinders().Any(cylID => RenderableConfig.Find(cylID) == null) ||
                        b.Indexer.GetAllPoints().Any(cpID => SelfControler<BaseOccurrence>.FindInstance(cpID) == null))
                    .ToArray();

                return DeleteWithMessage(
                    troubleBundles,
                    Singleton<LRS>.Instance["Studio", "RemovedBundles", "Corrupted cables were found and removed:\n{0}"],
                    silent);
            }

            private bool CorrectBundleMiddlePoints()
            {
                // Takes the points that Skip(1, 1) leaves of each cylinder's point list. IDs that
                // resolve to nothing are dropped, and so are points already of type
                // OccNonOrientedControlPoint.
                var problemPoints = _organizer.GetOrganizerOccurrences()
                    .OfType<OccBundle>()
                    .SelectMany(b => b.Indexer.GetCylinders().SelectMany(cylID => b.Indexer.GetPointsOfCyl(cylID, true).Skip(1, 1)))
                    .Select(SelfControler<BaseOccurrence>.FindInstance)
                    .WhereNotIsType(typeof(OccNonOrientedControlPoint))
                    .WhereNotNull()
                    .ToArray();

                if (problemPoints.IsNullOrEmpty()) return false;

                RedPillMod.FailByPET("Converted Bundle middle points to correct type:\n{0}".FormatMe(problemPoints.Select(cp => cp.NameWithParent).Aggregate(", ")));

                var studioCommandFactory = SimpleIoCContainer.GetInstance<IStudioCommandFactory>();
                // Each point is converted by its own command, which is disposed right after it
                // executes.
                foreach (var point in problemPoints)
                {
                    var corrCommand = studioCommandFactory.CreateCommand(_organizer, new DynamicCommandItem(point, DynamicCommands.CmdConvertControlPoint,
                        new OccControlPoint.ConvertActionData(point.ID, OccControlPoint.ConvertActionData.ConversionType.ToNonOrientedPoint))
                    );

                    corrCommand.Execute();
                    corrCommand.Dispose();
                }

                return true;
            }

            private bool CorrectOrphanedSubparts()
            {
                var orphanedChecker = new OrphanedSubPart(Trigger.After);
                // Check returns true when nothing is orphaned; otherwise the subparts it collected
                // are deleted.
                if(orphanedChecker.Check(_organizer)) return false;

                DeleteOccurrences(orphanedChecker.OrphanedSubParts);

                return true;
            }
        }
    }
}
