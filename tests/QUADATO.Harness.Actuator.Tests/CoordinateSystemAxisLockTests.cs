using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>The axis lock buttons and Ctrl+X/Y/Z keys of a coordinate system being placed (the actions its commands expose).</summary>
    public class CoordinateSystemAxisLockTests
    {
        [Fact]
        public void LockingXThenCyclingItWithCtrlXKeepsOneAxisLocked()
        {
            var cs = new CmdActionCSHelper();
            var actions = cs.SetUpActions().ToList();
            // Z is locked at start; the user locks X, then unlocks it again with Ctrl+X.
            actions.Single(a => a.Name == "LockX").DoExecute();
            Assert.True(cs.KeyHandler(new FKeyEventArg(Keys.X | Keys.Control)));
            Assert.Equal(1, new[] { cs.LockedX, cs.LockedY, cs.LockedZ }.Count(l => l));
            Assert.False(cs.LockedX);
            Assert.Equal(Matrix4.Identity, cs.GetTransform());
        }
    }
}
