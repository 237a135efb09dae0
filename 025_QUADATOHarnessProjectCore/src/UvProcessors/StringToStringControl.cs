using QUADATO.Harness.Core.Uvp;
using System;
using System.Diagnostics.Contracts;
using static QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Control for showing and chaning UvStringToStringProcessor properties.
    /// </summary>
    public partial class StringToStringControl : UvProcessorControl
    {
        protected UvStringToStringProcessor _processor;
        protected EditorsGroup _textEditors;

        /// <summary>
        /// Creates instance of the String To STring processor control.
        /// </summary>
        /// <param name="Processor">The processor that can be processed with this control.</param>
        public StringToStringControl(UvStringToStringProcessor Processor) : base(Processor)
        {
            if (Processor == null)
                throw new ArgumentNullException("Processor", "The control requires uv processor, which it will edit.");

            _processor = Processor;

            InitializeComponent();

            _textEditors = new EditorsGroup();
            // The names "Prefix" and "Suffix" are the keys in the group, while the second argument
            // is only the localized header. Their order fixes indices 0 and 1, which Initialize
            // and the change handler rely on.
            _textEditors.AddTextEditor("Prefix", Instance["PropGrid", "pgnPrefix", "Prefix"]);
            _textEditors.AddTextEditor("Suffix", Instance["Project", "StringToStringControl._textEditors.Suffix", "Suffix"]);
            _textEditors.Width = base.ClientRectangle.Width;
            _textEditors.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Controls.Add(_textEditors);

            // The values are loaded before the change handler is attached, so filling the text
            // boxes does not write the same values straight back to the processor.
            Initialize(Processor);

            // The control takes the height of the group, which is already sized to fit both
            // editors at this point.
            this.Height = _textEditors.Height;

            _textEditors.EditorChangeValue += new ChangeValueEventHandler(_textEditors_TextChanged);
        }

        /// <summary>
        /// Initializes this control when the underlying Uv processor is completeley constructed.
        /// </summary>
        /// <param name="Processor">The Uv processor that can be processed with this control.</param>
        /// <returns>True on success, false otherwise.</returns>
        public virtual bool Initialize(UvStringToStringProcessor Processor)
        {
            if (Processor == null)
                return false;

            _processor = Processor;

            // The type checks guard the casts. If index 0 or 1 were missing, the group indexer
            // would throw instead of returning null.
            if (_textEditors[0] is TextEditor)
                ((TextEditor)_textEditors[0]).EditorText = _processor.Prefix;

            if (_textEditors[1] is TextEditor)
                ((TextEditor)_textEditors[1]).EditorText = _processor.Suffix;

            return true;
        }

        /// <summary>
        /// Gets or sets processor for which is this control UI.
        /// Can be set only once if it was null before.
        /// </summary>
        public UvStringToStringProcessor Processor
        {
            get { return _processor; }
            set { if (_processor == null && value != null) _processor = value; }
        }

        /// <summary>
        /// Gets the UV processor for which is this control UI.
        /// </summary>
        public override IUvProcessor UvProcessor
        {
            get { return _UvProcessor; }
        }

        private void _textEditors_TextChanged(object Sender, ChangeValueEventArgs Args)
        {
            TextEditor changedTextEditor = Args.ChangedValueEditor as TextEditor;

            // Only the index is checked, so the mapping is 0 to Prefix and 1 to Suffix as added in
            // the constructor.
            if (Args.Index == 0 && changedTextEditor != null)
                _processor.Prefix = changedTextEditor.EditorText;
            else if (Args.Index == 1 & changedTextEditor != null)
                _processor.Suffix = changedTextEditor.EditorText;
        }
    }
}
