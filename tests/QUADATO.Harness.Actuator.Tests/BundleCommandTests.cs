using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>A bundle of a designer placed through three points, split at the middle one and merged again, through the command invoker.</summary>
    [Collection("FlexProject")]
    public class BundleCommandTests
    {
        [Fact]
        public void BundleLengthFollowsItsPathAndTheSplitAndMergeAreUndone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                var points = new List<SnappedPositionData>
                {
                    new SnappedPositionData(new Point3(0f, 0f, 0f)),
                    new SnappedPositionData(new Point3(0.1f, 0f, 0f)),
                    new SnappedPositionData(new Point3(0.1f, 0.1f, 0f)),
                };
                var place = new CmdD3DPlaceBundleDynamic(h.Designer, CmdRunEnv.Designer, points);
                invoker.ExecuteCommand(place);
                var bundle = Assert.IsType<OccBundle>(place.CreatedOccurrenceSorted.Occurrence);
                // 2 x 100 mm along the path, before add-ons: a bundle that routes nothing has no minimum bend
                // radius (OccBundle.MinBendCoeficient), so its corner is not rounded.
                var length = bundle.ComputePartialLength();
                Assert.Equal(0.2f, length, 4);

                var middle = h.Designer.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(bundle).ElementAt(1);
                invoker.ExecuteCommand(new CmdD3DSplitBundleDynamic(h.Designer, middle, bundle));
                var halves = h.Designer.GetOrganizerOccurrences().OfType<OccBundle>().ToList();
                Assert.Equal(2, halves.Count);
                // Each half keeps only its own points: its end and the shared split point.
                Assert.All(halves, half => Assert.Equal(2, h.Designer.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(half).Count()));

                // The halves merged again at their shared point: one new bundle along the whole path.
                var shared = h.Designer.GetSlavedOccsIs<OccSharedPoint, OccSharedPoint>(halves[0]).Single();
                invoker.ExecuteCommand(new CmdD3DMergeBundlesDynamic(h.Designer, shared));
                var merged = Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<OccBundle>());
                Assert.DoesNotContain(merged, halves.Append(bundle));
                Assert.Equal(length, merged.ComputePartialLength(), 3);

                invoker.Undo();
                Assert.Equal(2, h.Designer.GetOrganizerOccurrences().OfType<OccBundle>().Intersect(halves).Count());
                invoker.Redo();
                Assert.Same(merged, Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<OccBundle>()));
                invoker.Undo();
                invoker.Undo();
                Assert.Same(bundle, Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<OccBundle>()));
            }
        }
    }
}
