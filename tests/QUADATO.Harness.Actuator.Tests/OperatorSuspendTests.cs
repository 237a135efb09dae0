using System;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>
    /// A designer operator's saved select and highlight filters when its command is suspended and woken again
    /// (CmdD3DBaseWithOp.Suspend detaches the operator, Awake attaches it) while another command's operator is
    /// running under it.
    /// </summary>
    [Collection("FlexProject")]
    public class OperatorSuspendTests
    {
        [Fact]
        public void SuspendedAndWokenOperatorLeavesTheRunningOperatorsFiltersWhenItEnds()
        {
            using (var h = new DesignedHarness())
            {
                // The running command's operator picks connectors.
                var outer = new OpD3DSelectEntity(h.Designer, new[] { typeof(OccConnector) });
                outer.Attach();

                // A wire picking command starts, is suspended and woken, then ends.
                var inner = new OpD3DSelectEntity(h.Designer, new[] { typeof(OccWire) });
                inner.Attach();
                inner.Detach();
                inner.Attach();
                inner.Detach();
                inner.Dispose();

                Assert.Equal(new[] { typeof(OccConnector) }, h.Designer.SelectSet.FilterTypeList);
                Assert.Equal(new[] { typeof(OccConnector) }, h.Designer.HighlightSet.FilterTypeList);
                outer.Detach();
                outer.Dispose();
            }
        }

        [Fact]
        public void SuspendedCoordinateSystemPickLeavesTheViewsHighlightFilter()
        {
            using (var h = new DesignedHarness())
            {
                var view = h.Designer.CurrentView;
                var filter = view.HighLightSet.FilterType;
                // The align command's coordinate system pick: the pointer moves over the view, then
                // the command is suspended, woken and ended.
                var op = new OpInputPositionCoordinateSystem(null, h.Designer, true, false);
                op.Attach();
                op.On_MouseMove(null, new FMouseEventArgs(new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0), view));
                op.Detach();

                Assert.Equal(filter, view.HighLightSet.FilterType);
                op.Attach();
                op.Detach();
                op.Dispose();
                Assert.Equal(filter, view.HighLightSet.FilterType);
            }
        }

        [Fact]
        public void EnterBeforeTheMouseMovesOverThePlacingViewConfirmsNothing()
        {
            using (var h = new DesignedHarness())
            {
                var view = (Control)h.Designer.CurrentView;
                var op = new OpInputPositionMetaGeometry(null, h.Designer, new Box(Point3.Zero, new Point3(0.01f, 0.01f, 0.01f)), false, new GripPointInfo[0], null);
                var confirmed = 0;
                op.ValueConfirmed += (o, input) => confirmed++;
                op.Attach();
                // The user presses Enter in the view before moving the mouse over it.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new KeyEventArgs(Keys.Return) });

                Assert.Equal(0, confirmed);
                op.Detach();
                op.Dispose();
            }
        }
    }
}
