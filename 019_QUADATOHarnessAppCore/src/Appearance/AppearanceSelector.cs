using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.AppCore.Appearance
{
    /// <summary>
    /// The button that shows an appearance (material or pattern) with its preview and name, and on
    /// a click drops a list of the appearances of its <see cref="DataContext"/> to pick from.
    /// The property-grid pickers build on it (PIAppearanceSelector and
    /// its material/pattern, library/studio kinds): with <see cref="ColorPicker"/> the list also
    /// offers a plain colour (a new material of that diffuse colour, counted as an edit of the
    /// selection); "none" (with <see cref="CanUnset"/>) clears the selection through <see cref="UnsetAppearance"/>. Picking from
    /// the list selects the library appearance unedited. <see cref="CanEditLibrary"/> says whether
    /// the picker may change the library; no library editor is offered from the list.
    /// </summary>
    public class AppearanceSelector : ButtonX
    {
        protected AppearanceBase _selectedAppearance;
        protected AppearanceBase _originalAppearance;
        private AppearanceBrowserViewModel _dataContext;

        public AppearanceSelector()
        {
            Text = string.Empty;
        }

        public event EventHandler SelectedAppearanceChanged;

        /// <summary>The appearances offered (a material or pattern browser model).</summary>
        public AppearanceBrowserViewModel DataContext
        {
            get { return _dataContext; }
            set
            {
                if (_dataContext != null && _dataContext != value)
                    _dataContext.Dispose();
                _dataContext = value;
            }
        }

        /// <summary>Whether a plain colour may be picked besides the listed appearances.</summary>
        public bool ColorPicker { get; set; }

        public bool CanEditLibrary { get; set; } = true;

        /// <summary>Whether the list offers "none" (clearing the selection).</summary>
        public bool CanUnset { get; set; } = true;

        /// <summary>True when the selection was made here as a new appearance rather than picked from the library.</summary>
        public bool IsSelectedAppearanceEdited { get; set; }

        public AppearanceBase OriginalAppearance
        {
            get { return _originalAppearance; }
            set { _originalAppearance = value; }
        }

        public AppearanceBase SelectedAppearance
        {
            get { return _selectedAppearance; }
            set
            {
                if (ReferenceEquals(_selectedAppearance, value))
                    return;
                _selectedAppearance = value;
                ShowSelected();
                OnSelectedAppearanceChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The id of the selection (Guid.Empty for none); setting it selects the listed appearance of that id, or none.</summary>
        public Guid SelectedAppearanceGuid
        {
            get { return _selectedAppearance != null ? _selectedAppearance.Id : Guid.Empty; }
            set
            {
                AppearanceBase found = null;
                if (value != Guid.Empty && _dataContext != null && _dataContext.ListViewItems != null
                    && _dataContext.GuidDictionary.TryGetValue(value, out var entry))
                {
                    found = entry.Item1;
                }
                IsSelectedAppearanceEdited = false;
                SelectedAppearance = found;
            }
        }

        protected virtual void OnSelectedAppearanceChanged(object sender, EventArgs args)
        {
            SelectedAppearanceChanged?.Invoke(sender, args);
        }

        protected virtual void UnsetAppearance(object sender, EventArgs e)
        {
            IsSelectedAppearanceEdited = false;
            SelectedAppearance = null;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowDropDown();
        }

        private void ShowSelected()
        {
            Text = _selectedAppearance != null ? _selectedAppearance.Name : string.Empty;
            Image = _selectedAppearance?.Preview;
        }

        private void ShowDropDown()
        {
            var menu = new ContextMenuStrip();
            if (_dataContext != null)
            {
                _dataContext.CheckModelActual();
                var images = _dataContext.Images;
                foreach (ListViewItem item in _dataContext.ListViewItems)
                {
                    var appearance = (AppearanceBase)item.Tag;
                    Image image = item.ImageIndex >= 0 && item.ImageIndex < images.Count ? images[item.ImageIndex] : null;
                    menu.Items.Add(item.Text, image, (s, a) =>
                    {
                        IsSelectedAppearanceEdited = false;
                        SelectedAppearance = appearance;
                    });
                }
            }
            if (ColorPicker)
                menu.Items.Add(Singleton<LRS>.Instance["Controls", "appearanceColor", "Color..."], null, (s, a) => PickColor());
            if (CanUnset)
                menu.Items.Add(Singleton<LRS>.Instance["Controls", "appearanceNone", "None"], null, UnsetAppearance);
            menu.Closed += (s, a) => BeginInvoke(new System.Action(menu.Dispose));
            menu.Show(this, new Point(0, Height));
        }

        private void PickColor()
        {
            using (var dialog = new ColorDialog())
            {
                if (_selectedAppearance is Material current)
                    dialog.Color = (Color)(FlexColor)current.Diffuse;
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                var color = new FlexColor(dialog.Color);
                var material = new Material(Core.Utils.FlexColors.GetName(color)) { Diffuse = (Color3)color };
                Material.GenerateColorPreviews(new[] { material });
                IsSelectedAppearanceEdited = true;
                SelectedAppearance = material;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DataContext = null;
            base.Dispose(disposing);
        }
    }
}
