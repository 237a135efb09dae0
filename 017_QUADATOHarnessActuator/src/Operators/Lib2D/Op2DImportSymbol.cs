/*
 * Places an imported symbol that has already been built into the 2D scene. SetSymbol adds the
 * symbol to the parent node and puts it under the current mouse cursor. Mouse moves then drag it
 * through InnerStep, and each click or SetPosition call fixes its translation and raises
 * ObjectCreated.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using static QUADATO.Harness.Graphics.GraphicsLibrary;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Op2DImportSymbol : Base2DDrawWithHelpers
	{
		private R2DImportedSymbol _symbol;
		public Op2DImportSymbol(IGraphicsControl View, IRenderable ParentNode) : base(View, ParentNode)
		{
		}

		public override string GetName()
		{
			return "Op2DImportSymbol";
		}

		public override void Dispose()
		{
			_symbol = null;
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
		/// Must run before any mouse event or SetPosition call, since NextStep and InnerStep use
		/// _symbol; a null symbol is ignored.
		/// </summary>
		public void SetSymbol(R2DImportedSymbol importedSymbol)
		{
			if (importedSymbol == null)
				return;
			_symbol = importedSymbol;
			_CreatedObject = importedSymbol;
			_symbol.TreeNodeVisible = true;
			// The screen mouse position is converted to client pixels and then to world
			// coordinates of the parent node, so the symbol appears at the cursor.
			var point = _ViewC.PointToClient(System.Windows.Forms.Control.MousePosition);
			Point3 p = new Point3(point.X, point.Y, 0);
			Point3 lp = Instance.PixelToWorld(_ParentNode, p);

			if (!_ParentNode.Add(_symbol))
				RaiseOperatorBreak();
			InnerStep(lp);
		}

		public void SetPosition(Point3 SymbolPosition)
		{
			NextStep(SymbolPosition);
		}

		private void NextStep(Point3 lp)
		{
			_symbol.Translation = lp.ToVector3();
			_CreatedObject = _symbol;
			_View.Render();
			RaiseObjectCreated(_symbol);
		}

		private void InnerStep(Point3 lp)
		{
			_symbol.Translation = lp.ToVector3();
			_View.Render();
		}
	}
}
