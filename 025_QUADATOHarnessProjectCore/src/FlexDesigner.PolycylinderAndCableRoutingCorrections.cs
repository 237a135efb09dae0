/*
 * Detects and repairs inconsistent routing data among the organizer's occurrences. One pass
 * deletes control-path polycylinders that resolve to fewer than two control points and reports
 * them grouped by path. The other collects top cables of forked cables whose subpart graphs pass
 * through a splice or end on points not shared with parent channels, then deletes them.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore
{
    public abstract partial class FlexDesigner : FlexBaseDesigner
    {
    #region Nested class - FlexDesignerData
        public abstract partial class FlexDesignerData : FlexBaseDesigner.FlexBaseDesignerData
        {
            private bool CorrectRemoveShortPolycylinders()
            {
                // Cylinder IDs missing from the renderable cache or of another type are skipped; a
                // cylinder resolving to one control point or none is queued.
                var removes = _organizer.GetOrganizerOccurrences()
                    .OfType<OccControlPath>()
                    .SelectMany(cpath => cpath.Indexer.GetCylinders()
                        .Select(cylId => RenderableConfig.RenderableCache.Find(cylId) as R3DPolycylinderBendChecking)
                        .WhereNotNull()
                        .Select(cyl => new { cpath, cyl, points = cpath.Indexer.GetPointsOfCyl(cyl.ID, true)
                            .Select(id => id.FindInstance()).OfType<OccControlPoint>().WhereNotNull().ToArray() }))
                    .Where(t => t.points.Length < 2)
                    .ToArray();

                if (removes.IsEmpty())
                    return false;

                "Fixed suspiciously short cylinders:\n{0}".FormatMe(removes.GroupBy(t => t.cpath).Select(
                    g => "{0}: {1}".FormatMe(g.Key.NameWithParent, g.Select(s => s.cyl.ID).Aggregate(", "))).Aggregate("\n")).FailByPET();

                // Removal walks the materialized array, so changing paths cannot disturb the query
                // above.
                removes.ForEach(t => t.cpath.RemovePolycylinder(t.cyl));
                removes.ForEach(t => t.cyl.Dispose());
                return true;
            }

            /// <summary>
            /// Distinct keeps a cable caught by both checks from being deleted twice, and name
            /// order keeps the message listing stable.
            /// </summary>
            private bool CorrectRoutedCables(bool silent)
            {
                var removes = GetIncorrectlyRoutedCablesThroughSplice().Concat(GetIncorrectlyRoutedCablesThroughSharedPoints())
                    .Distinct().OrderBy(c => c.Name).ToArray();

                return DeleteWithMessage(removes, LRS.Instance["Studio", "RemovedCables", "Corrupted cables were found and removed:\n{0}"], silent);
            }

            /// <summary>
            /// Lazily yields the top cable of each forked cable whose subpart graph has a splice
            /// among its points.
            /// </summary>
            private IEnumerable<OccControlPath> GetIncorrectlyRoutedCablesThroughSplice()
            {
                return _organizer.GetOrganizerOccurrences().OfType<OccCableForked>().Select(c => c.GetTopCableEntity())
                    .OfType<OccCablesSubpartGraph>().Where(sl => sl.Indexer.GetAllPoints().Select(id => id.FindInstance())
                        .OfType<OccSplice>().Any()).Select(sl => sl.GetTopCable())
                    .OfType<OccControlPath>();
            }

            /// <summary>
            /// Flags a graph when any end point besides its own real end points is not a real end
            /// point of its top cable's parent channels.
            /// </summary>
            private IEnumerable<OccControlPath> GetIncorrectlyRoutedCablesThroughSharedPoints()
            {
                return _organizer.GetOrganizerOccurrences().OfType<OccCableForked>().Select(c => c.GetTopCableEntity())
                    .OfType<OccCablesSubpartGraph>().Where(top =>
                    {
                        // Built once per graph as a hash set, so each membership test below is a
                        // lookup.
                        var maindps = ((OccControlPath)top.GetTopCable()).GetParentChannels().SelectMany(b => b.GetRealEndPoints()).OfType<OccControlPoint>().ToHashSet();
                        return !(top.Indexer.GetAllEndPoints().Select(id => id.FindInstance()).OfType<OccControlPoint>()
                            .Except(top.GetRealEndPoints()).All(maindps.Contains));
                    }).Select(sl => sl.GetTopCable())
                    .OfType<OccControlPath>();
            }
        }
    #endregion
    }
}
