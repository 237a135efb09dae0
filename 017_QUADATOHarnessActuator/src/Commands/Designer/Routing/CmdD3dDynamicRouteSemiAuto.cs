/*
 * Drives the semi-automatic routing command from code, with both end points supplied up front
 * instead of picked. Execute runs the base setup and then feeds the points into the organizer's
 * selection set. TestRoute takes the best route between the same two points and checks it with the
 * inherited route test.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Reports;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3dDynamicRouteSemiAuto : CmdD3dRouteSemiAuto
    {
        OccOrientedControlPoint _startPoint;
        OccOrientedControlPoint _endPoint;
        public CmdD3dDynamicRouteSemiAuto(FlexBaseOrganizer organizer, OccOrientedControlPoint p1, OccOrientedControlPoint p2)
            :base(organizer)
        {
            _startPoint = p1; _endPoint = p2;
        }

        public override void Execute()
        {
            base.Execute();
            _organizer.SelectSet.Add(_startPoint);
            // Clearing between the two adds makes the start and end points arrive as separate
            // selection changes, leaving only the end point selected.
            _organizer.SelectSet.Clear();
            _organizer.SelectSet.Add(_endPoint);
        }

        public bool TestRoute()
        {
            // The inherited check reads _occurrences, which the base Execute assigns, so Execute
            // has to run first.
            var route = InnerGetBestRoute1(_startPoint, _endPoint);
            return TestRoute(route);
        }
    }
}
