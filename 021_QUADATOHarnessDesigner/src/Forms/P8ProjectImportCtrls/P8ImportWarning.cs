/*
 * Shows one task item view as an import page; Order holds its position for IOrderableControl.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Import;

namespace QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls
{
  public partial class P8ImportWarning : UserControl, IOrderableControl
  {
    public P8ImportWarning()
    {
      InitializeComponent();
    }

    public int Order { get; set; }
  }
}
