// The editor of the int-to-text
// processor. That processor only formats a whole number and has no settings of its own, so the editor
// shows nothing to change; it carries the processor for the dialog that hosts it.
using QUADATO.Harness.Core.Uvp;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    public class IntToStringControl : UvProcessorControl
    {
        public IntToStringControl(UvIntToStringProcessor processor)
            : base(processor)
        {
        }
    }
}
