/*
 * A workdesk document built on DocDesigner that shows a CtrlWorkdesk as its 3D view. It adds three
 * file actions: save as a workdesk file, save as template, and create a workspace. The
 * create-workspace action is enabled only while a workspace is available and the current project
 * can create a FlexWorkspace. That condition is recomputed when the action list is built, when the
 * document activates and after the action runs. Activation also refreshes the global grid's
 * visibility and syncs the grid parameters on the FlexWorkdesk. Workspace creation itself goes out
 * as a PLUGIN_COMMAND event carrying the workdesk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Workdesk;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Designer.Controls;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Workdesk.Controls;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.PropGrid.PropEditors;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Primitives;

using QUADATO.Harness.Actuator;

using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Workdesk
{
    public class DocWorkdesk : DocDesigner
    {
#region Члены

        private System.ComponentModel.IContainer components;
        ///<summary> Сохранить как шаблон</summary>
        private Action acSaveAsWorkdeskTempl;

        ///<summary> Сохраняем проект рабочего места с указаным именем </summary>
        private Action acSaveAsDSK;
        private Action acCreateWorkspace;

        #endregion
        #region Конструкторы

        protected DocWorkdesk() : this(null, false) { }

        public DocWorkdesk(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc) 
        {
            InitializeComponent();
            // The document title is looked up in the LRS table rather than fixed, so it follows
            // the active language resources.
            _docName = Singleton<LRS>.Instance["Workdesk", "Workdesk"];
        }

        #endregion

        #region Накладываемые функции

        /// <summary>
        /// Passes null as the workdesk if _flexDesigner is not a FlexWorkdesk.
        /// </summary>
        protected override ctrl3Dwnd Create3DControl() 
        {
            return new CtrlWorkdesk(this._UI, (_flexDesigner as FlexWorkdesk));
        }

        /// <summary>
        /// Base activation runs first; the grid calls then require _flexDesigner to be a
        /// FlexWorkdesk, or the as-cast yields null and throws.
        /// </summary>
        protected override void ActivateDocument()
        {
            base.ActivateDocument();
            this.acCreateWorkspace.Enabled = Lamparna.Instance.IsWorkspaceAvailable() && FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexWorkspace));
            (_flexDesigner as FlexWorkdesk).WorkdeskData.GlobalGrid.UpdateVisibility();
            (_flexDesigner as FlexWorkdesk).SyncGridParams();
        }

        /// <summary>
        /// The same enablement expression appears here, in ActivateDocument and in the create
        /// handler; change all three together.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> retL = base.CreateExposedActionList();
            acCreateWorkspace.Enabled = Lamparna.Instance.IsWorkspaceAvailable() && FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexWorkspace));
            retL.Add(new ActionControlButton(acSaveAsDSK, "File", "mnSaveAs"));
            retL.Add(new ActionControlButton(acSaveAsWorkdeskTempl, "File", "SaveAsDesignerTempl"));
            retL.Add(new ActionControlButton(acCreateWorkspace, "File", "SaveAsWorkspace"));
            return retL;
        }

        #endregion

        #region Обработчики событий

        private void acSaveAsTempl_Execute(object sender, EventArgs e)
        {
            this.SaveAsTemplate();
        }

        private void acSaveAsDSK_Execute(object sender, EventArgs e)
        {
            // Arguments give the entity key, the "hxd" extension, the event raised on save and the
            // message key used when the target already exists.
            this.SaveAs("Workdesk", "hxd", NamedEvents.Workdesk_SaveAs, "WorkdeskAlreadyExists");
        }

        /// <summary>
        /// Raises PLUGIN_COMMAND with the workdesk as sender and sole argument only when a
        /// workspace is available. Enablement is recomputed afterwards so the button reflects the
        /// project as it is after the event's handlers ran.
        /// </summary>
        private void acCreateWorkspace_Execute(object sender, EventArgs e)
        {
            if (Lamparna.Instance.IsWorkspaceAvailable())
            {
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PLUGIN_COMMAND, this._flexDesigner as FlexWorkdesk, new object[1] { this._flexDesigner as FlexWorkdesk });
            }
            this.acCreateWorkspace.Enabled = Lamparna.Instance.IsWorkspaceAvailable() && FlexProject.CurrentProject.CanCreateNewEntity(typeof (FlexWorkspace));
        }

        #endregion

        #region Служебные методы

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // The container owning the three actions is disposed only on an explicit dispose,
            // before the base releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary> 
        /// Требуемый метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components = new System.ComponentModel.Container();
            this._alp_Main.Parent = this;
            this.acSaveAsWorkdeskTempl = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acSaveAsDSK = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acCreateWorkspace = new Action(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // acSave
            // 
            this.acSave.CParent = this.components;
            this.langRes1.SetLRSable(this.acSave, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // m_alp_Main
            // 
            this._alp_Main.Actions.Add(this.acSaveAsWorkdeskTempl);
            this._alp_Main.Actions.Add(this.acSaveAsDSK);
            this._alp_Main.Actions.Add(this.acCreateWorkspace);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "DocWorkdesk";
            // 
            // acSaveAsTempl
            // 
            this.acSaveAsWorkdeskTempl.CParent = this.components;
            this.acSaveAsWorkdeskTempl.HelpTopic = "wsp_creating_workspace_workdesk_template.htm";
            this.langRes1.SetLRSable(this.acSaveAsWorkdeskTempl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acSaveAsWorkdeskTempl.Name = "acSaveAsWorkdeskTempl";
            this.acSaveAsWorkdeskTempl.Text = "Save as template";
            this.acSaveAsWorkdeskTempl.ToolTipText = "Save as template";
            this.acSaveAsWorkdeskTempl.Execute += new System.EventHandler(this.acSaveAsTempl_Execute);
            // 
            // acSaveAsDSK
            // 
            this.acSaveAsDSK.CParent = this.components;
            this.langRes1.SetLRSable(this.acSaveAsDSK, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acSaveAsDSK.Name = "acSaveAsDSK";
            this.acSaveAsDSK.Text = "SaveAsDSK";
            this.acSaveAsDSK.ToolTipText = "SaveAsDSK";
            this.acSaveAsDSK.Execute += new System.EventHandler(this.acSaveAsDSK_Execute);
            // 
            // acCreateWorkspace
            // 
            this.acCreateWorkspace.CParent = this.components;
            this.acCreateWorkspace.Execute += new System.EventHandler(this.acCreateWorkspace_Execute);
            this.langRes1.SetLRSable(this.acCreateWorkspace, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acCreateWorkspace.Name = "acCreateWorkspace";
            this.acCreateWorkspace.Text = "# Create Wsp #";
            this.acCreateWorkspace.ToolTipText = "# Create Wsp Tooltip #";
            // 
            // DocWorkdesk
            // 
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "DocWorkdesk";
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }

}
