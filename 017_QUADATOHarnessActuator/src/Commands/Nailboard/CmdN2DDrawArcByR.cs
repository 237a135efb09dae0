/*
 * Draws a circular arc from a radius on a 2D drawing and handles the occurrence the same way as
 * the three-point variant. The created shape becomes an OccNArc, added to the drawing under the
 * given parent with its layer assigned. Undo and Redo detach and reattach it, rendering the view
 * each time.
 */
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Operators;
using System.Windows.Forms;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
	public class CmdN2DDrawArcByR : Cmd2DDrawCircularArcByR
	{
		Flex2DDrawing _drawing;
		IRenderable _parent;
		OccNArc _occArc;

		/// <summary>
		/// Without a drawing, the background is FlexColor.Invalid.
		/// </summary>
		protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

		public CmdN2DDrawArcByR(Flex2DDrawing drawing, IRenderable parent)
			: base(drawing.CurrentView, parent)
		{
			_drawing = drawing;
			_parent = parent;
		}

		public override void Dispose()
		{
			// Only an arc that was undone is disposed; one still in the drawing stays alive.
			if (_occArc != null && _unDone)
			{
				_occArc.Dispose();
			}
			base.Dispose();
		}

		protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
		{
			_occArc = new OccNArc(_drawing);
			_drawing.AddOccurrence(_occArc);
			_occArc.AddRenderable(e.CreatedObject, _parent);
			_occArc.AssignLayer();
			_CreatedEntity = e.CreatedObject;
			Finish();
		}

		public override void Undo()
		{
			_occArc.DetachGraphics();
			_drawing.RemoveOccurrence(_occArc);
			_drawing.CurrentView.Render();
		}

		public override void Redo()
		{
			_drawing.AddOccurrence(_occArc);
			_occArc.AttachGraphics(null);
			_drawing.CurrentView.Render();
		}

		public override object Clone()
		{
			// The clone starts with no arc and uses the current scene as its parent.
			return new CmdN2DDrawArcByR(_drawing, _drawing.CurrentView.Scene);
		}
	}
}
