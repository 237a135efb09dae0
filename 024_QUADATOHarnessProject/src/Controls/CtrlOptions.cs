using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Project.Controls
{
    /// <summary>
    /// The options page of DocProject (DocProject creates it beside CtrlStructure): the project's settings in a property grid. Like the navigators NvgPropertiesPrj and
    /// NvgGeneralInfoPrj it asks for the project lock (BeforeProjectLocked) before a change is kept: when the lock is
    /// not obtained the old value is put back; else the change marks the document modified.
    /// </summary>
    public class CtrlOptions : BaseControl
    {
        internal event BeforeProjectLockedEventHandler BeforeProjectLocked;

        private readonly FlexProject _flexProject;
        private readonly PropertyGrid _grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

        public CtrlOptions(BaseUIProvider uiprov, FlexProject flexProject) : base(uiprov)
        {
            _flexProject = flexProject;
            _grid.PropertyValueChanged += Grid_PropertyValueChanged;
            Controls.Add(_grid);
            ReloadControl();
        }

        /// <summary>Shows the project's settings again (after the project was reloaded from disk).</summary>
        public void ReloadControl()
        {
            _grid.SelectedObject = _flexProject?.Settings;
        }

        /// <summary>Refreshes the shown values after the settings were changed elsewhere.</summary>
        public void ReloadControlAfterModified()
        {
            if (_grid.SelectedObject != _flexProject?.Settings)
                ReloadControl();
            else
                _grid.Refresh();
        }

        private void Grid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (OnBeforeProjectLocked() != LockResult.Success)
            {
                e.ChangedItem.PropertyDescriptor?.SetValue(e.ChangedItem.Parent?.Value ?? _grid.SelectedObject, e.OldValue);
                _grid.Refresh();
                return;
            }
            Modified = true;
        }

        private LockResult OnBeforeProjectLocked()
        {
            // As in NvgPropertiesPrj: None unless a handler reports the outcome.
            var args = new EventArgs<LockResult>(LockResult.None);
            BeforeProjectLocked?.Invoke(this, args);
            return args.Object;
        }
    }
}
