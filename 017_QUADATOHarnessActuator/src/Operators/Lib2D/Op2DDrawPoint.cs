/*
 * Adds one point object to the parent node for each left click, SetPoint call or NextStepDynamic
 * call. Each point uses the current colour and the size from SetDefaults, and it is reported as
 * created as soon as it is added. If the parent refuses a point, the operator is broken off. There
 * are no stages, so every call is independent of the ones before it.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.StdProviders;
using System.Windows.Forms;
namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    public class Op2DDrawPoint : Base2DDrawWithHelpers
    {
        private R2DPoint _point;
        /// <summary>
        /// Stays 0 unless SetDefaults is called before points are placed.
        /// </summary>
        private float _pointSize;
        public Op2DDrawPoint(IGraphicsControl View, IRenderable ParentNode) : base(View, ParentNode)
        {
        }
        public override string GetName()
        {
            return "Op2DDrawPoint";
        }
        public override void Dispose()
        {
            _point = null;
            base.Dispose();
        }
        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            base.OnLMouseDown(sender, E);
            NextStep(E.ComputedWorldLoc);
            return EventResult.OK;
        }
        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            // A right click is handled but does nothing.
            return EventResult.OK;
        }
        public void NextStepDynamic(Point3 lp)
        {
            NextStep(lp);
        }
        public void SetDefaults(float pointSize)
        {
            _pointSize = pointSize;
        }
        public void SetPoint(Point3 Point)
        {
            NextStep(Point);
        }
        private void NextStep(Point3 lp)
        {
            // A new object is made on every call, so _point refers only to the most recent one.
            _point = new R2DPoint(lp, _pointSize, true);
            _point.Color = Color;
            _point.TreeNodeVisible = true;
            if (_ParentNode.Add(_point))
            {
                _CreatedObject = _point;
                _View.Render();
                RaiseObjectCreated(_point);
            }
            else
            {
                RaiseOperatorBreak();
            }
        }
    }
}
