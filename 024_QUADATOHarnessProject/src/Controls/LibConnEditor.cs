/*
 * Lets a user prune a list of library connection file paths. Setting LibraryConnPaths loads each
 * path and fills the checklist with one row per path; the remove button drops every checked row
 * from both lists and redraws, and the getter returns the paths that remain.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Library;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Project.Controls
{
    public class LibConnEditor : UserControl
    {
        private List<Connection> _conns;
        private List<string> _paths;
        public LibConnEditor()
        {
            InitializeComponent();
        }

        public IEnumerable<string> LibraryConnPaths
        {
            get => _paths.EmptyIfNull();

            set
            {
                // Keeps one entry per path, in order, so row i matches _conns[i] and _paths[i]; a
                // path that fails to load stays as a null entry and keeps its path.
                _paths = value.EmptyIfNull().ToList();
                _conns = _paths.Select(Connection.LoadFromFile).ToList();
                LoadList(_conns);
            }
        }

        /// <summary>
        /// Rebuilds every row from scratch, so row indices always match list indices. Rows whose
        /// connection failed to load start checked and loaded rows start unchecked, so pressing
        /// remove straight away drops only the invalid paths.
        /// </summary>
        private void LoadList(IEnumerable<Connection> conns)
        {
            clbConns.Items.Clear();
            Connection[] c = conns.ToArray();
            for (int i = 0; i < c.Length; i++)
            {
                clbConns.Items.Add(c[i] != null ? c[i].ToString() : "Invalid");
                clbConns.SetItemChecked(i, !IsActive(c[i]));
            }
        }

        private static bool IsActive(Connection conn) => conn != null;

        private void btnRem_Click(object sender, System.EventArgs e)
        {
            // Removes from the highest index down so that earlier removals do not shift later
            // ones. With rows 1 and 3 checked, 3 goes first and index 1 still points at the right
            // entry in both lists.
            clbConns.CheckedIndices.OfType<int>().ToArray().OrderByDescending(i => i).ForEach(i => { _conns.RemoveAt(i); _paths.RemoveAt(i); });
            LoadList(_conns);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnRem;
        private System.Windows.Forms.CheckedListBox clbConns;

        private void InitializeComponent()
        {
            this.btnRem = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.clbConns = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // btnRem
            // 
            this.btnRem.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRem.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRem.Location = new System.Drawing.Point(4, 232);
            this.btnRem.Name = "btnRem";
            this.btnRem.Size = new System.Drawing.Size(110, 23);
            this.btnRem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRem.TabIndex = 1;
            this.btnRem.Text = "Remove selected";
            this.btnRem.Click += new System.EventHandler(this.btnRem_Click);
            // 
            // clbConns
            // 
            this.clbConns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbConns.FormattingEnabled = true;
            this.clbConns.Location = new System.Drawing.Point(4, 3);
            this.clbConns.Name = "clbConns";
            this.clbConns.Size = new System.Drawing.Size(344, 214);
            this.clbConns.TabIndex = 2;
            // 
            // LibConnEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clbConns);
            this.Controls.Add(this.btnRem);
            this.Name = "LibConnEditor";
            this.Size = new System.Drawing.Size(351, 262);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
