/*
 * Measures straight-line distances in the 3D scene by clicking points, showing each one as a
 * measure renderable under the parent node with its length as text. _stage counts clicks: an even
 * value waits for a segment's start, and an odd value means the last measure in _measure follows
 * the cursor. In chain mode each click ends one segment and starts the next at the same point, a
 * label in _totalTxt shows the running total, and a right click ends the chain. Each finished
 * chain's label pairs by index with that chain's last measure in _measureForTotalTxt, which is how
 * zooming places the labels again.
 */
namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
	using QUADATO.Harness.Common;
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Core.Props;
	using QUADATO.Harness.Core.Settings;
	using QUADATO.Harness.Graphics.GraphicsControls;
	using QUADATO.Harness.Graphics.Operators;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.Graphics.Renderables.Lib3D;
	using QUADATO.Harness.MathLib;
	using QUADATO.Harness.MathLib.Styling;
	using QUADATO.Harness.MathLib.Utils;
	using System.Collections.Generic;

	public class Op3DMeasureDistance : Base3DConstructWithHelpers
	{
		/// <summary>
		/// Measures draw with this priority and total labels with one more.
		/// </summary>
		private const int _renderPriority = 1;
		/// <summary>
		/// Pixel offset of the running total label from the cursor in On_MouseMove, where it is
		/// turned into a world offset before use.
		/// </summary>
		private readonly Point3 _totalTxtMoveShift = new Point3(0, 30, 0);
		/// <summary>
		/// Pixel offset of a finished chain's total label from the chain's end;
		/// GetDisplacementVector picks its sign.
		/// </summary>
		private readonly Vector3 _totalTxtEndShift = new Vector3(0, 15, 0);
		/// <summary>
		/// Every measure still shown; when _stage is odd the last one is the segment following the
		/// cursor.
		/// </summary>
		protected List<R3DMeasure> _measure = new List<R3DMeasure>();
		private List<R3DAnnotation> _totalTxt = new List<R3DAnnotation>();
		/// <summary>
		/// For each finished chain, its last measure, at the same index as its label in _totalTxt;
		/// _totalTxt may hold one extra label at the end for the chain in progress.
		/// </summary>
		private List<R3DMeasure> _measureForTotalTxt = new List<R3DMeasure>();

		private Point3 pX;
		/// <summary>
		/// Click counter whose parity is the state; in chain mode it stays odd from the first click
		/// until the chain ends, because each later click adds two.
		/// </summary>
		private int _stage = 0;
		private bool _chainMeasure = false;
		private float _totalDist = 0;
		/// <summary>
		/// Sum of the finished segments of the current chain; zero when no segment has ended yet,
		/// which the right-click and mode-switch code treat as an empty chain.
		/// </summary>
		private float _prevLinesLength = 0;

		private Property _prop;

		public Op3DMeasureDistance(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType, bool ChainMeasure)
			: base(graphicsControl, parentNode, helperType)
		{
			this._ManipulateCamera = false; // this is very important! otherwise camera rotation will be started by operator!
			this._chainMeasure = ChainMeasure;

			// Chain mode makes the first chain's total label before the first click, which places
			// it.
			if (this._chainMeasure)
				this.AddChainLengthText();

			this._prop = new Property(UNIT_CLASS.LENGTH, "measure3D", PROP_TYPE.DOUBLE);
			this._prop.ValueHolder.UNIT = Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);

			this._rawSelect = true;
		}

		public override void Dispose()
		{
			this.Clean();
			base.Dispose();
		}

		public override string GetName()
		{
			return "OpMeasureDistance";
		}

		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			if (this.HelperType == HelperTypes.KeyPoint)
				this.HighLightKeyPoint(E.WindowLoc);

			// Between segments, plane hover is updated here; while a segment is open its end
			// follows the cursor and, in chain mode, so does the running total label.
			switch (this._stage % 2)
			{
				case 0:
					if (this.HelperType == HelperTypes.Plane && this._bPlaneSelected == false)
						this.HighLightPlane(E.WindowLoc);

					break;
				case 1:
					this.pX = this.ComputePoint(E);

					// With the Face helper and no helper picked, the end snaps to the center of
					// the face under the mouse when one is highlighted.
					if (!this._helperSelected && this.HelperType == HelperTypes.Face)
					{
						this._View.HighLightByMouse(E.WindowLoc);
						if (this._View.HighLightSet.Count > 0)
						{
							this.pX = this._View.HighLightSet.SelectedItem.SubEntity.Center;
						}
					}

					R3DMeasure m = this._measure[this._measure.Count - 1];
					m.To = this.pX;
					// The segment's own length text is cleared while it moves and set again when
					// the second click fixes its end.
					m.Text = null;

					// With finished segments of 3 and 4 and the open one now 2 long, the chain
					// label reads 9.
					this._totalDist = Math3D.Distance(m.From, m.To);
					
					if (this._chainMeasure)
					{
						this._totalDist += this._prevLinesLength;
						this._totalTxt[this._totalTxt.Count - 1].Text = this.NumToString(this._totalDist);
						this._totalTxt[this._totalTxt.Count - 1].TextPosition = this.pX + this.PixelToWorld(this._totalTxtMoveShift) - this.PixelToWorld(Point3.Zero); // "-PixelToWorld(Point3.Zero)" move to 0,0,bound, "+TotalTxtMoveShift" for displacement for cursor
					}

					this.View.Render();
					break;
			}

			// Clearing the flag here makes the next click go through SelectKeyPoint in
			// OnLMouseDown.
			if (this.HelperType == HelperTypes.KeyPoint)
				this._helperSelected = false;

			return base.On_MouseMove(sender, E);
		}

		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			// Only the Face helper fills this; otherwise the point comes from ComputePoint, and an
			// invalid point skips the stage logic so only the base handler runs.
			Point3 keyPointPos = Point3.Invalid;

			if (!this._helperSelected)
			{
				if (this.HelperType == HelperTypes.Face)
				{
					if (this._View.HighLightSet.Count > 0)
					{
						keyPointPos = this._View.HighLightSet.SelectedItem.SubEntity.Center;
					}
				}
				else if (this.HelperType == HelperTypes.KeyPoint)
					this.SelectKeyPoint(E.WindowLoc);
			}

			this.pX = keyPointPos.IsValid() ? keyPointPos : this.ComputePoint(E);

			if (this.pX.IsValid())
			{
				// The stage is read before it is incremented. Chain example: the click at A turns
				// 0 into 1 and opens A-B; the click at B turns 1 into 2, the extra increment makes
				// it 3, and a new measure opens at B, so the next click lands in case 1 again.
				switch (this._stage++ % 2)
				{
					case 0:
						this.AddMeasure(this.pX);

						if (this._chainMeasure)
						{
							if (this._totalTxt.Count == this._measureForTotalTxt.Count) // the last label, if any, belongs to a finished chain
								this.AddChainLengthText(); //draw dynamically changing total length text
							this._totalTxt[this._totalTxt.Count - 1].TextPosition = this.pX + this._totalTxtMoveShift; //display renderable near selected point
						}

						break;
					case 1:
						R3DMeasure m = this._measure[this._measure.Count - 1];
						m.To = this.pX;

						float d = Math3D.Distance(m.From, m.To);
						m.Text = this.NumToString(d);

						if (this._chainMeasure)
						{
							this._stage++;
							this.AddMeasure(this.pX);

							this._prevLinesLength += d; //calculating total length
						}

						break;
				}

				// Reports 1 while a segment is open and 0 after a plain segment is finished; in
				// chain mode it stays 1 after every click.
				this.RaiseStageFinished(this._stage % 2);
				this._View.Render();
			}

			return base.OnLMouseDown(sender, E);
		}

		public override EventResult OnRMouseUp(object sender, FMouseEventArgs E)
		{
			// Outside chain mode, or with no chain open, the right click only returns OK;
			// otherwise the segment following the cursor is dropped and the label shows only the
			// finished segments.
			if (this._chainMeasure && this._stage != 0)
			{
				this._totalTxt[this._totalTxt.Count - 1].Text = this.NumToString(this._prevLinesLength);
				this._parentNode.Remove(this._measure[this._measure.Count - 1]);
				this._measure.RemoveAt(this._measure.Count - 1);

				// A chain ended after its first click has no length, so its label is removed
				// instead of kept.
				if (this._prevLinesLength == 0)
				{
					this._parentNode.Remove(this._totalTxt[this._totalTxt.Count - 1]);
					this._totalTxt.RemoveAt(this._totalTxt.Count - 1);
				}
				else
				{
					// The label goes to the end of the last finished segment and is recorded with
					// it so OnMouseWheel can place it again.
					Vector3 totalLengthTxtDisplacementVector = this.GetDisplacementVector(this._measure[this._measure.Count - 1]);

					this._totalTxt[this._totalTxt.Count - 1].TextPosition = this._measure[this._measure.Count - 1].To + this.PixelToWorld(totalLengthTxtDisplacementVector) - this.PixelToWorld(Point3.Zero); 

					this._measureForTotalTxt.Add(this._measure[this._measure.Count - 1]);
				}

				this._prevLinesLength = 0;
				this._stage = 0;
				this._View.Render();
			}

			return EventResult.OK;
		}

		public override EventResult OnMouseWheel(object sender, FMouseEventArgs E)
		{
			base.OnMouseWheel(sender, E);

			// Zooming changes how much world distance the pixel offset spans, so each finished
			// chain's label is placed again; the label of a chain still open lies past this index
			// range and is left alone.
			for (int i = 0; i < this._measureForTotalTxt.Count; i++)
			{
				Vector3 totalLengthTxtDisplacementVector = this.GetDisplacementVector(this._measureForTotalTxt[i]);

				this._totalTxt[i].TextPosition = this._measureForTotalTxt[i].To + this.PixelToWorld(totalLengthTxtDisplacementVector) - this.PixelToWorld(Point3.Zero);
			}

			this._View.Render(true);

			return EventResult.OK;
		}

		private Vector3 GetDisplacementVector(R3DMeasure measure)
		{
			// Flips the offset's sign by whether the segment runs with or against the camera's up
			// direction; a segment square to it gets the unflipped shift.
			if ((measure.To - measure.From).DotProduct(this._View.Camera.Up) > 0)
				return -this._totalTxtEndShift;
			else
				return this._totalTxtEndShift;
		}

		private void Clean()
		{
			this._stage = 0;
			this._prevLinesLength = 0;

			if (this._totalTxt != null)
			{
				foreach (R3DAnnotation r in this._totalTxt)
					this._parentNode.Remove(r);
			}

			// Measures listed in _measureForTotalTxt are also in _measure, so removing _measure's
			// entries covers them.
			if (this._measure != null)
			{
				foreach (R3DMeasure r in this._measure)
					this._parentNode.Remove(r);
			}

			this._totalTxt.Clear();
			this._measure.Clear();
			this._measureForTotalTxt.Clear();
			this._View.Render();
		}

		private void AddMeasure(Point3 position)
		{
			// From and To start at the same point; mouse moves and the second click then set To.
			R3DMeasure measure = new R3DMeasure(null, position, position, this._View)
			{
				Highlightable = false,
				Selectable = false,
				TreeNodeVisible = false,
				RenderPriority = _renderPriority,
				Font = Settings.Common.MeasureFont3D
			};

			this._measure.Add(measure);
			this._parentNode.Add(measure);
		}

		private void AddChainLengthText()
		{
			// The label starts empty at the origin; the first click of its chain moves it next to
			// the clicked point.
			this._totalTxt.Add(new R3DAnnotation(string.Empty, Point3.Zero, this._View));
			this._totalTxt[this._totalTxt.Count - 1].TreeNodeVisible = false;
			this._totalTxt[this._totalTxt.Count - 1].TextColor = FlexColor.White;
			this._totalTxt[this._totalTxt.Count - 1].BackgroundColor = FlexColor.Indigo;
			this._totalTxt[this._totalTxt.Count - 1].LineColor = FlexColor.Indigo;
			this._totalTxt[this._totalTxt.Count - 1].Font = Settings.Common.MeasureFont3D;
			this._totalTxt[this._totalTxt.Count - 1].RenderPriority = _renderPriority + 1;

			this._parentNode.Add(this._totalTxt[this._totalTxt.Count - 1]);
		}

		private string NumToString(float Number)
		{
			// All calls share one Property, so each overwrites the value stored by the previous
			// one.
			this._prop.ValueHolder.NumVal = Number;

			return this._prop.GetDisplayValue();
		}

		public void SetMeasureMode(bool chainMeasure)
		{
			// An open segment is dropped only when the mode actually changes while it is open; in
			// every case the stage and chain length reset, so the next click starts anew.
			if (this._chainMeasure ^ chainMeasure && this._stage % 2 != 0)
			{
				this._parentNode.Remove(this._measure[this._measure.Count - 1]);
				this._measure.RemoveAt(this._measure.Count - 1);

				// Leaving chain mode ends the open chain much as a right click does, except that a
				// kept label goes to the start of the last finished segment and is not added to
				// _measureForTotalTxt.
				if (this._chainMeasure)
				{
					this._totalTxt[this._totalTxt.Count - 1].Text = this.NumToString(this._prevLinesLength);

					if (this._prevLinesLength == 0)
						this._parentNode.Remove(this._totalTxt[this._totalTxt.Count - 1]);
					else
						this._totalTxt[this._totalTxt.Count - 1].TextPosition = this._measure[this._measure.Count - 1].From;
					
				}
			}

			this._stage = 0;
			this._prevLinesLength = 0;
			this._chainMeasure = chainMeasure;
			this._View.Render();
		}

		/// <summary>
		/// Public entry to Clean, which takes every measure and label this operator added out of
		/// the parent node.
		/// </summary>
		public void ClearScene()
		{
			this.Clean();
		}
	}
}
