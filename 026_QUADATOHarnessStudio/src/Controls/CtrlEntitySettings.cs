using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.UIProvider;

namespace QUADATO.Harness.Studio.Controls
{
    /// <summary>
    /// The view of DocVariant: the variant's settings in a property grid; an edited
    /// value marks the document modified. A read-only document shows them without letting them change.
    /// </summary>
    public class CtrlEntitySettings : BaseControl
    {
        private readonly PropertyGrid _grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

        public CtrlEntitySettings(BaseUIProvider uiprov, object settings, bool readOnly) : base(uiprov)
        {
            _grid.SelectedObject = settings;
            _grid.Enabled = !readOnly;
            _grid.PropertyValueChanged += (s, e) => Modified = true;
            Controls.Add(_grid);
        }
    }
}
