/*
 * Inserts a custom point onto a nailboard channel in two clicks. The first click picks a channel.
 * ControlPathSelected subscribers must accept it by leaving SelectedOcc non-null, or the operator
 * breaks off. StorePathSegments then caches the usable segment spans of that channel. While the
 * mouse moves, GetPathPosition projects the cursor onto the nearest span, moves the created point
 * there, and draws a gray construction line from the cursor to it. The second click fixes that
 * position and raises ObjectCreated. A channel that was selected alone before the operator started
 * can stand in for the first click through ConnectToPreselectedChannel.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
	public class OpN2DInsertCustomPoint : BaseN2DPlace
	{	
		/// <summary>
		/// Channel that was the only selected item at construction, kept for
		/// ConnectToPreselectedChannel.
		/// </summary>
		private OccNChannel _occPreselChannel;
		public delegate void OpSelectControlPathEventHandler(object sender, OpSelectOccEventArgs<OccNControlPath> e);
		public event OpSelectControlPathEventHandler ControlPathSelected;
		/// <summary>
		/// Original segment index for each entry of _startPts/_endPts, because skipped segments
		/// leave gaps.
		/// </summary>
		private List<int> _segInds;
		/// <summary>
		/// Index from the last GetPathPosition call, or -1 when the cursor fell on no span.
		/// </summary>
		public int SegmentIndex { get { return _index; } }		
		private List<Point3> _startPts;
		private List<Point3> _endPts;
		private R2DLine _hline;
		private int _index;
		public OpN2DInsertCustomPoint(FlexNailboard nailboard, IRenderable parentNode)
			: base(nailboard, parentNode)
		{
			_Stage = 0;
			// Read before the selection is cleared below, or the preselected channel would be
			// lost.
			_occPreselChannel = this.GetChannelBySelectSet();			
			_Nailboard.SelectSet.Clear();			
			_Nailboard.CurrentView.Render();
			this.Attach();
			_segInds = null;
			_startPts = _endPts = null;
		}
		public override void Dispose()
		{
			_occPreselChannel = null;
			_segInds = null;
			_startPts = _endPts = null;
			if (_hline != null)
				_ConstructNode.Remove(_hline);
			_hline = null;
			base.Dispose();
		}


		public override QUADATO.Harness.Core.EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			base.OnLMouseDown(sender, E);
			if (_Stage == 0)
				_Nailboard.CurrentView.SelectByMouse(E.WindowLoc, false, true);

			NextStep(E.ComputedWorldLoc);
			return 0;
		}
		public override QUADATO.Harness.Core.EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			this.View.HighLightByMouse(E.WindowLoc);
			base.On_MouseMove(sender, E);
			InnerStep(E.ComputedWorldLoc);
			return 0;
		}
		public override void Attach()
		{
			if (_Nailboard != null)
			{
				base.Attach();
				// Settings are pushed before filters are changed, and Detach pops them in reverse
				// order to restore the user's filters.
				_Nailboard.HighlightSet.PushSettings();
				_Nailboard.SelectSet.PushSettings();
				_Nailboard.FillPropertyGrid = false;
				this.SetSelectSetFilters();
			}

		}
		public override void Detach()
		{
			_Nailboard.FillPropertyGrid = true;
			_Nailboard.SelectSet.PopSettings();
			_Nailboard.HighlightSet.PopSettings();

			base.Detach();
		}
		protected override void NextStep(Point3 lp)
		{

			Log.WriteVerbose("OpNextStep: {0}, Stage: {1}", this.ToString(), _Stage.ToString());
			switch (_Stage)
			{
				case 0:
					if (_Nailboard.SelectSet.Count > 0)					
						if (_Nailboard.SelectSet.SelectedItem is OccNChannel)//path selected
						{
							// ControlPathSelected must have a subscriber that leaves SelectedOcc
							// non-null. Otherwise the path counts as invalid and the operator
							// breaks.
							OccNChannel occPath = (OccNChannel)_Nailboard.SelectSet.SelectedItem;
							if (OnControlPathSelected(occPath))//path valid!
							{									
								_Stage = 1;								
								// Starts as a zero-length line at the click point and is stretched
								// by InnerStep on the next mouse move.
								_hline = new R2DLine(lp, lp, CONSTRUCT_WIDTH, LPattern.FR33, FlexColor.Gray40, false);
								_hline.MortifyRenderable(true);
								_ConstructNode.Add(_hline);								
								this.StorePathSegments(occPath);
								this.SetSelectSetFilters();
							}
							else //path not valid
							{
								_Stage = 2;
								base.RaiseOperatorBreak();
								return;
							}
						}

					if (_View != null)
						_View.Render();
					break;
				case 1:
					// _hline leaves the scene here, but InnerStep still edits it to place the
					// point at the click.
					_ConstructNode.Remove(_hline);					
					this.InnerStep(lp);
					_Stage = 2;
					RaiseObjectCreated(_CreatedObject);
					break;
			}
		}
		protected override void InnerStep(Point3 lp)
		{
			// In stage 0 the span lists are still null, so GetPathPosition returns Invalid and
			// _hline, not yet created, is never edited.
			if (_CreatedObject != null)
			{
				Point3 ptPos = this.GetPathPosition(lp);				
				if (ptPos.IsValid())
				{
					_hline.BeginEdit();					
					_hline.StartPoint = lp;					
					_hline.EndPoint = ptPos;					
					_hline.EndEdit();
					((R2DCustomPoint)_CreatedObject).Center = ptPos;
				}

				// Off every span, the point and its line are hidden rather than left at the last
				// valid position.
				_CreatedObject.Visible = ptPos.IsValid();
				if (_hline != null)
					_hline.Visible = ptPos.IsValid();

				UpdateDecorations();
				_View.Render();
			}
		}

		public override string GetName()
		{
			return "OpN2DInsertCustomPoint";
		}

		private void SetSelectSetFilters()
		{
			switch (_Stage)
			{
				case 0:
					_Nailboard.HighlightSet.FilterType = SelectionFilterType.Type;
					// Types are added without clearing the lists, on top of whatever the pushed
					// settings left in them.
					_Nailboard.HighlightSet.FilterTypeList.Add(typeof(OccNChannel));
					_Nailboard.SelectSet.FilterType = SelectionFilterType.Type;
					_Nailboard.SelectSet.FilterTypeList.Add(typeof(OccNChannel));						
					break;
				case 1:
					// Stage 1 drops all filters, since picking is over and the click only places
					// the point.
					_Nailboard.HighlightSet.ClearFilters();
					_Nailboard.SelectSet.ClearFilters();
					break;
			}
		}
		private bool OnControlPathSelected(OccNChannel occPath)
		{
			if (ControlPathSelected != null)
			{
				OpSelectOccEventArgs<OccNControlPath> e = new OpSelectOccEventArgs<OccNControlPath>(occPath);
				ControlPathSelected(this, e);
				if (e.SelectedOcc == null) return false;
				return true;
			}
			// With no subscriber the channel is always rejected.
			return false;			
		}
		/// <summary>
		/// Returns the projection of pos onto the nearest stored span, and sets _index to that
		/// span's original segment. Example: span (0,0)-(10,0) and pos (4,3) give foot (4,0), which
		/// is 4 and 6 from the ends (both under 10), so distance 3. Pos (12,1) gives foot (12,0),
		/// which is 12 from the start and is rejected. Cursors more than 1e6 away from every span
		/// get Invalid.
		/// </summary>
		private Point3 GetPathPosition(Point3 pos)
		{
			_index = -1;
			Point3 result = Point3.Invalid;
			float dist = 1e6f;
			Point3 foot;			

			if (_startPts != null && _endPts != null)
			{
				if (_startPts.Count > 0 && _endPts.Count > 0)
					for (int i = 0; i < _startPts.Count; i++)
					{
						Vector3 segVector = new Vector3(_startPts[i], _endPts[i]);
						// The line through the start point along the segment is crossed with the
						// perpendicular through pos, which gives pos projected onto the segment.
						foot = Math2D.GetCrossLinesPoint(_startPts[i], segVector, pos, new Vector3(segVector.Y, -segVector.X, 0));
						if (foot.IsValid())
						{
							//tato podminka resi, aby se bod nemohl umistit mimo pripustne zobrazeni segmentu kanalu
							if ((foot - _startPts[i]).ToVector3().Length < segVector.Length
								&& (foot - _endPts[i]).ToVector3().Length < segVector.Length)
								if ((pos - foot).ToVector3().Length < dist)
								{
									_index = _segInds[i];
									dist = (pos - foot).ToVector3().Length;
									result = foot;
								}
						}
					}
			}
			return result;
		}
		private void StorePathSegments(OccNChannel occPath)
		{
			// Spans are built only when there is one segment per pair of consecutive points.
			// Otherwise the lists stay as they were and no position is ever found.
			if (occPath.MySegments.Count == occPath.MyPoints.Count - 1)
			{
				_segInds = new List<int>();
				_startPts = new List<Point3>();
				_endPts = new List<Point3>();                
				Point3 startPt = Point3.Invalid;
				Point3 endPt = Point3.Invalid;
				for (int i = 0; i < occPath.MySegments.Count; i++)
				{
					if (occPath.MySegments[i])//only visible segments
					{
						// Segments with a non-zero shrink are skipped, as are those whose limits
						// come back invalid.
						if (occPath.MyShrinks == null || occPath.MyShrinks[i] == 0)//without shrinks
						{
                            occPath.GetCustomPointLimits(i, out startPt, out endPt);                            
                            if (startPt.IsValid() && endPt.IsValid())
							{
								_segInds.Add(i);
								_startPts.Add(startPt);
								_endPts.Add(endPt);
							}
						}
					}
				}
			}
		}
		private OccNChannel GetChannelBySelectSet()
		{
			// A channel counts as preselected only when it is the sole selected item.
			if (_Nailboard.SelectSet.Count == 1)
				foreach (BaseOccurrence item in _Nailboard.SelectSet)
					if (item is OccNChannel)
						return (OccNChannel)item;
			return null;
		}
		public void ConnectToPreselectedChannel()
		{
			if (_occPreselChannel != null)
			{				
				_Nailboard.SelectSet.Add(_occPreselChannel);
				// Replays the stage 0 click with the origin as click point, so the construction
				// line starts at the origin until the first mouse move.
				this.NextStep(Point3.Zero);			
				// Cleared so the preselected channel is used only once.
				_occPreselChannel = null;
			}
		}
	}
}
