/*
 * Shared base for commands that put one occurrence onto a 2D drawing, with optional typed X/Y
 * entry. Subclasses create the renderable and the occurrence _occ. The object-created handler then
 * assigns the layer and calls Finish, which refreshes the content and records the decoration
 * occurrence as a dependent. Undo and Redo remove and re-add the main occurrence and its
 * dependents together, restoring their relations from a snapshot kept in _relSnapshot.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    //the command should be nailboard/connector independant
    public abstract class BaseN2DPlaceCommand : Base2DDrawCommand
    {
        protected Flex2DDrawing _drawing;
        protected BaseGraphOcc _occ;
        /// <summary>
        /// Filled by Finish; together with _occ it makes up CreatedOccs.
        /// </summary>
        protected List<OccBaseNailboard> _depOccs = null;
        /// <summary>
        /// Relations of the created occurrences, captured on the first Undo and replayed by Redo.
        /// </summary>
        protected Dictionary<BaseOccurrence, RelSnapshot> _relSnapshot;

        /// <summary>
        /// Set by subclasses to expose the X/Y text fields and the OK button; while false, the
        /// exposed action list stays empty.
        /// </summary>
        protected bool _showActs = false;
        private Action _actlblx;
        private Action _actlbly;
        private Action _acttxtx;
        private Action _acttxty;
        private Action _actbtnok;


        /// <summary>
        /// Values shown in the X/Y fields; ActOK_Execute refreshes them from the text entries.
        /// </summary>
        private float _xval;
        private float _yval;
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        #region Init&Dispose
        public BaseN2DPlaceCommand(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing.CurrentView, parentNode)
        {
            _drawing = drawing;
            _parentNode = parentNode;
        }

        /// <summary>
        /// The occurrence is disposed only when the command ended in the undone state.
        /// </summary>
        public override void Dispose()
        {
            if (_occ != null && _unDone)
                _occ.Dispose();
            _relSnapshot = null;
            base.Dispose();
        }
        #endregion

        #region Embed

        /// <summary>
        /// Hook 
        /// </summary>
        public virtual OccBaseNailboard OccAsBaseNailboard { get { return _occ as OccBaseNailboard; } }

        /// <summary>
        /// Main occurrence first, then dependents. Null entries, such as a missing decoration or an
        /// _occ that is not a nailboard occurrence, are dropped, so the result can be empty.
        /// </summary>
        protected IEnumerable<OccBaseNailboard> CreatedOccs => _depOccs.EmptyIfNull().Prepend(OccAsBaseNailboard).WhereNotNull();

        public FlexNailboard Nailboard => _drawing as FlexNailboard;

        public FlexCableDrawing CableDrawing => _drawing as FlexCableDrawing;

        public Flex2DDrawing Drawing => _drawing;
       #endregion

        #region ButtonActions


        protected override List<Core.Common.ActionControlBase> CreateExposedActionList()
        {
            var res = new List<ActionControlBase>();

            if (_showActs)
                AddPolarActions(res, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);

            return res;
        }

        protected override void SetUpActions()
        {
            CreatePolarActions(ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty, _xval, _yval);
            CreateConfirmButton(ref _actbtnok);
            base.SetUpActions();
        }
        #endregion

        #region Implemented Methods

        /// <summary>
        /// Disposes the decoration occurrence, if any, and then the occurrence itself before the
        /// base break.
        /// </summary>
        public override void Break()
        {
            if (_occ != null)
            {
                if (OccAsBaseNailboard?.DecorationOccurrence != null)
                    OccAsBaseNailboard.DecorationOccurrence.Dispose();
                _occ.Dispose();
            }
            base.Break();
        }


        public override void Undo()
        {
            // The snapshot is taken only when none exists yet, so repeated undo/redo cycles keep
            // replaying the relations captured on the first Undo.
            if (_relSnapshot.IsNullOrEmpty())
            {
                _relSnapshot = new Dictionary<BaseOccurrence, RelSnapshot>();
                CreatedOccs.ForEach((nOcc) =>
                {   
                    _drawing.CreateRelationSnaphotOcc1Level(nOcc, _relSnapshot);
                });
            }
            // Graphics are detached before each removal; Redo reverses this by adding, attaching
            // and recoloring.
            CreatedOccs.ForEach((nOcc) => { nOcc.DetachGraphics(); _drawing.RemoveOccurrence(nOcc); });
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            CreatedOccs.ForEach(nOcc =>
            {
                _drawing.AddOccurrence(nOcc);
                nOcc.AttachGraphics(null);
                nOcc.UpdateColors(BackgroundColor);
            });
            // Relations are restored only after every occurrence is back, so both ends of each
            // relation are in the drawing again.
            _drawing.RestoreRelationSnapshotOcc(_relSnapshot);
            _drawing.CurrentView.Render();
        }
        
        public override void Finish()
        {
            // Assumes _occ is a nailboard occurrence. The decoration becomes the only dependent,
            // and a null decoration is later filtered out by CreatedOccs.
            if (_occ != null)
            {
                (OccAsBaseNailboard).UpdateContent(true);
                _depOccs = new List<OccBaseNailboard>() { OccAsBaseNailboard.DecorationOccurrence };
            }
            base.Finish();
        }
        protected override void ActTxtX_Execute(object sender, EventArgs e) => TryConvertToDistance(_acttxtx);

        protected override void ActTxtY_Execute(object sender, EventArgs e) => TryConvertToDistance(_acttxty);

        protected override string GetLrsKeyForDesc(int stage)
            => "csdPlaceDrawing";


        protected override void ActOK_Execute(object sender, EventArgs e)
        {
            // The X/Y values are updated and the operator is moved to the entry point only if both
            // text entries convert.
            if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
                ((BaseN2DPlace)_OpDraw).SetPosition(_EnterPoint);
        }

        #endregion

        /// <summary>
        /// if you want to do additional settings after the device is created, implement this in derived classes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            // Subclasses must set _occ to a nailboard occurrence before calling this, because
            // OccAsBaseNailboard is dereferenced without a check.
            OccAsBaseNailboard.AssignLayer();
            _CreatedEntity = e.CreatedObject;
            Finish();
        }
    }
}
