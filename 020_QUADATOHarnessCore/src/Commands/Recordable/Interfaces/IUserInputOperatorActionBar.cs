/*
 * An input operator that also exposes two observable, clearable collections: its exposed action
 * controls and the Action objects it created. Action here is the type from
 * QUADATO.Harness.Common.Actions, brought in by the using directive.
 */
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Common;



namespace QUADATO.Harness.Core.Commands.Recordable.Interfaces
{
    public interface IUserInputOperatorActionBar : IUserInputOperator
    {
        ObservableClearableCollection<ActionControlBase> ExposedActionControls { get;}

        ObservableClearableCollection<Action> CreatedActions { get; }
    }
}
