// The editor of the double-to-text
// processor. That processor only formats a floating-point number and has no settings of its own, so the editor
// shows nothing to change; it carries the processor for the dialog that hosts it.
using QUADATO.Harness.Core.Uvp;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    public class DoubleToStringControl : UvProcessorControl
    {
        public DoubleToStringControl(UvDoubleToStringProcessor processor)
            : base(processor)
        {
        }
    }
}
