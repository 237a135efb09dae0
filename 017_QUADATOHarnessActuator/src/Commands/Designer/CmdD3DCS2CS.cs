using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command for CS2CS conversion.
    /// </summary>
    public class CmdD3DCS2CS : CmdD3DBase<BaseGraphOccWsp>
    {
        #region * - Protected fields

        /// <summary>
        /// Link to operator for coordinate system to coordinate system - "anchoring" 3D model.
        /// </summary>
        private Op3DCS2CS _opWorker;

        /// <summary>
        /// multifunction command handler - for needed complex command - needed for undo/redo.
        /// </summary>
        private CmdOccMultiCmdHandler _cmdWorker;

        /// <summary>
        /// Action helper for X / Y / Z coordinates of coordinate system
        /// </summary>
        private CmdActionCSHelper _actCSHelper;
        #endregion

        #region * - Constructors & destructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workspace">Workspace instance.</param>
        /// <param name="occurrence">Occurrence for anchoring operating.</param>
        public CmdD3DCS2CS(FlexDesigner workspace, BaseOccurrence occurrence)
            : base(workspace, occurrence)
        {
        }

        #endregion
        #region * - Pubic methods
        #region * ICommand implementation

        /// <summary>
        /// Execute command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            // The operator is created only after base.Execute, and Break uses it without a null
            // check, so Break must not be called before Execute.
            _opWorker = new Op3DCS2CS(_organizer.CurrentView);
            _opWorker.ObjectCreated += Op_ObjectSelected;
            _opWorker.StageFinished += Op_Finished;

            //origin view operations changes
            _opWorker.OrbitOnShift = IsInEnvironment(CmdRunEnv.ViewCoordSys);
            _opWorker.TrackJoystick = !_opWorker.OrbitOnShift;
        }

        /// <summary>
        /// Undoing command - using command handler, if exists.
        /// </summary>
        public override void Undo()
        {
            base.Undo();
            // _cmdWorker is created only in Op_Finished, so undo and redo expect that stage to
            // have completed.
            _cmdWorker.Undo();
            _graphicsControl.Render();
        }

        /// <summary>
        /// Redo command - using command handler, if exists.
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            _cmdWorker.Redo();
            _graphicsControl.Render();
        }

        /// <summary>
        /// Finish command - destroy command handler, if exists.
        /// </summary>
        public override void Dispose()
        {
            if (_cmdWorker != null)
            {
                _cmdWorker.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Break command - detach operator, disable highlight, and unselect occurrence, if some.
        /// </summary>
        public override void Break()
        {
            // Op_Finished already disposes the operator but leaves the field set; here the field
            // is also cleared.
            _opWorker.Detach();
            _opWorker.Dispose();
            _opWorker = null;
            base.Break();
        }

        /// <summary>
        /// Return cloned object of command.
        /// </summary>
        /// <returns>Cloned object of command.</returns>
        public override object Clone()
        {
            return new CmdD3DCS2CS(_organizer as FlexDesigner, Occurrence);
        }

        #endregion    
        #endregion
        #region * - Protecteds methods
        #region * * - Base3DBase overrides
        /// <summary>
        /// Gets commands base key property.
        /// </summary>
        protected override string LrsKeyBase
        {
            get { return "CS2CS"; }
        }

        /// <summary>
        /// Setup command actions.
        /// </summary>
        protected override void SetUpActions()
        {
            _actCSHelper = new CmdActionCSHelper("Coordinate_system");
            _actCSHelper.PropertyChanged += _actCSHelper_PropertyChanged;
            // The X, Y and Z helper actions are registered before the base actions.
            _actionListProvider.AddActions(_actCSHelper.SetUpActions().ToArray());
            base.SetUpActions();
        }

        /// <summary>
        /// Create exposed action list.
        /// </summary>
        /// <returns>Action list.</returns>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> list = base.CreateExposedActionList();
            list.AddRange(_actCSHelper.CreateExposedActionList());
            return list;
        }

        #endregion

        #region * Events methods

        /// <summary>
        /// Mouse clicked event handler. - Select "source" occurrence for command.
        /// </summary>
        /// <param name="sender">operator instance.</param>
        /// <param name="e">event arguments.</param>
        private void Op_ObjectSelected(object sender, OpCreateEventArgs<IRenderable> e) //here result of selection is in
        {
            // The cast returns null when the picked renderable is not a workspace graph
            // occurrence.
            Occurrence = _organizer.GetOccurrenceByRndr(e.CreatedObject) as BaseGraphOccWsp;
            // Each pick moves the command on by one stage.
            Stage++;
        }

        /// <summary>
        /// Operations finished - selecting "target" position and attach model.
        /// </summary>
        /// <param name="sender">operator instance.</param>
        /// <param name="e">event arguments.</param>
        private void Op_Finished(object sender, OpStageEventArgs e)
        {
            if (Occurrence == null)
            {
                Break();
                return;
            }
            // When the picked occurrence has a master, the master is moved instead, so a part
            // moves as a whole.
            BaseGraphOccWsp bgow = (Occurrence.ParentOrganizer.GetMasterOccsFirst(Occurrence) as BaseGraphOccWsp) ?? Occurrence;
            ITransformRenderable itr = bgow.GetRenderable() as ITransformRenderable;
            Occurrence = bgow;
            // The operator's transform is combined with the part's current transform rather than
            // replacing it, which keeps the existing placement.
            var ttn = itr.Transform.TransformBy(_opWorker.Transform);
            _cmdWorker = new CmdOccMultiCmdHandler(_organizer);
            // The move is wrapped in a multi-command handler, so one undo reverses it completely.
            _cmdWorker.AddCommand(new CmdD3DTransform(_organizer, bgow, ttn));
            _cmdWorker.Execute();

            _opWorker.Detach();
            _opWorker.Dispose();

            _organizer.CurrentView.Render();
            Finish();
        }

        #endregion

        /// <summary>
        /// On Action CS change update operator values
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void _actCSHelper_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Helper values can change before Execute has created the operator; those changes are
            // skipped here.
            if (_opWorker == null)
            {
                return;
            }
            _opWorker.NegX = _actCSHelper.NegX;
            _opWorker.NegY = _actCSHelper.NegY;
            _opWorker.NegZ = _actCSHelper.NegZ;
        }
        #endregion
    }
}
