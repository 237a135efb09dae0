/*
 * Places a routing wire in two phases: an optional configuration panel, then ordinary wire
 * placement. While `_showRPConfig` is true, the command runs a simple operator and exposes one
 * custom control that edits a clone of the project's `RPWireDefinition`. The proceed button or a
 * right click then calls `ProceedToWire`, which turns the edited definition into a library part,
 * swaps in the base placement operator and loads the occurrence. When `ShowBeforePlace` is off,
 * `Execute` resolves the part straight from the project definition and skips the panel.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Interfaces;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core;



namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Place routing wire command.
    /// </summary>
    public class CmdD3DPlaceRPWire : CmdD3DPlaceWire
    {
        /// <summary>
        /// Assembly-qualified type name passed to `CreateControlByName` to build the definition
        /// editor.
        /// </summary>
        const string CTRL_NAME = "QUADATO.Harness.AppCore.Settings.RPWireDef, QUADATO.Harness.AppCore";

        /// <summary>
        /// True only during the configuration phase; seeded from `ShowBeforePlace`, cleared by
        /// `ProceedToWire` and forced false in clones.
        /// </summary>
        bool _showRPConfig;
        /// <summary>
        /// Editor control, created lazily by `CreateAndSetupControl`; it stays null if the panel
        /// was never shown, which `Break` checks.
        /// </summary>
        IPropertyBarControl _ctrl;
        
        /// <summary>
        /// General ctor.
        /// </summary>
        /// <param name="organizer">Active project workspace.</param>
        /// <param name="environment">Environment of run.</param>
        public CmdD3DPlaceRPWire(FlexBaseOrganizer organizer, IRenderable parentNode, BookmarkList bookmarks, CmdRunEnv environment)
            : base(organizer, organizer.CurrentView.Scene, bookmarks, environment)
        {
            // Stays true while the panel is pending, because `ProceedToWire` loads the occurrence
            // itself; `Execute` clears it when no panel is used.
            __skipLoadOnExec = true;
            _showRPConfig = DefaultDefinition.ShowBeforePlace;
        }

        /// <summary>
        /// Definition settings structure.
        /// </summary>
        RPWireDefinition DefaultDefinition { get { return _organizer.Project.Settings.RPWireDefinition; } }

        /// <summary>
        /// The proceed button appears only during the configuration phase.
        /// </summary>
        protected override bool ShowProceedButton { get { return _showRPConfig; } }

        protected override Base3DOper CreateOperator()
        {
            // During configuration the operator only listens for a right click; the handler is
            // detached again in `DestroyOperator`.
            if (_showRPConfig)
            {
                var op = new OpD3DSimple(Designer);
                op.MouseClick_R += op_MouseClick_R;
                return op;
            }
            
            return base.CreateOperator();
        }

        protected override void DestroyOperator()
        {
            // Unhooks the handler so the discarded operator no longer calls into this command.
            if (_oper is OpD3DSimple)
            {
                (_oper as OpD3DSimple).MouseClick_R -= op_MouseClick_R;
            }

            base.DestroyOperator();
        }

        public override void Execute()
        {
            ClearDescription();
            // The description is suppressed until real placement starts.
            __allowSetDescription = false;
            if (!_showRPConfig)
            {
                __skipLoadOnExec = false;
                // A part already set, for example by a clone, is kept; otherwise it comes from the
                // project definition.
                if (_partGuidVer.isEmpty())
                    _partGuidVer = GetGuidVer(DefaultDefinition);

                __allowSetDescription = true;
            }
            base.Execute();
        }

        public override void Break()
        {
            if (_ctrl != null)
            {
                // On break, only the `ShowBeforePlace` choice from the panel is written back to
                // project settings, and only when the control yields a non-null definition.
                RPWireDefinition def = (RPWireDefinition)_ctrl.PrepareValueForSetToObj(DefaultDefinition.Clone());

                if (def == null)
                {
                    base.Break();
                    return;
                }

                DefaultDefinition.ShowBeforePlace = def.ShowBeforePlace;
            }

            base.Break();
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            // Clones skip the panel and reuse the chosen part, so consecutive wires share the
            // definition.
            return new CmdD3DPlaceRPWire(Designer, _parentNode, _bookmarks, _runEnv) { _partGuidVer = _partGuidVer, _showRPConfig = false, __skipLoadOnExec = false };
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // In the configuration phase the only exposed action is the editor control.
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

        protected override void HandleRMouse(BaseOccurrence occ, Point3 clickPoint)
        {
            // Right click acts only during configuration; afterwards it does nothing.
            if (_showRPConfig)
                ProceedToWire();
        }

        private void ProceedToWire()
        {
            // If the control yields null, nothing changes and the panel stays active.
            RPWireDefinition def = (RPWireDefinition)_ctrl.PrepareValueForSetToObj(DefaultDefinition.Clone());
            if (def == null)
                return;

            // The simple operator is removed first so its right-click handler is detached before
            // the placement operator replaces it.
            DestroyOperator();

            DefaultDefinition.ShowBeforePlace = def.ShowBeforePlace;
            // The part comes from the edited definition, while only `ShowBeforePlace` goes back
            // into project settings.
            _partGuidVer = GetGuidVer(def);
            _showRPConfig = false;
            _oper = base.CreateOperator();

            // With `_showRPConfig` already false, `ReloadActions` now exposes the base placement
            // actions.
            LoadOccurrence();
            ReloadActions();
            RegisterSelectHighlight();

            __allowSetDescription = true;
            UpdateDescription();
        }

        private Control CreateAndSetupControl()
        {
            if (_ctrl == null)
                _ctrl = CreateControlByName(CTRL_NAME);

            // The control receives a clone, so edits reach the project definition only through
            // `Break` or `ProceedToWire`.
            _ctrl.SetValue(new object[] { DefaultDefinition.Clone() }, null);
            
            return (Control)_ctrl;
        }

        private GUIDVer GetGuidVer(RPWireDefinition def)
        {
            // The library pool maps the definition to a wire entity, whose `GuidVer` selects the
            // part to place.
            return _organizer.Project.LibraryPool.GetEntityRPWire(def).GuidVer;
        }
    }
}
