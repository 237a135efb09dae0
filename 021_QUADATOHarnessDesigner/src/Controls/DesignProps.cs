/*
 * A user control that shows a single label on a cornsilk background.
 */
using System.Windows.Forms;

namespace QUADATO.Harness.Designer.Controls
{
    public partial class DesignProps : UserControl
    {
        public DesignProps()
        {
            InitializeComponent();
        }
    }
}
