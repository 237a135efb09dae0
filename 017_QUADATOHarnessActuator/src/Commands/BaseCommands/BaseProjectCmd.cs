/*
 * Provides a non-repeatable command base whose Suspend and Awake do nothing and whose
 * PropagatedHistory is always null. Its undo name and description are auto-properties that start
 * as null.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    public abstract class BaseProjectCmd:Command
    {
        public BaseProjectCmd()
        {
            _repeatable = false;
        }

        public override string UndoName { get; set; }

        public override string UndoDescription { get; set; }

        public override void Suspend()
        {
        }

        public override void Awake()
        {
        }

        public override HistoryList PropagatedHistory
        {
            get
            {
                return null;
            }
        }
    }
}
