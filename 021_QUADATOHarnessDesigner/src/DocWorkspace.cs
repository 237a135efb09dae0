/*
 * Defines the document window for workspaces as a DocDesigner specialisation that swaps in its own
 * 3D view and adds two File-menu save commands. The base constructor runs first.
 * InitializeComponent then creates the two actions in the components container, registers them
 * with _alp_Main and langRes1 and hooks their Execute events; only afterwards is _docName set.
 * Create3DControl returns a nested ctrl3Dwnd whose graphics control is requested from
 * GraphicCtrlLoader as the 3D ECAD workspace type. CreateExposedActionList exposes the two actions
 * as buttons, whose handlers call the inherited SaveAsTemplate and SaveAs.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Designer.Controls;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Primitives.ActionControls;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Designer
{
    /// <summary>
    /// Document for a workspace (StudioApp opens workspaces in it).
    /// Built like its sibling DocWorkdesk: the designer document with ctrl3Dwnd (over the plug-in's
    /// workspace view) as its 3D view and save-as and save-as-template commands in the File menu.
    /// </summary>
    public class DocWorkspace : DocDesigner
    {
        private System.ComponentModel.IContainer components;
        private Action acSaveAsWorkspaceTempl;
        private Action acSaveAsWSP;

        protected DocWorkspace() : this(null, false) { }

        public DocWorkspace(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            InitializeComponent();
            _docName = Singleton<LRS>.Instance["Workspace", "Workspace"];
        }

        protected override ctrl3Dwnd Create3DControl()
        {
            return new WorkspaceCtrl3D(this._UI, _flexDesigner);
        }

        /// <summary>
        /// ctrl3Dwnd makes no graphics view of its own (CreateGraphicsControl_internal gives null; 011's
        /// CtrlWorkdesk gives the workdesk's): the workspace's is the plug-in's workspace view.
        /// </summary>
        private class WorkspaceCtrl3D : ctrl3Dwnd
        {
            public WorkspaceCtrl3D(BaseUIProvider uiprov, ProjectCore.FlexDesigner flexDesigner) : base(uiprov, flexDesigner) { }

            protected override IGraphicsControl CreateGraphicsControl_internal()
            {
                // Display driver and antialiasing are read from the settings each time a graphics
                // control is created, so a settings change applies to the next control created,
                // not to one already shown.
                return Singleton<GraphicCtrlLoader>.Instance.GetNewControl(this.grphControl_x, GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_ECAD_WORKSPACE, Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver, Core.Settings.Settings.Common.GraphicsSettings3D.Antialiasing);
            }
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> retL = base.CreateExposedActionList();
            // The two buttons are appended after the base class's entries and placed in the File
            // menu under the keys mnSaveAs and SaveAsDesignerTempl.
            retL.Add(new ActionControlButton(acSaveAsWSP, "File", "mnSaveAs"));
            retL.Add(new ActionControlButton(acSaveAsWorkspaceTempl, "File", "SaveAsDesignerTempl"));
            return retL;
        }

        private void acSaveAsTempl_Execute(object sender, EventArgs e)
        {
            this.SaveAsTemplate();
        }

        private void acSaveAsWSP_Execute(object sender, EventArgs e)
        {
            this.SaveAs("Workspace", "hxw", NamedEvents.Workspace_SaveAs, "WorkspaceAlreadyExists");
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the two actions, since InitializeComponent
            // creates them with that container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._alp_Main.Parent = this;
            this.acSaveAsWorkspaceTempl = new Action(this.components);
            this.acSaveAsWSP = new Action(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            this._alp_Main.Actions.Add(this.acSaveAsWorkspaceTempl);
            this._alp_Main.Actions.Add(this.acSaveAsWSP);
            this.langRes1.ControlClass = "DocWorkspace";

            this.acSaveAsWorkspaceTempl.CParent = this.components;
            this.langRes1.SetLRSable(this.acSaveAsWorkspaceTempl, LRSOption.Translate);
            this.acSaveAsWorkspaceTempl.Name = "acSaveAsWorkspaceTempl";
            this.acSaveAsWorkspaceTempl.Text = "Save as template";
            this.acSaveAsWorkspaceTempl.ToolTipText = "Save as template";
            this.acSaveAsWorkspaceTempl.Execute += new EventHandler(this.acSaveAsTempl_Execute);

            this.acSaveAsWSP.CParent = this.components;
            this.langRes1.SetLRSable(this.acSaveAsWSP, LRSOption.Translate);
            this.acSaveAsWSP.Name = "acSaveAsWSP";
            this.acSaveAsWSP.Text = "SaveAsWSP";
            this.acSaveAsWSP.ToolTipText = "SaveAsWSP";
            this.acSaveAsWSP.Execute += new EventHandler(this.acSaveAsWSP_Execute);

            this.langRes1.SetLRSable(this, LRSOption.Translate);
            this.Name = "DocWorkspace";
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
