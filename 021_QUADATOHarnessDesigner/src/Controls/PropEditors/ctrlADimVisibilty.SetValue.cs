using QUADATO.Harness.Core.DataStructures;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    // The rest of ctrlADimVisibilty: the SetValue and PrepareValueForSetToObj of IPropertyBarControl.
    // The boxes stand for the ADimVisibility flags: wires -> Wires,
    // cables -> CablesRounded, flat cables -> CablesFlat, bundles -> Bundle.
    public partial class ctrlADimVisibilty
    {
        /// <summary>
        /// The first value sets the boxes; each further value is merged in (UpdateCheckboxState), so a flag on which
        /// the values disagree shows indeterminate. Setting the boxes raises no ValueChanged.
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
        {
            SetHandlers(false);
            bool first = true;
            foreach (object val in vals)
            {
                if (!(val is ADimVisibility vis))
                    continue;
                if (first)
                {
                    chbWires.Checked = vis.Wires;
                    chbCables.Checked = vis.CablesRounded;
                    chbFlatCables.Checked = vis.CablesFlat;
                    chbBundles.Checked = vis.Bundle;
                    first = false;
                }
                else
                {
                    UpdateCheckboxState(chbWires, vis.Wires);
                    UpdateCheckboxState(chbCables, vis.CablesRounded);
                    UpdateCheckboxState(chbFlatCables, vis.CablesFlat);
                    UpdateCheckboxState(chbBundles, vis.Bundle);
                }
            }
            SetHandlers(true);
        }

        /// <summary>
        /// The object's own flags with each box that is not indeterminate put over them; null for a value that is no
        /// ADimVisibility.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            if (!(valueinObj is ADimVisibility vis))
                return null;
            vis.Wires = Apply(chbWires, vis.Wires);
            vis.CablesRounded = Apply(chbCables, vis.CablesRounded);
            vis.CablesFlat = Apply(chbFlatCables, vis.CablesFlat);
            vis.Bundle = Apply(chbBundles, vis.Bundle);
            return vis;
        }

        private static bool Apply(CheckBoxX chb, bool own)
        {
            return chb.CheckState == CheckState.Indeterminate ? own : chb.CheckState == CheckState.Checked;
        }

        private void SetHandlers(bool on)
        {
            foreach (var chb in new CheckBoxX[] { chbWires, chbCables, chbFlatCables, chbBundles })
            {
                chb.CheckedChanged -= chbWires_CheckedChanged;
                if (on)
                    chb.CheckedChanged += chbWires_CheckedChanged;
            }
        }
    }
}
