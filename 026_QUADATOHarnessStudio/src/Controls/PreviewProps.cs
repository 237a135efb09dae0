/*
 * Lays out a 160-pixel picture docked left and a headerless two-column list, label then value,
 * that fills the rest. SetPreview rebuilds the list from scratch on each call and looks each label
 * up in the Studio language section.
 */
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Studio.Controls
{
    /// <summary>
    /// Preview of a project on the welcome page (CtrlWelcome shows the selected history entry and
    /// template in it): the preview image beside the project's name,
    /// description, author and dates. SetPreview(null) empties it.
    /// </summary>
    public class PreviewProps : UserControl
    {
        private readonly PictureBox picPreview;
        private readonly ListView lvProps;

        public PreviewProps()
        {
            picPreview = new PictureBox { Dock = DockStyle.Left, Width = 160, SizeMode = PictureBoxSizeMode.Zoom };
            lvProps = new ListView { Dock = DockStyle.Fill, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true };
            lvProps.Columns.Add(string.Empty, 90);
            lvProps.Columns.Add(string.Empty, 200);
            Controls.Add(lvProps);
            // The list is added first and the picture last, so docking places the picture on the
            // left first and the list fills the space that remains.
            Controls.Add(picPreview);
        }

        public void SetPreview(CommonDocProps props)
        {
            // Both are cleared before the null check, so a previous entry's rows and image never
            // stay behind.
            lvProps.Items.Clear();
            picPreview.Image = null;
            if (props == null)
                return;

            picPreview.Image = props.Preview;
            AddRow("Name", props.Name);
            AddRow("Description", props.Description);
            AddRow("CreatedBy", props.CreatedBy);
            // "g" gives the short date and short time of the current culture.
            AddRow("CreatedDate", props.CreatedDate.ToString("g"));
            AddRow("LastModifiedBy", props.LastModifiedBy);
            AddRow("LastModified", props.LastModified.ToString("g"));
        }

        private void AddRow(string key, string value)
        {
            // The key doubles as the fallback label, and a null value becomes an empty cell.
            lvProps.Items.Add(new ListViewItem(new[] { Singleton<LRS>.Instance["Studio", key, key], value ?? string.Empty }));
        }
    }
}
