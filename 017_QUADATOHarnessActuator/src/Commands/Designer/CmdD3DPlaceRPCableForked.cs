/*
 * Places a forked cable of the RP kind, with an optional configuration step first. When the
 * project settings ask for it, the command starts in configuration mode: a settings control and a
 * Proceed button appear, and Proceed or a right click calls ProceedToCable. ProceedToCable takes
 * the chosen definition, resolves the library part for it and starts stage 0 of the forked cable
 * placement. Without that step, Execute resolves the part from the project's default definition.
 * Only ShowBeforePlace is ever written back to the settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceRPCableForked : CmdD3DPlaceCableForked
    {
        /// <summary>
        /// Assembly-qualified type name passed to CreateControlByName to build the settings
        /// control.
        /// </summary>
        private const String CTRL_NAME = @"QUADATO.Harness.AppCore.Settings.RPCableDef, QUADATO.Harness.AppCore";

        public CmdD3DPlaceRPCableForked(
                 FlexDesigner wsp, BookmarkList bookmarks
                , CmdD3DPlaceCableBase.IfrmConnectWires connectForm
                , IForkedCableControl actionPanelControl, CmdRunEnv environment)
            : base(wsp, bookmarks, connectForm, actionPanelControl, environment)
        {
            _browseForPart = false;
            // Configuration mode is on from the start when the project's default definition asks
            // to be shown before placement.
            _showRPConfig = DefaultDefinition.ShowBeforePlace;
        }

        RPCableDefinition DefaultDefinition
        {
            // Read from the project settings on every access.
            get { return _organizer.Project.Settings.RPCableDefinition; }
        }

        private bool _showRPConfig;

        private IPropertyBarControl _ctrl;

        protected override bool ShowProceedButton
        {
            get { return _showRPConfig;  }
        }

        protected override Operators.Lib3D.Base3DOper CreateOperator()
        {
            // In configuration mode, a simple operator is used whose right click proceeds to cable
            // placement.
            if (_showRPConfig)
            {
                var op = new OpD3DSimple(Designer);
                op.MouseClick_R += op_MouseClick_R;
                return op;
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
            // Configuration mode calls BaseExecute instead of base.Execute. The part is resolved
            // later, in ProceedToCable.
            if (_showRPConfig)
                BaseExecute();
            else
            {
                // A part id set beforehand, for example by CloneCommand, is kept. Only an empty id
                // is resolved from the default definition.
                if (_partGuidVer.isEmpty())
                    _partGuidVer = GetGuidVer(DefaultDefinition);
                base.Execute();
            }
        }

        public override void Break()
        {
            // If the settings control exists, its ShowBeforePlace choice is saved even when the
            // command breaks. When the control yields no definition, nothing is saved.
            if (_ctrl != null)
            {
                var newDefinition =
                    (RPCableDefinition) _ctrl.PrepareValueForSetToObj(DefaultDefinition.Clone());
                if (newDefinition == null)
                {
                    base.Break();
                    return;
                }
                DefaultDefinition.ShowBeforePlace = newDefinition.ShowBeforePlace;
            }
            base.Break();
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            // Clones skip configuration and reuse the resolved part, so each repeat goes straight
            // into cable placement. The form and panel control are new instances from CreateNew.
            return new CmdD3DPlaceRPCableForked(Designer, _bookmarks
                , _frm.CreateNew(), _actCtrl.CreateNew(), _runEnv)
                {
                    _showRPConfig = false,
                    _partGuidVer = _partGuidVer
                };
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // Outside configuration mode the base action list is used. Otherwise the panel holds
            // only the settings control.
            if (!_showRPConfig)
                return base.CreateExposedActionList();

            return new List<ActionControlBase>
            {
                new ActionControlCustom("cRPConfig", "ctrl", CreateAndSetupControl())
            };
        }

        protected override void OnProceedRequest()
        {
            ProceedToCable();
        }

        void op_MouseClick_R(object sender, FMouseEventArgs e)
        {
            ProceedToCable();
        }

        public void ProceedToCable(RPCableDefinition definition = null)
        {
            DestroyOperator();

            RPCableDefinition rpCable;
            RPCableDefinition def = definition;
            // Picks the given definition first, then the control's edit of a clone of the default,
            // then the default itself.
            rpCable = def ?? (RPCableDefinition)_ctrl.PrepareValueForSetToObj(DefaultDefinition.Clone()) ?? DefaultDefinition;

            // Only the ShowBeforePlace choice is copied into the project settings; the other
            // fields are used just for resolving the part.
            DefaultDefinition.ShowBeforePlace = rpCable.ShowBeforePlace;
            _partGuidVer = GetGuidVer(rpCable);

            _showRPConfig = false;

            // With configuration mode off, stage 0 begins the forked cable placement.
            SetStage(0);
        }

        private Control CreateAndSetupControl()
        {
            // The control is built on the first call and reused after that.
            if (_ctrl == null)
                _ctrl = CreateControlByName(CTRL_NAME);

            // Each call reloads the control with DefaultDefinition.Clone() instead of the settings
            // object itself.
            _ctrl.SetValue(new object[] { DefaultDefinition.Clone() }, null);

            return (Control)_ctrl;
        }

        private GUIDVer GetGuidVer(RPCableDefinition def)
        {
            // Looks up the RP cable entity for the definition in the organizer's library pool and
            // returns its id and version.
            return _organizer.FlexLibraryPool.GetEntityRPCable(def).GuidVer;
        }
    }
}
