/*
 * Places a control path table next to a point the user picks, on either a nailboard or a cable
 * drawing. Execute starts an OpN2DPlaceToPoint operator and subscribes to the selection event that
 * fits the drawing type. A valid pick builds a hidden OccNControlPathTable occurrence with its
 * renderable, attaches the renderable to the operator as the symbol being placed, shows the
 * actions and moves to stage 1. When the operator reports the object created, the table is tied to
 * its harness or cable unit, made visible in the tree view and finished by the base handler.
 * Without that link the command breaks off.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    /// <summary>
    /// Command class for "placing" the control path table
    /// connected to a nailboard pattern.
    /// </summary>
    public class CmdN2DPlaceControlPathTable : BaseN2DPlaceCommand
    {
        #region Members

        /// <summary>
        /// Point picked on a nailboard; when it is set, ObjectCreated takes the nailboard path.
        /// </summary>
        private OccNBasePoint _occPt;
        /// <summary>
        /// Point picked on a cable drawing; ObjectCreated uses it only when no nailboard point is
        /// set.
        /// </summary>
        private OccCPoint _occCPt;
        /// <summary>
        /// Harness of the last nailboard point, set in CreateOccRndr; the selection handler uses it
        /// to scale the table.
        /// </summary>
        protected OccNHarness _Harness;

        #endregion

        #region Constructor

        public CmdN2DPlaceControlPathTable(Flex2DDrawing drawing, IRenderable parentNode)
                : base(drawing, parentNode) { }

        public override void Dispose()
        {
            // Only the nailboard point reference is cleared before the base disposal.
            _occPt = null;
            base.Dispose();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Create the renderable for a control path table.
        /// </summary>
        /// <param name="occPt">The occurrence of the control point to display the control path table from.</param>
        /// <returns>The renderable of the control path table.</returns>
        public QUADATO.Harness.Graphics.Renderables.Lib2D.BaseTransform2DVHSyncRenderable CreateOccRndr(OccNBasePoint occPt)
        {
            // The occurrence is kept out of the tree view until ObjectCreated, so an abandoned
            // placement never shows it there.
            _occ = new OccNControlPathTable(Drawing, occPt);
            _occ.TreeNodeVisible = false;
            _drawing.AddOccurrence(_occ);

            _Harness = occPt.GetHarness(); 

            ControlPathTableCols cols = new ControlPathTableCols(true);
            // Column choice follows the nailboard's current display configuration for control path
            // tables.
            cols.InitiateFromTableColumnSettings(this.Nailboard.CurrentDisplayConfiguration.ControlPathTable.TableColumnSettings);

            string[,] content = ((OccNControlPathTable)_occ).GetTableContent(occPt, cols);
            object[,] contentData = ((OccNControlPathTable)_occ).GetTableContentData();
            float[] cw = ((OccNControlPathTable)_occ).GetDefaultColWidths(content, contentData);

            // The top corner grows with the grid sizes. For example, 10 in the first dimension and
            // 4 in the second give (0.2, -0.032, 0); the table starts at the origin and FitTable
            // runs after it joins the parent.
            Point3 topPoint = new Point3(content.GetLength(0) * 0.02f, -content.GetLength(1) * 0.008f, 0);

            TableSettings tsets = new TableSettings();

            string caption = Singleton<UserTranslation>.Instance["Nailboard", "ControlPathTableCaption"];
            string note = occPt.Name;

            _CreatedEntity = new R2DControlPathTable(Point3.Zero, topPoint, content, caption, note, cols, cw, tsets, true);

            // If the parent node refuses the renderable, null is returned. The occurrence created
            // above stays in the drawing, and callers skip the symbol and stage steps.
            if (!_parentNode.Add(_CreatedEntity))
                return null;

            ((R2DControlPathTable)_CreatedEntity).FitTable();

            // The renderable is linked to the occurrence only after it sits under the parent node.
            _occ.AddRenderable(_CreatedEntity, _parentNode);

            return (R2DControlPathTable)_CreatedEntity;
        }


        /// <summary>
        /// Create the renderable for a control path table.
        /// </summary>
        /// <param name="occCPt">The occurrence of the control point to display the control path table from.</param>
        /// <returns>The renderable of the control path table.</returns>
        public QUADATO.Harness.Graphics.Renderables.Lib2D.BaseTransform2DVHSyncRenderable CreateOccRndr(OccCPoint occCPt)
        {
            // Same steps as the nailboard overload, but the columns come from the cable drawing's
            // display configuration and _Harness is not updated.
            _occ = new OccNControlPathTable(Drawing, occCPt);
            _occ.TreeNodeVisible = false;
            _drawing.AddOccurrence(_occ);

            ControlPathTableCols cols = new ControlPathTableCols(true);
            cols.InitiateFromTableColumnSettings(this.CableDrawing.CurrentDisplayConfiguration.ControlPathTable.TableColumnSettings);

            string[,] content = ((OccNControlPathTable)_occ).GetTableContent(occCPt, cols);
            object[,] contentData = ((OccNControlPathTable)_occ).GetTableContentData();
            float[] cw = ((OccNControlPathTable)_occ).GetDefaultColWidths(content, contentData);

            Point3 topPoint = new Point3(content.GetLength(0) * 0.02f, -content.GetLength(1) * 0.008f, 0);

            TableSettings tsets = new TableSettings();

            string caption = Singleton<UserTranslation>.Instance["Nailboard", "ControlPathTableCaption"];
            string note = occCPt.Name;

            _CreatedEntity = new R2DControlPathTable(Point3.Zero, topPoint, content, caption, note, cols, cw, tsets, true);

            if (!_parentNode.Add(_CreatedEntity))
                return null;

            ((R2DControlPathTable)_CreatedEntity).FitTable();

            _occ.AddRenderable(_CreatedEntity, _parentNode);

            return (R2DControlPathTable)_CreatedEntity;
        }

        /// <summary>
        /// Start the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // CreateOperator is virtual, so derived commands can supply another OpN2DPlaceToPoint.
            _OpDraw = CreateOperator();

            if (_OpDraw != null)
            {
                // Actions stay hidden until a point is picked; the selection handlers switch
                // _showActs on.
                _showActs = false;
                ExposedMainActions = null;
                DoShowActions();

                // Only the handler matching the drawing type is subscribed, so one of the two
                // selection paths is live.
                if (this.Nailboard != null)
                    ((OpN2DPlaceToPoint)_OpDraw).ControlPointSelected += new OpSelectControlPointEventHandler(CmdN2DPlaceControlPathTable_ControlPointSelected);

                if (this.CableDrawing != null)
                    ((OpN2DPlaceToPoint)_OpDraw).CableDrawingEntitySelected += new OpSelectCableDrawingEntityEventHandler(CmdN2DPlaceControlPathTable_CableDrawingEntitySelected);

                // ObjectCreated completes the placement, and OperatorBreak ends the command
                // through Cmd2DCommand_KillMe.
                _OpDraw.ObjectCreated += new OpCreateObjectEventHandler(Cmd2DCommand_ObjectCreated);
                _OpDraw.OperatorBreak += new OpBreak(Cmd2DCommand_KillMe);

                ((OpN2DPlaceToPoint)_OpDraw).ConnectToPreselectedPoint();
            }
        }

        /// <summary>
        /// Override to return a different placement operator; Execute and the handlers cast the
        /// result to OpN2DPlaceToPoint.
        /// </summary>
        protected virtual OpN2DPlaceToPoint CreateOperator()
        {
            return new OpN2DPlaceToPoint(Drawing, _parentNode);
        }

        protected override void CancelOperators()
        {
            // Unsubscribing with a new delegate works because delegates compare by target and
            // method. Only the control point handler is removed here.
            if (_OpDraw != null)
                ((OpN2DPlaceToPoint)_OpDraw).ControlPointSelected -= new OpSelectControlPointEventHandler(CmdN2DPlaceControlPathTable_ControlPointSelected);

            base.CancelOperators();
        }
        #endregion

        #region Overridable methods

        protected override string LrsKeyBase 
        { 
            get { return "csdPlaceCPathTblToPt"; } 
        }

        public override object Clone()
        {
            // The clone uses the current view's scene as parent node, not this command's parent.
            return new CmdN2DPlaceControlPathTable(Drawing, Drawing.CurrentView.Scene);
        }


        private void CmdN2DPlaceControlPathTable_ControlPointSelected(object sender, OpSelectOccEventArgs<BaseOccurrence> e)
        {
            QUADATO.Harness.Common.Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}"
                                  , _stage.ToString(), (e.SelectedOcc != null) ? e.SelectedOcc.Name : "NULL"
                                  , (e.SelectedOcc != null) ? e.SelectedOcc.ID : "NULL");

            // Anything that is not an OccNBasePoint falls through to clearing e.SelectedOcc, which
            // rejects the pick.
            _occPt = e.SelectedOcc as OccNBasePoint;

            if (_occPt != null)
            {
                BaseTransform2DVHSyncRenderable rndr = CreateOccRndr(_occPt);

                // The aspect relation is added even when the renderable could not be attached.
                _drawing.AddOccOccRelation(_occPt, _occ, RelationType.RELTYPE_ASPECT, 0, new List<RelationAction>(), false);

                if (rndr != null)
                {
                    rndr.TreeNodeVisible = false;
                    ((OpN2DPlaceToPoint)_OpDraw).SetSymbol(rndr);

                    if (_Harness != null)
                    {
                        var bnbOcc = _drawing.GetOccurrenceByRndr(rndr) as OccBaseNailboard;
                        if (bnbOcc != null)
                        {
                            HarnessScaleRatio ratio = _Harness.HarnessScale;

                            // Both ratio parts are cast to float so the quotient keeps its
                            // fraction. For example, 1 and 2 give 0.5 instead of 0; a zero second
                            // part gives infinity.
                            float scale = (float)ratio.Ratio1 / (float)ratio.Ratio2;

                            bnbOcc.Scale_VH = new ValueHolder((double)scale);
                            bnbOcc.UpdateColors(BackgroundColor);
                        }
                    }

                    // Hiding and then showing with ExposedMainActions cleared makes the action
                    // list rebuild now that _showActs is true.
                    _showActs = true;
                    DoHideActions();

                    ExposedMainActions = null;
                    DoShowActions();

                    // Stage 1 marks that a point is chosen and the table is following the
                    // operator.
                    Stage = 1;
                    return;
                }
            }

            e.SelectedOcc = null;
        }

        private void CmdN2DPlaceControlPathTable_CableDrawingEntitySelected(object sender, OpSelectOccEventArgs<BaseOccurrence> e)
        {
            QUADATO.Harness.Common.Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}"
                                  , _stage.ToString(), (e.SelectedOcc != null) ? e.SelectedOcc.Name : "NULL"
                                  , (e.SelectedOcc != null) ? e.SelectedOcc.ID : "NULL");

            // Rejects anything that is not an OccCPoint; no harness scaling is done on this path.
            _occCPt = e.SelectedOcc as OccCPoint;

            if (_occCPt != null)
            {
                BaseTransform2DVHSyncRenderable rndr = CreateOccRndr(_occCPt);

                _drawing.AddOccOccRelation(_occCPt, _occ, RelationType.RELTYPE_ASPECT, 0, new List<RelationAction>(), false);

                if (rndr != null)
                {
                    rndr.TreeNodeVisible = false;
                    ((OpN2DPlaceToPoint)_OpDraw).SetSymbol(rndr);

                    _showActs = true;
                    DoHideActions();

                    ExposedMainActions = null;
                    DoShowActions();

                    Stage = 1;
                    return;
                }
            }

            e.SelectedOcc = null;
        }


        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            QUADATO.Harness.Common.Log.WriteVerbose("CmdObjCreated: " + ToString());

            // The nailboard path needs both a picked point and its harness. If the point has no
            // harness, control falls to Break below.
            if (_occPt != null)
            {
                OccNHarness nHarness = _occPt.GetHarness();

                if (nHarness != null)
                {
                    // The relation ties the table to the harness as a drawing derivation root,
                    // with the picked point as its source.
                    Nailboard.AddDrawingDerivationRootRelation(nHarness, OccAsBaseNailboard, _occPt, false);
                    // the _occ is hidden in CreateOccRndr.
                    // we have to show it from now on.
                    _occ.TreeNodeVisible = true;
                    _drawing.ReloadOccInTreeview(_occ, HandleTreeviewUpdate);

                    base.Cmd2DCommand_ObjectCreated(sender, e);
                    return;
                }
            }
            else if (this.CableDrawing != null)
            {
                CableDrawing.AddCableUnitOccRelation(_occCPt.GetCableUnit(), _occCPt.GetSubCableUnitIndex(), _occ);
                _occ.TreeNodeVisible = true;
                _drawing.ReloadOccInTreeview(_occ, HandleTreeviewUpdate);

                base.Cmd2DCommand_ObjectCreated(sender, e);
                return;
            }

            // Reached when neither path could link the table, so the placement is abandoned.
            Break();
        }

        #endregion
    }
}
