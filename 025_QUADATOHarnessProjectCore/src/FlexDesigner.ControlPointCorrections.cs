/*
 * Finds and repairs mismatches between the designer's control points and the control paths that
 * own them, working over the occurrences held by _organizer. Each Correct method returns false
 * when it finds nothing. Otherwise it reports the finding through RedPillMod.FailByPET, acts on it
 * and returns true. Points come from GetAllOrganizerPoints, so pins and leading-part points are
 * never touched here.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Designer version of Flex<br />
    /// Edge is represented by <see cref="OccControlPath"/><br />
    /// Node is represented by <see cref="OccControlPointOwner"/><br />
    /// </summary>
    public abstract partial class FlexDesigner : FlexBaseDesigner
    {
        #region Correction function implementations

        public abstract new partial class FlexDesignerData : FlexBaseDesigner.FlexBaseDesignerData
        {
            /// <summary>
            /// Removes points that have no master path at all. Names are sorted so the report lists
            /// them in a stable order.
            /// </summary>
            private bool CorrectRemoveAloneCPs()
            {
                var aloneControlPoints = GetAllOrganizerPoints().Where(cp => cp.GetMasterPaths().IsEmpty()).OrderBy(cp => cp.Name).ToArray();
                if (aloneControlPoints.IsEmpty())
                    return false;
                RedPillMod.FailByPET("Removed Alone control points:\n{0}".FormatMe(aloneControlPoints.Select(cp => cp.Name).Aggregate(", ")));
                var indexers = _organizer.GetOrganizerOccurrences()
                                 .OfType<IControlPathIndexable>().Select(cp => cp.Indexer).ToArray();
                // Before disposal, checks that no control path's indexer still lists an orphaned
                // point's ID, since disposing it would leave that indexer referring to a gone
                // point.
                RedPillMod.Assert(aloneControlPoints.Where(cp => indexers.Any(i => i.ContainsPoint(cp.ID))).ToArray().IsEmpty(),
                    "dev.reviewer", "Removing point which is part of control path");
                aloneControlPoints.ForEach(cp => cp.Dispose());

                return true;
            }

            private bool CorrectRemoveNonUsedPoints()
            {
                // Pairs each point with every indexable master path whose own point list lacks the
                // point's ID, meaning a relation that the path itself does not back up.
                var alianPointsInfo = GetAllOrganizerPoints().SelectMany(
                    cp => cp.GetMasterPaths().OfType<IControlPathIndexable>().Where(
                        path => !path.HasControlPoint(cp.ID)).Select(
                        path => new Tuple<OccControlPoint, IControlPathIndexable>(cp, path))).ToArray();

                if (alianPointsInfo.IsEmpty())
                    return false;

                var grouppedInfo = alianPointsInfo.GroupBy(t => t.Item1).OrderBy(g => g.Key.Name).ToArray();
                RedPillMod.FailByPET("Removed NonUsed control points from paths:\n{0}".FormatMe(
                    grouppedInfo.Select(
                        g => "{0}: {1}".FormatMe(g.Key.Name, g.Select(s => ((BaseOccurrence)s.Item2).NameWithParent).Aggregate(", "))).Aggregate("\n")));

                foreach (var grp in grouppedInfo)
                {
                    // If all of the point's master paths are unbacked ones, nothing keeps it and
                    // it is disposed. A master path that lists the point, or is not indexable,
                    // keeps it alive. Example: master paths A and B, only A lacking the point, so
                    // only the A relation is removed below.
                    if (grp.Key.GetMasterPaths().All(mPath => grp.Select(t => t.Item2).Contains(mPath)))
                    {
                        grp.Key.Dispose();
                        continue;
                    }
                    grp.ForEach(t =>
                    {
                        _organizer.RemoveOccRelations((BaseOccurrence)t.Item2, t.Item1);
                    });
                }
                return true;
            }

            /// <summary>
            /// Organizer control points, excluding pins and leading-part points.
            /// </summary>
            private IEnumerable<OccControlPoint> GetAllOrganizerPoints()
            {
                return _organizer.GetOrganizerOccurrences()
                    .OfType<OccControlPoint>().WhereNotIsType(typeof(IOccPin)).WhereNotIsType(typeof(OccPointLeadingPart));
            }

            private bool CorrectCreateMissingPolycylinders()
            {
                // For each control path, collects the cylinder IDs from its indexer that have no
                // cached renderable, with the point instances each cylinder resolves to. IDs that
                // find no occurrence are dropped.
                var missingCylinders = _organizer.GetOrganizerOccurrences().OfType<OccControlPath>().SelectMany(cpath =>
                    cpath.Indexer.
                        GetCylinders().
                        Where(cylId => RenderableConfig.RenderableCache.Find(cylId) == null).
                        Select(cylId => new Tuple<IControlPathIndexable, string, OccControlPoint[]>
                            (cpath, cylId,
                                cpath.Indexer.GetPointsOfCyl(cylId, true)
                                    .Select(SelfControler<BaseOccurrence>.FindInstance).OfType<OccControlPoint>().WhereNotNull().ToArray())
                        )).ToArray();
                // A missing cylinder counts only if it resolves to more than one point.
                // Single-point entries are ignored.
                if (missingCylinders.Where(t => t.Item3.Length > 1).ToArray().IsEmpty())
                    return false;

                RedPillMod.FailByPET("Missing Polycylinder(s) found!\nTODO! correction");
                return true;
            }
        }
        #endregion
    }
}
