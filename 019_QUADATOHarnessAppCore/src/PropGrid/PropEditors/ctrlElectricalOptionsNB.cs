using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    /// <summary>
    ///     CTRL, managing view and editing of ElectricalOptions on NonBuscar layer.
    /// </summary>
    public class ctrlElectricalOptionsNB : ctrlElectricalOptions
    {

        /// <summary>
        ///     Override EventHandler for checked list item checked change. If control is not init keep value checked and don´t call OnValueChanged()
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     Event args.
        /// </param>
        protected override void chlbElOptions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!init)
            {
                // Restoring the current value cancels every user click, while states written by
                // FillList under init pass through. The base handler is skipped, so the dictionary
                // keeps the loaded states.
                e.NewValue= e.CurrentValue;
            }
        }

        /// <summary>
        ///     Override methode informing tha value changed.
        /// </summary>
        protected override void OnValueChanged()
        {
            //Value cannot be changed on NonBuscar layer
        }
    }
}
