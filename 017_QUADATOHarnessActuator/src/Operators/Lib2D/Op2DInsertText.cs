/*
 * Places one text label in a 2D view. SetDefaultText must run first: it creates the text at the
 * origin, adds it to the parent node and records it as the created object. While the stage is 0,
 * mouse moves drag the label around. The first left click, or SetTextPosition, fixes the position,
 * applies the operator colour and raises ObjectCreated. Later clicks change nothing.
 */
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
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Op2DInsertText : Base2DDrawWithHelpers
	{
		/// <summary>
		/// Counts placement clicks. At 0 the text follows the mouse; any higher value means the
		/// label has been placed.
		/// </summary>
		private int _stage;
		private R2DText _text;

		public Op2DInsertText(IGraphicsControl View, IRenderable ParentNode)
			: base(View, ParentNode)
		{ }

		public override string GetName()
		{
			return "Op2DDrawText";
		}

		public override void Dispose()
		{
			_text = null;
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
			InnerStep(E.ComputedWorldLoc);
			return EventResult.CANCEL;
		}

		public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
		{
			return EventResult.CANCEL;
		}

		public void SetDefaultText(string text, FlexFont textFont, FlexLocation textAlignmnent)
		{
			// The origin is only a starting point; InnerStep or NextStep sets the real position.
			this._text = new R2DText(Point3.Zero, 0, text, TextBrackets.None, textFont, textAlignmnent, true);
			this._text.TreeNodeVisible = true;
			// If the parent rejects the node, the operator breaks and no created object is
			// recorded.
			if (_ParentNode.Add(_text))
			{
				_CreatedObject = _text;
			}
			else
			{
				RaiseOperatorBreak();
			}
		}

		public void SetText(string text, FlexFont textFont, bool render)
		{
			this._text.BeginEdit();
			this._text.Text = text;
			this._text.TextFont = textFont;
			this._text.EndEdit();
			// Passing false lets a caller make several changes and redraw once.
			if (render) _View.Render();
		}

		public void SetTextPosition(Point3 textPosition)
		{
			NextStep(textPosition);
		}

		private void NextStep(Point3 lp)
		{
			// Post-increment means only the first call runs the body. For example, the first click
			// moves the stage from 0 to 1 and places the text; a second click moves it from 1 to 2
			// and does nothing.
			if (this._stage++ == 0)
			{
				this._text.TextPosition = lp;
				this._text.Color = this.Color;
				this._View.Render();
				RaiseObjectCreated(_text);
			}
		}

		private void InnerStep(Point3 lp)
		{
			// Once the text is placed, mouse moves no longer move it.
			if (this._stage == 0)
			{
				this._text.TextPosition = lp;
				this._View.Render();
			}
		}
	}
}
