/*
 * Places a drawing occurrence with a single click. Mouse moves pass the world location to
 * InnerStep, and a left button press passes it to NextStep. NextStep moves the created object to
 * that point, redraws the view and reports the object as created; it checks no stage, so every
 * press repeats all of this.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    public class OpN2DPlaceDrawing : BaseN2DPlace
    {
        public OpN2DPlaceDrawing(Flex2DDrawing drawing, IRenderable parentNode) : base(drawing, parentNode)
        {
        }
        public override string GetName()
        {
            return "OpN2DPlaceDrawing";
        }

        #region - Events -
        public override EventResult OnLMouseDown(Object sender, FMouseEventArgs E)
        {
            base.OnLMouseDown(sender, E);

            NextStep(E.ComputedWorldLoc);
            return EventResult.OK;
        }

        public override EventResult On_MouseMove(Object sender, FMouseEventArgs E)
        {
            base.On_MouseMove(sender, E);

            InnerStep(E.ComputedWorldLoc);

            return EventResult.OK;
        }
        #endregion //Events

        #region - Basic -
        protected override void NextStep(Point3 lp)
        {
            Log.WriteVerbose("OpNextStep: {0}, Stage: {1}", ToString(), _Stage.ToString());
            // The translation is set and the view rendered before RaiseObjectCreated, so the
            // object already sits at the clicked point when the event fires.
            _CreatedObject.Translation = lp.ToVector3();
            _View.Render();

            RaiseObjectCreated(_CreatedObject);
            return;
        }
        #endregion //Basic
    }
}
