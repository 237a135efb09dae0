/*
 * Places an outer dimension between two base points of a nailboard harness. Execute runs the base
 * setup and then ContinueExecute, which builds the placement operator with FilterCPoints as its
 * pick filter and subscribes to its control-point, created and break events. Each control-point
 * pick is handled by the operator's Stage: stage 0 keeps the first point, and stage 1 keeps the
 * second point, checks it, builds the R2DDimension and hands it to the operator. When the operator
 * reports the object as created, the points and harnesses are checked again before
 * CreateOccurrence links a new OccNOuterDimension to both points and stores its length.
 */
namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    using QUADATO.Harness.Actuator.Commands.Common2D;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Controls;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Utils;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using Actuator.Operators.Nailboard;

    public class CmdN2DInsertOuterDimension : BaseN2DPlaceCommand
    {
        /// <summary>
        /// First picked base point, set at stage 0; FilterCPoints compares later candidates against
        /// its harness and length.
        /// </summary>
        protected OccNBasePoint _occParentPt1;

        /// <summary>
        /// Second picked base point, set at stage 1; it stays null when that pick is not a base
        /// point.
        /// </summary>
        protected OccNBasePoint _occParentPt2;

        public CmdN2DInsertOuterDimension(FlexNailboard nailboard, IRenderable parentNode) : base(nailboard, parentNode)
        {
        }

        public override void Execute()
        {
            base.Execute();

            ContinueExecute();
        }

        /// <summary>
        /// Clears _showActs and the exposed actions and shows them again before the operator
        /// exists; the stage-1 handler later shows them again with _showActs set.
        /// </summary>
        protected virtual void ContinueExecute()
        {
            _showActs = false;
            ExposedMainActions = null;
            DoShowActions();

            _OpDraw = new OpN2DPlaceOuterDimension(Nailboard, _parentNode, FilterCPoints);
            ((OpN2DPlaceOuterDimension)_OpDraw).ControlPointSelected += CmdN2DInsertOuterDim_ControlPointSelected;
            _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
            _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
        }

        protected override void CancelOperators()
        {
            // Detaches the control-point handler before the base cancels the operators, so a
            // cancelled operator can no longer call back into this command.
            if (_OpDraw != null)
            {
                ((OpN2DPlaceOuterDimension)_OpDraw).ControlPointSelected -= CmdN2DInsertOuterDim_ControlPointSelected;
            }

            base.CancelOperators();
        }

        public override object Clone()
        {
            // The clone starts over on the same nailboard and parent without the picked points.
            return new CmdN2DInsertOuterDimension(Nailboard, _parentNode);
        }

        protected override string LrsKeyBase => "csdPlaceOutDim";

        private void CmdN2DInsertOuterDim_ControlPointSelected(object sender, OpSelectOccEventArgs<BaseOccurrence> e)
        {
            Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}", ToString(),
                e.SelectedOcc != null ? e.SelectedOcc.Name : "NULL",
                e.SelectedOcc != null ? e.SelectedOcc.ID : "NULL");

            // The operator's Stage is the pick index: 0 for the first point, 1 for the second.
            switch (((OpN2DPlaceOuterDimension)_OpDraw).Stage)
            {
                case 0:
                    _occParentPt1 = e.SelectedOcc as OccNBasePoint;
                    if (_occParentPt1 == null)
                    {
                        // A pick that is not a base point leaves _occParentPt1 null and clears the
                        // selection in the event args.
                        e.SelectedOcc = null;                        
                    }

                    break;
                case 1:
                    _occParentPt2 = e.SelectedOcc as OccNBasePoint;
                    if (_occParentPt1 != null && _occParentPt2 != null)
                    {
                        // Picking the same point twice shows ErrorInsOuterDimSamePts, and the
                        // selection is cleared below.
                        if (_occParentPt1.ID != _occParentPt2.ID)
                        {
                            var occHarness1 = _occParentPt1.GetHarness();
                            var occHarness2 = _occParentPt2.GetHarness();

                            // The symbol is built when both points share a harness or when either
                            // point has no harness; in the second case Cmd2DCommand_ObjectCreated
                            // later breaks.
                            if(occHarness1 == null || occHarness2 == null || occHarness1.ID == occHarness2.ID)
                            {
                                var renderable = CreateRenderable();

                                // The symbol goes to the operator only if the parent accepts it,
                                // and the break then skips the clearing below, so this pick stays
                                // selected.
                                if (_parentNode.Add(renderable))
                                {
                                    ((OpN2DPlaceOuterDimension)_OpDraw).SetSymbol(renderable);

                                    renderable.TreeNodeVisible = true;

                                    _showActs = true;
                                    DoHideActions();
                                    ExposedMainActions = null;
                                    DoShowActions();
                                    break;
                                }
                            }
                            else
                            {
                                FlexMessageBox.Error("Nailboard", "ErrorInsOuterDimDiffHrns");
                            }
                        }
                        else
                        {
                            FlexMessageBox.Error("Nailboard", "ErrorInsOuterDimSamePts");
                        }
                    }

                    // Each stage-1 path that did not break above ends here: a missing point, the
                    // same point, different harnesses, or Add returning false.
                    e.SelectedOcc = null;
                    break;
            }

            // The command's Stage is one past the operator's; for example, operator stage 1 gives
            // command stage 2.
            Stage = ((OpN2DPlaceOuterDimension)_OpDraw).Stage + 1;
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            Log.WriteVerbose("CmdObjCreated: " + ToString());

            // Requires both points and one shared, non-null harness; otherwise the command breaks
            // without creating an occurrence, and CreateOccurrence runs before the base handler.
            if (_occParentPt1 == null || _occParentPt2 == null)
            {
                Break();
                return;
            }

            var occHrns1 = _occParentPt1.GetHarness();
            var occHrns2 = _occParentPt2.GetHarness();
            if (occHrns1 == null || occHrns2 == null || occHrns1.ID != occHrns2.ID)
            {
                Break();
                return;
            }
            
            CreateOccurrence(occHrns1, e.CreatedObject);

            base.Cmd2DCommand_ObjectCreated(sender, e);
        }

        protected R2DDimension CreateRenderable()
        {
            // ResetOccPassed is called before both length queries in this method.
            Nailboard.ResetOccPassed();
            var text = _occParentPt1.GetReal3DLengthStr(null, _occParentPt2.ID);
            var dp = Nailboard?.CurrentDisplayConfiguration;

            // The dimension is aligned from the first center to the second, passing the second
            // center twice, with the 3D length string as its outer-bracketed text.
            var symbol = new R2DDimension(
                _occParentPt1.Center,
                _occParentPt2.Center, _occParentPt2.Center,
                MathLib.Utils.Dimensions.DimOrientation.Aligned,
                true,
                text,
                TextBrackets.TBOuter,
                FlexProject.CurrentProject.Settings.DefaultTextFont2D,
                true);
            Nailboard.ResetOccPassed();
            // OriginalText keeps the numeric length rounded by the project settings, apart from
            // the formatted text given to the constructor.
            var ret = Utils.RoundLengthProperty(_occParentPt1.CalculateReal3DLength(null, _occParentPt2.ID, false, false), FlexProject.CurrentProject.Settings);
            symbol.OriginalText = ret.ValueString();
            // Prefix, suffix, units, lines, font and color come from the display configuration
            // only when one is current; otherwise the constructor's values stay.
            if (dp != null)
            {
                symbol.TextPrefix = dp.Dimension.Prefix;
                symbol.TextSuffix = dp.Dimension.Suffix;
                symbol.ShowUnits = dp.Dimension.ShowUnits;
                symbol.ShowLines = dp.Dimension.ShowLines;
                symbol.TextFont = dp.Dimension.Font;
                symbol.Color = dp.Dimension.Color;
            }

            return symbol;
        }

        protected void CreateOccurrence(OccNHarness occHrns1, IRenderable renderable)
        {
            // Both points are related to the new occurrence with ROOrphaned, and the harness gets
            // a derivation root relation, before the occurrence is added to the nailboard.
            _occ = new OccNOuterDimension(Nailboard);
            Nailboard.AddOccOccRelation(_occParentPt1, _occ, RelationType.ROOrphaned, 0, Nailboard.GetRelActs(RelationType.ROOrphaned));
            Nailboard.AddOccOccRelation(_occParentPt2, _occ, RelationType.ROOrphaned, 0, Nailboard.GetRelActs(RelationType.ROOrphaned));


            Nailboard.AddDrawingDerivationRootRelation(occHrns1, OccAsBaseNailboard, _occParentPt1);

            Nailboard.AddOccurrence(_occ);
            // Length is measured from the first point to the second one by id, and the renderable
            // is then attached under _parentNode.
            var dist = _occParentPt1.GetReal3DLength(null, _occParentPt2.ID, false, false);

            ((OccNOuterDimension)_occ).Length = dist;
            _occ.AddRenderable(renderable, _parentNode);
        }

        protected bool FilterCPoints(BaseOccurrence occ)
        {
            // Accepts only base points on the same non-null harness as the first point.
            if (!(occ is OccNBasePoint occPt))
            {
                return false;
            }

            var occHrns1 = occPt.GetHarness();
            var occHrns2 = _occParentPt1.GetHarness();
            if (occHrns2 == null || occHrns1 == null || occHrns2.ID != occHrns1.ID)
            {
                return false;
            }

            Nailboard.ResetOccPassed();
            var ret = _occParentPt1.GetReal3DLength(null, occPt.ID, false, false);

            // A negative length from the first point rejects the candidate; zero and above accept
            // it.
            return ret >= 0;
        }
    }
}
