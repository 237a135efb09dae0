/*
 * Places a flat cable whose part is looked up from the project's RP flat cable definition instead
 * of being browsed for. When the definition's ShowBeforePlace flag is set, the command first shows
 * a settings control with a simple operator. The proceed button or a right click then reads the
 * edited definition, saves its ShowBeforePlace flag to the project settings, looks up the part and
 * starts placement through the base command. Otherwise Execute looks up the part from the stored
 * definition and runs the base placement directly. Clones skip the settings step and reuse the
 * chosen part.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceRpFlatCable: CmdD3DPlaceFlatCable
    {
        /// <summary>
        /// Assembly-qualified type name, resolved at run time by BaseActionCmd.CreateControlByName
        /// when the settings control is first needed.
        /// </summary>
        const string CTRL_NAME = "QUADATO.Harness.AppCore.Settings.RPFlatCableDef, QUADATO.Harness.AppCore";
        /// <summary>
        /// True while the command is in its settings step; it switches the operator, the exposed
        /// actions and the proceed button.
        /// </summary>
        bool _showRPConfig;
        private IPropertyBarControl _ctrl;

        /// <summary>
        /// Starts in the settings step when the project setting asks for it; loading on execute
        /// stays off until Execute or ProceedToWire settles the part.
        /// </summary>
        public CmdD3DPlaceRpFlatCable(FlexDesigner wsp, BookmarkList bookmarks, IfrmConnectWires connectForm, IFlatCableControl actionPanelControl) : base(wsp, bookmarks, connectForm, actionPanelControl)
        {
            __skipLoadOnExec = true;
            _browseForPart = false;
            _showRPConfig = DefaultDefinition.ShowBeforePlace;
        }
        /// <summary>
        /// An explicit part skips the settings step, and Execute keeps this part because it is not
        /// empty.
        /// </summary>
        public CmdD3DPlaceRpFlatCable(FlexDesigner wsp, BookmarkList bookmarks, IfrmConnectWires connectForm, IFlatCableControl actionPanelControl, GUIDVer guidVer) : base(wsp, bookmarks, connectForm, actionPanelControl)
        {
            __skipLoadOnExec = true;
            _browseForPart = false;
            _showRPConfig = false;
            _partGuidVer = guidVer;
        }

        RPFlatCableDefinition DefaultDefinition => _organizer.Project.Settings.RPFlatCableDefinition;

        protected override bool ShowProceedButton => _showRPConfig;

        protected override Operators.Lib3D.Base3DOper CreateOperator()
        {
            if (_showRPConfig)
            {
                OpD3DSimple oper = new OpD3DSimple(Designer);
                oper.MouseClick_R += op_MouseClick_R;
                return oper;
            }
            else
                return base.CreateOperator();
        }

        protected override void DestroyOperator()
        {
            if (_oper != null)
                ((OpD3DSimple)_oper).MouseClick_R -= op_MouseClick_R;
            base.DestroyOperator();
        }

        public override void Execute()
        {
            if (!_showRPConfig)
            {
                // Turns loading back on so the base Execute loads the part chosen here or passed
                // to the constructor.
                __skipLoadOnExec = false;
                //load part if not already selected in pre-config dialog
                if (_partGuidVer.isEmpty())
                    _partGuidVer = GetGuidVer(DefaultDefinition);
            }
            base.Execute();
        }
        
        public override void Break()
        {
            if (_ctrl != null)
            {
                // Edits are read onto a clone, and only the ShowBeforePlace choice is written
                // back; a null result leaves the settings as they were.
                RPFlatCableDefinition newDef = (RPFlatCableDefinition)_ctrl.PrepareValueForSetToObj(DefaultDefinition.Clone());
                if (newDef == null)
                {
                    base.Break();
                    return;
                }
                DefaultDefinition.ShowBeforePlace = newDef.ShowBeforePlace;
            }

            base.Break();
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            // The copy reuses the current part and loads it straight away, so a repeated placement
            // does not reopen the settings step.
            return new CmdD3DPlaceRpFlatCable(Designer, _bookmarks, _frm.CreateNew(), _actCtrl.CreateNew())
            {
                _partGuidVer = _partGuidVer,
                _showRPConfig = false,
                __skipLoadOnExec = false
            };
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            if (!_showRPConfig)
                return base.CreateExposedActionList();

            return new List<ActionControlBase>
            {
                new ActionControlCustom("cRPConfig", "ctrl", CreateAndSetupControl())
            };
        }

        protected override void OnProceedRequest()
        {
            ProceedToWire();
        }

        private void op_MouseClick_R(object sender, FMouseEventArgs e)
        {
            ProceedToWire();
        }

        private void ProceedToWire()
        {
            // The operator is torn down before the part is loaded, so a right click cannot
            // start a second proceed while the part is being loaded.
            RPFlatCableDefinition newDef = (RPFlatCableDefinition)_ctrl.PrepareValueForSetToObj(DefaultDefinition.Clone());
            if (newDef == null)
                return;
            // Tearing down the operator also detaches the right-click handler before the base
            // placement starts.
            DestroyOperator();
            DefaultDefinition.ShowBeforePlace = newDef.ShowBeforePlace;
            // The part is looked up from the edited definition, so other edits affect this
            // placement without being stored in the project.
            _partGuidVer = GetGuidVer(newDef);
            _showRPConfig = false;

            // BrowseForCable and SetUpAndRunCommand come from the base command and restart
            // placement now that the settings step is off.
            BrowseForCable();
            SetUpAndRunCommand();
        }

        private Control CreateAndSetupControl()
        {
            if (_ctrl == null)
                _ctrl = BaseActionCmd.CreateControlByName(CTRL_NAME);

            // The control is loaded with a clone, so edits reach the project settings only through
            // Break or ProceedToWire.
            _ctrl.SetValue(new object[] { DefaultDefinition.Clone() }, null);
            return (Control)_ctrl;
        }

        private GUIDVer GetGuidVer(RPFlatCableDefinition def)
        {
            // Maps the definition to a library entity and keeps only its GUID and version.
            return _organizer.FlexLibraryPool.GetEntityRPFlatCable(def).GuidVer;
        }

    }
}
