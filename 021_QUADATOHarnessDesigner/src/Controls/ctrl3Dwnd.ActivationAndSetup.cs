/*
 * Manages the 3D view's lifecycle. On creation it builds the graphics control and hooks mouse,
 * highlight and task-view events. On activation it sets three toggle actions from the current
 * designer settings, refills the element configuration combo, replays any pending settings change
 * and subscribes to scene dirty notifications, which deactivation removes again. Localized
 * captions are applied after LRS loading, and the tree view gets its own image handler.
 */
using System;
using System.ComponentModel;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using System.Windows.Forms;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using CategoryAttribute = System.ComponentModel.CategoryAttribute;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;


namespace QUADATO.Harness.Designer.Controls
{
    /// <summary>
    /// Defines "3D View" control.
    /// </summary>
    public partial class ctrl3Dwnd : BaseStudioControl
    {
        #region property overrides
        #endregion
        #region methods

        protected override void ActivateControl()
        {
            base.ActivateControl();

            // If the current document is not a DesignerSettings, ds is null and all three toggles
            // below end up unchecked.
            DesignerSettings ds = StudioSettings.Instance.ActualDocument as DesignerSettings;

            // For each toggle, Checked is set and then NotifyCheckedChanged is called explicitly.
            ActionControlCheck acc = _actionControlsDict[this.acShowFullPAth] as ActionControlCheck;
            acc.Checked = (ds != null) && ds.ShowWholePath;
            acc.NotifyCheckedChanged();

            acc = _actionControlsDict[this.acShowHideCS] as ActionControlCheck;
            acc.Checked = (ds != null) && ds.ShowCoordinateSystems;
            acc.NotifyCheckedChanged();

            acc = _actionControlsDict[this.acShowHideCPs] as ActionControlCheck;
            acc.Checked = (ds != null) && ds.ShowControlPoints;
            acc.NotifyCheckedChanged();

            FillElConfigCombo();
            // A pending change flagged in _delayedSettingsChange is replayed once here. The flag
            // is cleared before the handler is called with null sender and arguments.
            if (_delayedSettingsChange)
            {
                _delayedSettingsChange = false;
                flexDesigner_DesignerSettingsChanged(null, null);
            }

            (this.GraphicsControl as GraphicsControl_New).NodeManager.DirtyChanged += SceneManager_DirtyChanged;
            // Render is called with true as the last activation step, after the settings and
            // subscriptions above are in place.
            this.GraphicsControl.Render(true);
        }

        protected override void DeactivateControl()
        {
            // This removes the DirtyChanged handler that ActivateControl adds, so repeated
            // activate and deactivate cycles keep at most one subscription.
            base.DeactivateControl();

            (this.GraphicsControl as GraphicsControl_New).NodeManager.DirtyChanged -= SceneManager_DirtyChanged;
        }

        protected override void OnCI_CreateControls()
        {
            base.OnCI_CreateControls();

            base.GraphicsControl = CreateGraphicsControl_internal();
            GraphicsControl_New _graphicsControl = this.GraphicsControl as GraphicsControl_New;
            // The graphics control shares the organizer's LoadingContext, with the organizer cast
            // to FlexBaseDesigner. DisposeItems is then set on that shared context.
            _graphicsControl.LoadingContext = (_organizer as FlexBaseDesigner).LoadingContext;
            _graphicsControl.LoadingContext.DisposeItems = true;

            _graphicsControl.Quality = Settings.DefaultQuality;
            _graphicsControl.DisplayWatermark = true;
            // grphControl_x holds the same graphics control object, typed as a WinForms Control.
            grphControl_x = this.GraphicsControl as Control;
            this.GraphicsControl.SetUserControlFactory(CreateUserControlFactory());
            _taskView.BeforeProcessTask += _taskView_BeforeProcessTask;
            _taskView.AfterProcessTask += _taskView_AfterProcessTask;

            this.GraphicsControl.MouseHover += GraphicsControlMouseHover;
            this.GraphicsControl.on_MouseDown += GraphicsControlOnMouseDown;
            this.GraphicsControl.on_MouseUp += GraphicsControlOnMouseUp;
            this.GraphicsControl.HighlightChanging += GraphicsControlHighlightChanging;
        }

        protected override void AfterLRSLoaded()
        {
            base.AfterLRSLoaded();

            dCITask.Text = LRS.Instance["Controls", "tasks", "Tasks"];
            dCiP8ContainerItem.Text = LRS.Instance["Controls", "PlatformDataExchange", "Platform Data Exchange"];
            // The tooltips copy the localized captions, so they must be set after the Text
            // assignments.
            dCITask.Tooltip = dCITask.Text;
            dCiP8ContainerItem.Tooltip = dCiP8ContainerItem.Text;
        }

        protected override void CreateTreeView()
        {
            // Tree node images are supplied on demand through occTreeView_ImageRequest, using the
            // icons list.
            _occTreeView = new DesignerTreeView();
            _occTreeView.ImageList = icons;
            _occTreeView.FullRowSelect = true;
            _occTreeView.ImageRequest += occTreeView_ImageRequest;
        }

        #endregion
    }

}
