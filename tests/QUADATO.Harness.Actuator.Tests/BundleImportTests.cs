/*
 * Runs CmdD3DImportBundles through the command invoker on sheets held in memory, then reads the
 * designer's organizer occurrences to see what was created. Each point row holds a name and three
 * numbers. Each bundle row holds a name, a second value, then point names. One test checks that a
 * point name repeated in the point sheet yields one point. The other checks that a bundle row
 * holding nothing but its name is dropped while the valid rows are still imported.
 */
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>The bundle import (a sheet of points and a sheet of bundles) run through the command invoker.</summary>
    [Collection("FlexProject")]
    public class BundleImportTests
    {
        /// <summary>
        /// Settings must be set and the data handed over before the invoker runs the command. The
        /// command is returned to the caller, but the tests read the outcome from the designer.
        /// </summary>
        private static CmdD3DImportBundles Import(DesignedHarness h, string[][] points, string[][] bundles)
        {
            var import = new CmdD3DImportBundles(h.Designer);
            import.SetUpImportSettings(new ImportEntSettingsBndl());
            import.SetDataToProcess(points, bundles);
            new CommandInvoker().ExecuteCommand(import);
            return import;
        }

        [Fact]
        public void PointNamedTwiceInThePointSheetIsCreatedOnce()
        {
            using (var h = new DesignedHarness())
            {
                // P1 appears twice with different first numbers, and exactly one P1 must result.
                // B1 runs from P1 to P2.
                Import(h, new[] { new[] { "P1", "0", "0", "0" }, new[] { "P1", "50", "0", "0" }, new[] { "P2", "100", "0", "0" } },
                    new[] { new[] { "B1", "red", "P1", "P2" } });

                Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<OccControlPoint>(), p => p.Name == "P1");
                Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<OccBundle>(), b => b.Name == "B1");
            }
        }

        [Fact]
        public void BundleRowWithoutPointsIsRejectedAndTheOthersAreImported()
        {
            using (var h = new DesignedHarness())
            {
                // B2 has only a name and no points, so only B1 may be created.
                Import(h, new[] { new[] { "P1", "0", "0", "0" }, new[] { "P2", "100", "0", "0" } },
                    new[] { new[] { "B1", "red", "P1", "P2" }, new[] { "B2" } });

                Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<OccBundle>(), b => b.Name == "B1");
                Assert.DoesNotContain(h.Designer.GetOrganizerOccurrences().OfType<OccBundle>(), b => b.Name == "B2");
            }
        }
    }
}
