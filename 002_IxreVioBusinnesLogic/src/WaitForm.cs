/*
 * Shows a marquee progress bar and caller-supplied task text, with no close, minimize or maximize
 * buttons.
 */
using System.Windows.Forms;

namespace IxreVio.BusinnesLogic
{
    public partial class WaitForm : Form
    {
        public WaitForm(string taskInfo)
        {
            InitializeComponent();
            // LabelTask exists only after InitializeComponent has run.
            LabelTask.Text = taskInfo;
        }
    }
}
