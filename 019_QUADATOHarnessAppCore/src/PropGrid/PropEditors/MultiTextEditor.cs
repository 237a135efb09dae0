/*
 * Edits a string property shared by one or more selected objects in a multi-line text box.
 * SetValue shows the common text when every value is the same string and an empty box otherwise.
 * It disables the control when any value is not a string or there are no values. The text box Tag
 * serves as a dirty flag: typing sets it to "1", and ValueChanged fires when the Apply link is
 * clicked or when the box loses focus while dirty. PrepareValueForSetToObj returns the typed text
 * if it was edited, or else each object's own string, so an untouched multi-selection keeps its
 * differing values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    /// <summary>
    /// Summary description for MultiTextEditor.
    /// </summary>
    public class MultiTextEditor : System.Windows.Forms.UserControl, IPropertyBarControl
    {
        #region IPropertyBarControl Members
        /// <summary>
        /// Suppresses ValueChanged while SetValue loads the box.
        /// </summary>
        private bool _killEvents;

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            _killEvents = true;
            foreach (object o in vals)
            {
                if (!(o is string))
                {
                    Enabled = false;
                    return;
                }
            }
            if (vals.Length > 0)
            {
                Enabled = true;
                string firstVal = vals[0].ToString();
                // Stays true while all values match the first; the loop clears it at the first
                // differing string, so "a", "a", "b" gives an empty box.
                bool multiVal = true;
                if (vals.Length>1)
                {
                    for (int i = 1; i< vals.Length; ++i)
                    {
                        if (firstVal != vals[i].ToString())
                        {
                            multiVal = false;
                            break;
                        }
                    }
                }
                txtMulti.Text = multiVal ? firstVal : "";
                // Reset after setting Text, because that assignment raises TextChanged, which
                // marks the box as edited.
                txtMulti.Tag = "0";
            }
            else
            {
                Enabled = false;
            }
            _killEvents = false;
        }

        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }
            set
            {
                // Clearing ReadOnly never enables the control by itself; only SetValue turns
                // Enabled back on.
                Enabled = Enabled && !value;
            }
        }
        #endregion

        #region Constructors
        public MultiTextEditor()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        #endregion

        public object PrepareValueForSetToObj(object valueinObj)
        {
            // Null or non-string values get null back rather than text.
            if (valueinObj == null || !(valueinObj is string))
            {
                return null;
            };

            return txtMulti.Tag.ToString() == "1" ? txtMulti.Text : valueinObj.ToString();
        }

        private void OnTextChanged()
        {
            if (!_killEvents && ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        private void lnkApply_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Apply reports a change even when nothing was typed; PrepareValueForSetToObj then
            // returns the objects' own strings.
            OnTextChanged();
        }

        private void txtMulti_Leave(object sender, EventArgs e)
        {
            if (txtMulti.Tag.ToString() == "1")
            {
                OnTextChanged();
            }
        }

        private void txtMulti_TextChanged(object sender, EventArgs e)
        {
            txtMulti.Tag = "1";
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtMulti = new System.Windows.Forms.TextBox();
            this.lnkApply = new System.Windows.Forms.LinkLabel();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMulti
            // 
            this.txtMulti.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtMulti.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.txtMulti, QUADATO.Harness.Common.LrsSystem.LRSOption.ToolTipOnly);
            this.txtMulti.Multiline = true;
            this.txtMulti.Name = "txtMulti";
            this.txtMulti.Size = new System.Drawing.Size(150, 50);
            this.txtMulti.TabIndex = 0;
            this.txtMulti.TextChanged += new System.EventHandler(this.txtMulti_TextChanged);
            this.txtMulti.Leave += new System.EventHandler(this.txtMulti_Leave);
            // 
            // lnkApply
            // 
            this.lnkApply.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkApply.Location = new System.Drawing.Point(8, 54);
            this.langRes1.SetLRSable(this.lnkApply, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lnkApply.Name = "lnkApply";
            this.lnkApply.Size = new System.Drawing.Size(136, 16);
            this.lnkApply.TabIndex = 1;
            this.lnkApply.TabStop = true;
            this.lnkApply.Text = "Apply";
            this.lnkApply.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lnkApply.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkApply_LinkClicked);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "MultiTextEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // MultiTextEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkApply);
            this.Controls.Add(this.txtMulti);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "MultiTextEditor";
            this.Size = new System.Drawing.Size(150, 71);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtMulti;
        private System.Windows.Forms.LinkLabel lnkApply;
        private LangRes langRes1;
    }
}
