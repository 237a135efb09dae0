/*
 * Handles an occurrence after a delete, by removing it or by adjusting it when it cannot be
 * removed. CmdD3DPostDelete resolves the occurrence by ID when it executes. If the occurrence
 * implements IConditionalDelete, the result of PostDeleteSwitch chooses the path; otherwise it is
 * always removed. The removable path wraps CmdDeleteOcc. The other path calls three virtual hooks.
 * The subclasses fill these hooks for surface protections, control points and active dimensions,
 * each keeping the state its Undo and Redo need.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPostDelete<T> : BasePointCommand
        where T : BaseOccurrence
    {
        protected FlexDesigner _workspace;
        protected CmdDeleteOcc _delCmd;
        protected T _occ;
        protected string _occID;
        /// <summary>
        /// True only while the deletion is applied: Execute and Redo set it and Undo clears it.
        /// Dispose therefore frees the occurrence only when it is currently deleted.
        /// </summary>
        protected bool _canDispose;
        protected bool _removeOcc;

        public CmdD3DPostDelete(FlexDesigner workspace, string occurrenceID)
            : base()
        {
            _workspace = workspace;
            _occID = occurrenceID;
        }
        public override void Execute()
        {
            base.Execute();

            // The lookup happens when the command executes, not when it is constructed.
            _occ = SelfControler<BaseOccurrence>.FindInstance(_occID) as T;

            // This result is kept, because Undo and Redo use it to choose between the delete
            // command and the hooks.
            _removeOcc = _occ is IConditionalDelete
                ? (_occ as IConditionalDelete).PostDeleteSwitch()
                : true;

            if (_removeOcc)
            {
                _delCmd = new CmdDeleteOcc(_workspace, _workspace.CurrentView, _occ, false);
                _delCmd.Execute();
                _canDispose = true;
            }
            else
                NonRemovableExec();

            Finish();
        }

        public override void Dispose()
        {
            if (_canDispose)
                _occ.Dispose();

            if (_delCmd != null)
                _delCmd.Dispose();

            base.Dispose();
        }
        public override void Undo()
        {
            base.Undo();
            if (!_removeOcc)
            {
                NonRemovableUndo();
                return;
            }

            _delCmd.Undo();
            _canDispose = false;
        }

        public override void Redo()
        {
            base.Redo();
            if (!_removeOcc)
            {
                NonRemovableRedo();
                return;
            }

            _delCmd.Redo();
            _canDispose = true;
        }
        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// The base hooks are empty, so a kept occurrence needs no action unless a subclass adds
        /// one.
        /// </summary>
        protected virtual void NonRemovableExec()
        {

        }

        protected virtual void NonRemovableUndo()
        {

        }
        protected virtual void NonRemovableRedo()
        {

        }
    }

    public class CmdD3DPostDeleteSF : CmdD3DPostDelete<OccSurfaceProtectionBase>
    {
        protected CmdOccMultiCmdHandler _multiCmd;
        public CmdD3DPostDeleteSF(FlexDesigner workspace, string controlPointID)
            : base(workspace, controlPointID)
        {

        }

        protected override void NonRemovableExec()
        {
            List<DynamicCommandItem> dciList = new List<DynamicCommandItem>();

            // One EVMapperControl item is made for each master linked through
            // SlaveStateConstraint. If there are no masters, the multi-command runs with no
            // commands.
            foreach (BaseOccurrence item in _workspace.GetMasterOccs(_occ, RelationType.SlaveStateConstraint))
                dciList.Add(new DynamicCommandItem(item, DynamicCommands.EVMapperControl, this));

            _multiCmd = new CmdOccMultiCmdHandler(_workspace);
            _multiCmd.CreateCommandsFromRelActionItem(dciList);
            _multiCmd.Execute();
        }

        protected override void NonRemovableUndo()
        {
            _multiCmd.Undo();

        }
        protected override void NonRemovableRedo()
        {
            _multiCmd.Redo();
        }
    }
    public class CmdD3DPostDeleteCP : CmdD3DPostDelete<OccControlPoint>
    {
        protected CmdPropertyChange _cmdRad;
        public CmdD3DPostDeleteCP(FlexDesigner workspace, string controlPointID)
            : base(workspace, controlPointID)
        {

        }

        private OccControlPoint CP
        {
            get { return _occ; }
        }

        protected override void NonRemovableExec()
        {
            _cmdRad = new CmdPropertyChange(_workspace.CurrentView);
            // UpdateRadius(false) runs while the item is built. Its return value is recorded as
            // the new radius next to the current one, and the property change holds both values
            // for Undo and Redo.
            _cmdRad.AddChangedItem(new ChangedItem(CP, "Radius", CP.Radius, CP.UpdateRadius(false)));
            _cmdRad.Execute();

        }

        protected override void NonRemovableUndo()
        {
            _cmdRad.Undo();
        }
        protected override void NonRemovableRedo()
        {
            _cmdRad.Redo();
        }
    }

    public class CmdD3DPostDeleteAD : CmdD3DPostDelete<OccActiveDimensionControlPath>
    {
        protected OccControlPoint _ep;
        protected OccControlPoint _sp;

        public CmdD3DPostDeleteAD(FlexDesigner workspace, string aDimID)
          : base(workspace, aDimID)
        {

        }

        private OccActiveDimensionControlPath ActiveDimension
        {
            get { return _occ; }
        }

        protected override void NonRemovableExec()
        {
            // Only an end that has no point gets a replacement. If the start point exists, _sp
            // stays null and that end is left alone in Undo and Redo.
            _sp = ActiveDimension.StartPoint == null ? ActiveDimension.FindNextStartPoint() : null;
            _ep = ActiveDimension.EndPoint == null ? ActiveDimension.FindNextEndPoint() : null;
            // First execution and Redo share the same attach steps.
            NonRemovableRedo();
        }

        protected override void NonRemovableUndo()
        {
            // Undo removes the OTAlignment relations between each found point and the dimension.
            if (_sp != null)
                _workspace.RemoveOccRelations(_sp, ActiveDimension, RelationType.OTAlignment);
            if (_ep != null)
                _workspace.RemoveOccRelations(_ep, ActiveDimension, RelationType.OTAlignment);
        }
        protected override void NonRemovableRedo()
        {
            // The flag is true for the start point and false for the end point.
            if (_sp != null)
                ActiveDimension.AddPointRelation(_sp, true);
            if (_ep != null)
                ActiveDimension.AddPointRelation(_ep, false);

            ActiveDimension.UpdateDimension();
        }
    }
}
