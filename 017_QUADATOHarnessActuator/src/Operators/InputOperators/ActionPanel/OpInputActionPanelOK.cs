/*
 * Offers one confirm action, shown as an OK button, for operators whose input comes from an action
 * panel. SetUpActions creates the "EnterVals" action and hooks its Execute event to
 * InputConfirmed. CreateExposedActionList then wraps that action in an OK button control, followed
 * by a separator, both in the _grpOK group. The action list must be enumerated before the control
 * list is built, or the button receives a null action.
 */
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Primitives.ActionControls;
using System;
using System.Collections.Generic;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel
{
    public abstract class OpInputActionPanelOK : OpInputActionPanel
    {
        protected Action _actOK;
        protected string _grpOK;

        protected OpInputActionPanelOK(IRecordableCommand requestor)
            : base(requestor)
        {
            // Default category for both the OK button and its separator; subclasses can change it
            // before the control list is built.
            _grpOK = "aCoord";
        }

        protected override IEnumerable<Action> SetUpActions()
        {
            return SetUpActions_BtnOK();
        }

        protected IEnumerable<Action> SetUpActions_BtnOK()
        {
            // The iterator runs only when enumerated, and a second enumeration yields nothing once
            // the action exists, so Execute is never subscribed twice.
            if (_actOK != null) yield break;

            _actOK = new Action { Name = "EnterVals", Text = "Submit Point" };
            _actOK.Execute += actOK_Execute;

            yield return _actOK;
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            return new List<ActionControlBase>
            {
                CreateExposedActionList_BtnOK(_grpOK, "OK"),
                new ActionControlSeparator(_grpOK)
            };
        }

        protected ActionControlBase CreateExposedActionList_BtnOK(string category, string id)
        {
            return new ActionControl_OK_Button(_actOK, category, id);
        }

        protected void actOK_Execute(object sender, EventArgs e)
        {
            InputConfirmed();
        }
    }
}
