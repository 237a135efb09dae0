using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace QUADATO.Harness.Common.Extensions
{
    /// <summary>
    /// Stops and restarts the layout and painting of a control and its children around a batch of changes; calls
    /// nest (only the outermost resume lays out and repaints).
    /// </summary>
    public static class ControlExtension
    {
        private sealed class Counter
        {
            public int Depth;
        }

        private static readonly ConditionalWeakTable<Control, Counter> _suspended = new ConditionalWeakTable<Control, Counter>();

        public static void DrawingSuspend(this Control control)
        {
            if (control == null) return;
            Counter counter = _suspended.GetOrCreateValue(control);
            if (counter.Depth++ == 0)
                control.SuspendLayout();
        }

        public static void DrawingResume(this Control control)
        {
            if (control == null || !_suspended.TryGetValue(control, out Counter counter) || counter.Depth == 0) return;
            if (--counter.Depth == 0)
            {
                control.ResumeLayout(true);
                control.Invalidate(true);
            }
        }

        /// <summary>Every control inside the control, at any depth (depth first), not the control itself.</summary>
        public static IEnumerable<Control> GetAllChildControls(this Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in child.GetAllChildControls())
                    yield return grandChild;
            }
        }
    }
}
