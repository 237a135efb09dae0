/*
 * Places a library symbol onto a control point chosen either on a nailboard or on a cable drawing.
 * Execute takes the placement operator from the subclass and wires its selection, creation and
 * break events, then asks the operator to use any preselected point. When a point is selected, a
 * dialog picks a symbol, and the subclass builds the symbol occurrence from the point stored in
 * _occParentPt or _occCParentPt. The symbol's graphics are then loaded, it is related to the
 * point, and it is handed to the operator at Stage 1. When the operator reports the object as
 * created, a harness derivation relation or a cable unit relation is recorded before the base
 * handler runs.
 */
using QUADATO.Harness.Core.Props;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Forms;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

using AcAp = QUADATO.Harness.Actuator.Properties;

namespace QUADATO.Harness.Nailboard.Commands
{
    public abstract class CmdN2DPlaceCPSymbolBase : Harness.Actuator.Commands.Common2D.BaseN2DPlaceCommand
    {
        /// <summary>
        /// Nailboard parent point, set by the ControlPointSelected handler through an `as` cast, so
        /// it becomes null when the selection is not an OccNBasePoint; read later by ObjectCreated
        /// and by subclasses' GetSymbolOccurrence.
        /// </summary>
        protected OccNBasePoint _occParentPt;
        /// <summary>
        /// Cable drawing counterpart of _occParentPt, set the same way by the
        /// CableDrawingEntitySelected handler.
        /// </summary>
        protected OccCPoint _occCParentPt;

        /// <summary>
        /// Execute and the handlers cast _OpDraw to OpN2DPlaceToControlPoint, so the returned
        /// operator must be of that type.
        /// </summary>
        protected abstract OpN2DPlaceToControlPoint GetOperator();

        /// <summary>
        /// Built from whichever parent field is set; a null return makes both selection handlers
        /// skip placement and reject the selection.
        /// </summary>
        protected abstract OccBaseNailWorkSymbol GetSymbolOccurrence();

        public CmdN2DPlaceCPSymbolBase(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode)
        { }

        public override void Dispose()
        {
            _occParentPt = null;
            base.Dispose();
        }

        public override void Execute()
        {
            base.Execute();
            _showActs = false; //If we dont add acts here they could get displayed for parent point Occurrence!
            ExposedMainActions = null;
            DoShowActions();
            _OpDraw = GetOperator();
            // Which selection event is handled depends on which drawing the command runs in; if
            // both Nailboard and CableDrawing are non-null, both handlers are attached.
            if (Nailboard != null)
                ((OpN2DPlaceToControlPoint)_OpDraw).ControlPointSelected += CmdN2DPlaceCPSymbolBase_ControlPointSelected;
            if (CableDrawing != null)
                ((OpN2DPlaceToControlPoint)_OpDraw).CableDrawingEntitySelected += CmdN2DPlaceCPSymbolBase_CableDrawingEntitySelected;
            _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
            // All handlers are wired before the operator is asked to use a preselected point, so
            // any event raised from that call reaches them.
            _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
            ((OpN2DPlaceToControlPoint)_OpDraw).ConnectToPreselectedPoint();
        }

        protected override void CancelOperators()
        {
            // The null check covers a cancel that happens before Execute has assigned _OpDraw.
            if (_OpDraw != null)
            {
                ((OpN2DPlaceToControlPoint)_OpDraw).ControlPointSelected -= CmdN2DPlaceCPSymbolBase_ControlPointSelected;
            }
            base.CancelOperators();
        }

        /// <summary>
        /// Cable drawing path: only an OccCPointLibEntity leads to the symbol dialog; any other
        /// selection is rejected at the end of the method.
        /// </summary>
        void CmdN2DPlaceCPSymbolBase_CableDrawingEntitySelected(object sender, OpSelectOccEventArgs<BaseOccurrence> e)
        {
            Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}", _stage.ToString(), (e.SelectedOcc != null) ? e.SelectedOcc.Name : "NULL", (e.SelectedOcc != null) ? e.SelectedOcc.ID : "NULL");

            _occCParentPt = e.SelectedOcc as OccCPoint;

            if (_occCParentPt != null && _occCParentPt is OccCPointLibEntity)
            {
                // The dialog offers symbols for this single point, filtered by the point's
                // occurrence type.
                Select2DSymbol selSymbForm = new Select2DSymbol(new List<ILib2DViewOccurrence> { (ILib2DViewOccurrence)_occCParentPt }, _occCParentPt.Type);
                DialogResult res = selSymbForm.ShowSelectDialog(false, true);
                BaseOccurrence occ = null;
                { occ = (BaseOccurrence)selSymbForm.SelectedOcc; }
                // Placement needs an OK result with both a selected occurrence and a symbol; any
                // other result falls through to disposal and rejection.
                if (res == DialogResult.OK && occ != null && selSymbForm.SelectedSymbol != null)
                {
                    _occ = GetSymbolOccurrence();
                    if (_occ != null)
                    {
                        // Order matters: the occurrence joins the drawing, loads the chosen
                        // symbol, attaches under the parent node and finalizes before its
                        // renderable is read.
                        _drawing.AddOccurrence(_occ);
                        _occ.LoadGraphics(selSymbForm.SelectedSymbol);
                        _occ.AttachGraphics(_parentNode);
                        _occ.FinalizeLoadGraphic();

                        BaseTransform2DVHSyncRenderable r = _occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
                        // A Graphics relation ties the new symbol occurrence to the selected cable
                        // point.
                        CableDrawing.AddOccOccRelation(_occCParentPt, _occ, RelationType.Graphics, 0, CableDrawing.GetRelActs(RelationType.Graphics), true);

                        // Only a BaseTransform2DVHSyncRenderable advances the command; otherwise
                        // control falls through to the dispose and clearing steps, while the
                        // occurrence and relation added above stay in place.
                        if (r != null)
                        {
                            // The symbol is hidden from the tree and given to the operator, which
                            // positions it from here on.
                            r.TreeNodeVisible = false;
                            ((OpN2DPlaceToControlPoint)_OpDraw).SetSymbol(r);

                            // With a symbol attached, actions are allowed again and the action
                            // list is rebuilt; Stage 1 marks the placement phase, and the return
                            // skips the final clearing, so e.SelectedOcc keeps the accepted point.
                            _showActs = true;
                            DoHideActions();
                            ExposedMainActions = null;
                            DoShowActions();
                            Stage = 1;
                            return;
                        }
                    }
                }
                else if (res == DialogResult.Abort)
                {
                    // An Abort result shows an error whose text key depends on the point's type
                    // through GetNoSymbolErrKey.
                    FlexMessageBox.Error("Nailboard", GetNoSymbolErrKey(_occCParentPt.Type));
                }
                // Any exception thrown while disposing the dialog is swallowed, so rejecting the
                // selection still proceeds.
                try { selSymbForm.Dispose(); }
                catch (Exception) { }
                finally { selSymbForm = null; }
            }
            // Every path that did not reach Stage 1 ends here, with the selection cleared on the
            // event args.
            e.SelectedOcc = null;

        }

        /// <summary>
        /// Nailboard path: same flow as the cable handler, but it accepts any OccNBasePoint that
        /// also implements ILib2DViewOccurrence, and it also updates the nailboard scale.
        /// </summary>
        void CmdN2DPlaceCPSymbolBase_ControlPointSelected(object sender, OpSelectOccEventArgs<BaseOccurrence> e)
        {
            Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}", _stage.ToString(), (e.SelectedOcc != null) ? e.SelectedOcc.Name : "NULL", (e.SelectedOcc != null) ? e.SelectedOcc.ID : "NULL");

            _occParentPt = e.SelectedOcc as OccNBasePoint;

            if (_occParentPt != null && _occParentPt is ILib2DViewOccurrence)
            {
                Select2DSymbol selSymbForm = new Select2DSymbol(new List<ILib2DViewOccurrence> { (ILib2DViewOccurrence)_occParentPt }, _occParentPt.Type);
                DialogResult res = selSymbForm.ShowSelectDialog(false, true);
                if (res == DialogResult.OK && selSymbForm.SelectedOcc != null && selSymbForm.SelectedSymbol != null)
                {
                    _occ = GetSymbolOccurrence();
                    if (_occ != null)
                    {
                        _drawing.AddOccurrence(_occ);
                        _occ.LoadGraphics(selSymbForm.SelectedSymbol);
                        _occ.AttachGraphics(_parentNode);
                        _occ.FinalizeLoadGraphic();

                        BaseTransform2DVHSyncRenderable r = _occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
                        Nailboard.AddOccOccRelation(_occParentPt, _occ, RelationType.Graphics, 0, Nailboard.GetRelActs(RelationType.Graphics), true);

                        // When the point has a harness, the nailboard scale is set from that
                        // harness's scale rate; a point without a harness leaves the scale
                        // unchanged.
                        OccNHarness htmp = _occParentPt.GetHarness();
                        if (htmp != null)
                        {
                            OccAsBaseNailboard.Scale_VH = new ValueHolder(htmp.HarnessScale.GetScaleRate());
                        }

                        if (r != null)
                        {
                            r.TreeNodeVisible = false;
                            ((OpN2DPlaceToControlPoint)_OpDraw).SetSymbol(r);

                            _showActs = true;
                            DoHideActions();
                            ExposedMainActions = null;
                            DoShowActions();
                            Stage = 1;
                            return;
                        }
                    }
                }
                else if (res == DialogResult.Abort)
                {
                    FlexMessageBox.Error("Nailboard", GetNoSymbolErrKey(_occParentPt.Type));
                }
                try { selSymbForm.Dispose(); }
                catch (Exception) { }
                finally { selSymbForm = null; }
            }
            e.SelectedOcc = null;
        }

        /// <summary>
        /// The nailboard parent is checked first; if it has no harness, the cable parent is tried,
        /// and if neither applies the command breaks without running the base handler.
        /// </summary>
        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            Log.WriteVerbose("CmdObjCreated: " + this.ToString());

            if (_occParentPt != null)
            {
                OccNHarness htmp = _occParentPt.GetHarness();
                if (htmp != null)
                {
                    // Records that the nailboard derives from the harness through the selected
                    // point, before the base handler completes creation.
                    Nailboard.AddDrawingDerivationRootRelation(htmp, OccAsBaseNailboard, _occParentPt, false);

                    base.Cmd2DCommand_ObjectCreated(sender, e);
                    return;
                }
            }
            if (_occCParentPt != null)
            {
                // Links the new symbol to the point's cable unit and sub-cable-unit index.
                CableDrawing.AddCableUnitOccRelation(_occCParentPt.GetCableUnit(), _occCParentPt.GetSubCableUnitIndex(), _occ);

                base.Cmd2DCommand_ObjectCreated(sender, e);
                return;
            }
            this.Break();
        }

        /// <summary>
        /// Maps a point type to the error text key, for example cTIE gives "ErrorNoTieSymbol"; any
        /// type not listed, including every connector kind, falls to "ErrorNoConnSymbol".
        /// </summary>
        private string GetNoSymbolErrKey(OCC_TYPE occType)
        {
            switch (occType)
            {
                case OCC_TYPE.nSPLICE:
                    return "ErrorNoSpliceSymbol";
                case OCC_TYPE.nTIE:
                case OCC_TYPE.cTIE:
                    return "ErrorNoTieSymbol";
                case OCC_TYPE.nLABEL:
                case OCC_TYPE.cLABEL:
                    return "ErrorNoLabelSymbol";
                default:
                    return "ErrorNoConnSymbol";
            }
        }
    }
}
