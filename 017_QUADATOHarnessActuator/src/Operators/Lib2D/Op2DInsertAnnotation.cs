/*
 * Inserts a text annotation with two clicks: the first fixes the mark point and the second the
 * text position. SetDefaultText creates the annotation and must come first. Clicks and the
 * SetMarkPosition/SetTextPosition methods then advance NextStep, while mouse moves during stage 1
 * drag the text position as a preview. A key point marks the mark position until the annotation is
 * finished or the operator is disposed.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Op2DInsertAnnotation : Base2DDrawWithHelpers
	{
		private int _stage;
		private R2DAnnotation _annotation;
		private R2DKeyPoint _kp;

		public Op2DInsertAnnotation(IGraphicsControl View, IRenderable ParentNode) : base(View, ParentNode)
		{

		}

		public override string GetName()
		{
			return "Op2DInsertAnnotation";
		}

		public override void Dispose()
		{
			if (_kp != null)
				_ConstructNode.Remove((_kp));
			_View.Render();
			_kp = null;
			_annotation = null;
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

		public void SetDefaultText(string Text, FlexFont TextFont)
		{
			_annotation = new R2DAnnotation(Point3.Zero, Point3.Zero, 0, Text, null, TextFont, FlexColor.Black,
				AnnotationFrameType.aftRectangle, true, AnnotationEndType.aetNone, CONSTRUCT_WIDTH, true);
			_annotation.TreeNodeVisible = true;
		}

		/// <summary>
		/// Needs the annotation from SetDefaultText; passing Render as false lets callers change
		/// the text without an immediate redraw.
		/// </summary>
		public void SetText(string Text, FlexFont TextFont, bool Render = true)
		{
			_annotation.BeginEdit();
			_annotation.Text = Text;
			_annotation.TextFont = TextFont;
			_annotation.EndEdit();
			if (Render)
				_View.Render();
		}

		public void SetMarkPosition(Point3 MarkPosition)
		{
			NextStep(MarkPosition);
		}

		public void SetTextPosition(Point3 TextPosition)
		{
			NextStep(TextPosition);
		}

		private void NextStep(Point3 lp)
		{
			// Both positions start at the first click; clicks after the second fall through the
			// switch and do nothing.
			switch (++_stage)
			{
				case 1:
					_kp = new R2DKeyPoint(lp);
					_ConstructNode.Add(_kp);
					_annotation.BeginEdit();
					_annotation.MarkPosition = lp;
					_annotation.TextPosition = lp;
					_annotation.EndEdit();
					// If the parent rejects the annotation, the operator breaks and _stage stays
					// at 1 with the key point still shown.
					if (!_ParentNode.Add(_annotation))
					{
						RaiseOperatorBreak();
						break;
					}
					_CreatedObject = _annotation;
					_View.Render();
					RaiseStageFinished(1, lp);
					break;
				case 2:
					_annotation.TextPosition = lp;
					_ConstructNode.Remove(_kp);
					_View.Render();
					RaiseObjectCreated(_annotation);
					break;
			}
		}

		private void InnerStep(Point3 lp)
		{
			if (_stage == 1)
			{
				_annotation.TextPosition = lp;
				_View.Render();
			}
		}
	}
}
