/*
 * Shows a property-bar editor, chosen by name, ahead of the OK controls, and on confirmation
 * raises the editor's value as an RP entity input.
 */
namespace QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel
{
    using QUADATO.Harness.Actuator.Commands.BaseCommands;
    using QUADATO.Harness.Actuator.DataRequests;
    using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.DataStructures;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Primitives.ActionControls;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class OpInputRPDefinition: OpInputActionPanelOK
    {
        private readonly IPropertyBarControl _ctrl;

        const string GROUP = "cRPConfig";

        public OpInputRPDefinition(IRecordableCommand requestor, RPDefinitionRequestArgs args ) : base(requestor)
        {
            _ctrl = BaseActionCmd.CreateControlByName(args.EditorName);
            // The editor is seeded with a clone of the default value rather than with the default
            // value itself.
            _ctrl.SetValue(new object[] { args.DefaultValue.Clone() }, null);

            _grpOK = GROUP;
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var retList = base.CreateExposedActionList();
            // Index 0 puts the editor before the base OK controls; the cast yields null if the
            // editor is not a Control.
            retList.Insert(0, new ActionControlCustom(GROUP, "ctrl", _ctrl as Control));
            return retList;
        }

        public override void InputConfirmed()
        {
            // If the prepared value is not an RPEntityBase, result is null and null is passed to
            // ConvertInput.
            RPEntityBase result = _ctrl.PrepareValueForSetToObj(null) as RPEntityBase;
            RaiseValueConfirmed(ConvertInput(result));
        }
    }
}
