/*
 * Draws the drag rectangle of OpDrawRectBase as a polygon in the 3D view. The first DrawRect
 * builds a scene node holding one polygon geometry and adds it to the view's topmost objects;
 * later calls only swap in the rectangle's current world corners. ClearRect removes and disposes
 * the node and nulls both fields, so the next drag builds a fresh one.
 */
namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
	using QUADATO.Harness.Graphics.GraphicsControls;
	using QUADATO.Harness.Graphics.Geometrics;
	using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
	using QUADATO.Harness.MathLib;
	using QUADATO.Harness.MathLib.Lists;
	
	public class Op3DDrawRect : OpDrawRectBase
	{
		private SceneNode _plane;
		private PolygonGeometryZoomable _geom;

		public Op3DDrawRect(IGraphicsControl view) : base(view)
		{
		}

		protected override void DrawRect()
		{
			Point3List points = this.GetWorldPoints();

			if (this._plane == null)
			{
				this._plane = SceneNode.CreateNewNode(
					"selectionplane",
					(this._View as GraphicsControl_New).LoadingContext);

				this._plane.Geometries.Add(this._geom = new PolygonGeometryZoomable());

				this._View.TopMostObjects.Add(this._plane.Renderable);

				this._plane.Style = Style.SelectionPlane;
			}

			this._geom.Points = points;
			this._View.Render();
		}

		protected override void ClearRect()
		{
			if (this._plane != null)
			{
				this._View.TopMostObjects.Remove(this._plane.Renderable);
				this._plane.Dispose();
				this._plane = null;
				this._geom = null;
			}

			_View.Render();
		}
	}
}
