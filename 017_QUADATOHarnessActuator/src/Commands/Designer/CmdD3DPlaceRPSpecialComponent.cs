/*
 * Places a component built from an RP definition, in two phases. If _showRPConfig is set, the
 * command first shows a configuration panel with a simple operator. A proceed request or a right
 * click then calls ProceedToPlacement, which reads the panel values, resolves them to a library
 * part and swaps in the normal placement operator. Without the panel, Execute resolves the part
 * directly from the custom definition or the subclass's default settings definition. Occurrence
 * loading and description updates stay suppressed until the part is known.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public abstract class CmdD3DPlaceRPSpecialComponent : CmdD3DPlaceSpecialComponentBase
    {
        /// <summary>
        /// This type name is given to BaseActionCmd.CreateControlByName to build the configuration
        /// panel.
        /// </summary>
        private const string CTRL_NAME = "QUADATO.Harness.AppCore.Settings.RPSpecialComponentDef, QUADATO.Harness.AppCore";
        /// <summary>
        /// Created on first use by CreateAndSetupControl and reused afterwards; while it is null,
        /// Break skips reading panel values.
        /// </summary>
        private IPropertyBarControl _ctrl;
        /// <summary>
        /// True while the command is in its configuration phase; ProceedToPlacement clears it,
        /// which also switches the operator, the action list and the proceed button.
        /// </summary>
        protected bool _showRPConfig;

        /// <summary>
        /// Consulted only in Execute, when no panel is shown, _useCustomDefinition is set and no
        /// part has been resolved yet.
        /// </summary>
        protected RPSpecialComponentDefinition _customDefinition;

        protected abstract RPSpecialComponentDefinition DefaultDefinition { get; }
        protected bool _useCustomDefinition;

        /// <summary>
        /// The part starts empty and loading on Execute is suppressed. Whether the panel appears
        /// first comes from the settings definition's ShowBeforePlace.
        /// </summary>
        protected CmdD3DPlaceRPSpecialComponent(FlexDesigner organizer, BookmarkList bookmarks)
      : base(organizer, bookmarks, GUIDVer.Empty)
        {
            __skipLoadOnExec = true;
            _showRPConfig = DefaultDefinition.ShowBeforePlace;
        }

        /// <summary>
        /// The explicit flag replaces the value just taken from the settings.
        /// </summary>
        protected CmdD3DPlaceRPSpecialComponent(FlexDesigner organizer, BookmarkList bookmarks, bool showRPconfig)
          : this(organizer, bookmarks)
        {
            _showRPConfig = showRPconfig;
        }

        protected override bool ShowProceedButton => _showRPConfig;

        /// <summary>
        /// During configuration a simple operator is used, and its right-click handler moves the
        /// command to placement.
        /// </summary>
        protected override Base3DOper CreateOperator()
        {
            if (_showRPConfig)
            {
                var oper = new OpD3DSimple(Designer);
                oper.MouseClick_R += op_MouseClick_R;
                return oper;
            }
            return base.CreateOperator();
        }

        /// <summary>
        /// Only the configuration operator carries the right-click handler; the placement operator
        /// is released without it. ProceedToPlacement calls this before replacing it.
        /// </summary>
        protected override void DestroyOperator()
        {
            var simpleOper = _oper as OpD3DSimple;
            if (simpleOper != null)
            {
                simpleOper.MouseClick_R -= op_MouseClick_R;
            }
            base.DestroyOperator();
        }

        /// <summary>
        /// The description is cleared and locked first. Without a panel, the part is resolved here
        /// if still empty, and loading and descriptions are re-enabled before the base runs. With a
        /// panel, both stay off until ProceedToPlacement.
        /// </summary>
        public override void Execute()
        {
            this.ClearDescription();
            __allowSetDescription = false;
            if (!_showRPConfig)
            {
                __skipLoadOnExec = false;
                if (_partGuidVer.isEmpty())
                {
                    var def = _useCustomDefinition ? _customDefinition : DefaultDefinition;
                    _partGuidVer = GetGuidVer(def);
                }
                __allowSetDescription = true;
            }
            base.Execute();
        }

        /// <summary>
        /// Closing the command keeps only the panel's ShowBeforePlace in the settings. The other
        /// edited values are dropped, and a null result from the panel changes nothing.
        /// </summary>
        public override void Break()
        {
            if (_ctrl != null)
            {
                var definition = (RPSpecialComponentDefinition)_ctrl.PrepareValueForSetToObj(DefaultDefinition.Clone());
                if (definition == null)
                {
                    base.Break();
                    return;
                }
                DefaultDefinition.ShowBeforePlace = definition.ShowBeforePlace;
            }
            base.Break();
        }

        /// <summary>
        /// During configuration the only exposed action is the panel itself; after that, the base
        /// list is returned.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            if (!_showRPConfig)
            {
                return base.CreateExposedActionList();
            }
            return new List<ActionControlBase>
      {
        new ActionControlCustom("cRPConfig", "ctrl", CreateAndSetupControl())
      };
        }

        protected override void OnProceedRequest()
        {
            ProceedToPlacement();
        }

        private void op_MouseClick_R(object sender, FMouseEventArgs e)
        {
            ProceedToPlacement();
        }

        /// <summary>
        /// Order matters. The configuration operator is removed first, which drops its right-click
        /// handler. Panel values are read into a clone of the settings, falling back to the
        /// settings if the result is null, and only ShowBeforePlace is persisted. The flag is
        /// cleared before ReloadActions, so the base action list returns, and descriptions are
        /// unlocked last.
        /// </summary>
        private void ProceedToPlacement()
        {
            DestroyOperator();
            var definition = (RPSpecialComponentDefinition)_ctrl.PrepareValueForSetToObj(DefaultDefinition.Clone()) ?? DefaultDefinition;
            DefaultDefinition.ShowBeforePlace = definition.ShowBeforePlace;
            _partGuidVer = GetGuidVer(definition);
            _showRPConfig = false;
            _oper = base.CreateOperator();
            LoadOccurrences();
            ReloadActions();
            __allowSetDescription = true;
            UpdateDescription();
        }

        /// <summary>
        /// The panel is reused, but each call loads a fresh clone of the settings. Edits therefore
        /// reach the settings only through the explicit write-backs.
        /// </summary>
        private Control CreateAndSetupControl()
        {
            if (_ctrl == null)
            {
                _ctrl = BaseActionCmd.CreateControlByName(CTRL_NAME);
            }
            _ctrl.SetValue(new object[] { DefaultDefinition.Clone() }, null);
            return (Control)_ctrl;
        }

        /// <summary>
        /// The library pool maps a definition to its entity, and that entity's GuidVer becomes the
        /// part to place.
        /// </summary>
        private GUIDVer GetGuidVer(RPSpecialComponentDefinition def)
        {
            return _organizer.FlexLibraryPool.GetEntityRPSpecialEntity(def).GuidVer;
        }
    }
}
