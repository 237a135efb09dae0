/*
 * Requests an RPEntityBase definition of type T through a definition operator. When the command is
 * a graphics command with a view, it also adds a right-click operator wired to that operator's
 * confirmation.
 */
using QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Graphics.Interfaces;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class RPDefinitionRequest<T> :
        DataRequest<T>
        where T : RPEntityBase
    {
        private readonly RPDefinitionRequestArgs _args;

        public RPDefinitionRequest(IRecordableCommand requestor, string name, 
            DataRequest<T>.InputHandler callback, RPDefinitionRequestArgs args): base(requestor, name, callback, null)
        {
            // The default value is set only when ShowBeforePlace is false. The assert reports a
            // default of another type, and the as cast then leaves DefaultValue null.
            if (!args.DefaultValue.ShowBeforePlace)
            {
                RedPillMod.Assert(args.DefaultValue is T, "dev.owner", "Wrong type of RP definition", true, false, false);
                DefaultValue = args.DefaultValue as T;
            }
            
            _args = args;

        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            var rpDefOp = new OpInputRPDefinition(Requestor, _args);
            yield return rpDefOp;
            
            // Give user a possibility to execute command by right-mouse-button click.
            if (Requestor is IRecordableGraphicsCommand command && command.View != null)
            {
                // A right-click calls InputConfirmed on the definition operator yielded above, so
                // both ways of confirming end in the same method.
                yield return new OpInputRMBConfirm(Requestor, command.View, new Action(rpDefOp.InputConfirmed));
            }
        }
    }

    public class RPDefinitionRequestArgs
    {
        /// <summary>
        /// This value also supplies ShowBeforePlace, which decides whether it becomes the request's
        /// default.
        /// </summary>
        public RPEntityBase DefaultValue { get; set; }
        public string EditorName { get; set; }
    }
}
