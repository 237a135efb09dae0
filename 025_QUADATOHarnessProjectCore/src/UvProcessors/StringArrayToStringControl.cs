/*
 * Edits a UvStringArrayToStringProcessor through three text editors for the prefix, the suffix and
 * the concatenation string. The editors sit at indices 0, 1 and 2 in the order they are added.
 * Initialize pushes the processor's values into the editors. The constructor then sizes the
 * control to the group and attaches the handler that writes each edited text back to the processor
 * by index.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    public class StringArrayToStringControl : UvProcessorControl
    {
        protected UvStringArrayToStringProcessor _processor;

        protected EditorsGroup _textEditors;

        private IContainer components = null;

        public StringArrayToStringControl(UvStringArrayToStringProcessor Processor) 
            : base(Processor)
        {
            // Unlike Initialize, which returns false on null, the constructor rejects a null
            // processor, because the change handler uses _processor without a null check.
            if (Processor == null)
                throw new ArgumentNullException("Processor", "The control requires uv processor, which it will edit.");

            _processor = Processor;

            InitializeComponent();

            _textEditors = new EditorsGroup();
            _textEditors.AddTextEditor("Prefix", Singleton<LRS>.Instance["PropGrid", "pgnPrefix", "Prefix"]);
            _textEditors.AddTextEditor("Suffix", Singleton<LRS>.Instance["Project", "StringToStringControl._textEditors.Suffix", "Suffix"]);
            _textEditors.AddTextEditor("Concatenation string", Singleton<LRS>.Instance["Project", "StringArrayToStringControl._textEditors.ConcatString", "Concatenation string"]);

            // ClientRectangle.Width is read after InitializeComponent has set the designer size of
            // 329 by 28. The group therefore starts as wide as the client area and then stretches
            // with the right anchor.
            _textEditors.Width = this.ClientRectangle.Width;
            _textEditors.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.Controls.Add(_textEditors);

            Initialize(Processor);

            this.Height = _textEditors.Height;

            // The handler is attached only after Initialize has filled the editors, so no change
            // event raised while they are loaded can write back to the processor.
            _textEditors.EditorChangeValue += new ChangeValueEventHandler(_textEditors_TextChanged);
            
        }

        public virtual bool Initialize(UvStringArrayToStringProcessor Processor)
        {
            if (Processor == null)
                return false;
            _processor = Processor;

            if (_textEditors[0] is TextEditor)
                ((TextEditor)(_textEditors[0])).EditorText = _processor.Prefix;
            if (_textEditors[1] is TextEditor)
                ((TextEditor)(_textEditors[1])).EditorText = _processor.Suffix;
            if (_textEditors[2] is TextEditor)
                ((TextEditor)(_textEditors[2])).EditorText = _processor.ConcatenationString;

            return true;
        }

        public UvStringArrayToStringProcessor Processor
        {
            get { return _processor; }

            set
            {
                // This setter assigns only when no processor is held. Since the constructor always
                // stores a non-null processor, switching to another processor goes through
                // Initialize instead.
                if (_processor == null && value != null)
                {
                    _processor = value;
                }
            }
        }

        public override IUvProcessor UvProcessor
        {
            get
            {
                // Returns the field inherited from UvProcessorControl; Initialize and the
                // Processor setter change only _processor, not this field.
                return _UvProcessor;
            }
        }

        private void _textEditors_TextChanged(object Sender, ChangeValueEventArgs Args)
        {
            // Editors that are not text editors are ignored, and an index above 2 falls to the
            // default case without changing the processor.
            TextEditor tEditor = Args.ChangedValueEditor as TextEditor;
            if (tEditor != null)
                switch (Args.Index)
                {
                    case 0:
                        _processor.Prefix = tEditor.EditorText;
                        break;
                    case 1:
                        _processor.Suffix = tEditor.EditorText;
                        break;
                    case 2:
                        _processor.ConcatenationString = tEditor.EditorText;
                        break;
                    default:
                        break;
                }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StringArrayToStringControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StringArrayToStringControl";
            this.Size = new System.Drawing.Size(329, 28);
            this.ResumeLayout(false);
        }
    }
}
