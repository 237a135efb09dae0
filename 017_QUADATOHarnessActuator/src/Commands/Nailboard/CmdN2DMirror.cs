/*
 * Holds the nailboard drawing's commands for vertical and horizontal flips, inserting custom
 * points and importing images. The flip commands let the base class flip the selected renderables.
 * They then rebuild snapshots and collect related-object commands for each selected occurrence.
 * The custom-point command waits for a channel to be picked, creates a point occurrence and
 * inserts it at the segment index the operator reports; undo and redo remove and reinsert it at
 * that index. The image command loads a file behind a cancellable progress form, adds the
 * resulting occurrence and then drives an operator that places the image's corners from typed or
 * picked points.
 */
using System;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// Vertical flip that extends the generic 2D flip so that relations of the flipped nailboard
    /// occurrences are re-evaluated after the geometry changes.
    /// </summary>
    public class CmdN2DFlipVertical : Cmd2DFlipVertical
    {
        private Flex2DDrawing _drawing;
        /// <summary>
        /// Selected occurrences captured by StoreFlipObjects alongside their renderables; Flip
        /// iterates this list, so it must have been filled first.
        /// </summary>
        private List<IDrawingOccurrence> _occs;

        public CmdN2DFlipVertical(Flex2DDrawing drawing)
            : base(drawing.CurrentView)
        {
            _drawing = drawing;
        }

        #region IDisposable Members

        public override void Dispose()
        {
            // _occs is only filled by StoreFlipObjects; if that never ran, the list is null and
            // there is nothing to clear.
            _occs?.Clear();
            _occs = null;
            base.Dispose();
        }

        #endregion

        protected override void StoreFlipObjects()
        {
            // GetSelectSetRenderables returns the renderables to flip and fills _occs through the
            // out parameter in the same call, so both describe the same selection.
            List<BaseTransform2DLayerRenderable> layRends = _drawing.GetSelectSetRenderables(out _occs);
            FillFlipRenderables(layRends);
        }

        /// <summary>
        /// The base flip runs first, so geometry is already changed when relations are processed.
        /// Every stored occurrence must be an OccBaseNailboard, since the foreach casts each item
        /// and throws InvalidCastException otherwise.
        /// </summary>
        protected override void Flip(bool exeFlip)
        {
            base.Flip(exeFlip);

            if (exeFlip)
            {
                List<DynamicCommandItem> relResult = new List<DynamicCommandItem>();

                // Two separate loops make sure every selected occurrence has its snapshot built
                // before relation processing starts for any of them.
                foreach (OccBaseNailboard cItem in _occs)
                {
                    _drawing.ForceInternalSnapshotBuilding(cItem, cItem.ID, RelationAction.Flip, null);
                }

                foreach (OccBaseNailboard cItem in _occs)
                {
                    // Each call returns the command items produced by occurrences related to
                    // cItem; they are gathered into one list so a single handler can build them
                    // together.
                    relResult.AddRange(_drawing.InvokeRelatedObjectsOcc(cItem, cItem.ID, RelationAction.Flip, null, true));
                }
                
                // A fresh handler replaces any previous _multiCmd and turns the collected
                // related-object items into commands.
                _multiCmd = new CmdOccMultiCmdHandler(_drawing, false, false, false);
                _multiCmd.CreateCommandsFromRelActionItem(relResult);
            }
        }
    }

    /// <summary>
    /// Horizontal counterpart of CmdN2DFlipVertical; it stores the selection the same way and runs
    /// the same snapshot-then-relations sequence after the base flip.
    /// </summary>
    public class CmdN2DFlipHorizontal : Cmd2DFlipHorizontal
    {
        private Flex2DDrawing _drawing;
        private List<IDrawingOccurrence> _occs;

        public CmdN2DFlipHorizontal(Flex2DDrawing drawing)
            : base(drawing.CurrentView)
        {
            _drawing = drawing;
        }

        #region IDisposable Members

        public override void Dispose()
        {
            // _occs is only filled by StoreFlipObjects; if that never ran, the list is null and
            // there is nothing to clear.
            _occs?.Clear();
            _occs = null;
            base.Dispose();
        }

        #endregion

        protected override void StoreFlipObjects()
        {
            List<BaseTransform2DLayerRenderable> layRends = _drawing.GetSelectSetRenderables(out _occs);
            FillFlipRenderables(layRends);
        }

        /// <summary>
        /// Same two-pass sequence as the vertical flip: snapshots for every stored occurrence
        /// first, then relation invocation, then one multi-command handler built from the combined
        /// results.
        /// </summary>
        protected override void Flip(bool exeFlip)
        {
            base.Flip(exeFlip);

            if (exeFlip)
            {
                List<DynamicCommandItem> relResult = new List<DynamicCommandItem>();

                foreach (OccBaseNailboard cItem in _occs)
                {
                    _drawing.ForceInternalSnapshotBuilding(cItem, cItem.ID, RelationAction.Flip, null);
                }

                foreach (OccBaseNailboard cItem in _occs)
                {
                    relResult.AddRange(_drawing.InvokeRelatedObjectsOcc(cItem, cItem.ID, RelationAction.Flip, null, true));
                }

                _multiCmd = new CmdOccMultiCmdHandler(_drawing, false, false, false);
                _multiCmd.CreateCommandsFromRelActionItem(relResult);
            }
        }
    }


    /// <summary>
    /// Places a custom point on a nailboard channel in two steps: the operator first reports the
    /// selected channel, then reports the created symbol together with the segment index it was
    /// dropped on.
    /// </summary>
    public class CmdN2DInsertCustomPoint : BaseN2DPlaceCommand
    {
        /// <summary>
        /// Channel chosen through ControlPathSelected; it stays null when the selection is not an
        /// OccNChannel, which makes ObjectCreated break the command.
        /// </summary>
        OccNChannel _occPath;
        /// <summary>
        /// Segment index read from the operator when the object is created; Undo and Redo reuse it
        /// so the point returns to the same position in the channel.
        /// </summary>
        int _index;

        public CmdN2DInsertCustomPoint(FlexNailboard nailboard, IRenderable parentNode)
            : base(nailboard, parentNode)
        {
        }

        #region IDisposable Members

        public override void Dispose()
        {
            _occPath = null;
            base.Dispose();
        }

        #endregion

        #region ICommand Members

        /// <summary>
        /// Main actions are hidden before the operator exists, so no stage-specific controls show
        /// while the user picks a channel.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            _showActs = false;
            this.ExposedMainActions = null;
            DoShowActions();

            _OpDraw = new OpN2DInsertCustomPoint(Nailboard, _parentNode);
            ((OpN2DInsertCustomPoint)_OpDraw).ControlPathSelected += new OpN2DInsertCustomPoint.OpSelectControlPathEventHandler(CmdN2DInsertControlPoint_ControlPathSelected);
            // ConnectToPreselectedChannel is called only after the handlers are attached, so any
            // selection event it raises reaches this command.
            _OpDraw.ObjectCreated += new OpCreateObjectEventHandler(Cmd2DCommand_ObjectCreated);
            _OpDraw.OperatorBreak += new OpBreak(Cmd2DCommand_KillMe);

            ((OpN2DInsertCustomPoint)_OpDraw).ConnectToPreselectedChannel();
        }
        #endregion

        /// <summary>
        /// Unhooks the channel-selection handler before the base cancels the operator; the null
        /// check covers cancellation before Execute created one.
        /// </summary>
        protected override void CancelOperators()
        {
            if (_OpDraw != null)
            {
                ((OpN2DInsertCustomPoint)_OpDraw).ControlPathSelected -= CmdN2DInsertControlPoint_ControlPathSelected;                
            }
            base.CancelOperators();
        }

        /// <summary>
        /// The point is taken out of the channel before the base undo runs, and Redo uses the
        /// reverse order. This keeps the channel and the occurrence in step.
        /// </summary>
        public override void Undo()
        {
            _occPath.RemoveCustomPoint(_index, (OccNCustomPoint)_occ);
            base.Undo();            
        }

        public override void Redo()
        {
            base.Redo();
            _occPath.InsertCustomPoint(_index, (OccNCustomPoint)_occ);
        }

        /// <summary>
        /// Returns an unexecuted command for the same nailboard and parent node; no channel, index
        /// or occurrence state is carried over.
        /// </summary>
        public override object Clone()
        {
            return new CmdN2DInsertCustomPoint(Nailboard, _parentNode);
        }

        protected override string LrsKeyBase
        {
            get { return "csdAddControlPoint"; }
        }

        /// <summary>
        /// Accepts the selection only when it is an OccNChannel and the new symbol can be added to
        /// the parent node. Otherwise SelectedOcc is cleared to reject the pick.
        /// </summary>
        private void CmdN2DInsertControlPoint_ControlPathSelected(object sender, OpSelectOccEventArgs<OccNControlPath> e)
        {
            Log.WriteVerbose("CmdPathSelected: " + ToString());

            _occPath = e.SelectedOcc as OccNChannel;

            // The symbol starts at the origin with the size taken from the nailboard settings; the
            // operator moves it once it owns it via SetSymbol.
            R2DCustomPoint symbol = new R2DCustomPoint(Point3.Zero, (float)Nailboard.Settings.CustomPointSize.NumVal, true, true);

            if (_occPath != null && _parentNode.Add(symbol))
            {
                Log.WriteVerbose("CmdPathSelected, Name: {0}, ID: {1}", _occPath.Name, _occPath.ID);

                ((OpN2DInsertCustomPoint)_OpDraw).SetSymbol(symbol);
                symbol.TreeNodeVisible = false;

                _showActs = false;
                DoHideActions();
                this.ExposedMainActions = null;
                DoShowActions();

                // Stage 1 is set before the occurrence is created, so later action lists reflect
                // the placement step.
                Stage = 1;
                
                _occ = new OccNCustomPoint(Nailboard);
                _drawing.AddOccurrence(_occ);
                // The operator's CreatedObject becomes the renderable of the new point occurrence
                // under the same parent node.
                _occ.AddRenderable(_OpDraw.CreatedObject, _parentNode);

                OccAsBaseNailboard.UpdateContent(true);
            }
            else
            {
                e.SelectedOcc = null;
            }
        }

        /// <summary>
        /// Valid indices run from 0 to MySegments.Count - 1. For a channel with 3 segments, indices
        /// 0 to 2 are accepted; -1 or 3 shows the error box and breaks the command.
        /// </summary>
        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            Log.WriteVerbose("CmdObjCreated: " + ToString());
            
            if (_occPath != null)
            {
                _index = ((OpN2DInsertCustomPoint)_OpDraw).SegmentIndex;

                if (_index >= 0 && _index < _occPath.MySegments.Count)
                {

                    OccNHarness nHarness = _occPath.GetHarness();

                    // Without a harness the code falls through to Break without a message, and no
                    // relations are created.
                    if (nHarness != null)
                    {
                        // Relations are registered before the point is inserted into the channel.
                        // The base handler runs only on this path, and the early return skips
                        // Break.
                        Nailboard.AddOccOccRelation(_occPath, OccAsBaseNailboard, RelationType.Symbol, 0, new List<RelationAction>() { RelationAction.ChangeDefinitionPoint }, false);
                        Nailboard.AddDrawingDerivationRootRelation(nHarness, OccAsBaseNailboard, _occPath, false);

                        _occPath.InsertCustomPoint(_index, (OccNCustomPoint)_occ);
                        base.Cmd2DCommand_ObjectCreated(sender, e);
                        return;
                    }
                }
                else
                {
                    FlexMessageBox.Error("Nailboard", "ErrorInsCustomPt");
                }
            }
            Break();
        }
    }

    /// <summary>
    /// Imports an image file as a nailboard image occurrence, then lets the user place it by giving
    /// a left-top point in stage 1 and a right-bottom point in stage 2.
    /// </summary>
    public class CmdN2DImportImage : Base2DDrawCommand
    {
        Flex2DDrawing _nailboard;
        OccNImage _occImage;
        /// <summary>
        /// Set by OnCancel while the progress form runs; it tells a user cancel apart from a failed
        /// import so only failures are reported.
        /// </summary>
        bool _cancelled;

        #region Action members
        QUADATO.Harness.Common.Actions.Action _actlblx;
        QUADATO.Harness.Common.Actions.Action _actlbly;
        QUADATO.Harness.Common.Actions.Action _actlbldistance;
        QUADATO.Harness.Common.Actions.Action _actlblangle;
        QUADATO.Harness.Common.Actions.Action _acttxtx;
        QUADATO.Harness.Common.Actions.Action _acttxty;
        QUADATO.Harness.Common.Actions.Action _acttxtdistance;
        QUADATO.Harness.Common.Actions.Action _acttxtangle;
        QUADATO.Harness.Common.Actions.Action _actbtnok;
        QUADATO.Harness.Common.Actions.Action _actbtnpolar;
        QUADATO.Harness.Common.Actions.Action _actbtnangular;
        #endregion

        #region Helper members
        /// <summary>
        /// Current typed values for x, y, distance and angle; they seed the text actions in
        /// SetUpActions and are updated by the conversion calls in ActOK_Execute.
        /// </summary>
        float _xval;
        float _yval;
        float _dval;
        float _aval;
        #endregion

        public CmdN2DImportImage(Flex2DDrawing nailboard, IRenderable parent)
            : base(nailboard.CurrentView, parent)
        {
            _nailboard = nailboard;
        }

        #region IDisposable Members

        public override void Dispose()
        {
            // After Undo the occurrence is no longer in the drawing, so it is disposed here only
            // when _unDone is set.
            if(_occImage != null && _unDone)
            {
                _occImage.Dispose();
            }
            base.Dispose();
        }

        #endregion

        #region ICommand Members

        public override void Execute()
        {
            base.Execute();

            System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            // Starts in the folder of the last import, or in the personal directory when no folder
            // has been stored.
            fileDialog.InitialDirectory = String.IsNullOrEmpty(Core.Settings.Settings.Common.Path_ImageImport) ? Core.IO.FlexIO.GetPersonalDir() : Core.Settings.Settings.Common.Path_ImageImport;
            fileDialog.Filter = QUADATO.Harness.Common.LrsSystem.LRS.Instance["ImageFile_Filter", "Image Files (*.bmp,*.png,*.jpg,*.gif)|*.BMP;*.JPG;*.GIF;*.PNG"];
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;

            if (Core.IO.FlexIO.Browse(fileDialog, _graphicsControl.FindForm()) == System.Windows.Forms.DialogResult.OK
                &&
                IO.FlexIOBase.FileExists(fileDialog.FileName))
            {
                _cancelled = false;
                // The cancel listener is registered only for the duration of the progress run and
                // removed right after it returns.
                QUADATO.Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Register(Core.Events.NamedEvents.Progress_Cancel, OnCancel);

                // The parent folder is stored before importing, so the next import starts there
                // even if this one fails.
                Core.Settings.Settings.Common.Path_ImageImport = IO.FlexIOBase.GetParentPath(fileDialog.FileName);
                // ImportImage runs behind a cancellable progress form and receives the file name
                // as its single argument. A null result means failure, cancellation or an
                // occurrence that is not an OccNImage.
                _occImage = new Primitives.Forms.ProgressFormCancel().Run(QUADATO.Harness.Common.LrsSystem.LRS.Instance["Importing", "Importing"], IO.FlexIOBase.GetFileName(fileDialog.FileName), ImportImage, _graphicsControl.FindForm(), new object[] { fileDialog.FileName }) as OccNImage;

                QUADATO.Harness.Common.Singleton<Core.Events.EventProvider>.Instance.DeRegister(Core.Events.NamedEvents.Progress_Cancel, OnCancel);

                if (_occImage != null)
                {
                    _occImage.Name = IO.FlexIOBase.GetFileNameWithoutExt(fileDialog.FileName);

                    // Order matters here: the occurrence joins the drawing, then its graphics are
                    // loaded, attached under the parent node and finalized, and only then is a
                    // layer assigned.
                    _nailboard.AddOccurrence(_occImage);
                    _occImage.LoadGraphics();
                    _occImage.AttachGraphics(_parentNode);
                    _occImage.FinalizeLoadGraphic();

                    _occImage.AssignLayer();

                    R2DImage renderableImage = _occImage.GetRenderable() as R2DImage;
                    
                    // The placement operator is created only when the occurrence's renderable is
                    // an R2DImage. Actions are rebuilt first so the list matches the new state.
                    if(renderableImage != null)
                    {
                        DoHideActions();
                        this.ExposedMainActions = null;
                        DoShowActions();

                        _OpDraw = new Op2DImportImage(this._nailboard.CurrentView, _parentNode);
                        _OpDraw.ObjectCreated += new OpCreateObjectEventHandler(Cmd2DCommand_ObjectCreated);
                        _OpDraw.StageFinished += new OpStageFinishedEventHandler(Cmd2DCommand_StepFinished);
                        _OpDraw.OperatorBreak += new OpBreak(Cmd2DCommand_KillMe);

                        ((Op2DImportImage)_OpDraw).SetSymbol(renderableImage);
                    }
                }
                else
                {
                    // A user cancel breaks silently; any other null result is logged and shown
                    // with the log file name before breaking.
                    if (!_cancelled)
                    {                        
                        Log.Error("CmdN2DImportImage - Import failed {0}", IO.FlexIOBase.GetFileName(fileDialog.FileName));
                        Primitives.Forms.MsgBoxWithLog.ShowError(QUADATO.Harness.Common.LrsSystem.LRS.Instance["Commands", "ioImportFailed", "ioImportFailed"].FormatMe(IO.FlexIOBase.GetFileName(fileDialog.FileName)), Core.Exchange.Logger.FileName);
                    }
                    Break();
                }
            }
            else
            {
                Break();
            }
        }

        /// <summary>
        /// Detaches graphics before removing the occurrence, then re-renders the view so the image
        /// disappears at once.
        /// </summary>
        public override void Undo()
        {
            _occImage.DetachGraphics();
            _nailboard.RemoveOccurrence(_occImage);
            _nailboard.CurrentView.Render();
        }

        public override void Redo()
        {
            _nailboard.AddOccurrence(_occImage);
            // Redo attaches graphics with a null parent, unlike Execute, which uses _parentNode.
            _occImage.AttachGraphics(null);
            _nailboard.CurrentView.Render();
        }

        /// <summary>
        /// Break also runs when the import returned nothing, so the null check is needed before
        /// disposing.
        /// </summary>
        public override void Break()
        {
            if (_occImage != null)
            {
                _occImage.Dispose();
            }
            base.Break();
        }


        public override object Clone()
        {
            return new CmdN2DImportImage(_nailboard, _parentNode);
        }
        #endregion

        #region ICmdWithActions Members

        /// <summary>
        /// Stage 1 offers only x/y fields and OK. Stage 2 adds the polar/angular switch, then
        /// either the x/y fields or the distance/angle fields, depending on _EnterType. Any other
        /// stage yields an empty list.
        /// </summary>
        protected override List<Core.Common.ActionControlBase> CreateExposedActionList()
        {
            List<Core.Common.ActionControlBase> retval = new List<Core.Common.ActionControlBase>();
            switch (Stage)
            {
                case 1:
                    AddPolarActions(retval, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
                    break;
                case 2:
                    AddPolarAngularSwitchActions(retval, _actbtnpolar, _actbtnangular);

                    switch (_EnterType)
                    {
                        case PointEnterTypes.Polar:
                            AddPolarActions(retval, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
                            break;
                        case PointEnterTypes.Angular:
                            AddAngularActions(retval, _actlbldistance, _acttxtdistance, _actlblangle, _acttxtangle, _actbtnok);
                            break;
                    }
                    break;
            }
            return retval;
        }

        protected override void SetUpActions()
        {
            // Every action is created up front from the helper values, so switching entry type in
            // stage 2 only changes which ones are listed; the base setup runs last.
            CreatePolarAngularSwitch(ref _actbtnpolar, ref _actbtnangular);
            CreatePolarActions(ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty, _xval, _yval);
            CreateAngularActions(ref _actlbldistance, ref _acttxtdistance, ref _actlblangle, ref _acttxtangle, _dval, _aval);
            CreateConfirmButton(ref _actbtnok);
            base.SetUpActions();
        }

        #endregion

        protected override string LrsKeyBase
        {
            get { return "csdImage"; }
        }

        /// <summary>
        /// Any exception is mapped to null, which Execute treats as a failed import unless the user
        /// cancelled. The couldUpdate result is not used.
        /// </summary>
        private object ImportImage(object[] objs)
        {
            try
            {
                string filePath = objs[0] as string;

                bool couldUpdate;
                return _nailboard.OccurrenceFactory.CreateOccurrenceFrom2DImage(filePath, _nailboard, out couldUpdate).Occurrence as OccNImage;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Raised through the Progress_Cancel event while the progress form is running.
        /// </summary>
        private void OnCancel(object sender, Core.Events.EPEventArg e)
        {
            _cancelled = true;
        }

        #region ActionHandlers

        /// <summary>
        /// The x, y and distance fields share TryConvertToDistance; only the angle field uses angle
        /// conversion.
        /// </summary>
        protected override void ActTxtX_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxtx);
        }

        protected override void ActTxtY_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxty);
        }

        protected override void ActTxtDistance_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxtdistance);
        }

        protected override void ActTxtAngle_Execute(object sender, EventArgs e)
        {
            TryConvertToAngle(_acttxtangle);
        }

        /// <summary>
        /// Stage 1 converts the x/y entry and sends _EnterPoint as the image's left-top corner.
        /// Stage 2 sends it as the right-bottom corner, using polar or angular input according to
        /// _EnterType. Nothing is sent when conversion fails or no operator exists.
        /// </summary>
        protected override void ActOK_Execute(object sender, EventArgs e)
        {
            switch (Stage)
            {
                case 1:
                    if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
                    {
                        ((Op2DImportImage)_OpDraw).LeftTop(_EnterPoint);
                    }
                    break;
                case 2:
                    switch (_EnterType)
                    {
                        case PointEnterTypes.Polar:
                            if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
                            {
                                ((Op2DImportImage)_OpDraw).RightBottom(_EnterPoint);
                            }

                            break;
                        case PointEnterTypes.Angular:
                            if (_OpDraw != null && ConvertFromAngular(_acttxtdistance, _acttxtangle, ref _dval, ref _aval))
                            {
                                ((Op2DImportImage)_OpDraw).RightBottom(_EnterPoint);
                            }

                            break;
                    }
                    break;
            }
        }

        #endregion
    }
}
