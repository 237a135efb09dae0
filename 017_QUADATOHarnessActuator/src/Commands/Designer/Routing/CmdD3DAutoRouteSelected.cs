/*
 * Routes the wires the user has selected or, when none of them qualify, lets the user pick wires
 * through an OpD3DRouteAuto operator. Execute filters the selection with
 * RouteOperator.FilterWires. A non-empty result goes straight to DoIt; otherwise the operator is
 * attached, and its events drive what follows. SelectionChanged updates the Finish action and the
 * wire-count label, and WiresChosen or the Finish action then starts routing. DoIt collects one
 * route command per unbundled wire into _mcmd, runs them together, updates bundles, reselects the
 * routed occurrences and finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
   public class CmdD3DAutoRouteSelected : CmdD3DRouteBase
   {
      #region Fields

      private QUADATO.Harness.Common.Actions.Action acWires;
      /// <summary>
      /// Format text with a single {0} slot, filled with the wire count when the label is created
      /// and whenever the selection changes.
      /// </summary>
      private string lrs = Singleton<LRS>.Instance["Commands", "acNumofWires", "Routing {0} wire(s)"];
      #endregion
      #region Constructor

      public CmdD3DAutoRouteSelected(FlexBaseOrganizer org) : base(org)
      {
      }

      #endregion

      protected override bool AllowRouteToTwists => false;

      protected override void SetUpActions()
      {
         base.SetUpActions();

         // The label starts with a count of 0 and is rewritten by SelectSet_SelectionChanged.
         acWires = new QUADATO.Harness.Common.Actions.Action("acWires", lrs.FormatMe(0), _actionListProvider) {LRSable = false};
      }

      private void Prepare()
      {
         _occurrences = GetSelectedOccs<OccControlPath>();
         // Keeps only the occurrences the route operator accepts as wires.
         _occurrences.RemoveAll(oc => !RouteOperator.FilterWires(oc));
      }

      public override void Execute()
      {
         base.Execute();

         Prepare();

         // When nothing routable is selected, the operator starts at step 0 and the command waits
         // for its events instead of routing.
         if (_occurrences.Count == 0)
         {
            RouteOperator.Attach();
            RouteOperator.SetInitialStep(0, _occurrences);
            return;
         }

         DoIt();
      }

      protected override Base3DOper CreateOperator()
      {
         OpD3DRouteAuto oper = new OpD3DRouteAuto(Designer);
         oper.WiresChosen += _op_WiresChosen;
         oper.SelectionChanged += SelectSet_SelectionChanged;

         oper.StageFinished += _op_StageFinished;

         // The operator is created detached, and Execute attaches it only when the selection gave
         // no usable wires.
         oper.Detach();
         return oper;
      }

      protected override void DestroyOperator()
      {
         // WiresChosen is unsubscribed before the base destroys the operator, so a later event
         // from it cannot start DoIt again.
         if (_oper.ObjectIs<OpD3DRouteAuto>()) ((OpD3DRouteAuto) _oper).WiresChosen -= _op_WiresChosen;

         base.DestroyOperator();
      }

      private void SelectSet_SelectionChanged(object sender, EventArgs e)
      {
         // Finish is enabled only while at least one occurrence is selected; for example, 3
         // selected gives "Routing 3 wire(s)" with the fallback text.
         actFinish.Enabled = Designer.SelectSet.Count > 0;
         acWires.Text = lrs.FormatMe(Designer.SelectSet.Count);
      }

      public override void Break()
      {
         if(RouteOperator != null)
            RouteOperator.SelectionChanged -= SelectSet_SelectionChanged;

         base.Break();
      }

      private void _op_WiresChosen(object sender, EventArgs e)
      {
         // Converts each chosen wire to its routing relation path. The operator is destroyed
         // before routing.
         _occurrences = GetOperator<OpD3DRouteAuto>()._wires
                        .Select(w=> (BaseOccurrence)OccControlPath.GetForRouting_RelationPath(w)).ToList();

         DestroyOperator();

         DoIt();
      }

      protected override List<ActionControlBase> CreateExposedActionList()
      {
         // Set before the base call that builds the action list.
         _ShowFinish = true;
         var lst = base.CreateExposedActionList();
         lst.Add(new ActionControlLabel(acWires, null, "acWires"));

         return lst;
      }

      private void DoIt()
      {
         // Detaches the handler from the designer's selection set first, so that the Clear below
         // does not run it.
         Designer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
         Designer.SelectSet.Clear();

         var entr = GetEntryPoints();
         if (entr.Count < 2)
         {
            // Fewer than two entry points cancels the command through Break, with nothing routed.
            Break();
            return;
         }

         Begin();

         foreach (var wire in _occurrences.OfType<OccControlPath>())
         {
            // Bundled wires are skipped here, because Prepare and _op_WiresChosen do not check
            // bundling.
            if (wire.IsBundledAnywhere) continue;
            var cmd = PrepareRouteCommand(wire, entr);
            // Commands are only collected in the loop; _mcmd.Execute then runs them all in one
            // call.
            _mcmd.AddCommand(cmd, true);
         }

         _mcmd.Execute();

         UpdateBundles();
         End();

         // Reselects every occurrence in _occurrences after End, including any bundled wires that
         // were skipped.
         SelectOccurrences(_occurrences);
         Finish();
      }

      protected override void actFinish_Execute(object sender, EventArgs e)
      {
         // The Finish action re-reads the current selection instead of reusing the earlier list.
         Prepare();
         DoIt();
      }

      protected override CmdD3DBaseWithOp CloneCommand() => new CmdD3DAutoRouteSelected(Designer);
   }
}
