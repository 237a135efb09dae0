using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Several dependent commands run as one undoable step (CmdMultiCmdHandler) through the command invoker.</summary>
    [Collection("FlexProject")]
    public class MultiCommandUndoTests
    {
        [Fact]
        public void TwoMovesOfOnePartInOneStepAreUndoneBackToWhereItWas()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                // As a property editor builds its step (ConstraintOffset.PrepareCommand): moves (to a new translation) in one handler.
                var multi = new CmdMultiCmdHandler(h.Designer.CurrentView);
                multi.AddCommand(new CmdD3DTransform(h.Designer, h.X2, new Vector3(0f, 0.1f, 0f)));
                multi.AddCommand(new CmdD3DTransform(h.Designer, h.X2, new Vector3(0.1f, 0.1f, 0f)));
                invoker.ExecuteCommand(multi);
                Assert.Equal(new Vector3(0.1f, 0.1f, 0f), h.X2.Translation);

                invoker.Undo();
                Assert.Equal(new Vector3(0f, 0f, 0f), h.X2.Translation);
            }
        }
    }
}
