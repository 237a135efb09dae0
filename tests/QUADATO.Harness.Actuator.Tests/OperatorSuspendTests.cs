using System;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Graphics.Operators;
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
    }
}
