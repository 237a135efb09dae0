/*
 * Lets the user pick a shared point where two bundles meet and merges those bundles at it, handing
 * the merge itself to CmdD3DMergeBundlesDynamic. The point comes either from the current selection
 * set in AfterSSTest or from the select operator in OnOperatorFinish, and both paths are filtered
 * by TestShPoint through TestOcc. The first Redo creates and executes the merge command from the
 * chosen point. Later Redo and Undo calls replay that same instance, and each call re-renders the
 * view.
 */
using System;
using System.Linq;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;


namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
	public class CmdD3DMergeBundles : CmdD3DPlaceBase_Deprecated<OccOrientedControlPoint>
	{
		#region Fields

		private OccOrientedControlPoint _cp;
		private CmdD3DMergeBundlesDynamic _cmd;

		#endregion

		public CmdD3DMergeBundles(FlexBaseOrganizer org)
			: base(org)
		{ }

		#region BaseCommandDeprecated

		protected override void AfterSSTest()
		{
			base.AfterSSTest();
			if (_occurrences.Count > 0)
			{
				_cp = _occurrences[0];
			}
			// The selection set is emptied after the first candidate is taken, so only
			// _occurrences[0] is kept as the point.
			_organizer.SelectSet.Clear();
		}

		protected override void CreateOperator()
		{
			_oper = new OpD3DSelect<OccOrientedControlPoint>(_organizer, TestOcc, false);
		}

		protected override void OnOperatorFinish()
		{
			if (_oper.Items.Count > 0)
			{
				_cp = _oper.Items[0];
			}
			base.OnOperatorFinish();
		}

		public override void Undo()
		{
			base.Undo();
			if (_cmd != null)
			{
				_cmd.Undo();
			}
			_graphicsControl.Render();
		}

		public override void Redo()
		{
			base.Redo();
			// The merge command is built from _cp on the first Redo; later Redos replay the same
			// instance instead of creating a second merge.
			if (_cmd == null)
			{
				_cmd = new CmdD3DMergeBundlesDynamic(_organizer, _cp);
				_cmd.Execute();
			}
			else
			{
				_cmd.Redo();
			}
			_graphicsControl.Render();
		}

		#endregion

		protected override string GetLrsKeyForDesc(int stage)
		{
			 return "select_shared_point";
		}

		/// <summary>
		/// Accepts an OccSharedPoint only when it has exactly two master bundles whose
		/// SurfaceProtection values compare equal (both null counts as equal). Neither far end may
		/// be a special component, the far ends must differ, and both bundles must route the same
		/// paths. Example: A routes {w1,w2} and B routes {w1,w2}, so the intersection count 2
		/// matches both counts and the point passes; if B routes {w1}, the counts are 1 versus 2
		/// and it fails.
		/// </summary>
		public static bool TestShPoint(FlexBaseOrganizer org, BaseOccurrence occ)
		{
			if (occ is OccSharedPoint)
			{
				bool isTheSameBendRadius = false;
				bool areEndPointsDiffrent = false;
				bool noEndSplices = true;
				var bundles = org.GetMasterOccs(occ, typeof(OccBundle));
                if (bundles.Count == 2)
                {
	                OccBundle firstBndl = bundles[0] as OccBundle;
	                OccBundle secontBndl = bundles[1] as OccBundle;
	                var surfProt = firstBndl.SurfaceProtection;
	                var surfProt2 = secontBndl.SurfaceProtection;
	                if (surfProt == null && surfProt2 == null)
	                {
		                isTheSameBendRadius = true;
	                }
	                else if(surfProt == surfProt2)
	                {
		                isTheSameBendRadius = true;
	                }
	                OccOrientedControlPoint fBs, fBe, sBs, sBe;
	                firstBndl.GetRealEndPoints(out fBs, out fBe);
	                secontBndl.GetRealEndPoints(out sBs, out sBe);
                    OccOrientedControlPoint fEndPoint;
                    OccOrientedControlPoint sEndPoint;
	                // The far end is whichever real end point is not occ; if neither end equals
	                // occ, the start point is taken.
	                if (fBs == occ) { fEndPoint = fBe; }
					else { fEndPoint = fBs; }
					if (sBs == occ) { sEndPoint = sBe; }
					else { sEndPoint = sBs; }
					
	                // Two bundles running between the same pair of points are rejected.
	                areEndPointsDiffrent = fEndPoint != sEndPoint;
	                noEndSplices = !(fEndPoint is OccSpecialComponentBase) && !(sEndPoint is OccSpecialComponentBase);
                    var fWires = firstBndl.GetRoutedPaths();
	                var sWires = secontBndl.GetRoutedPaths();
	                // Intersect yields distinct items, so a path listed twice in one bundle makes
	                // its count exceed mergeCount and rejects the point.
	                var mergWires = fWires.Intersect(sWires);
	                int fCount = fWires.Count();
	                int sCount = sWires.Count();
	                int mergeCount = mergWires.Count();
	                return isTheSameBendRadius && noEndSplices &&
	                       fCount == mergeCount && sCount == mergeCount &&
	                       areEndPointsDiffrent;
                }
                return false;
			}
			return false;
		}

		protected override bool TestOcc(BaseOccurrence occ)
		{
			return TestShPoint(_organizer, occ);
		}

		public override void Dispose()
		{
			if (!_disposed)
			{
				// The nested merge command is disposed only on the first Dispose call;
				// base.Dispose runs every time.
				if (_cmd != null)
					_cmd.Dispose();
			}
			base.Dispose();
		}
	}
}
