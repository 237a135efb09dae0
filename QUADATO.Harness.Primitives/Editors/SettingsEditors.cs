// Editors of the settings screen that 020's settings name by type-name string
// (CommonSettings.CategoryTreeLevels, ProjectSettings.Stylesheet*, StudioSettings' notes file, translation dictionary
// and external report programs); written from
// the property-bar contract (020's IPropertyBarControl) they are driven by.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.Primitives.Browsers
{
    /// <summary>Chooses an XSLT style sheet file (a report template) as a settings value: the value is the file's path.</summary>
    public class FileChooserXSLTFilter : FileChooser
    {
        public FileChooserXSLTFilter()
        {
            Filter = "XSLT (*.xslt;*.xsl)|*.xslt;*.xsl|All files (*.*)|*.*";
            DefaultExt = "xslt";
            CheckFileExists = true;
            CheckPathExists = true;
        }
    }

    /// <summary>Chooses the cable-drawing notes file (key/value lines, 025's SeparatedNotesReader) as a settings value.</summary>
    public class FileChooserNotesFile : FileChooser
    {
        public FileChooserNotesFile()
        {
            Filter = "Text (*.txt;*.csv)|*.txt;*.csv|All files (*.*)|*.*";
            DefaultExt = "txt";
            CheckFileExists = true;
            CheckPathExists = true;
        }
    }

    /// <summary>Chooses the user translation dictionary (the XML file 020's UserTranslation loads) as a settings value.</summary>
    public class FileChooserTranslationDict : FileChooser
    {
        public FileChooserTranslationDict()
        {
            Filter = "XML (*.xml)|*.xml|All files (*.*)|*.*";
            DefaultExt = "xml";
            CheckPathExists = true;
        }
    }
}

namespace QUADATO.Harness.Primitives.Editors
{
    /// <summary>
    /// Edits the levels of the library's category tree (020's CategoryViewSettings): every system property is listed,
    /// the ticked ones are the levels, top level first; Up and Down move the selected property.
    /// </summary>
    public class CategoryTreeLevelsEditor : UserControl, IPropertyBarControl
    {
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly ButtonStd _up = new ButtonStd { Text = "Up", Dock = DockStyle.Top };
        private readonly ButtonStd _down = new ButtonStd { Text = "Down", Dock = DockStyle.Top };
        private bool _loading;
        private bool _readOnly;

        public CategoryTreeLevelsEditor()
        {
            var buttons = new Panel { Dock = DockStyle.Right, Width = 70, Padding = new Padding(4, 0, 0, 0) };
            buttons.Controls.Add(_down);
            buttons.Controls.Add(_up);
            Controls.Add(_list);
            Controls.Add(buttons);
            Size = new Size(320, 200);
            _up.Click += (s, e) => Move(-1);
            _down.Click += (s, e) => Move(1);
            _list.ItemCheck += (s, e) =>
            {
                if (_readOnly) { e.NewValue = e.CurrentValue; return; }
                if (!_loading) BeginInvoke(new Action(Changed));
            };
        }

        public event EventHandler ValueChanged;

        public bool ReadOnly
        {
            get => _readOnly;
            set { _readOnly = value; _up.Enabled = _down.Enabled = !value; }
        }

        /// <summary>The ticked properties, in the list's order.</summary>
        public List<PropDef> Levels => _list.CheckedItems.OfType<Item>().Select(i => i.Def).ToList();

        public void SetValue(object[] vals, object[] senders)
        {
            CategoryViewSettings settings = (vals ?? new object[0]).OfType<CategoryViewSettings>().FirstOrDefault();
            List<PropDef> levels = settings?.TreeLevels?.ToList() ?? new List<PropDef>();
            _loading = true;
            try
            {
                _list.Items.Clear();
                foreach (PropDef level in levels)
                    _list.Items.Add(new Item(level), true);
                foreach (PropDef def in PropDefArray.Instance.GetSystemPropDefs().Where(d => d != null && !levels.Any(l => Same(l, d))))
                    _list.Items.Add(new Item(def), false);
            }
            finally { _loading = false; }
        }

        /// <summary>New settings with the ticked properties as levels.</summary>
        public object PrepareValueForSetToObj(object valueinObj) => new CategoryViewSettings(Levels);

        private static bool Same(PropDef a, PropDef b) => ReferenceEquals(a, b) || (a.Name != null && a.Name == b.Name);

        private void Move(int step)
        {
            int i = _list.SelectedIndex, j = i + step;
            if (i < 0 || j < 0 || j >= _list.Items.Count) return;
            object item = _list.Items[i];
            bool ticked = _list.GetItemChecked(i);
            _loading = true;
            try
            {
                _list.Items.RemoveAt(i);
                _list.Items.Insert(j, item);
                _list.SetItemChecked(j, ticked);
                _list.SelectedIndex = j;
            }
            finally { _loading = false; }
            Changed();
        }

        private void Changed() => ValueChanged?.Invoke(this, EventArgs.Empty);

        private sealed class Item
        {
            public Item(PropDef def) { Def = def; }

            public PropDef Def { get; }

            public override string ToString() => Def.GetLocalizedName() ?? Def.Name;
        }
    }

    /// <summary>
    /// Edits an external program of the reports (020's StudioSettings.ReportExternally*, a StringPair: K the program's
    /// path, V its parameters). Objects with different programs show empty boxes and keep theirs until the user edits.
    /// </summary>
    public class ExtProgEditor : UserControl, IPropertyBarControl
    {
        private readonly Browsers.FileChooser _program = new Browsers.FileChooser
        {
            Dock = DockStyle.Top,
            Filter = "Programs (*.exe;*.bat;*.cmd)|*.exe;*.bat;*.cmd|All files (*.*)|*.*",
            CheckFileExists = true,
            CheckPathExists = true
        };
        private readonly TextBoxStd _parameters = new TextBoxStd { Dock = DockStyle.Top };
        private bool _loading;
        private bool _mixed;

        public ExtProgEditor()
        {
            Height = 50;
            Controls.Add(_parameters);
            Controls.Add(_program);
            _program.PathChanged += (s, e) => OnEdited();
            _parameters.TextChanged += (s, e) => OnEdited();
        }

        public event EventHandler ValueChanged;

        public bool ReadOnly
        {
            get => _parameters.ReadOnly;
            set => _program.ReadOnly = _parameters.ReadOnly = value;
        }

        public void SetValue(object[] vals, object[] senders)
        {
            var all = (vals ?? new object[0]).Select(v => v as Core.Common.StringPair ?? new Core.Common.StringPair(string.Empty, string.Empty)).ToArray();
            _loading = true;
            try
            {
                _mixed = all.Length > 1 && all.Any(v => v.K != all[0].K || v.V != all[0].V);
                _program.Path = all.Length > 0 && !_mixed ? all[0].K : string.Empty;
                _parameters.Text = all.Length > 0 && !_mixed ? all[0].V ?? string.Empty : string.Empty;
            }
            finally { _loading = false; }
        }

        public object PrepareValueForSetToObj(object valueinObj) =>
            _mixed ? valueinObj : new Core.Common.StringPair(_program.Path, _parameters.Text);

        private void OnEdited()
        {
            if (_loading) return;
            _mixed = false;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
