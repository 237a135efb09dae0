using System;
using System.Windows.Forms;
using QUADATO.Harness.Primitives.StdControls;
using DevComponents.DotNetBar.Controls;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// A type of text editor that is used inside EditorsGroup.
    /// </summary>
    public class TextEditor : Editor
    {
        private System.ComponentModel.IContainer components;
        private TextBoxStd _editor;

        /// <summary>
        /// Creates instance of the text editor component.
        /// </summary>
        public TextEditor()
        {
            _editor = new TextBoxStd();

            // The text box is placed in the right-hand panel of the split container, and the left
            // panel holds the header.
            _splitContainer.Panel2.Controls.Add(_editor);

            _editor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            _editor.Border.Class = "TextBoxBorder";
            _editor.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _editor.ButtonCustom.Tooltip = "";
            _editor.ButtonCustom2.Tooltip = "";
            _editor.Location = new System.Drawing.Point(0, 0);
            _editor.Margin = new System.Windows.Forms.Padding(0);
            _editor.Name = "_editor";
            _editor.PreventEnterBeep = true;
            _editor.Size = new System.Drawing.Size(385, 20);
            // The final width follows the panel's client width. The fixed 385 on the line before
            // is overwritten here.
            _editor.Size = new System.Drawing.Size(_splitContainer.Panel2.ClientRectangle.Width, 20);
            _editor.TabIndex = 0;
            // Every text change, including one made through EditorText, goes through this handler.
            _editor.TextChanged += new System.EventHandler(_editor_ValueChanged);
        }

        /// <summary>
        /// Creates instance of the text editor component.
        /// </summary>
        /// <param name="owner">The owner of this editor.</param>
        public TextEditor(EditorsGroup owner) : this()
        {
            Owner = owner;
        }

        /// <summary>
        /// Gets or sets text in edit part of this editor.
        /// </summary>
        public string EditorText
        {
            get
            {
                return _editor.Text;
            }
            set
            {
                _editor.Text = value;
            }
        }

        private void _textBox_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
