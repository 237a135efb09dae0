using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATO.Harness.Graphics.Operators
{
    /// <summary>Keyboard state for operators that start while keys are already held.</summary>
    public static class KeyboardUtils
    {
        /// <summary>
        /// The keys held down now, as far as the windowing system reports them without a key
        /// event: the modifier keys (Shift, Ctrl, Alt).
        /// </summary>
        public static IEnumerable<Keys> GetPressedKeys()
        {
            var modifiers = Control.ModifierKeys;
            if ((modifiers & Keys.Shift) != 0)
                yield return Keys.ShiftKey;
            if ((modifiers & Keys.Control) != 0)
                yield return Keys.ControlKey;
            if ((modifiers & Keys.Alt) != 0)
                yield return Keys.Menu;
        }
    }
}
