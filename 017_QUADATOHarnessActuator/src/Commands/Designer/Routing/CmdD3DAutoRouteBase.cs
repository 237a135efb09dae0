/*
 * Routes a batch of control paths as one grouped operation, with derived classes choosing which
 * paths are candidates. Execute clears the selection, routes, then calls Finish. Candidates are
 * narrowed to paths that are not bundled anywhere and belong to the current configuration, and
 * also to visible paths when the designer's AutoRouteOnlyVisible setting is on. Routing starts
 * only when GetEntryPoints returns at least two entries. Each path's route command is then added
 * to _mcmd and run at once, between Begin and End, and bundles are updated at the end.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
   public abstract class CmdD3DAutoRouteBase : CmdD3DRouteBase
   {
      protected CmdD3DAutoRouteBase(FlexBaseOrganizer org) : base(org)
      {
      }

      /// <summary>
      /// Automatic routing never offers twists as route targets.
      /// </summary>
      protected override bool AllowRouteToTwists => false;

      protected abstract IEnumerable<OccControlPath> GetPathsForRouting();

      public override void Execute()
      {
         base.Execute();

         Designer.SelectSet.Clear();
         RouteIt();

         Finish();
      }

      /// <summary>
      /// Returns no clone and no operator, because Execute does all the work itself without user
      /// interaction.
      /// </summary>
      protected override CmdD3DBaseWithOp CloneCommand() => null;

      protected override Base3DOper CreateOperator() => null;

      void RouteIt()
      {
         bool routeVisibleOnly = Designer.Settings.AutoRouteOnlyVisible;
         // The filtered list is stored in the inherited _occurrences field as BaseOccurrence and
         // is narrowed back with OfType in the loop below.
         _occurrences = GetPathsForRouting()
                        .Where(w => !w.IsBundledAnywhere && Designer.IsPartOfConfiguration(w))
                        .Where(w => !routeVisibleOnly || w.Visible)
                        .Cast<BaseOccurrence>()
                        .ToList();

         var entryPoints = GetEntryPoints();
         // With zero or one entry point, nothing is routed and Begin is never called, but Execute
         // still reaches Finish.
         if (entryPoints.Count < 2)
            return;

         Begin();
         foreach (var pt in _occurrences.OfType<OccControlPath>())
         {
            var cmd = PrepareRouteCommand(pt, entryPoints);
            // A path with no route command is skipped, and the rest of the batch carries on.
            if (cmd == null)
               continue;

            // Each command is registered with _mcmd and run right away, so later paths are routed
            // after earlier ones have been applied.
            _mcmd.AddCommand(cmd, true);
            cmd.Execute();
         }

         UpdateBundles();
         End(true);
      }
   }
}
