/*
 * A workdesk 3D view built on ctrl3Dwnd: the constructor sets the command environment and module
 * and forces the global view mode to top, and the graphics control it creates reports camera
 * changes to the FlexWorkdesk organizer. When the base builds its exposed action list, this class
 * adds radios for moving harness segments and importing symbols. It swaps the translate radio for
 * one keyed "2DTranslate". It also adds four grid radios, each standing for one Enabled/Visible
 * combination of the workdesk's global grid. The grid handlers write that pair and re-render the
 * view, while EnableManipulators limits segment moving to selections made only of control points.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Workdesk;
using QUADATO.Harness.API.Plugins.Core; 
using QUADATO.Harness.AppCore.Controls; 
using QUADATO.Harness.AppCore.UIProvider; 
using QUADATO.Harness.Common; 
using QUADATO.Harness.Common.Actions; 
using QUADATO.Harness.Common.Extensions; 
using QUADATO.Harness.Common.LrsSystem; 
using QUADATO.Harness.Common.Uvp; 
using QUADATO.Harness.Core; 
using QUADATO.Harness.Core.Commands.Interfaces; 
using QUADATO.Harness.Core.Common; 
using QUADATO.Harness.Core.Settings; 
using QUADATO.Harness.Designer.Controls; 
using QUADATO.Harness.Graphics; 
using QUADATO.Harness.Graphics.GraphicsControls; 
using QUADATO.Harness.Graphics.Selection; 
using QUADATO.Harness.Primitives; 
using QUADATO.Harness.Primitives.ActionControls; 
using QUADATO.Harness.ProjectCore; 
using QUADATO.Harness.ProjectCore.Occurrences; 
using QUADATO.Harness.ProjectCore.Occurrences.Designer; 
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk; 
using QUADATO.Harness.Core.Utils;

using QUADATO.Harness.Actuator;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.AppCore.PropGrid.PropEditors; 
using QUADATO.Harness.Workdesk.Controls.PropEditors;

using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Workdesk.Controls
{
    public class CtrlWorkdesk : ctrl3Dwnd
    {
        #region Поля

        /// <summary>
        /// Created in InitializeComponent with components as container, where their Execute
        /// handlers are also attached; the four acDraw* actions map to the (visible, enabled) pairs
        /// (false,false), (false,true), (true,true) and (true,false) of the global grid.
        /// </summary>
        Action acMovePathSegment;
        Action acImportSymbol;
        Action acDrawFree;
        Action acDrawHiddenGrid;
        Action acDrawVisibleGrid;
        Action acDrawFreeGrid;

        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Reports the workdesk environment to the base class in place of its own value.
        /// </summary>
        protected override UVPEnvironment UvpEnvironment { get { return UVPEnvironment.Workdesk; } }

        /// <summary>
        /// Chains with no UI provider and no workdesk, so the base receives a null organizer.
        /// </summary>
        protected CtrlWorkdesk() : this(null, null) {}

        public CtrlWorkdesk(BaseUIProvider uiprov, FlexWorkdesk flexWorkdesk) : base(uiprov, flexWorkdesk as FlexDesigner)
        {
            InitializeComponent();
            // Base fields read by the inherited command machinery; they tag commands run from this
            // control as workdesk ones.
            _cmdEnvironment = CmdRunEnv.Workdesk;
            _hpdModule = HpDModule.WorkDesk;
            // A static setting, so this constructor changes the view mode for every reader of
            // Settings.ViewModeUI, not just this control.
            Core.Settings.Settings.ViewModeUI = VIEWMODE_UI.TOP;
        }

        protected override QUADATO.Harness.Graphics.GraphicsControls.IGraphicsControl CreateGraphicsControl_internal()
        {
            IGraphicsControl retG = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(this.grphControl_x, GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_WORK_DESK, QUADATO.Harness.Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver, QUADATO.Harness.Core.Settings.Settings.Common.GraphicsSettings3D.Antialiasing);
            // Requires _organizer to be a FlexWorkdesk; otherwise the as-cast yields null and the
            // subscription throws.
            retG.CameraUpdated += (_organizer as FlexWorkdesk).GraphControl_OnCameraChanged_callback;
            return retG;
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // The return value is discarded: the method relies on the base having filled
            // _actionControlsDict and _actionControlsList, which are extended here and returned.
            base.CreateExposedActionList();
            // Dictionary.Add throws if the key is already present, so these two actions must not
            // already be registered.
            _actionControlsDict.Add(acMovePathSegment, new ActionControlRadio(acMovePathSegment, "3d", "MoveHSegments"));
            _actionControlsList.Add(_actionControlsDict[acMovePathSegment]);
            _actionControlsDict.Add(acImportSymbol, new ActionControlRadio(acImportSymbol, "3d", "ImportSymbol"));
            _actionControlsList.Add(_actionControlsDict[acImportSymbol]);

            // Removing the base control from both list and dictionary before re-adding keeps the
            // two collections in step; if the base never registered the translate action, nothing
            // is replaced.
            if (_actionControlsDict.ContainsKey(acCmd3DTranslate))
            {
                _actionControlsList.Remove(_actionControlsDict[acCmd3DTranslate]);
                _actionControlsDict.Remove(acCmd3DTranslate);
                _actionControlsDict.Add(acCmd3DTranslate, new ActionControlRadio(acCmd3DTranslate, "3d", "2DTranslate"));
                _actionControlsList.Add(_actionControlsDict[acCmd3DTranslate]);
            }

            // The fourth argument is true only for the radio matching the current grid state.
            // Example: Enabled=true, Visible=false makes only IsGrid(false, true), the hidden-grid
            // radio, true.
            this._actionControlsDict[acDrawFree] = new ActionControlRadio(acDrawFree, "View", "DrawFree", IsGrid(false, false));
            this._actionControlsList.Add(this._actionControlsDict[acDrawFree]);
            _actionControlsDict[acDrawHiddenGrid] = new ActionControlRadio(acDrawHiddenGrid, "View", "DrawHiddenGrid", IsGrid(false, true));
            this._actionControlsList.Add(this._actionControlsDict[acDrawHiddenGrid]);
            this._actionControlsDict[acDrawFreeGrid] = new ActionControlRadio(acDrawFreeGrid, "View", "DrawFreeGrid", IsGrid(true, false));
            this._actionControlsList.Add(this._actionControlsDict[acDrawFreeGrid]);
            _actionControlsDict[acDrawVisibleGrid] = new ActionControlRadio(acDrawVisibleGrid, "View", "DrawVisibleGrid", IsGrid(true, true));
            this._actionControlsList.Add(this._actionControlsDict[acDrawVisibleGrid]);

            // Returns the same list field the base populated, now extended.
            return _actionControlsList;
        }

        protected override void flexDesigner_DesignerSettingsChanged(object sender, EventArgs e)
        {
            // Any other document settings type ends the handler here, so the base handler is
            // skipped as well.
            if (!(Harness.Core.Settings.StudioSettings.Instance.ActualDocument is Core.Settings.WorkdeskSettings))
                return;

            // Every active-dimension control path is refreshed before the base handler runs.
            OccActiveDimensionControlPath[] locActPaths = _organizer.GetOrganizerOccurrences().OfType<OccActiveDimensionControlPath, OccActiveDimensionControlPath>().ToArray();
            locActPaths.ForEach(ad => { ad.Update(); })
                ;
            base.flexDesigner_DesignerSettingsChanged(sender, e);
        }


        /// <summary>
        /// After the base sets the manipulators, segment moving is allowed only if every selected
        /// item is an OccControlPoint. An empty selection never enters the loop, so the action
        /// stays enabled.
        /// </summary>
        protected override void EnableManipulators(bool move, bool rot, bool scale)
        {
            base.EnableManipulators(move, rot, scale);

            bool allControlPoints = true;
            foreach (var item in _organizer.SelectSet)
            {
                if (!(item).ObjectIs<OccControlPoint>())
                {
                    allControlPoints = false;
                    break;
                }
            }

            acMovePathSegment.Enabled = (allControlPoints);
        }

        #region Методы обработки событий

        /// <summary>
        /// The radio control is passed along with the command so RunCommand can tie it to that
        /// control.
        /// </summary>
        void acMovePathSegment_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DMoveHarnessSegment(_organizer as FlexWorkdesk), _actionControlsDict[acMovePathSegment]);
        }

        /// <summary>
        /// Attached to acImportSymbol's Execute in InitializeComponent.
        /// </summary>
        private void acImportDrawing_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DImportSymbolR(_organizer as FlexWorkdesk), _actionControlsDict[acImportSymbol]);
        }

        private void acDrawFree_Execute(object sender, EventArgs e)
        {
            SetGrid(false, false, acDrawFree);
        }

        private void acDrawHiddenGrid_Execute(object sender, EventArgs e)
        {
            SetGrid(false, true, acDrawHiddenGrid);
        }

        private void acDrawVisibleGrid_Execute(object sender, EventArgs e)
        {
            SetGrid(true, true, acDrawVisibleGrid);
        }

        private void acDrawFreeGrid_Execute(object sender, EventArgs e)
        {
            SetGrid(true, false, acDrawFreeGrid);
        }

        /// <summary>
        /// Marks the radio checked first, then writes the grid flags and re-renders the current
        /// view. Argument order is (visible, enabled): the hidden-grid handler passes (false,
        /// true), giving Enabled=true, Visible=false. A non-workdesk organizer makes this a no-op.
        /// </summary>
        void SetGrid(bool visible, bool enabled, Action action)
        {
            if (!this._organizer.ObjectIs<FlexWorkdesk>())
                return;

            this.NotifyChecked(_actionControlsDict[action]);
            OccGridGlobal grid = (_organizer as FlexWorkdesk).WorkdeskData.GlobalGrid;

            grid.Enabled = enabled;
            grid.Visible = visible;
            _organizer.CurrentView.Render();
        }

        /// <summary>
        /// Shares SetGrid's (visible, enabled) order; returns false when the organizer is not a
        /// workdesk, so no grid radio gets a true flag.
        /// </summary>
        bool IsGrid(bool visible, bool enabled)
        {
            if (!_organizer.ObjectIs<FlexWorkdesk>())
                return false;

            OccGridGlobal grid = (_organizer as FlexWorkdesk).WorkdeskData.GlobalGrid;
            return grid.Enabled == enabled && grid.Visible == visible;
        }

        /// <summary>
        /// Non-radio controls and radios already checked are left alone, so re-choosing the current
        /// grid mode raises no notification.
        /// </summary>
        void NotifyChecked(ActionControlBase ac)
        {
            ActionControlRadio controlRadio = ac as ActionControlRadio;
            if (controlRadio != null && !controlRadio.Checked)
            {
                controlRadio.Checked = true;
                controlRadio.NotifyCheckedChanged();
            }
        }

        #endregion


        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.acMovePathSegment = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acImportSymbol = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acDrawFree = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acDrawHiddenGrid = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acDrawVisibleGrid = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acDrawFreeGrid = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.SuspendLayout();
            // 
            // alpBaseLC           
            // 
            this.alpBaseLC.AddAction(acMovePathSegment);
            this.alpBaseLC.AddAction(acImportSymbol);
            this.alpBaseLC.Actions.Add(acDrawFree);
            this.alpBaseLC.Actions.Add(acDrawHiddenGrid);
            this.alpBaseLC.Actions.Add(acDrawVisibleGrid);
            this.alpBaseLC.Actions.Add(acDrawFreeGrid);
            this.acMovePathSegment.CParent = this.components;
            this.acMovePathSegment.HelpTopic = "NLB_Moving_WireHarnessSegments.htm";
            this.acMovePathSegment.Execute += new System.EventHandler(this.acMovePathSegment_Execute);
            this.langRes1.SetLRSable(this.acMovePathSegment, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acMovePathSegment.MappedAction = "MoveHarnessSegment_Wsp";
            this.acMovePathSegment.Name = "acMovePathSegment";
            this.acMovePathSegment.Text = "# Move Harness Segment #";
            this.acMovePathSegment.ToolTipText = "# Tooltip #";
            // 
            // acImportDrawing
            // 
            this.acImportSymbol.CParent = this.components;
            this.acImportSymbol.HelpTopic = "2D_Objects_Import.htm";
            this.acImportSymbol.Execute += new System.EventHandler(this.acImportDrawing_Execute);
            this.langRes1.SetLRSable(this.acImportSymbol, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acImportSymbol.MappedAction = "ImportSymbol_Wsp";
            this.acImportSymbol.Name = "acImportSymbol";
            this.acImportSymbol.Text = "# Import Symbol #";
            this.acImportSymbol.ToolTipText = "# Import Symbol Tooltip #";
            // 
            // acDrawFree
            // 
            this.acDrawFree.CParent = this.components;
            this.langRes1.SetLRSable(this.acDrawFree, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acDrawFree.MappedAction = "SelectHelperDrawFree_Wsp";
            this.acDrawFree.Name = "acDrawFree";
            this.acDrawFree.Text = "Free Drawing";
            this.acDrawFree.ToolTipText = "a";
            this.acDrawFree.Execute += new System.EventHandler(this.acDrawFree_Execute);
            // 
            // acDrawHiddenGrid
            // 
            this.acDrawHiddenGrid.CParent = this.components;
            this.langRes1.SetLRSable(this.acDrawHiddenGrid, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acDrawHiddenGrid.MappedAction = "SelectHelperDrawHiddenGrid_Wsp";
            this.acDrawHiddenGrid.Name = "acDrawHiddenGrid";
            this.acDrawHiddenGrid.Text = "Hidden Grid";
            this.acDrawHiddenGrid.ToolTipText = "a";
            this.acDrawHiddenGrid.Execute += new System.EventHandler(this.acDrawHiddenGrid_Execute);
            // 
            // acDrawVisibleGrid
            // 
            this.acDrawVisibleGrid.CParent = this.components;
            this.langRes1.SetLRSable(this.acDrawVisibleGrid, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acDrawVisibleGrid.MappedAction = "SelectHelperDrawVisibleGrid_Wsp";
            this.acDrawVisibleGrid.Name = "acDrawVisibleGrid";
            this.acDrawVisibleGrid.Text = "Visible Grid";
            this.acDrawVisibleGrid.ToolTipText = "a";
            this.acDrawVisibleGrid.Execute += new System.EventHandler(this.acDrawVisibleGrid_Execute);
            // 
            // acDrawFreeGrid
            // 
            this.acDrawFreeGrid.CParent = this.components;
            this.langRes1.SetLRSable(this.acDrawFreeGrid, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acDrawFreeGrid.MappedAction = "SelectHelperFreeGrid_Wsp";
            this.acDrawFreeGrid.Name = "acDrawFreeGrid";
            this.acDrawFreeGrid.Text = "Free Grid";
            this.acDrawFreeGrid.ToolTipText = "a";
            this.acDrawFreeGrid.Execute += new System.EventHandler(this.acDrawFreeGrid_Execute);
            // 
            // CtrlWorkdesk
            // 
            this.ResumeLayout();

        }
        #endregion
    }
}
