/*
 * Radio grouping for DotNetBar ButtonItems: Check sets the button item and its radio control to
 * the same state, and an item's ID is its Tag as text.
 */
using DevComponents.DotNetBar;
using QUADATO.Harness.Primitives.ActionControls;

namespace QUADATO.Harness.AppCore.UIProvider
{
    public class UIradioDNB : UIradio<ButtonItem>
    {
        #region protected methods

        protected override void Check(ButtonItem what, ActionControlRadio ab, bool on)
        {
            what.Checked = on;
            ab.Checked = on;
        }

        protected override bool Checked(ButtonItem what)
        {
            return what.Checked;
        }

        protected override string GetID(ButtonItem what)
        {
            return what.Tag.ToString();
        }

        #endregion
    }
}
