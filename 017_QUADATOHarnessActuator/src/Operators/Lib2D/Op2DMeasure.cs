/*
 * Measures distances interactively. The first left click creates a key point and an R2DMeasure
 * over a point list that holds the click twice; the last entry is a rubber-band end that mouse
 * moves replace. The second click fixes that point. In single mode it finishes the measure, keeps
 * it in _measures and resets the counters. In chain mode the stage goes back to 1, so every
 * further click adds a segment, and a right click ends the chain. Key points live in
 * _ConstructNode and measures in View.TopMostObjects. Finished measures stay on screen until
 * ClearScene or Dispose.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Props;


namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Op2DMeasure : Base2DDrawWithHelpers
	{
		/// <summary>
		/// 0 means idle and 1 means waiting for the next point. Inside NextStep it briefly reaches
		/// 2.
		/// </summary>
		private int _stage;
		/// <summary>
		/// Counts clicks in the current measure and keeps growing across chained segments. Mouse
		/// moves need it above 0; a right-click finish needs it above 1.
		/// </summary>
		private int _step;
		private R2DKeyPoint _keypoint;
		private List<R2DKeyPoint> _keypoints;
		/// <summary>
		/// The last entry is always the moving cursor point while a measure is in progress.
		/// </summary>
		private Point3List _points;
		private R2DMeasure _measure;
		/// <summary>
		/// Finished measures, removed from the view only by RemoveAllObjects.
		/// </summary>
		private List<R2DMeasure> _measures = new List<R2DMeasure>();
		private bool _chainMeasure;

		private Property _prop;
		private FlexFont _defFont;

		public Op2DMeasure(
			IGraphicsControl view,
			IRenderable parentNode,
			FlexFont defFont,
			bool chainMeasure
		)
			: base(view, parentNode)
		{
			_chainMeasure = chainMeasure;
			this._defFont = defFont;
			// A read-only length property in the default length unit, shared by every measure this
			// operator creates.
			_prop = new Property(UNIT_CLASS.LENGTH, "measure2D", PROP_TYPE.READONLY)
			{
				ValueHolder = { UNIT = Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH) }
			};
		}

		public override string GetName()
		{
			return "Op2DMeasure";
		}

		public override void Dispose()
		{
			RemoveAllObjects();
			this._View.Render();
			this._keypoint = null;
			this._keypoints = null;
			this._points = null;
			this._measure = null;
			this._measures = null;
			this._prop = null;
			base.Dispose();
		}

		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			base.OnLMouseDown(sender, E);
			NextStep(E.ComputedWorldLoc);
			return EventResult.CANCEL;
		}

		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			base.On_MouseMove(sender, E);
			// Before the first click there is no point list to update.
			if (this._step > 0)
				InnerStep(E.ComputedWorldLoc);
			return EventResult.CANCEL;
		}

		public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
		{
			// Requires at least two clicks, so a fixed segment exists before finishing.
			if (_step > 1)
				LastStep();
			return EventResult.CANCEL;
		}

		/// <summary>
		/// Abandons only the measure in progress (key points and rubber band) and keeps finished
		/// measures. It then reports stage 0.
		/// </summary>
		public void SetMeasureMode(bool ChainMeasure)
		{
			_chainMeasure = ChainMeasure;
			_ConstructNode.BeginEdit();
			if (null != this._keypoint)
				this._ConstructNode.Remove(this._keypoint);
			if (null != _keypoints)
			{
				foreach (R2DKeyPoint key in _keypoints)
					this._ConstructNode.Remove(key);
			}
			if (null != this._measure)
				this._View.TopMostObjects.Remove(this._measure);
			_ConstructNode.EndEdit();
			this._View.Render();
			_stage = 0;
			_step = 0;
			_keypoint = null;
			_keypoints = null;
			_measure = null;
			RaiseStageFinished(new OpStageEventArgs(0));
		}

		public void ClearScene()
		{
			RemoveAllObjects();
			this._View.Render();
			_stage = 0;
			_step = 0;
			RaiseStageFinished(new OpStageEventArgs(0));
		}

		private void NextStep(Point3 lp)
		{
			// Single mode: click 1 gives step 1 and stage 1; click 2 gives stage 2, finishes and
			// resets both to 0. Chain mode: click 2 sets the stage back to 1 while the step keeps
			// counting 2, 3 and so on.
			++_step;
			switch (++this._stage)
			{
				case 1:
					{
						_keypoints = new List<R2DKeyPoint>();
						_points = new Point3List();

						this._keypoint = new R2DKeyPoint(lp, null);
						// The click is added twice: the first copy stays fixed and the second is
						// the cursor end that InnerStep replaces.
						this._points.Add(lp);
						this._points.Add(lp);
						this._measure = new R2DMeasure(_points, _defFont, _prop);
						_measure.MortifyRenderable(true);
						_ConstructNode.BeginEdit();
						this._ConstructNode.Add(_keypoint);
						this._View.TopMostObjects.Add(_measure);
						_ConstructNode.EndEdit();
						this._View.Render();
						break;
					}
				case 2:
					{
						_keypoints.Add(_keypoint);
						this._keypoint = new R2DKeyPoint(lp, null);
						// Replaces the cursor entry with the click and appends a new cursor entry,
						// so [A, cur] becomes [A, B, B].
						this._points.RemoveAt(this._points.Count - 1);
						this._points.Add(lp);
						this._points.Add(lp);
						this._ConstructNode.Add(this._keypoint);
						this._measure.Points = this._points;
						if (!_chainMeasure)
						{
							_keypoints.Add(this._keypoint);
							RemoveAllKeypoints();
							this._keypoint = null;
							this._keypoints = null;
							// Drops the trailing cursor entry so the stored measure is exactly [A,
							// B].
							this._points.RemoveAt(this._points.Count - 1);
							this._measure.Points = this._points;
							_points = null;
							_measures.Add(this._measure);
							this._measure = null;
							_stage = 0;
							_step = 0;
						}
						else
						{
							// Keeping stage 1 lets the next click add another segment to the same
							// measure.
							this._stage = 1;
						}
						this._View.Render();
						break;
					}
			}
			// Raised after every click with the resulting stage, which is 0 once a single measure
			// completes.
			RaiseStageFinished(new OpStageEventArgs(this._stage));
		}

		private void InnerStep(Point3 lp)
		{
			if (this._stage == 1)
			{
				this._points.RemoveAt(this._points.Count - 1);
				this._points.Add(lp);
				this._measure.Points = this._points;
				this._View.Render();
			}
		}

		private void LastStep()
		{
			// Finishes a chain the way single mode does: the cursor point is dropped, the measure
			// is kept and the key points are removed.
			if (this._stage++ > 0)
			{
				_keypoints.Add(this._keypoint);
				RemoveAllKeypoints();
				this._keypoint = null;
				this._keypoints = null;
				this._points.RemoveAt(this._points.Count - 1);
				this._measure.Points = this._points;
				_points = null;
				_measures.Add(this._measure);
				this._measure = null;
				this._View.Render();
				_stage = 0;
				_step = 0;
			}
		}

		private void RemoveAllObjects()
		{
			_ConstructNode.BeginEdit();
			if (null != this._keypoint)
				this._ConstructNode.Remove(this._keypoint);
			if (null != _keypoints)
			{
				foreach (R2DKeyPoint key in _keypoints)
					this._ConstructNode.Remove(key);
			}
			if (null != this._measure)
				this._View.TopMostObjects.Remove(this._measure);
			if (null != _measures)
			{
				foreach (R2DMeasure key in _measures)
					this._View.TopMostObjects.Remove(key);
			}
			// After the targeted removals, this also clears any other children of the construction
			// node.
			_ConstructNode.ClearChildren();
			_ConstructNode.EndEdit();
		}

		/// <summary>
		/// Removes only key points, so the measure being finished stays visible.
		/// </summary>
		private void RemoveAllKeypoints()
		{
			_ConstructNode.BeginEdit();
			if (null != this._keypoint)
				this._ConstructNode.Remove(this._keypoint);
			if (null != _keypoints)
			{
				foreach (R2DKeyPoint key in _keypoints)
					this._ConstructNode.Remove(key);
			}
			_ConstructNode.EndEdit();
		}

	}

}
