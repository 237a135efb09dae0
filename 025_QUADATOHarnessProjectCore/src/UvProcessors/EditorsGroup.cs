using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Class represents a group of editors (controls composed of HeaderPart and EditPart) that are organized in a single column.
    /// </summary>
    public partial class EditorsGroup : UserControl
    {
        /// <summary>
        /// Declaration of event that will be raised when some editor within editors group changes value.
        /// </summary>
        public event ChangeValueEventHandler EditorChangeValue;

        protected IList<IEditor> _textEditors;
        protected List<string> _names;

        protected FlowLayoutPanel _flowPanel;
        protected int _verticalMargin;

        /// <summary>
        /// Creates instance of the text editors group, which is completely modifiable set of controls connected, organized into one column.
        /// </summary>
        public EditorsGroup()
        {
            InitializeComponent();

            _verticalMargin = 1;

            _textEditors = new List<IEditor>();
            _names = new List<string>();
        }

        /// <summary>
        /// Adds editor text to the group.
        /// </summary>
        /// <param name="Name">Name of the text editor. Used later for reference.</param>
        /// <param name="HeaderText">Text shown as header of the text editor.</param>
        /// <returns>Instance of a new editor, null if not possible to add one with given arguments.</returns>
        public TextEditor AddTextEditor(string Name, string HeaderText)
        {
            // The method returns null for an empty name or header, or for a duplicate name, and
            // adds nothing to the group.
            if (string.IsNullOrEmpty(Name) || string.IsNullOrEmpty(HeaderText))
                return null;

            if (_names.Contains(Name))
                return null;

            TextEditor textEditor = new TextEditor(this);
            textEditor.Width = this.ClientRectangle.Width;
            textEditor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textEditor.HeaderText = HeaderText;
            this.Controls.Add(textEditor);
            _textEditors.Add(textEditor);
            _names.Add(Name);

            // Relayout aligns all the header columns, and ArrangeControls then stacks the editors
            // and resizes the group. Both must run again after each add.
            Relayout();
            ArrangeControls();

            // The handlers are hooked up after layout, so the layout of the new editor raises no
            // group events.
            textEditor.SplitterMoved += new EventHandler(editor_SplitterMoved);
            textEditor.EditorChangeValue += new EventHandler(editor_ChangeValue);

            return textEditor;
        }

        /// <summary>
        /// Adds checkbox boolean editor to the group.
        /// </summary>
        /// <param name="Name">Name of the check box editor. Used later for reference</param>
        /// <param name="HeaderText">Text shown as the check box header</param>
        /// <returns>Instance of a new editor, null if not possible to add one with given arguments.</returns>
        public CheckBoxEditor AddCheckBoxEditor(string Name, string HeaderText)
        {
            if (string.IsNullOrEmpty(Name) || string.IsNullOrEmpty(HeaderText))
                return null;

            if (_names.Contains(Name))
                return null;

            CheckBoxEditor checkBoxEditor = new CheckBoxEditor(this);
            checkBoxEditor.Width = this.ClientRectangle.Width;
            checkBoxEditor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            checkBoxEditor.HeaderText = HeaderText;
            this.Controls.Add(checkBoxEditor);
            _textEditors.Add(checkBoxEditor);
            _names.Add(Name);

            Relayout();
            ArrangeControls();

            checkBoxEditor.SplitterMoved += new EventHandler(editor_SplitterMoved);
            checkBoxEditor.EditorChangeValue += new EventHandler(editor_ChangeValue);

            return checkBoxEditor;
        }

        /// <summary>
        /// Makes the group organized, lines all editors header parts and edit parts.
        /// </summary>
        public void Relayout()
        {
            if (_textEditors.Count > 0)
            {
                // The widest header sets the split point for every editor, plus a 2 pixel gap. For
                // example, headers 40 and 55 wide give a split point of 57 for all of them.
                int headerMaxWidth = _textEditors.Max(textEditor => textEditor.HeaderWidth);

                _textEditors.ForEach(textEditor => textEditor.Relayout(headerMaxWidth + 2));
            }
        }

        /// <summary>
        /// Fires the event that indicates that some text editor changed value.
        /// </summary>
        /// <param name="Args"></param>
        protected void OnEditorValueChanged(ChangeValueEventArgs Args)
        {
            ChangeValueEventHandler handler = EditorChangeValue;
            if (handler != null) handler(this, Args);
        }

        private void ArrangeControls()
        {
            if (_textEditors.Count <= 0)
                return;

            // Each editor gets a 1 pixel margin below it. For example, two editors 20 high give
            // 2*20 + 2*1 = 42.
            int height = _textEditors.Sum(textEditor => textEditor.Height) + _textEditors.Count * _verticalMargin;

            this.Height = height;

            int bottom = 0;

            _textEditors.ForEach(textEditor =>
            {
                // The editors are placed top to bottom in the order they were added, each starting
                // at the bottom of the previous one plus the margin.
                textEditor.Top = bottom;
                bottom = textEditor.Bottom + _verticalMargin;
            });
        }

        /// <summary>
        /// Gets editor with given zero based index (in the order of addition).
        /// </summary>
        /// <param name="Index">Index of the editor to return.</param>
        /// <returns>The editor with specified index (order of addition).</returns>
        public IEditor this[int Index]
        {
            get
            {
                if (_textEditors == null || _textEditors.Count <= 0)
                    throw new ArgumentOutOfRangeException("Index", "There are no editors contained");

                if (Index < 0 || Index >= _textEditors.Count)
                    throw new ArgumentOutOfRangeException("Index", String.Format("Index value '{0}' cannot be used, number of editors is '{1}'", Index, _textEditors.Count));

                return _textEditors[Index];
            }
        }

        /// <summary>
        /// Gets editor with given name (key).
        /// </summary>
        /// <param name="Name">Name of the editor to return.</param>
        /// <returns>The editor with specified name (key can be const string name too).</returns>
        public IEditor this[string Name]
        {
            get
            {
                if (string.IsNullOrEmpty(Name))
                    throw new ArgumentException("The name of a text editor cannot be an empty or null string.", "Name");

                int index = _names.IndexOf(Name);

                if (index < 0)
                    throw new ArgumentException(String.Format("The text editor with name (key) of '{0}' is was not found.", Name), "Name");

                // _names and _textEditors are always added to together, so any index found in
                // _names is valid here.
                if (_textEditors.Count > 0 && index >= 0 && index < _textEditors.Count)
                    return _textEditors[index];

                throw new ApplicationException("There are no editors contained.");
            }
        }

        /// <summary>
        /// Gets the number of editors contained in this group.
        /// </summary>
        public int Count
        {
            get
            {
                if (_textEditors == null)
                    return 0;

                return _textEditors.Count;
            }
        }

        private void editor_SplitterMoved(object sender, EventArgs e)
        {
            // The moved editor's splitter distance is copied to all the others so the columns stay
            // aligned. The sender must be an Editor, or the cast yields null.
            IEditor senderEditor = sender as Editor;

            _textEditors.ForEach(editor =>
                {
                    if (editor != senderEditor)
                        editor.SplitterDistance = senderEditor.SplitterDistance;
                });
        }

        private void editor_ChangeValue(object sender, EventArgs e)
        {
            IEditor editor = sender as IEditor;

            if (editor == null)
                return;

            // The index and name sent with the event come from the order of addition, matching
            // this[int] and this[string].
            int index = _textEditors.IndexOf(editor);

            if (_textEditors.Count <= 0 || index < 0 || index >= _textEditors.Count)
                return;

            string name = _names[index];

            OnEditorValueChanged(new ChangeValueEventArgs(editor, index, name));
        }
    }

    /// <summary>
    /// Represents the arguments that are sent as a part of the change value event for text editor.
    /// </summary>
    public class ChangeValueEventArgs : EventArgs
    {
        protected int _index;
        protected IEditor _textEditor;
        protected string _name;

        internal ChangeValueEventArgs(IEditor editor, int index, string name)
        {
            // An empty name also raises ArgumentNullException, not only a null editor.
            if (editor == null || string.IsNullOrEmpty(name))
                throw new ArgumentNullException("ChangedTextEditor", "Cannot raise exception if the editor that was changed is not specified.");

            _textEditor = editor;
            _index = index;
            _name = name;
        }

        /// <summary>
        /// The editor control which is the origin of the event (changed its value).
        /// </summary>
        public IEditor ChangedValueEditor
        {
            get
            {
                return _textEditor;
            }
        }

        /// <summary>
        /// The index of the changed editor control.
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }
        }

        /// <summary>
        /// The name of the changed editor control.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }
    }
}
