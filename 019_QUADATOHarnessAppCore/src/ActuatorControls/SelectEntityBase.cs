/*
 * An empty base form that adds nothing to Form.
 */
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
    public class SelectEntityBase : Form
    {
        public SelectEntityBase() {
        }
    }
}
