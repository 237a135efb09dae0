/*
 * Adds a Save action to the base document. It registers acSave in the inherited action list and
 * exposes it as the only document action. When the action executes, it checks HPD read/write
 * access, runs SaveDocument with backup, and shows any collected errors. It also marks the
 * document name with "*" while modified and raises DocumentNameChanged on every modified change.
 */
#region NameSpace(s)
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Primitives.ActionControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
#endregion

#region Program - Namespace(s)
namespace QUADATO.Harness.AppCore.Documents
{
    public class BaseFileDoc : BaseDoc
    {
        private IContainer components;

        protected Common.Actions.Action acSave;

        /// <summary>
        /// The base InitializeComponent has already run, so the inherited _alp_Main and langRes1
        /// exist when this one adds to them.
        /// </summary>
        public BaseFileDoc()
        {
            InitializeComponent();
        }

        public BaseFileDoc(BaseUIProvider uiProv, bool isnewDoc)
            : base(uiProv, isnewDoc)
        {
            InitializeComponent();
        }

        #region Public Functions - Create expose Actions

        protected override List<Core.Common.ActionControlBase> CreateExposedActionList()
        {
            return new List<Core.Common.ActionControlBase>
                       {
                           new ActionControlButton(acSave, "entityDoc","pSave")

                       };
        }

        #endregion

        #region Modify

        /// <summary>
        /// Each modified change also re-raises the name change, since the displayed name depends on
        /// the flag.
        /// </summary>
        protected override void AfterModifyChanged()
        {
            base.AfterModifyChanged();
            OnDocumentNameChange();
        }
        #endregion

        /// <summary>
        /// For example, _docName "Doc" gives "Doc*" while modified and "Doc" otherwise.
        /// </summary>
        protected override string GetDocumentName()
        {
            return _docName + (Modified ? "*" : "");
        }

        /// <summary>
        /// Stops with an error box when HPD cannot be read and written; otherwise the wait cursor
        /// brackets the save and the debug task group.
        /// </summary>
        protected void acSave_Execute(object sender, EventArgs e)
        {
            if (!IOUtils.HpdCanReadWrite(out string message))
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, message);
                return;
            }
            SetCursor(true);
            Common.Log.StartDebugTaskGroup("BaseFileDoc.acSave_Execute : Save started...");
            StringBuilder err = new StringBuilder();
            StringBuilder warns = new StringBuilder();
            if (!SaveDocument(true, err, warns))
                ShowErrorMessage(err);

            Common.Log.EndDebugTaskGroup();
            SetCursor(false);
        }

        /// <summary>
        /// An empty error buffer shows nothing, so a failed save that logged no errors is silent.
        /// </summary>
        private void ShowErrorMessage(StringBuilder err)
        {
            if (err.Length == 0)
                return;

            string message = string.Empty;
            if (err.Length > 0)
                message = string.Concat(Common.Singleton<LRS>.Instance["Studio", "DocumentCannotBeSaved", "DocumentCannotBeSaved"], "\n\n", err);

            FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, message);
        }

        protected void SetCursor(bool waitCursor)
        {
            Form frm = this.FindForm();
            if (frm == null)
                return;

            frm.Cursor = waitCursor ? Cursors.WaitCursor : Cursors.Default;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds acSave to the inherited action list, maps it to the global save action and wires
        /// its Execute handler. It also switches langRes1 to the BaseFileDoc resource class.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _alp_Main.Parent = this;

            acSave = new Common.Actions.Action(components);

            ((System.ComponentModel.ISupportInitialize)(_alp_Main)).BeginInit();
            ((ISupportInitialize)(langRes1)).BeginInit();
            SuspendLayout();
            _alp_Main.Actions.Add(acSave);
            _alp_Main.Enabled = true;
            _alp_Main.InstanceName = "alp_Basefiledoc";

            langRes1.ControlClass = "BaseFileDoc";

            acSave.CParent = components;
            acSave.GlobalShortCut = true;
            acSave.HelpTopic = "common_commands.htm";
            langRes1.SetLRSable(acSave, Common.LrsSystem.LRSOption.Translate);
            acSave.MappedAction = "Save_Glob";
            acSave.Name = "acSave";
            acSave.Text = "Save";
            acSave.ToolTipText = "Save";
            acSave.Execute += acSave_Execute;

            langRes1.SetLRSable(this, Common.LrsSystem.LRSOption.Translate);
            Name = "BaseFileDoc";

            ((System.ComponentModel.ISupportInitialize)(_alp_Main)).EndInit();
            ((ISupportInitialize)(langRes1)).EndInit();
            ResumeLayout(false);

        }
    }
}
#endregion
