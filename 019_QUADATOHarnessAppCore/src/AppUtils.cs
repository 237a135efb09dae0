/*
 * Sets a label's text to a designation value and shows the label only when that value is
 * non-empty.
 */
using System.Windows.Forms;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.AppCore;

public static class AppUtils
{
    public static void SetupDesignationLabel(Label lblControl)
    {
        var designation = "";
        lblControl.Text = designation;
        lblControl.Visible = !designation.IsNullOrEmpty();
    }
}
