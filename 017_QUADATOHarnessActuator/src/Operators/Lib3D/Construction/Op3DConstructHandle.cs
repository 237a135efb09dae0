/*
 * Places a handle, main handle or mounting point with a single click, reusing the
 * coordinate-system construction of its base class. CreateRenderable picks the renderable from
 * RenderableType and marks it as created by the user. Stage 0 runs the base placement, then
 * redraws and reports the created object at once. Stages 1 and 2 do no work and return true, so no
 * axis directions are asked for.
 */
#region Using directives

using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using Enum = System.Enum;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
#endregion

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
	public class Op3DConstructHandle : Op3DConstructCS
	{
		public Op3DConstructHandle(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType, CoordSysRenderableType renderableType)
			: base(graphicsControl, parentNode, helperType, renderableType)
		{

		}

		/// <summary>
		/// Builds the renderable at Center. Any RenderableType other than the three handled here
		/// yields null.
		/// </summary>
		protected override R3DCoordinateSystemBase CreateRenderable(IRenderableParams renderableParams)
		{
            if (this.RenderableType == CoordSysRenderableType.Handle)
            {
                // Handle placed with the slide grid position.
                R3DHandle handle = new R3DHandle(this.Center, renderableParams, HandleGridPosition.Slide, true);
                handle.CreatedByUser = true;
                return handle;
            }
            else if (this.RenderableType == CoordSysRenderableType.MainHandle)
            {
                R3DMainHandle mainHandle = new R3DMainHandle(this.Center, renderableParams, true, true, string.Empty);
                mainHandle.CreatedByUser = true;
                return mainHandle;
            }
            else if (this.RenderableType == CoordSysRenderableType.MountingPoint)
            {
                R3DMountingPoint mountingPoint = new R3DMountingPoint(this.Center, renderableParams, true, string.Empty);
                mountingPoint.CreatedByUser = true;
                return mountingPoint;
            }
            return null;
        }

		protected override bool HandleClick_Stage0(Point3 Point2Add)
		{
			base.HandleClick_Stage0(Point2Add);

			_View.Render();
		    // Reports CreatedObject as the base stage 0 handler left it.
		    RaiseObjectCreated(CreatedObject);

            return true;
		}

		/// <summary>
		/// Stages 1 and 2 do no work here and report true.
		/// </summary>
		protected override bool HandleClick_Stage2(FMouseEventArgs e)
		{
			return true;
		}
        protected override bool HandleClick_Stage1(Vector3 XVector)
        {
            return true;
        }
    }
}
