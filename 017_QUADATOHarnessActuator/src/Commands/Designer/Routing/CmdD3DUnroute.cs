/*
 * Unroutes the selected wires and conductors from every bundle and clip they pass through, as one
 * undoable command. Execute narrows the selection to paths that can be unrouted. If none remain,
 * it hands control to an OpD3DUnroute operator, whose WiresChosen event feeds the picked wires
 * into the same Doit step. Doit queues bundle removals in _mcmd and executes them before it builds
 * and executes the clip removals in _ClipsCMD. Undo and Redo replay the two batches in opposite
 * orders.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using static QUADATO.Harness.ProjectCore.Occurrences.Designer.RouteManager;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using QUADATO.Harness.Core.Interfaces;
using static QUADATO.Harness.ImportExport.Modeller;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Commands.Common;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
	public class CmdD3DUnroute : CmdD3DRouteBase
	{
		/// <summary>
		/// Batch of per-clip unroute commands. Doit fills and executes it after the bundle
		/// removals, and this command disposes it.
		/// </summary>
		protected CmdOccMultiCmdHandler _ClipsCMD;
		public CmdD3DUnroute(FlexBaseOrganizer org) : base(org)
		{
			msg_wires = LRS.Instance["Commands", "rt_choose_ent_to_unroute", "rt_choose_ent_to_unroute"];
			_ClipsCMD = new CmdOccMultiCmdHandler(Designer, false, true, false);
		}
		protected override CmdD3DBaseWithOp CloneCommand()
		{
			return new CmdD3DUnroute(Designer);
		}

		public override void Execute()
		{
			base.Execute();

			_occurrences = GetSelectedOccs<OccControlPath>();

			for (int k = 0; k < _occurrences.Count; k++)
			{
				// A shield conductor that has its own shield wire is unrouted through that wire
				// instead.
				if (_occurrences[k] is OccCablesShieldGraphCond shieldCond && shieldCond.ShieldWire != null)
				{
					_occurrences[k] = shieldCond.ShieldWire;
				}
			}

			// From a cable subpart graph, only the top entity is kept.
			_occurrences.RemoveAll(x => x is OccCablesSubpartGraph && !((OccCablesSubpartGraph)x).IsTopEntity());

			_occurrences.RemoveAll(x => !OpD3DUnroute.CanUnroute(x));

			// If nothing is left to unroute, the command switches to interactive picking: the
			// operator is attached with an empty starting list, and Doit runs later from
			// _op_WiresChosen.
			if (_occurrences.Count == 0)
			{
				RouteOperator.Attach();
				RouteOperator.SetInitialStep(0, _occurrences);
				return;
			}

			Doit();
		}

		protected override Base3DOper CreateOperator()
		{
			OpD3DUnroute routeOperator = new OpD3DUnroute(Designer);
			routeOperator.WiresChosen += new EventHandler(_op_WiresChosen);
			// The operator starts detached, and Execute attaches it only when the selection yields
			// nothing to unroute.
			routeOperator.Detach();

			return routeOperator;
		}

		public override void Dispose()
		{
			if (_ClipsCMD != null)
			{
				_ClipsCMD.Dispose();
				_ClipsCMD = null;
			}
			base.Dispose();
		}

		protected override void DestroyOperator()
		{
			if (RouteOperator != null)
			{
				// Delegates compare equal by target and method, so removing a new delegate
				// unsubscribes the handler added in CreateOperator.
				RouteOperator.WiresChosen -= new EventHandler(_op_WiresChosen);
			}
			base.DestroyOperator();
		}

		void _op_WiresChosen(object sender, EventArgs e)
		{
			// The operator is unsubscribed and disposed before its _wires are read. The chosen
			// wires are appended to whatever _occurrences already holds, which may be the empty
			// list left by Execute.
			RouteOperator.WiresChosen -= new EventHandler(_op_WiresChosen);
			RouteOperator.Dispose();
			if (_occurrences == null)
			{
				_occurrences = new System.Collections.Generic.List<BaseOccurrence>();
			}

			foreach (BaseOccurrence wire in RouteOperator._wires)
			{
				_occurrences.Add(wire);
			}
			Doit();
		}

		public override void Undo()
		{
			BaseUndo();
			Begin();
			// Clips are undone before bundle removals, the reverse of Doit, while Redo follows
			// Doit's order. Both refresh the bundles for rendering afterwards.
			_ClipsCMD.Undo();
			_mcmd.Undo();

			UpdateBundles();

			End(true, false);
			RenderControl();
		}

		public override void Redo()
		{
			BaseRedo();
			Begin();
			_mcmd.Redo();
			_ClipsCMD.Redo();

			UpdateBundles();

			End(true, false);
			RenderControl();
		}

		/// <summary>
		/// Collects the bundle channels that RouteManager.FindRoute reports on the route between
		/// two control points, searched within the given bundles.
		/// </summary>
		List<IOccBundle> GetBetween(OccOrientedControlPoint cpstart, OccOrientedControlPoint cpend, List<IOccBundle> bndls)
		{
			List<IOccBundle> ret = new List<IOccBundle>();
			foreach (RouteChannel item in RouteManager.FindRoute(cpstart, cpend, bndls))
			{
				ret.Add(item.Channel);
			}

			return ret;
		}
		/// <summary>
		/// Produces one bundle group per consecutive control point pair of the path: with points A,
		/// B, C the result holds the bundles between A and B, then those between B and C. A pair
		/// where either ID does not resolve to an OccOrientedControlPoint adds no group, and a
		/// forked cable is measured along its top cable entity.
		/// </summary>
		public List<List<IOccBundle>> SplitBundles(IEnumerable<IOccBundle> benum, OccControlPath path)
		{
			List<List<IOccBundle>> ret = new List<List<IOccBundle>>();

			List<IOccBundle> bundle_lst = new List<IOccBundle>(benum);

			if (path is OccCableForked)
			{
				path = ((OccCableForked)path).GetTopCableEntity() as OccControlPath;
			}

			List<string> cps_id = path.GetAllControlPoints();
			for (int i = 0; i < cps_id.Count - 1; i++)
			{
				OccOrientedControlPoint p1 = SelfControler<BaseOccurrence>.FindInstance(cps_id[i]) as OccOrientedControlPoint;
				if (p1 != null)
				{
					OccOrientedControlPoint p2 = SelfControler<BaseOccurrence>.FindInstance(cps_id[i + 1]) as OccOrientedControlPoint;
					if (p2 != null)
					{
						ret.Add(GetBetween(p1, p2, bundle_lst));
					}
				}
			}
			return ret;
		}
		void Doit()
		{
			Begin();

			//Go through the used loops and remove from them the conductor line
			foreach (OccControlPath item in _occurrences)
			{
				// Bundle membership is read from the routing relation path, not from the selected
				// occurrence itself.
				OccControlPath item_rel = item.GetForRouting_RelationPath<OccControlPath>();
				if (item_rel.IsBundledAnywhere)
				{
					var loops = item.GetLoops(); //get the loops set on the path (could be 1 or 2 loops)

					// Cable subparts are kept out of the removal, and so are bundles that act as
					// the virtual leading path of one of this path's loops, so the wire stays in
					// its loops.
					IEnumerable<IOccBundle> bundle_enum = item_rel
						.GetParentIBundles<IOccBundle>()
						.Where(bo =>
							!(bo is IOccCablesSubpart)
							&& !loops.Any(l => l.GetVirtualLeadingPath() == bo)
							);

					List<List<IOccBundle>> lst = SplitBundles(bundle_enum, item_rel);
					foreach (List<IOccBundle> ipth in lst)
					{
						// Empty groups are skipped, so no removal command is made for a segment
						// without bundles.
						if (ipth.Any())
						{
							_mcmd.AddCommand(new CmdD3DRemoveFromBundlePreservePathFullDynamic(Designer, item_rel, ipth),
								true);
						}
					}

					AddBundlesToUsed(bundle_enum);
				}
			}

			//otherwise the AddCommand istructions bellow will fail to Attach
			_mcmd.Execute();

			//collect the clip unroute commands
			_ClipsCMD.AddCommands(
				_occurrences.OfType<OccControlPath>()
				.Select(cp => cp.GetForRouting_CylinderHolder<OccControlPath>())
				.SelectMany(pcyl => HasClipInside(pcyl).Select(clipOcc => new CmdD3DUnrouteFromClipDynamic(Designer, clipOcc, pcyl)))
			);

			//all unrouting cut offs of clips are executed
			_ClipsCMD.Execute();

			// End is called only after both batches have run, so all removals fall inside the one
			// Begin/End bracket.
			End(false, true);

			//we want to be the organizer in control of what is selected!
			Designer.SelectSet.Add(_occurrences);

			//wires have been defragmented - update the bundles then for rendering
			UpdateBundles();
			Designer.CurrentView.Render();

			//now finish
			Finish();
		}

		/// <summary>
		/// Returns the control points slaved to the path that are clip leading parts. Doit makes
		/// one CmdD3DUnrouteFromClipDynamic for each.
		/// </summary>
		List<OccPointLeadingPart> HasClipInside(OccControlPath p)
		{
			List<OccPointLeadingPart> ret = new List<OccPointLeadingPart>();

			foreach (OccControlPoint occ in Designer.GetSlavedOccsIs<OccControlPoint>(p))
			{
				if (occ is OccPointLeadingPart)
				{
					ret.Add(occ as OccPointLeadingPart);
				}
			}

			return ret;
		}

		IEnumerable<CmdD3DUnrouteFromClipDynamic> CreateClipUnrouteCommands(OccControlPath pcyl)
		{
			IEnumerable<OccPointLeadingPart> pts = HasClipInside(pcyl);

			return pts.Select(clipOcc => new CmdD3DUnrouteFromClipDynamic(Designer, clipOcc, pcyl));
		}
	}
}
