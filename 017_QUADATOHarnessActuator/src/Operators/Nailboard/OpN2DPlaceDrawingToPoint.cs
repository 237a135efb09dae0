/*
 * Places a drawing occurrence either on a selected base point or at a free location. It works on
 * the nailboard when one is set and otherwise on the cable drawing. Each click sets the object's
 * translation and then advances _Stage: stage 0 checks the select set, stage 1 finishes placement
 * and raises the created event, and stage 2 has no case, so later clicks only move the object.
 * SetSelectSetFilters is re-applied after each stage change.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    public class OpN2DPlaceDrawingToPoint : OpN2DPlaceToPoint
    {
        public OpN2DPlaceDrawingToPoint(Flex2DDrawing drawing, IRenderable parentNode) : base(drawing, parentNode)
        {
        }
        #region - Basic -
        protected override void NextStep(Point3 lp)
        {
            Log.WriteVerbose("OpNextStep: {0}, Stage: {1}", ToString(), _Stage.ToString());
            // This is set before the stage switch, so in stage 2, or with neither drawing set, the
            // object still follows the click.
            _CreatedObject.Translation = lp.ToVector3();
            if (_Nailboard != null)
            {
                switch (_Stage)
                {
                    case 0: // point selected
                        // If OnControlPointSelected accepts the selected base point, the operator
                        // waits in stage 1 for another click. If it refuses, stage 2 is set and
                        // the operator is broken off.
                        if (_Nailboard.SelectSet.Count > 0 && _Nailboard.SelectSet.SelectedItem is OccNBasePoint)
                        {
                            OccNBasePoint occPt = (OccNBasePoint)_Nailboard.SelectSet.SelectedItem;
                            if (OnControlPointSelected(occPt))
                            {
                                _Stage++;
                                SetSelectSetFilters();
                                _View.Render();
                                return;
                            }
                            _Stage = 2;
                            RaiseOperatorBreak();
                            return;
                        }
                        // When nothing suitable is selected, stage 1 is set and NextStep recurses
                        // once into case 1, so a click on empty space places and creates the
                        // object in the same call.
                        _Stage = 1;
                        SetSelectSetFilters();
                        NextStep(lp);
                        break;

                    case 1: // point created
                        _View.Render();
                        _Stage = 2;
                        RaiseObjectCreated(_CreatedObject);
                        break;
                }
            }
            else if (CableDrawing != null)
            {
                // This uses the same stage logic as the nailboard branch, but reads the cable
                // drawing's select set.
                switch (_Stage)
                {
                    case 0: // point selected
                        if (CableDrawing.SelectSet.Count > 0 && CableDrawing.SelectSet.SelectedItem is OccNBasePoint)
                        {
                            OccNBasePoint occPt = (OccNBasePoint)CableDrawing.SelectSet.SelectedItem;
                            if (OnControlPointSelected(occPt))
                            {
                                _Stage++;
                                SetSelectSetFilters();
                                _View.Render();
                                return;
                            }
                            _Stage = 2;
                            RaiseOperatorBreak();
                            return;
                        }
                        _Stage = 1;
                        SetSelectSetFilters();
                        NextStep(lp);
                        break;

                    case 1: // point created
                        _View.Render();
                        _Stage = 2;
                        RaiseObjectCreated(_CreatedObject);
                        break;
                }
            }
        }
        public override string GetName()
        {
            return "OpN2DPlaceDrawingToPoint";
        }
        #endregion //Basic

    }
}
