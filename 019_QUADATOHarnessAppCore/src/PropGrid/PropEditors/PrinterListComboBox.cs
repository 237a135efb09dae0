/*
 * Drop-down offering the installed printers' names, reread from PrinterSettings.InstalledPrinters
 * each time values are requested; senders are ignored.
 */
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors {
    public sealed class PrinterListComboBox : PIDynamicComboBox {
        public PrinterListComboBox() {
            // DropDownList lets the user pick only a listed printer, not type a name.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override string[] GetComboBoxValues(object[] senders) {
            return PrinterSettings.InstalledPrinters.Cast<string>().ToArray();
        }
    }
}
