/*
 * Property-bar editor for a BackgroundSize. It offers a combo of preset sizes with a final custom
 * entry, a landscape/portrait pair and a two-coordinate length editor for the custom size.
 * SetValue clones the incoming value into _mysize and fills the controls while _killEvents mutes
 * their handlers. Every later user change writes straight into that clone and raises ValueChanged,
 * and PrepareValueForSetToObj hands out a fresh clone of it. UpdateUISizes keeps the size editor
 * in step with the combo: locked for a preset, editable for the custom entry.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public class BackgroundEditor : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// True while SetValue fills the controls, so the change handlers neither touch _mysize nor
        /// raise ValueChanged for programmatic updates.
        /// </summary>
        bool _killEvents = false;
        /// <summary>
        /// Working copy of the edited value; the handlers write here and never to the caller's
        /// object.
        /// </summary>
        BackgroundSize _mysize;

        public BackgroundEditor()
        {
            InitializeComponent();
            pt2CustomSize.SetupUnitClass(Common.UNIT_CLASS.LENGTH);
            pt2CustomSize.ValueChanged += new System.EventHandler(pt2CustomSize_ValueChanged);
        }

        #region Interface IPropertyBarControlBase

        public event System.EventHandler ValueChanged;

        /// <summary>
        /// Only exactly one BackgroundSize is shown; several values or any other type disable the
        /// control.
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
        {
            _killEvents = true;

            Enabled = true;

            if (vals.Length == 1 && vals[0] is BackgroundSize)
            {
                _mysize = (vals[0] as BackgroundSize).Clone();

                rdbLandscape.Checked = _mysize.Landscape;
                rdbPortrait.Checked = !_mysize.Landscape;

                BackgroundSize.SizeItem si;
                // Starts at Defaults.Count, the index the custom entry will get, so a DefaultKey
                // that matches no preset selects custom. For example, with three presets and no
                // match the index is 3. If several presets share the key, the last one wins.
                int backindex = _mysize.Defaults.Count;

                cmbDefaultSizes.SelectedIndex = -1;
                cmbDefaultSizes.Items.Clear();
                for (int i = 0; i < _mysize.Defaults.Count; i++)
                {
                    si = _mysize.Defaults[i];
                    cmbDefaultSizes.Items.Add(si.Text);
                    if (si.Key == _mysize.DefaultKey)
                    {
                        backindex = i;
                    }
                }
                // The custom entry must stay last, because UpdateUISizes treats the last index as
                // custom.
                cmbDefaultSizes.Items.Add(LRS.Instance["CustomETC", "CustomETC"]);

                cmbDefaultSizes.SelectedIndex = backindex;
                // Called explicitly because the SelectedIndexChanged handler is muted at this
                // point.
                UpdateUISizes();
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
                Enabled = Enabled && !value;
            }
        }

        #endregion

        /// <summary>
        /// Ignores the object's value and returns a new clone each time, so later edits in this
        /// control do not alter what was stored.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            return _mysize.Clone();
        }

        private void cmbDefaultSizes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_killEvents)
            {
                UpdateUISizes();
                OnValueChanged();
            }
        }

        private void pt2CustomSize_ValueChanged(object sender, System.EventArgs e)
        {
            if (!_killEvents)
            {
                // The custom size is taken from the editor as it stands; DefaultKey stays as
                // UpdateUISizes left it.
                _mysize.Size = (Point3)pt2CustomSize.Value;
                OnValueChanged();
            }
        }

        private void rdbLandscape_CheckedChanged(object sender, System.EventArgs e)
        {
            // Acts only for the button that became checked, so one switch raises ValueChanged
            // once, not twice. The preset size is re-applied unchanged, so orientation is held
            // only in the Landscape flag.
            if (!_killEvents && rdbLandscape.Checked)
            {
                _mysize.Landscape = true;
                UpdateUISizes();
                OnValueChanged();
            }
        }

        private void rdbPortrait_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!_killEvents && rdbPortrait.Checked)
            {
                _mysize.Landscape = false;
                UpdateUISizes();
                OnValueChanged();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The size editor is placed 6 px below the combo, and the radio texts come from the
            // localization table.
            pt2CustomSize.Top = cmbDefaultSizes.Bottom + 6;
            rdbLandscape.Text = LRS.Instance["Nailboard", "Landscape", "Landscape"];
            rdbPortrait.Text = LRS.Instance["Nailboard", "Portrait", "Portrait"];
        }

        private void UpdateUISizes()
        {
            // A preset copies its size and key into _mysize and locks the size editor. The last,
            // custom entry clears DefaultKey and unlocks the editor with the current size, so
            // custom starts from the dimensions of the last preset.
            if (cmbDefaultSizes.SelectedIndex != cmbDefaultSizes.Items.Count - 1)
            {
                BackgroundSize.SizeItem si = _mysize.Defaults[cmbDefaultSizes.SelectedIndex];
                _mysize.Size = si.Size;
                _mysize.DefaultKey = si.Key;
                pt2CustomSize.SetValue(new object[] { _mysize.Size.ToPoint2() }, null);
                pt2CustomSize.Enabled = false;
            }
            else
            {
                _mysize.DefaultKey = "";
                pt2CustomSize.SetValue(new object[] { _mysize.Size.ToPoint2() }, null);
                pt2CustomSize.Enabled = true;
            }
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, new System.EventArgs());
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            cmbDefaultSizes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            rdbLandscape = new System.Windows.Forms.RadioButton();
            rdbPortrait = new System.Windows.Forms.RadioButton();
            langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(components);
            pt2CustomSize = new Lab2Point2();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbDefaultSizes
            // 
            this.cmbDefaultSizes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDefaultSizes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultSizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultSizes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbDefaultSizes.FormattingEnabled = true;
            this.cmbDefaultSizes.ItemHeight = 15;
            this.cmbDefaultSizes.Location = new System.Drawing.Point(0, 41);
            this.langRes1.SetLRSable(this.cmbDefaultSizes, Common.LrsSystem.LRSOption.TextOnly);
            this.cmbDefaultSizes.Name = "cmbDefaultSizes";
            this.cmbDefaultSizes.Size = new System.Drawing.Size(140, 21);
            this.cmbDefaultSizes.TabIndex = 0;
            this.cmbDefaultSizes.SelectedIndexChanged += new System.EventHandler(this.cmbDefaultSizes_SelectedIndexChanged);
            // 
            // rdbLandscape
            // 
            this.rdbLandscape.AutoSize = true;
            this.rdbLandscape.Checked = true;
            this.rdbLandscape.Location = new System.Drawing.Point(8, 2);
            this.langRes1.SetLRSable(this.rdbLandscape, Common.LrsSystem.LRSOption.ToolTipOnly);
            this.rdbLandscape.Name = "rdbLandscape";
            this.rdbLandscape.Size = new System.Drawing.Size(78, 17);
            this.rdbLandscape.TabIndex = 0;
            this.rdbLandscape.TabStop = true;
            this.rdbLandscape.Text = "Landscape";
            this.rdbLandscape.UseVisualStyleBackColor = true;
            this.rdbLandscape.CheckedChanged += new System.EventHandler(this.rdbLandscape_CheckedChanged);
            // 
            // rdbPortrait
            // 
            this.rdbPortrait.AutoSize = true;
            this.rdbPortrait.Location = new System.Drawing.Point(8, 20);
            this.langRes1.SetLRSable(this.rdbPortrait, Common.LrsSystem.LRSOption.ToolTipOnly);
            this.rdbPortrait.Name = "rdbPortrait";
            this.rdbPortrait.Size = new System.Drawing.Size(58, 17);
            this.rdbPortrait.TabIndex = 1;
            this.rdbPortrait.Text = "Portrait";
            this.rdbPortrait.UseVisualStyleBackColor = true;
            this.rdbPortrait.CheckedChanged += new System.EventHandler(this.rdbPortrait_CheckedChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "FillEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // pt2CustomSize
            // 
            this.pt2CustomSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pt2CustomSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pt2CustomSize.Location = new System.Drawing.Point(0, 68);
            this.langRes1.SetLRSable(this.pt2CustomSize, Common.LrsSystem.LRSOption.TextOnly);
            this.pt2CustomSize.Name = "pt2CustomSize";
            this.pt2CustomSize.ReadOnly = false;
            this.pt2CustomSize.Size = new System.Drawing.Size(140, 46);
            this.pt2CustomSize.TabIndex = 1;
            // 
            // BackgroundEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdbLandscape);
            this.Controls.Add(this.rdbPortrait);
            this.Controls.Add(this.pt2CustomSize);
            this.Controls.Add(this.cmbDefaultSizes);
            this.langRes1.SetLRSable(this, Common.LrsSystem.LRSOption.ToolTipOnly);
            this.Name = "BackgroundEditor";
            this.Size = new System.Drawing.Size(140, 116);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Unhooks the handler added in the constructor.
                pt2CustomSize.ValueChanged -= new System.EventHandler(pt2CustomSize_ValueChanged);
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbDefaultSizes;
        private Lab2Point2 pt2CustomSize;
        private System.Windows.Forms.RadioButton rdbLandscape;
        private System.Windows.Forms.RadioButton rdbPortrait;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;

        #endregion

    }
}
