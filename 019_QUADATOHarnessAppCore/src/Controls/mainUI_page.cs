/*
 * Main page with a collapsible navigation pane, a splitter, a document tab strip and a document
 * panel. The splitter position is stored under the "spliterM" key and defaults to 200. Moving the
 * splitter re-renders the graphics control found in the document panel.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar;

using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.AppCore.Controls
{
	public partial class mainUI_page : UserControl
	{

        public mainUI_page()
        {
            InitializeComponent();
        }

        public void LoadLayout()
        {
            splitter1.SplitPosition = UIFormSet.LoadInt("spliterM", 200);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            navigator.NavigationBarHeight = 45;
        }

        public void SaveLayout()
        {
            UIFormSet.SaveValue("spliterM", splitter1.SplitPosition);
        }

        private void navigator_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            // The splitter works only while the navigator is expanded.
            splitter1.Enabled = navigator.Expanded;
        }

        private void splitter1_SplitterMoving(object sender, SplitterEventArgs e)
        {
            UpdateHoopsControl(pnlDoc.Controls);
        }

        private void UpdateHoopsControl(Control.ControlCollection ctr)
        {
            foreach (Control c in ctr)
            {
                // Depth-first search: the first graphics control met in a collection is rendered
                // if its handle exists, then the rest of that collection is skipped. Other
                // controls are searched through their children.
                if (c is IGraphicsControl)
                {
                    if (c.IsHandleCreated)
                    {
                        ((IGraphicsControl)c).Render(true);
                    }
                    break;
                }
                UpdateHoopsControl(c.Controls);
            }
        }
	}

}
