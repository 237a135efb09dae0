/*
 * Edits a UVPropertiesToStringProcessor through a group of two editors: a text editor for the
 * property name at index 0 and a check box for case sensitivity at index 1. Initialize copies the
 * processor's values into the editors. The change handler writes each edited value back to the
 * processor, choosing the field by the editor's index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{

    public class PropertiesToStringControl : UvProcessorControl
    {
        protected UVPropertiesToStringProcessor _processor;

        protected EditorsGroup _editors;
        protected CheckBoxStd _checkBox;

        public PropertiesToStringControl(UVPropertiesToStringProcessor processor)
            : base(processor)
        {
            if (processor == null)
            {
                throw new ArgumentNullException("The control requires UvColorToBoolProcessor, which it will edit.", "UvProcessor");
            }
            _processor = processor;

            InitializeComponent();

            // The order of these two calls fixes the indices that Initialize and
            // TextEditors_ChangeValue rely on. The property name editor is index 0 and the
            // case-sensitivity check box is index 1, so reordering the calls would swap which
            // processor field each editor reads and writes.
            _editors = new EditorsGroup();
            _editors.AddTextEditor("PropertyName", Singleton<LRS>.Instance["Controls", "PropertiesToStringControl_textEditors.Property", "Property name"]);
            _editors.AddCheckBoxEditor("CaseSensitive", Singleton<LRS>.Instance["Controls", "PropertiesToStringControl_checkBox.CaseSensitive", "Case sesitive"]);
            _editors.Width = this.Width;
            _editors.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            _editors.EditorChangeValue += new ChangeValueEventHandler(TextEditors_ChangeValue);

            // The control takes the group's height so that it fits the editors, while the width
            // follows the control through the anchor set above.
            this.Height = _editors.Height;

            this.Controls.Add(_editors);

            Initialize(processor);
        }

        /// <summary>
        /// Initialize control with data from provided the <see cref="UVPropertiesToStringProcessor"/>
        /// </summary>
        /// <param name="processor">The provided processor will be associated to this control. If it is null, the methot will return false.</param>
        /// <returns>True if the initialization was succesful, otherwise false.</returns>
        public virtual bool Initialize(UVPropertiesToStringProcessor processor)
        {
            // A null processor leaves the current _processor and the editor contents unchanged.
            if (processor == null)
                return false;

            _processor = processor;

            // The as-casts skip an editor whose type does not match, so that editor's value is
            // simply not loaded.
            TextEditor propertyNameEditor = _editors[0] as TextEditor;
            if (propertyNameEditor != null)
                propertyNameEditor.EditorText = _processor.NameProperty;

            CheckBoxEditor caseSensitiveEditor = _editors[1] as CheckBoxEditor;
            if (caseSensitiveEditor != null)
                caseSensitiveEditor.Checked = _processor.CaseSensitive;

            return true;
        }

        void TextEditors_ChangeValue(object sender, ChangeValueEventArgs Args)
        {
            // Args.Index is the editor's position in the group, which matches the order in which
            // the constructor added the editors.
            if (Args.Index == 0)
            {
                TextEditor editor = Args.ChangedValueEditor as TextEditor;
                if (editor != null)
                    _processor.NameProperty = editor.EditorText;
            }
            else if (Args.Index == 1)
            {
                CheckBoxEditor editor = Args.ChangedValueEditor as CheckBoxEditor;
                _processor.CaseSensitive = editor.Checked;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PropertiesToStringControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Name = "PropertiesToStringControl";
            this.Size = new System.Drawing.Size(267, 31);
            this.ResumeLayout(false);
        }
    }
}
