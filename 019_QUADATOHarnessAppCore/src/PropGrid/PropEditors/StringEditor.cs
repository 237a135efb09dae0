/*
 * Labelled single-line text editor that reports its text through StringChanged when the user
 * presses Enter or Tab or focus leaves the box, not on each keystroke. The event carries the
 * current text and label. TerminalDesignationEditor uses one of these per row.
 */
using System;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors {
    public class StringEditor : UserControl {
        private System.ComponentModel.IContainer components;
        private Primitives.StdControls.LabelStd _lblHeader;
        private Primitives.StdControls.TextBoxStd _tbStringEditor;

        /// <summary>
        /// Raised once per commit action, so pressing Enter and then leaving the box reports the
        /// same text twice; listeners must tolerate repeats.
        /// </summary>
        public event EventHandler<StringEditorTextChangedEventArgs> StringChanged;

        static StringEditor() {
        }

        public StringEditor() {
            InitializeComponent();
            _tbStringEditor.KeyDown += _tbStringEditor_KeyDown;
            _tbStringEditor.Leave += _tbStringEditor_Leave;
        }

        public StringEditor(string label, string text, bool readOnly) : this() {
            Label = label;
            String = text;
            ReadOnly = readOnly;
        }

        protected void OnStringChanged() {
            if (StringChanged != null) {
                StringChanged(this,new StringEditorTextChangedEventArgs(){String = String,Label = Label});
            }
        }

        #region Properties

        /// <summary>
        /// Reads and writes the text box directly; setting it does not raise StringChanged.
        /// </summary>
        public string String {
            get { return _tbStringEditor.Text; }
            set { _tbStringEditor.Text = value; }
        }

        /// <summary>
        /// Read-only is expressed by disabling the text box, so a read-only editor also cannot be
        /// focused or selected.
        /// </summary>
        public bool ReadOnly {
            get { return !_tbStringEditor.Enabled; }
            set { _tbStringEditor.Enabled = !value; }
        }

        public string Label {
            get { return _lblHeader.Text; }
            set { _lblHeader.Text = value; }
        }
        #endregion

        private void _tbStringEditor_KeyDown(object sender, KeyEventArgs e) {
            // Enter commits, selects all text so the next typing replaces it, and is suppressed so
            // the box receives no keypress from it.
            if (e.KeyCode == Keys.Return) {
                OnStringChanged();
                (sender as Primitives.StdControls.TextBoxStd)?.SelectAll();
                e.Handled = e.SuppressKeyPress = true;
            } else {
                // Tab also commits and is marked handled.
                if (e.KeyCode == Keys.Tab) {
                    OnStringChanged();
                    e.Handled = e.SuppressKeyPress = true;
                }
            }
        }


        private void _tbStringEditor_Leave(object sender, EventArgs e) {
            OnStringChanged();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this._lblHeader = new Primitives.StdControls.LabelStd();
            this._tbStringEditor = new Primitives.StdControls.TextBoxStd();
            this.SuspendLayout();
            // _lblHeader
            this._lblHeader.AutoSize = true;
            this._lblHeader.Location = new System.Drawing.Point(3, 7);
            this._lblHeader.Name = "_lblHeader";
            this._lblHeader.Size = new System.Drawing.Size(28, 13);
            this._lblHeader.TabIndex = 0;
            this._lblHeader.Text = "Text";
            // _tbStringEditor
            this._tbStringEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._tbStringEditor.Location = new System.Drawing.Point(61, 4);
            this._tbStringEditor.Name = "_tbStringEditor";
            this._tbStringEditor.Size = new System.Drawing.Size(303, 20);
            this._tbStringEditor.TabIndex = 1;
            this._tbStringEditor.TabStop = true;
            this._tbStringEditor.AutoSelectAll = true;
            // StringEditor
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tbStringEditor);
            this.Controls.Add(this._lblHeader);
            this.Name = "StringEditor";
            this.Size = new System.Drawing.Size(367, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }


    public class StringEditorTextChangedEventArgs : EventArgs {
        public string String { get; set; }
        public string Label { get; set; }
    }
}
