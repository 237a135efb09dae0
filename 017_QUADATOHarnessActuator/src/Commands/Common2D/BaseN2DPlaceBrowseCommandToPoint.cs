/*
 * Placement command for items chosen in the part browser that can also be tied to a control point.
 * GetPlaceOperator builds a point-aware place operator and subscribes to its control-point
 * selection, and CancelOperators removes that subscription before the base teardown. After the
 * base Execute, the operator is asked to connect to a point chosen beforehand. The selection
 * handler then records the relations and moves the command to stage 2.
 */
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    public abstract class BaseN2DPlaceBrowseCommandToPoint : BaseN2DPlaceBrowseCommand
    {
        public BaseN2DPlaceBrowseCommandToPoint(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode) { }

        public override void Execute()
        {
            base.Execute();

            // The cast relies on _OpDraw having been built by GetPlaceOperator; nothing is
            // connected once the command is canceled.
            if (_OpDraw != null && !IsCanceled)
                ((OpN2DPlaceDrawingToPoint)_OpDraw).ConnectToPreselectedPoint();
        }

        protected override BaseN2DPlace GetPlaceOperator()
        {
            OpN2DPlaceDrawingToPoint res = new OpN2DPlaceDrawingToPoint(Drawing, _parentNode);
            res.ControlPointSelected += new OpSelectControlPointEventHandler(OpPlaceDrToPt_ControlPointSelected);
            return res;
        }

        protected override void CancelOperators()
        {
            if (_OpDraw != null)
                ((OpN2DPlaceDrawingToPoint)_OpDraw).ControlPointSelected -= new OpSelectControlPointEventHandler(OpPlaceDrToPt_ControlPointSelected);

            base.CancelOperators();
        }
        protected override string LrsKeyBase => "csdPlaceSymbol";

        private void OpPlaceDrToPt_ControlPointSelected(object sender, OpSelectOccEventArgs<BaseOccurrence> e)
        {
            Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}",
                _stage.ToString(),
                e.SelectedOcc != null ? e.SelectedOcc.Name : "NULL",
                e.SelectedOcc != null ? e.SelectedOcc.ID : "NULL");

            // Only a base point whose harness is found gets linked; any other selection leaves the
            // stage unchanged.
            if (e.SelectedOcc is OccNBasePoint controlPointToConnect)
            {
                var connector = controlPointToConnect.GetHarness();
                if (connector != null)
                {
                    Nailboard.AddOccOccRelation(controlPointToConnect, _occ, RelationType.ConnectionPointSymbol, actions: Nailboard.GetRelActs(RelationType.ConnectionPointSymbol));
                    Nailboard.AddDrawingDerivationRootRelation(connector, OccAsBaseNailboard, controlPointToConnect);
                    // save renderable
                    var drRenderable = _occ.GetRenderable();
                    var relSnapshot = _drawing.CreateRelationSnaphotOcc1Level(_occ);
                    _drawing.RemoveOccurrence(_occ);
                    _drawing.RestoreRelationSnapshotOcc(relSnapshot, _drawing);
                    _drawing.AddOccurrence(_occ);
                    _occ.AddRenderable(drRenderable);

                    Stage = 2;
                }
            }
        }
    }
}
