/*
 * Saves a nailboard dimension whose text the user changed, reopens the project from disk and reads
 * the nailboard again to check the text it shows. The drawing is written and the project locked
 * and saved before the in-memory project is dropped, so the reopen reads what was stored.
 */
using System.IO;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>
    /// A nailboard dimension with the user's text, saved with the project and read back: the text shows the display
    /// configuration's brackets once (the stored renderable keeps the user's text, not the shown one).
    /// </summary>
    [Collection("FlexProject")]
    public class NailboardDimensionReadBackTests
    {
        [Fact]
        public void SavedDimensionIsReadBackWithItsTextDecoratedOnce()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var nailboard = NailboardCommandTests.OpenNailboard(h);
                // The dimension runs from the origin to (0.03, 0.04), a length of 0.05, with its
                // text placed at (0.01, 0.06).
                var cmd = new CmdN2DInsertDimensionDynamic(nailboard, Point3.Zero, new Point3(0.03f, 0.04f, 0f), new Point3(0.01f, 0.06f, 0f));
                new CommandInvoker().ExecuteCommand(cmd);
                cmd.CreatedDimension.TextUI = "approx. 50";
                Assert.True(nailboard.Write());
                Assert.Null(h.Project.Lock());
                h.Project.SaveProject();
                // The current project and both SelfControler tables are cleared before
                // OpenProject, as in the pack test.
                FlexProject.CurrentProject = null;
                SelfControler<FlexProject>.ClearAllHashes();
                SelfControler<BaseOccurrence>.ClearAllHashes();

                var project = FlexProject.OpenProject(Path.Combine(h.Dir, "PH." + FlexProject.EXTENSION));
                var reread = (FlexNailboard)project.GetNailboards().Single(n => n.ID == nailboard.ID);
                // A view is set before Read, the same order OpenNailboard keeps.
                reread.CurrentView = new GraphicsControl_NI();
                Assert.True(reread.Read(DataReaderRequest.Full));
                Assert.Equal("[approx. 50]", reread.GetOrganizerOccurrences().OfType<OccNDimension>().Single().TextUI_RO);
            }
        }
    }
}
