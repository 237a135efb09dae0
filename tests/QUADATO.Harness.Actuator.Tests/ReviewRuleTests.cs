/*
 * Checks that a pattern command with a count of one on every axis leaves a connector's translation
 * and rotation as they were. X2 is first moved and then rotated through the invoker, so the
 * pattern starts from a placement that is not zero.
 */
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Rules behind the designer's jobs that a review of replaced first-commit lines turned up.</summary>
    [Collection("FlexProject")]
    public class ReviewRuleTests
    {
        [Fact]
        public void PatternMeasuresThePartUnturnedAndLeavesItWhereItWas()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                invoker.ExecuteCommand(new CmdD3DTransform(h.Designer, h.X2, new Vector3(0.2f, 0f, 0f)));
                invoker.ExecuteCommand(new CmdD3DTransform(h.Designer, h.X2, new Vector3(0f, 0f, 0.5f), TransformTypeDesigner.Rotation));

                invoker.ExecuteCommand(new CmdD3DPatternDynamic(h.Designer, CmdRunEnv.Workspace, h.X2, new PatternSettingsOcc { CountX = 1, CountY = 1, CountZ = 1 }));

                // The vectors must be exactly equal, so any change the pattern leaves on X2's
                // placement fails the test.
                Assert.Equal(new Vector3(0.2f, 0f, 0f), h.X2.Translation);
                Assert.Equal(new Vector3(0f, 0f, 0.5f), h.X2.Rotation);
            }
        }
    }
}
