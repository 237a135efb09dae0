/*
 * Routes a given set of bundles through the manual routing command without user picks. The base
 * Execute runs first, then each bundle given to the constructor goes to Route in the order the
 * sequence yields it. The command then ends, disposes its route operator and finishes.
 */
using QUADATO.Harness.Core.Commands;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Core.Common;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DDynamicRouteManual : CmdD3dRouteManual
    {
        #region Member fields

        /// <summary>
        /// Enumerated once, in Execute; it is stored as given, so a lazy sequence is evaluated at
        /// that point.
        /// </summary>
        private IEnumerable<IOccBundle> _bundles;
        #endregion
        public CmdD3DDynamicRouteManual(FlexBaseOrganizer org, IEnumerable<IOccBundle> bundles)
            : base(org)
        {
            _bundles = bundles;
        }

        public override void Execute()
        {
            base.Execute();
            foreach (IOccBundle b in _bundles)
            {
                Route(b);
            }
            // End runs before the operator is disposed, and Finish comes last, after all bundles
            // are routed.
            End(true, true);
            RouteOperator.Dispose();
            Finish();
        }
    }
}
