using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
	/////////////////////////////////////////////////////////////
	// Dynamic command + the "Op" which serves as its wrapper. //
	/////////////////////////////////////////////////////////////

	#region "CmdD3DPoint2Point" class

	public class CmdD3DPoint2Point : CmdD3DBase<OccControlPoint>
	{
		private readonly GhostCylindricalPathHelper _ghostCylindricalPath;
		//This will hold a ghost path of another Wharkdesk for 2D port
		private readonly GhostCylindricalPathHelper _secondaryGhostCylindricalPath;

		#region Private data members

		private OpD3DHighlightPathSegmentPointDim _op = null; // highlight operator

		// 1). this->_worker gets executed as the last sub-command.
		private CmdD3DPoint2PointDynamic _worker = null;

		// 2). this->_splitter gets executed before _worker if there's a need to divide a bundle.
		private CmdD3DSplitBundleDynamic _splitter = null;

		// 3). leading parts need to be converted into CPs before _worker runs
		private CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint> _pointConverter = null;

		// 4). if a Bundle or FlatCable needs to be divided in any other place than at the point which is about to be occupied,
		//     a new point will be created and added to the proper place in the bundle - and this var will host that new point.
		private BaseActionCmd _dummyPoint = null;


		#endregion // Private data members

		#region Fields

		protected OccControlPoint _srcCP = null;
		protected OccControlPoint _destCP = null;
		private R3DPolycylinderBendChecking _cyl = null;
		private R3DFlatPath _fpath = null;
		private string _fbranch = null;
		private int _cpidx;
		protected bool _moveDst = false;
		private Point3 _srcLoc = Point3.Invalid;

		#endregion // Fields

		#region Private base properties

		/// <summary>
		/// Whether grid is enabled
		/// </summary>
		protected bool GridEnabled
		{
			get
			{
				return Wdsk != null && Wdsk.WorkdeskData != null && Wdsk.WorkdeskData.GlobalGrid.Enabled;
			}
		}
		#endregion // Private base properties

		#region Public methods

		public CmdD3DPoint2Point(FlexDesigner workspace)
			: base(workspace)
		{
			_ghostCylindricalPath = new GhostCylindricalPathHelper(workspace);
			//This is ugly casting , but for the ghost distinguish it is better
			_secondaryGhostCylindricalPath = new GhostCylindricalPathHelper(workspace as FlexWorkdesk);
		}

		public override void Execute()
		{
			base.Execute();

			_op = CreateOp();

			this.RegisterSelectHighlight(CanHighlightOcc, null);

			// A preselection may fill either end; only the first suitable item is taken, and the
			// selection is always cleared so later clicks are not mixed with it.
			if (this._organizer.SelectSet.Count > 0)
			{
				foreach (var o in this._organizer.SelectSet)
					if (this.IsFefasibleForSrc(o))
					{
						_srcCP = o as OccControlPoint;
						UpdateDescription();
						break;
					}
					else if (this.IsFeasibleForDest(o))
					{
						if (o is OccLeadingPart)
							_destCP = _organizer.GetSlavedOccsFirstIs<OccPointLeadingPart>(o) as OccControlPoint;
						else
							_destCP = o as OccControlPoint;
						// A special component or point leading part moves to meet the source
						// rather than pulling the source to it.
						_moveDst = Core.Utils.Utils.ObjectIs<OccSpecialComponentBase>(_destCP) || Core.Utils.Utils.IsTypeof<OccPointLeadingPart>(_destCP);
						UpdateDescription();
						break;
					}

				this._organizer.SelectSet.Clear();
			}
		}

		public override void Break()
		{
			DestroyOp(_op);
			this.UnregisterSelectHighlight();
			this._ghostCylindricalPath.CleanUpGhosts();
			this._secondaryGhostCylindricalPath.CleanUpGhosts();
			this.RenderControl();
			base.Break();
		}

		public override void Finish()
		{
			DestroyOp(_op);
			this.UnregisterSelectHighlight();
			this._ghostCylindricalPath.CleanUpGhosts();
			this._secondaryGhostCylindricalPath.CleanUpGhosts();
			this.RenderControl();
			base.Finish();
		}

		public override void Redo()
		{
			//conversion and splitting need to be executed before CmdD3DPoint2Point - points need to be added
			if (_dummyPoint != null)
				_dummyPoint.Redo();
			if (_pointConverter != null)
				_pointConverter.Redo();
			if (_splitter != null)
				_splitter.Redo();

			// _worker is assigned only in ExecuteInternal; Redo assumes the command has completed.
			_worker.Redo();
			this.RenderControl();
			base.Redo();
		}

		public override void Undo()
		{
			//reverse order comparing to Redo()
			_worker.Undo();
			if (_splitter != null)
				_splitter.Undo();
			if (_pointConverter != null)
				_pointConverter.Undo();
			if (_dummyPoint != null)
				_dummyPoint.Undo();
			this.RenderControl();
			base.Undo();
		}

		public override Object Clone()
		{
			return (new CmdD3DPoint2Point((FlexDesigner)this._organizer));
		}

		public override void Dispose()
		{
			if (_dummyPoint != null)
				_dummyPoint.Dispose();
			if (_pointConverter != null)
				_pointConverter.Dispose();
			if (_splitter != null)
				_splitter.Dispose();
			if (_worker != null)
				_worker.Dispose();

			base.Dispose();
		}

		#endregion // Public methods

		#region Protected methods

		/// <summary>
		/// Which renderables can be highlited.
		/// </summary>
		protected override bool CanHighlightOcc(BaseOccurrence occ)
		{
			// The cast lets the same event arguments be checked as a path, so a bare path under
			// the cursor also highlights.
			return	(!IsSrcSelected() && (IsFefasibleForSrc(occ) || CanHighlightPath((OpD3DHighlightPathBase.HighlightOccEventArgs)occ) != null)) ||
					(!IsDestSelected() && (IsFeasibleForDest(occ) || CanHighlightPath((OpD3DHighlightPathBase.HighlightOccEventArgs)occ) != null));
		}

		protected override void UpdateDescription()
		{
			var sb = new StringBuilder();
			bool srcSel = IsSrcSelected(), destSel = IsDestSelected();
			if (!srcSel && !destSel)
				sb.Append(LRS.Instance["Commands", "csdPoint2Point1", "Associate CP: step 1"]);
			else
				sb.Append(LRS.Instance["Commands", "csdPoint2Point2", "Associate CP: step 2"]);
			SetDescription(sb.ToString());
		}

		/// <summary>
		/// Whether the occurrence can serve as the source point
		/// </summary>
		protected bool IsFefasibleForSrc(BaseOccurrence occ)
		{
			var cp = occ as OccControlPoint;
			// The null check is on occ, so a non-point occurrence passes on as a null cp to the
			// checks below, which then reject it.
			if (occ == null)
				return false;
			if (IsDestSelected())
				return IsValidP2PCombination(cp, Point3.Invalid, null, _destCP);
			if (IsMiddlePoint(cp))
				return IsOnBundleOrTwist(cp) || IsOnCableTopEntity(cp) || IsOnWire(cp);
			if (IsEndPoint(cp))
				return IsOnBundleOrTwist(cp);
			return IsFlatPoint(cp);
		}

		/// <summary>
		/// Whether the occurrence can serve as the destination point
		/// </summary>
		protected bool IsFeasibleForDest(BaseOccurrence occ)
		{
			var cp = occ as OccControlPoint;
			if (cp == null)
			{
				List<OccControlPoint> slaves;
				// A leading part or connector stands in for its control point only when exactly
				// one such point hangs from it; otherwise the choice would be ambiguous.
				if ((occ is OccLeadingPart && (slaves = this.Designer.GetSlavedOccsIs<OccPointLeadingPart, OccControlPoint>(occ)).Count == 1) ||
					(occ is OccConnector && (slaves = this.Designer.GetSlavedOccsIs<OccInLineSuperPin, OccControlPoint>(occ)).Count == 1))
					cp = slaves[0];
			}
			if (cp == null)
				return false;

			if (IsSrcSelected())
				return IsValidP2PCombination(_srcCP, _srcLoc, _cyl != null ? _cyl : _fpath, cp);

			return Core.Utils.Utils.ObjectIs<OccEndPointLeadingPart>(cp) || Core.Utils.Utils.ObjectIs<OccPointLeadingPart>(cp) ||
				IsSpecialComponentForDst(cp) || Core.Utils.Utils.ObjectIs<OccInLineSuperPin>(cp);
		}

		#endregion // Protected methods

		#region Private methods

		private OpD3DHighlightPathSegmentPointDim CreateOp()
		{
			var op = new OpD3DHighlightPathSegmentPointDim(Designer, this.CanHighlightOcc_callBack);
			op.MouseClick_L += _op_MouseClick_L;
			op.MouseMove += _op_MouseMove;
			return op;
		}

		private void DestroyOp(OpD3DSimple op)
		{
			if (op == null)
				return;
			op.MouseClick_L -= _op_MouseClick_L;
			op.MouseMove -= _op_MouseMove;
			op.Dispose();
		}

		private void _op_MouseMove(object sender, Graphics.Operators.FMouseEventArgs e)
		{
			IRenderable rndr = null;
			BaseGraphOcc occ = null;
			if (_op != null && _op.HighlightSet != null)
			{
				occ = this._op.HighlightSet.SelectedItem as BaseGraphOcc;
				if (occ != null)
				{
					rndr = occ.GetSpecialRenderable();
				}
			}
			// While a path location is held as the source, hovering over a control point or end
			// point snaps the ghost to its centre instead of following the mouse.
			if (_srcLoc.IsValid())
			{
				if (rndr is R3DNonOrientedControlPoint || rndr is R3DEndPoint)
				{
					_ghostCylindricalPath.UpdateSelectedPointPosition(((R3DControlPoint)rndr).Center);
					_ghostCylindricalPath.UpdateGhostControlPointsPositions();
					return;
				}
			}

			_ghostCylindricalPath.UpdateSelectedPointPosition(e, rndr);			
			_ghostCylindricalPath.UpdateGhostControlPointsPositions();
			// The secondary ghost is rebuilt on every move and only shown while hovering over a
			// path after a source point is chosen.
			_secondaryGhostCylindricalPath.CleanUpGhosts();

			if (Wdsk != null && _op != null && _op.HighlightSet != null && _srcCP != null && occ is OccControlPath)
			{
				// First we need to add a point to the highlighted path,
				// then the cylindrical path of that modified path should be computed
				// then we should compute the position of a the selected src point
				// based on the mouse position or the renderable under the highlighted path 
				var points = ((OccControlPath)occ).GetControlPoints(rndr.ID);
				// Without a first control point there is no interpolation radius to build the
				// preview from.
				if (points == null || points.Count == 0 || points.First() == null)
					return;

				var ghostPaths = new List<OccControlPath> { (OccControlPath)occ };

				_secondaryGhostCylindricalPath.SetUpGhostPathsWithAdditionalControlPoint(this._op.PointIndex,
					GridEnabled ? _secondaryGhostCylindricalPath.GetMouseWorldLocation(e) : this._op.PointPosition,
					points.First().PathInterpolationRadius, 
					this._op.Cylinder,
					ghostPaths);
				//Adjust the position of the selected point, so that it belongs to
				//the original location , and not the grid location
				_secondaryGhostCylindricalPath.UpdateSelectedPointPosition(GridEnabled ? _secondaryGhostCylindricalPath.GetMouseWorldLocation(e) : this._op.PointPosition);
				_secondaryGhostCylindricalPath.UpdateGhostControlPointsPositions();
			}
		}

		private void _op_MouseClick_L(object sender, Graphics.Operators.FMouseEventArgs e)
		{
			var occ = _organizer.HighlightSet.SelectedItem;
			if (occ == null || !CanHighlightOcc(occ))
				return;
			if (!this.IsSrcSelected())
			{
				if (this.IsFefasibleForSrc(occ) || CanHighlightPath((OpD3DHighlightPathBase.HighlightOccEventArgs)occ) != null)
				{
					// A click on a bare path stores only its location, index and path renderable;
					// no point is created until both ends are chosen.
					if (CanHighlightPath((OpD3DHighlightPathBase.HighlightOccEventArgs)occ) != null && _op.IsAnyObjectSelected)
					{
						// A valid _srcLoc alone counts as a selected source, see IsSrcSelected.
						_srcLoc = this._op.PointPosition;
						_cpidx = this._op.PointIndex;
						_cyl = this._op.Cylinder;
						_fpath = this._op.FlatPath;
						_fbranch = this._op.FlatBranch;

						////update ghost paths with the selected  path from StandAlone mode
						if (occ is OccControlPath occPath)
						{
							_ghostCylindricalPath.SetUpGhostPathsWithAdditionalControlPoint(_op.PointIndex, _op.PointPosition,
							occPath.InterpolationRadius, this._op.Cylinder, occPath.Enumerate());
							RenderControl();
						}					
						return;
					}

					if (!(IsCPonPath<OccBundle>(occ, false) || IsCPonPath<OccTwist>(occ, false) ||
						IsCPonPath<OccWire>(occ, false) || IsOnCableTopEntity(occ as OccControlPoint) || 
						IsOnFlatCable(occ as OccControlPoint)))
						return;

					_srcCP = occ as OccControlPoint;

					// setup ghost paths for preview
					var ghostPaths = new List<OccControlPath>();
					_ghostCylindricalPath.GetAllPathsInvolved(_srcCP, ghostPaths, true);
					_ghostCylindricalPath.SetUpGhostPaths(_srcCP, ghostPaths);
				}
			}
			else if (!this.IsDestSelected())
			{
				if (this.IsFeasibleForDest(occ) || CanHighlightPath((OpD3DHighlightPathBase.HighlightOccEventArgs)occ) != null)
				{
					if (CanHighlightPath((OpD3DHighlightPathBase.HighlightOccEventArgs)occ) != null && _op.IsAnyObjectSelected)
					{
						//Have in mind that the , _op.PointPosition will be exactly
						//on the renderable position after the mapping
						_srcLoc = GridEnabled ? _secondaryGhostCylindricalPath.GetMouseWorldLocation(e) : this._op.PointPosition;
						_cpidx = this._op.PointIndex;
						_cyl = this._op.Cylinder;
						_fpath = this._op.FlatPath;
						_fbranch = this._op.FlatBranch;
						// Clicking a bare path as the second pick swaps roles: the already chosen
						// point becomes the destination and the path location becomes the source,
						// so the destination is always moved.
						_destCP = _srcCP;
						_srcCP = null;
						_moveDst = true;
					}
					else if (occ is OccLeadingPart)
						_destCP = _organizer.GetSlavedOccsFirstIs<OccPointLeadingPart>(occ) as OccControlPoint;
					else if (Core.Utils.Utils.ObjectIs<OccConnector>(occ))
						_destCP = this.Designer.GetSlavedOccsFirstIs<OccInLineSuperPin>(occ) as OccControlPoint;
					else
						_destCP = occ as OccControlPoint;
				}
			}

			// After exactly one pick, _moveDst is recalculated so special components, point
			// leading parts and in-line super pins follow the source; once both are picked the
			// link runs.
			if (this.IsSrcSelected() != IsDestSelected())
				_moveDst = this.IsDestSelected() && (Core.Utils.Utils.ObjectIs<OccSpecialComponentBase>(_destCP) || Core.Utils.Utils.IsTypeof<OccPointLeadingPart>(_destCP) || Core.Utils.Utils.IsTypeof<OccInLineSuperPin>(_destCP));
			else if (this.IsSrcSelected() && this.IsDestSelected())
				this.ExecuteInternal();

			UpdateDescription();
		}

		protected void ExecuteInternal()
		{
			// No source point exists when the user clicked on a bare path; a new point is added at
			// the stored location and index, and every later step works on that created point.
			if (_srcCP == null)
			{
				// In case the Bundle doesn't exist yet -- user had clicked on an OccCable.
				// Another case : the user had clicked on a FlatCable
				bool notFlatCable = (this._cyl != null);
				BaseOccurrence occ = this._organizer.GetOccurrenceByRndr(this._cyl);

				if (notFlatCable)
					_dummyPoint = new CmdD3DAddControlPointDynamic<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(_organizer,
					 occ as OccControlPath, this._cyl, this._srcLoc, this._cpidx);
				else
					_dummyPoint = new CmdD3DAddControlPointDynamic<OccFlatPoint, R3DFlatPoint>(_organizer,
						this._organizer.GetOccurrenceByRndr(this._fpath) as OccFlatCable, this._fbranch, this._srcLoc, this._cpidx);
				_dummyPoint.Execute();
				if (notFlatCable)
					_srcCP = ((CmdD3DAddControlPointDynamic<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>)_dummyPoint).CreatedPoint;
				else
					_srcCP = ((CmdD3DAddControlPointDynamic<OccFlatPoint, R3DFlatPoint>)_dummyPoint).CreatedPoint;
			}
			if (IsOnBundleOrTwist(_destCP) && IsOnBundleOrTwist(_srcCP)) // both points are on bundles or twists
			{
				// Before the link, an end point on the destination side, or a middle-point
				// destination paired with an end-point source, is converted to a shared point so
				// both bundles can meet there; _destCP must then be swapped for the converted
				// target.
				if (Core.Utils.Utils.IsTypeof<OccEndPoint>(_destCP) || (Core.Utils.Utils.IsTypeof<OccEndPoint>(_srcCP) && Core.Utils.Utils.IsTypeof<OccNonOrientedControlPoint>(_destCP)))
				{
					_pointConverter = new CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint>(this.Designer, _destCP.ID, true);
					_pointConverter.Execute();
					_destCP = _pointConverter.PointTarget;
				}
			}

			// spit bundle for _dest if it's still on the bundle that _src is on
			if (Core.Utils.Utils.ObjectIs<OccSpecialComponentBase>(_destCP) ||
				((Core.Utils.Utils.ObjectIs<OccEndPoint>(_destCP) || Core.Utils.Utils.ObjectIs<OccSharedPoint>(_destCP)) && Core.Utils.Utils.IsTypeof<OccNonOrientedControlPoint>(_srcCP)))
			{
				// Only a plain end point is divided off; a special component or an already shared
				// point keeps the bundle whole, so the splitter is told not to divide.
				bool divide = !Core.Utils.Utils.ObjectIs<OccSpecialComponentBase>(_destCP) && !Core.Utils.Utils.IsTypeof<OccSharedPoint>(_destCP);
				_splitter = new CmdD3DSplitBundleDynamic(this._organizer, _srcCP, _organizer.GetMasterOccsFirstIs<OccBundle>(_srcCP) as OccControlPath, divide);
				_splitter.Execute();
				// The splitter may replace the source point, so _srcCP is reassigned before the
				// worker is built from it.
				_srcCP = _splitter.CretatedControlPoint;
			}
			// spit bundle for _src if it's still on the bundle that _dest is on
			else if (Core.Utils.Utils.IsTypeof<OccEndPoint>(_srcCP) || Core.Utils.Utils.IsTypeof<OccSharedPoint>(_srcCP))
				if (Core.Utils.Utils.IsTypeof<OccNonOrientedControlPoint>(_destCP) || (_pointConverter != null && Core.Utils.Utils.IsTypeof<OccNonOrientedControlPoint>(_pointConverter.PointFrom)))
				{
					// Dividing is skipped when a conversion already happened, since the converted
					// shared point is the junction.
					_splitter = new CmdD3DSplitBundleDynamic(this._organizer, _destCP, _organizer.GetMasterOccsFirstIs<OccBundle>(_destCP) as OccControlPath, _pointConverter == null);
					_splitter.Execute();
					_destCP = _splitter.CretatedControlPoint;
				}

			_worker = new CmdD3DPoint2PointDynamic((FlexDesigner)this._organizer, _srcCP, _destCP);
			_worker.TranlateDestPoint = _moveDst;
			_worker.Execute();

			// Finish tears down the operator and ghosts once the whole chain of sub-commands has
			// run.
			this.Finish();
		}

		// callbacks and helper methods
		private BaseOccurrence CanHighlightOcc_callBack(OpD3DHighlightPathBase.HighlightOccEventArgs occ)
		{
			if (CanHighlightOcc(occ))
				return occ;
			return null;
		}

		/// <summary>
		/// Handle the highlighting for the path for the source point, because
		/// we can select empty path
		/// </summary>
		/// <param name="occ"></param>
		/// <returns></returns>
		private BaseOccurrence CanHighlightPath(OpD3DHighlightPathBase.HighlightOccEventArgs occ)
		{
			// A path may be highlighted for the missing end only; with both ends chosen nothing is
			// highlighted through here.
			if ((!IsDestSelected()
				&& IsFeasiblePath4DestPt(occ, _srcLoc, _srcCP))
				||
				(!this.IsSrcSelected() && IsFeasiblePath4SrcPt(occ, _srcLoc, _destCP)))
				return occ;

			return null;
		}

		private static bool IsFeasiblePath(BaseOccurrence occ)
		{
			return (Core.Utils.Utils.IsTypeof<OccBundle>(occ) || Core.Utils.Utils.IsTypeof<OccTwist>(occ) || Core.Utils.Utils.IsTypeof<OccCable>(occ) || Core.Utils.Utils.IsTypeof<OccCableAH>(occ) ||
					(Core.Utils.Utils.ObjectIs<IOccCablesSubpart>(occ) && ((IOccCablesSubpart)occ).IsTopEntity()) || (Core.Utils.Utils.IsTypeof<OccWire>(occ) && ((OccWire)occ).Independent) ||
					Core.Utils.Utils.IsTypeof<OccFlatCable>(occ));
		}

		private static bool IsFeasiblePath4DestPt(BaseOccurrence occ, Point3 srcPos, OccControlPoint srcPt)
		{
			// Before anything is picked, any routable path may be highlighted.
			if (srcPt == null && !srcPos.IsValid())
				return IsFeasiblePath(occ);

			// An existing bundle can be a destination only for a point that is not a leading end
			// point, flat point or middle point, with no path location held, and in a different
			// bundle tree.
			return (Core.Utils.Utils.IsTypeof<OccBundle>(occ) &&
				!Core.Utils.Utils.IsTypeof<OccEndPointLeadingPart>(srcPt) && !Core.Utils.Utils.ObjectIs<IFlatPoint>(srcPt) && !Core.Utils.Utils.ObjectIs<OccNonOrientedControlPoint>(srcPt) && !srcPos.IsValid() &&
				!IsCPinSameBundleTree<OccBundle>(srcPt, (OccBundle)occ, occ.ParentOrganizer as FlexDesigner)) ||
				((Core.Utils.Utils.IsTypeof<OccCable>(occ) || Core.Utils.Utils.IsTypeof<OccCableAH>(occ) || 
				((occ is OccCablesSubpartGraph) && ((OccCablesSubpartGraph)occ).IsTopEntity())) && srcPt is OccPointLeadingPart);
		}

		private static bool IsFeasiblePath4SrcPt(BaseOccurrence occ, Point3 srcPos, OccControlPoint dstPt)
		{
			if (dstPt == null && !srcPos.IsValid())
				return IsFeasiblePath(occ);

			// A path can be the source only if the destination is not already part of its bundle
			// tree or the same flat cable.
			return	dstPt != null && !IsCPinSameBundleTree<OccControlPath>(dstPt, occ as OccControlPath, dstPt.ParentOrganizer as FlexDesigner) &&
					!IsCPinSameBundleTree<OccFlatCable>(dstPt, occ as OccFlatCable, dstPt.ParentOrganizer as FlexDesigner) &&
					((((IsEndPoint(dstPt) && IsOnBundleOrTwist(dstPt)) || Core.Utils.Utils.ObjectIs<OccSpecialComponentBase>(dstPt)) && Core.Utils.Utils.IsTypeof<OccBundle>(occ)) || 
					(Core.Utils.Utils.IsTypeof<OccPointLeadingPart>(dstPt) && IsFeasiblePath(occ) && !Core.Utils.Utils.IsTypeof<OccFlatCable>(occ)) ||
					(Core.Utils.Utils.IsTypeof<OccPointLeadingPart>(dstPt) && (Core.Utils.Utils.IsTypeof<OccCable>(occ) || Core.Utils.Utils.IsTypeof<OccCableAH>(occ) || ((occ is OccCablesSubpartGraph) && ((OccCablesSubpartGraph)occ).IsTopEntity()))) ||
					(Core.Utils.Utils.IsTypeof<OccInLineSuperPin>(dstPt) && Core.Utils.Utils.IsTypeof<OccFlatCable>(occ)));
		}

		///////////////////////////////////////////////////////////
		// Useful methods that may help in decision making flow. //
		///////////////////////////////////////////////////////////

		private bool IsSrcSelected()
		{
			return this._srcCP != null || this._srcLoc.IsValid();
		}

		private bool IsDestSelected()
		{
			return this._destCP != null;
		}

		private static bool IsCPonPath<Tpath>(BaseOccurrence bo, bool shouldBeEmpty) where Tpath : OccControlPath
		{
			if (bo is OccControlPoint && bo.ParentOrganizer != null)
			{
				Tpath path = bo.ParentOrganizer.GetMasterOccsFirstIs<Tpath>(bo) as Tpath;
				// The exact type is required, so subclasses of the path type are not counted; with
				// shouldBeEmpty the path must have no dividing points.
				if (path != null && Core.Utils.Utils.IsTypeof<Tpath>(path))
					return !shouldBeEmpty || (bo.ParentOrganizer.GetSlavedOccs(path, RelationType.DividingPoint).Count == 0);
			}
			return false;
		}

		/// <summary>
		/// Evaluates if the src cp hierarchy is connected with the cp to become dst
		/// </summary>
		/// <param name="path">path which is the target of the operation</param>
		/// <param name="composer">composer of the cp that is of interest</param>
		/// <returns>true if the source point shares connectivity with the path composing the destination point</returns>
		public static bool IsCPinSameBundleTree<T>(OccControlPoint cp, T path, FlexDesigner wsp) where T : BaseOccurrence
		{
			// A null path never matches, so callers may pass a failed cast straight in.
			if (path != null)
				foreach (T bun in wsp.GetMasterOccsIs<T, T>(cp))
					if ((AreInSameBundleTree(OccBundle.GetBundlesOverSplice(path as OccControlPath), OccBundle.GetBundlesOverSplice(bun as OccControlPath))) ||
						(AreInSameBundleTree(path as OccFlatCable, bun as OccFlatCable)))
						return true;
			return false;
		}
		/// <summary>
		/// Evaluates if the src cp hierarchy is connected with the cp to become dst
		/// </summary>
		/// <param name="path">path which is the target of the operation</param>
		/// <param name="composer">composer of the cp that is of interest</param>
		/// <returns>true if the source point shares connectivity with the path composing the destination point</returns>
		public static bool IsCPinSameBundleTree<T>(OccControlPoint cp, IEnumerable<T> paths, FlexDesigner wsp) where T : BaseOccurrence
		{
			foreach (T path in paths)
				if (IsCPinSameBundleTree<T>(cp, path, wsp))
					return true;
			return false;
		}

		public static bool AreInSameBundleTree(IEnumerable<OccControlPath> bundles1, IEnumerable<OccControlPath> bundles2)
		{
			foreach (OccControlPath b1 in bundles1)
				foreach (OccControlPath b2 in bundles2)
					if (AreInSameBundleTree(b1, b2))
						return true;
			return false;
		}

		public static bool AreInSameBundleTree(OccControlPath b1, OccControlPath b2)
		{
			// Two bundles belong together when one is the other or either contains the other, at
			// any depth.
			return b1 != null && b2 != null &&
				(b1.ID == b2.ID || b1.IsInBundleRecursive(b2.ID) || b2.IsInBundleRecursive(b1.ID));
		}

		public static bool AreInSameBundleTree(OccFlatCable fc1, OccFlatCable fc2)
		{
			return fc1 != null && fc2 != null && fc1.ID == fc2.ID;
		}

		private static bool IsOnBundle(OccControlPoint cp)
		{
			return IsCPonPath<OccBundle>(cp, false);
		}

		private static bool IsOnBundleOrTwist(OccControlPoint cp)
		{
			return IsOnBundle(cp) || IsOnTwist(cp);
		}

		private static bool IsOnTwist(OccControlPoint cp)
		{
			return IsCPonPath<OccTwist>(cp, false);
		}

		private static bool IsOnEmptyBundleOrTwist(OccControlPoint cp)
		{
			return IsCPonPath<OccBundle>(cp, true) || IsCPonPath<OccTwist>(cp, true);
		}

		private static bool IsOnCable(OccControlPoint cp)
		{
			return IsCPonPath<OccCable>(cp, false) || IsCPonPath<OccCableAH>(cp, false);
		}

		private static bool IsOnCableTopEntity(OccControlPoint cp)
		{
			if (cp == null)
				return false;
			// A point on a cable subpart counts only when that subpart is the top entity;
			// otherwise the direct master path must be a cable.
			BaseOccurrence split = cp.ParentOrganizer.GetMasterOccsFirstIs<IOccCablesSubpart>(cp);
			if (split != null)
				return ((IOccCablesSubpart)split).IsTopEntity();
			split = cp.ParentOrganizer.GetMasterOccsFirstIs<OccControlPath>(cp);
			return Core.Utils.Utils.ObjectIs<OccCable>(split) || Core.Utils.Utils.ObjectIs<OccCableAH>(split);
		}

		private static bool IsOnWire(OccControlPoint cp)
		{
			OccWire wire = null;
			if (cp != null && cp.ParentOrganizer != null)
				wire = cp.ParentOrganizer.GetMasterOccsFirstIs<OccWire>(cp) as OccWire;
			return wire != null && wire.Independent;
		}

		private static bool IsOnFlatCable(OccControlPoint cp)
		{
			OccFlatCable fc = null;
			if (cp != null && cp.ParentOrganizer != null)
				fc = cp.ParentOrganizer.GetMasterOccsFirstIs<OccFlatCable>(cp) as OccFlatCable;
			return fc != null;
		}

		private static bool IsEndPoint(OccControlPoint cp)
		{
			return Core.Utils.Utils.IsTypeof<OccEndPoint>(cp) || Core.Utils.Utils.IsTypeof<OccSharedPoint>(cp);
		}

		private static bool IsMiddlePoint(OccControlPoint cp)
		{
			return Core.Utils.Utils.IsTypeof<OccNonOrientedControlPoint>(cp);
		}

		private static bool IsFlatPoint(OccControlPoint cp)
		{
			return Core.Utils.Utils.ObjectIs<OccFlatPoint>(cp);
		}

		private static bool IsSpecialComponentForDst(OccControlPoint cp)
		{
			return Core.Utils.Utils.ObjectIs<OccSpecialComponentBase>(cp) && !IsOnBundleOrTwist(cp);
		}

		private OccControlPath GetSrcBundle()
		{
			if (this._srcCP != null)
				return _organizer.GetMasterOccsFirstIs<OccBundle>(this._srcCP) as OccBundle;
			else if (this._srcLoc.IsValid() && this._cyl != null)
				return this._organizer.GetOccurrenceByRndr(this._cyl) as OccBundle;
			else 
				return null;
		}

		/// <summary>
		/// This method was introduced to be used within Point2Line command point2point mode
		/// The command should be reorganized to start with the srcCP position, so this static method should be introduced
		/// instead of the IsFeasibleForDest method which requires srcCP to be previously set
		/// </summary>
		/// <param name="srcPt">The src point</param>
		/// <param name="occ">The occ containg the cp</param>
		/// <returns></returns>
		public static bool IsValidP2PCombination(OccControlPoint srcPt, Point3 srcPos, IRenderable srcCyl, OccControlPoint dstPt)
		{
			// A valid position means the source is a location on a path rather than an existing
			// point, and the path is taken from srcCyl.
			bool notCable = srcPos.IsValid();

			if (!notCable && (srcPt == null || srcPt.ParentOrganizer == null))
				return false;

			// A point can never be linked to itself.
			if (dstPt == null || dstPt.ParentOrganizer == null || dstPt == srcPt)
				return false;

			var wsp = dstPt.ParentOrganizer as FlexDesigner;
			var srcMaster = notCable ? wsp.GetOccurrenceByRndr(srcCyl) : null;

			// if this is a new detached orphan point on a cable and the destination is on the same composer,
			// all cp actions are allowed
			if (notCable)
			{
				// check mutual exclusion
				if (IsCPinSameBundleTree<OccControlPath>(dstPt, srcMaster as OccControlPath, wsp) ||
					IsCPinSameBundleTree<OccFlatCable>(dstPt, srcMaster as OccFlatCable, wsp))
					return false;
				if (Core.Utils.Utils.IsTypeof<OccBundle>(srcMaster))
				{
					if (IsSpecialComponentForDst(dstPt) || dstPt is OccPointLeadingPart || IsEndPoint(dstPt))
						return true;
				}
				else if (Core.Utils.Utils.IsTypeof<OccFlatCable>(srcMaster))
				{
					return Core.Utils.Utils.ObjectIs<OccInLineSuperPin>(dstPt);
				}
				else if (IsFeasiblePath(srcMaster))
					return dstPt is OccPointLeadingPart;

			}
			else
			{
				// check mutual exclusion
				if (IsCPinSameBundleTree(srcPt, GetMasters<OccControlPath>(dstPt), wsp) ||
					IsCPinSameBundleTree(srcPt, GetMasters<OccFlatCable>(dstPt), wsp))
					return false;

				if (IsOnBundleOrTwist(srcPt))
				{
					if (IsMiddlePoint(srcPt))
					{
						if (IsSpecialComponentForDst(dstPt) || dstPt is OccPointLeadingPart || IsEndPoint(dstPt))
							return true;
					}
					else if (IsEndPoint(srcPt))
					{
						// An end point on a bundle without dividing points may go to a leading end
						// point only if none of that part's opposite points lies on the source
						// bundle or any bundle reached over a splice.
						if (dstPt is OccEndPointLeadingPart
							&& IsOnEmptyBundleOrTwist(srcPt)
							&& (dstPt as OccEndPointLeadingPart).GetOpositePoints().SelectMany(op => GetMasters<OccBundle>(op)).Intersect(GetMasters<OccBundle>(srcPt).SelectMany(b => OccBundle.GetBundlesOverSplice(b)).Cast<OccBundle>().Distinct()).IsEmpty())
							return true;
						if ((IsEndPoint(dstPt) || IsMiddlePoint(dstPt)) && IsOnBundleOrTwist(dstPt))
							return true;
					}
				}
				else
				{
					if (IsOnCableTopEntity(srcPt) || IsOnWire(srcPt))
					{
						if (IsMiddlePoint(srcPt))
							return dstPt is OccPointLeadingPart;
					}
					// On a flat cable only a center fold point may link, and only to an in-line
					// super pin.
					if (IsOnFlatCable(srcPt) && Core.Utils.Utils.ObjectIs<OccFlatPoint>(srcPt) && ((OccFlatPoint)srcPt).PointType == FoldType.Center)
					{
						return Core.Utils.Utils.ObjectIs<OccInLineSuperPin>(dstPt);
					}
				}
			}
			return false;
		}

		private static IEnumerable<T> GetMasters<T>(BaseOccurrence slave) where T : BaseOccurrence
		{
			// A detached occurrence has no masters, so an empty list is returned instead of
			// failing.
			return slave.ParentOrganizer != null ? slave.ParentOrganizer.GetMasterOccsIs<T, T>(slave) : new List<T>();
		}

		#endregion // Private methods
	}

	#endregion // "CmdD3DPoint2Point" class
}
