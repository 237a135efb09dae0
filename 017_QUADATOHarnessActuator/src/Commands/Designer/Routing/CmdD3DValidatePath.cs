/*
 * Reconnects a path across a removed control point by spanning a new polycylinder between the
 * points that replaced it in two bundles. Execute needs at least two bundles. It stops without
 * change if the path, or either of the first two bundles, is scheduled for deletion. Otherwise it
 * resolves the two endpoint IDs from the session's reconnect messages and builds the cylinder
 * through Redo. The first Redo creates the polycylinder, later ones re-add the same renderable and
 * its relations, and Undo removes it.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness;
using QUADATO.Harness.Common;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using static QUADATO.Harness.ProjectCore.Occurrences.Designer.RouteManager;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using static QUADATO.Harness.ImportExport.Modeller;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
	public class CmdD3DValidatePath : BasePointCommand
	{
		protected FlexDesigner _workspace;
		protected OccControlPath _pathOcc;
		protected R3DPolycylinderBendChecking _pathRnd;
		protected string _cp1ID, _cp2ID;

		protected List<IOccBundle> _bundles;

		protected string _remPtID;
		public CmdD3DValidatePath(FlexDesigner workspace, OccControlPath path, IEnumerable<IOccBundle> bundles, string removedPtID)
		{
			_workspace = workspace;

			_pathOcc = path;
			// The bundles are copied. A null argument gives an empty list, which makes Execute
			// stop at its count check.
			_bundles = bundles != null ? new List<IOccBundle>(bundles) : new List<IOccBundle>();
			_remPtID = removedPtID;
		}

		public override void Execute()
		{
			base.Execute();

			if (_bundles.Count < 2)
			{
				Break();
				return;
			}

			IOccBundle b1 = _bundles[0];
			IOccBundle b2 = _bundles[1];
			if (_pathOcc == null
				|| CmdSessionManager.Instance.ActiveSession.IsOccScheduledForDelete(_pathOcc.ID)
				|| CmdSessionManager.Instance.ActiveSession.IsOccScheduledForDelete(((BaseOccurrence)b1).ID)
				|| CmdSessionManager.Instance.ActiveSession.IsOccScheduledForDelete(((BaseOccurrence)b2).ID))
			{
				Break();
				return;
			}

			IEnumerable<OccControlPoint> path_cps = _workspace.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(_pathOcc);

			// Each endpoint is the removed point, followed through the reconnect messages of its
			// own bundle.
			_cp1ID = GetIDFromMessage(((BaseOccurrence)b1).ID, _remPtID);
			_cp2ID = GetIDFromMessage(((BaseOccurrence)b2).ID, _remPtID);

			Redo();

			Finish();
		}

		public override void Undo()
		{
			base.Undo();

			_pathOcc.RemovePolycylinder(_pathRnd);
		}

		public override void Redo()
		{
			base.Redo();

			OccControlPoint cpRem1 = SelfControler<BaseOccurrence>.FindInstance(_cp1ID) as OccControlPoint;
			OccControlPoint cpRem2 = SelfControler<BaseOccurrence>.FindInstance(_cp2ID) as OccControlPoint;
			if (_pathRnd == null)
			{
				_pathRnd = _pathOcc.CreatePolycylinder(cpRem1, cpRem2);
				_pathRnd.CheckCPLines();
				_pathOcc.SetStartEndVectors(_pathRnd.ID);
			}
			else
			{
				// After an undo, the existing renderable is re-added and tied back to both points
				// instead of being created anew, so the same object returns to the path.
				_pathOcc.AddPolycylinder(_pathRnd);
				_pathOcc.AddRelationToCylinder(cpRem1, _pathRnd);
				_pathOcc.AddRelationToCylinder(cpRem2, _pathRnd);
			}

			_pathOcc.UpdateDimensions(null);
		}
		public override object Clone()
		{
			// The clone gets no bundles and no removed point, so its Execute stops before building
			// anything.
			return new CmdD3DValidatePath(_workspace, _pathOcc, null, "");
		}
		public override void Dispose()
		{
			// Only an undone cylinder is disposed here; while redone, it is part of the path.
			if (_unDone && _pathRnd != null)
				_pathRnd.Dispose();
			base.Dispose();
		}

		/// <summary>
		/// Follows a chain of reconnect messages: with messages P→Q and Q→R, starting from P
		/// returns R, and an ID with no message comes back unchanged. Each message must carry a
		/// KeyValuePair&lt;string,string&gt;, and a key repeated across messages makes
		/// Dictionary.Add throw.
		/// </summary>
		string GetIDFromMessage(string bundleID, string pointID)
		{
			List<CmdSessionMessage> messages = CmdSessionManager.Instance.ActiveSession.GetMessages(bundleID, CmdSessionMessage.SubjectType.Reconnect);
			Dictionary<string, string> idMap = new Dictionary<string, string>();
			foreach (CmdSessionMessage item in messages)
			{
				KeyValuePair<string, string> sp = (KeyValuePair<string, string>)item.Message;
				idMap.Add(sp.Key, sp.Value);
			}

			while (idMap.ContainsKey(pointID))
			{
				pointID = idMap[pointID];
			}
			return pointID;
		}
	}
}
