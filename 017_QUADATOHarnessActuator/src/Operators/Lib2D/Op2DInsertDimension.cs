/*
 * Inserts a horizontal dimension with three clicks: two measured points and a text position.
 * Clicks and the SetLeaderLine1/SetLeaderLine2/SetTextPosition methods advance NextStep through
 * the shared _stage counter. Mouse moves go to InnerStep, which stretches a gray helper line after
 * the first point and moves the dimension text after the second. Key points and the helper line
 * live in the construction node and are removed on completion or disposal.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Op2DInsertDimension : Base2DDrawWithHelpers
	{
		private int _stage;
		private R2DKeyPoint _kp1;
		private R2DKeyPoint _kp2;
		private R2DLine _hline;
		private R2DDimension _dimensionRndr;
		private DisplayConfiguration _displayConfiguration;
		private FlexFont _defFont;
		private CmdRunEnv _environment;

		public Op2DInsertDimension(IGraphicsControl View, IRenderable ParentNode, CmdRunEnv Environment, DisplayConfiguration displayConfiguration) : base(View, ParentNode)
		{
			_displayConfiguration = displayConfiguration;
			_environment = Environment;
		}

		public override string GetName()
		{
			return "OpInsertDimension";
		}

		public override void Dispose()
		{
			_ConstructNode.BeginEdit();
			if (_kp1 != null)
				_ConstructNode.Remove(_kp1);
			if (_kp2 != null)
				_ConstructNode.Remove(_kp2);
			if (_hline != null)
				_ConstructNode.Remove(_hline);
			_ConstructNode.EndEdit();
			_View.Render();
			_kp1 = null;
			_kp2 = null;
			_hline = null;
			_dimensionRndr = null;
			_displayConfiguration = null;
			base.Dispose();
		}

		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			base.OnLMouseDown(sender, E);
			NextStep(E.ComputedWorldLoc);
			return EventResult.OK;
		}

		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			base.On_MouseMove(sender, E);
			InnerStep(E.ComputedWorldLoc);
			return EventResult.OK;
		}

		public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
		{
			return EventResult.OK;
		}

		/// <summary>
		/// This font is read only when the second point is taken, so it must be set before then to
		/// affect the new dimension.
		/// </summary>
		public void SetDefaultFont(FlexFont textFont)
		{
			_defFont = textFont;
		}

		/// <summary>
		/// Needs the dimension, which exists only from stage 2 on; passing render as false skips
		/// the redraw.
		/// </summary>
		public void SetText(FlexFont textFont, bool render)
		{
			_dimensionRndr.TextFont = textFont;
			if (render)
				_View.Render();
		}

		public void SetLeaderLine1(Point3 leaderPt1)
		{
			NextStep(leaderPt1);
		}

		public void SetLeaderLine2(Point3 leaderPt2)
		{
			NextStep(leaderPt2);
		}

		public void SetTextPosition(Point3 textPos)
		{
			NextStep(textPos);
		}

		private void NextStep(Point3 lp)
		{
			switch (++_stage)
			{
				case 1:
					_kp1 = new R2DKeyPoint(lp);
					// A helper line from the first point to itself; InnerStep moves its end with
					// the cursor.
					_hline = new R2DLine(lp, lp, CONSTRUCT_WIDTH, LPattern.Solid, FlexColor.Gray40, false);
					_hline.MortifyRenderable(true);
					_ConstructNode.BeginEdit();
					_ConstructNode.Add(_kp1);
					_ConstructNode.Add(_hline);
					_ConstructNode.EndEdit();
					_View.Render();
					RaiseStageFinished(1, lp);
					break;
				case 2:
					_kp2 = new R2DKeyPoint(lp);
					// Measures from the first key point's center to the click; the click is passed
					// twice, filling both positions after the first.
					_dimensionRndr = new R2DDimension(_kp1.Center, lp, lp, DimOrientation.Horizontal, false, null, TextBrackets.Parentheses, _defFont, true);
					if (_displayConfiguration != null)
					{
						// Styling from the display configuration overrides the defaults only in
						// the ECAD and ECAD_EM environments, and only when a configuration was
						// given.
						if (_environment == CmdRunEnv.ECAD || _environment == CmdRunEnv.ECAD_EM)
						{
							_dimensionRndr.ShowUnits = _displayConfiguration.Dimension.ShowUnits;
							_dimensionRndr.ShowLines = _displayConfiguration.Dimension.ShowLines;
							_dimensionRndr.TextPrefix = _displayConfiguration.Dimension.Prefix;
							_dimensionRndr.TextSuffix = _displayConfiguration.Dimension.Suffix;
							_dimensionRndr.TextFont = _displayConfiguration.Dimension.Font;
							_dimensionRndr.Color = _displayConfiguration.Dimension.Color;
						}
					}
					// Value and text are computed after any configuration is copied in and before
					// the dimension is added to the parent.
					_dimensionRndr.ComputeValueFromPosition();
					_dimensionRndr.ComputeOriginalText();
					_dimensionRndr.TreeNodeVisible = true;
					_hline.EndPoint = lp;
					_ConstructNode.BeginEdit();
					_ConstructNode.Add(_kp2);
					_ConstructNode.EndEdit();
					// If the parent rejects the dimension, the operator breaks and the helpers
					// stay until Dispose removes them.
					if (!_ParentNode.Add(_dimensionRndr))
					{
						RaiseOperatorBreak();
						break;
					}
					_CreatedObject = _dimensionRndr;
					_View.Render();
					RaiseStageFinished(2, lp);
					break;
				// Fixes the text, then removes all three helpers in one edit batch before
				// announcing the finished dimension.
				case 3:
					_dimensionRndr.TextPosition = lp;
					_ConstructNode.BeginEdit();
					_ConstructNode.Remove(_kp1);
					_ConstructNode.Remove(_kp2);
					_ConstructNode.Remove(_hline);
					_ConstructNode.EndEdit();
					_View.Render();
					RaiseObjectCreated(_dimensionRndr);
					break;
			}
		}

		private void InnerStep(Point3 lp)
		{
			switch (_stage)
			{
				case 1:
					_hline.EndPoint = lp;
					_View.Render();
					break;
				case 2:
					_dimensionRndr.TextPosition = lp;
					_View.Render();
					break;
			}
		}
	}
}
