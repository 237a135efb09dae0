/*
 * Button that invokes the EventHandler stored in its Tag when Return is released after being
 * pressed on it.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.AppCore.UIProvider
{
    public class OkButton : ButtonX
    {
        /// <summary>
        /// Set by a Return key-down and consumed by the next key-up, so a Return pressed elsewhere
        /// and released here does nothing.
        /// </summary>
        private bool _entr = false;

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (_entr)
            {
                var eh = (EventHandler)Tag;
                if (eh != null)
                {
                    eh(this, EventArgs.Empty);
                }

                _entr = false;
                e.Handled = true;
            }

            base.OnKeyUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                _entr = true;
            }

            base.OnKeyDown(e);
        }
    }
}
