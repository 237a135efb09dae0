/*
 * Binds the generic 3D selection command to a designer workspace. The constructor stores the
 * workspace, gives the clipboard, delete, undo, redo and highlight actions their help topics, and
 * takes the runtime environment from the workspace. Each action handler passes its work to a
 * separate command run through the invoker, built from the workspace's current select set. The
 * enable test derives delete and copy state from that same select set. Cut is switched off every
 * time that test runs, and paste availability is left to the clipboard helper's check on the
 * workspace.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities;
using QUADATO.Harness.Actuator.Commands.Lib3D;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Basic command of 3D Designer.
    /// </summary>
    public class CmdD3DBasic : Cmd3DBasic
    {
        #region * - Protected fields

        /// <summary>
        /// Designer workspace.
        /// </summary>
        protected FlexDesigner _designer;

        #endregion

        #region * - Constructors & destructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="designer">workspace instance.</param>
        /// <param name="GraphicsControl">control instance.</param>
        public CmdD3DBasic(FlexDesigner designer, IGraphicsControl GraphicsControl)
            : base(GraphicsControl)
        {
            _repeatable = false;
            _designer = designer;
            // Copy, cut and paste actions may be absent, so each is null-checked before its help
            // topic is set. Delete, undo, redo and highlight are used without a check, so they
            // must exist once the base constructor returns.
            if (this.acCopy != null)
            {
                acCopy.HelpTopic = "common_commands.htm";
            }
            if (this.acCut != null)
            {
                acCut.HelpTopic = "common_commands.htm";
            }
            if (this.acPaste != null)
            {
                acPaste.HelpTopic = "common_commands.htm";
            }

            actDelete.HelpTopic = "common_commands.htm";
            actUndo.HelpTopic = "common_commands.htm";
            actRedo.HelpTopic = "common_commands.htm";
            actHighlight.HelpTopic = "wsp_object_control_commands.htm";
            // The runtime environment comes from the designer workspace passed in, not from the
            // graphics control handed to the base constructor.
            _runEnv = designer.GetRuntimeEnvironment();
        }
        #endregion

        #region * - Protected properties
        
        /// <summary>
        /// Create operator instance.
        /// </summary>
        /// <returns>operator instance.</returns>
        protected override Op3DSelectBase CreateOperator()
        {
            // The selection operator is bound to the same workspace whose select set the delete
            // and copy handlers read.
            return new Op3DSelectOcc(_designer);
        }

        #region ICommand implementation
        #region Delete command
        /// <summary>
        /// Reaction for action delete.
        /// </summary>
        /// <param name="sender">action instance.</param>
        /// <param name="e">event arguments.</param>
        protected override void actDelete_Execute(object sender, EventArgs e)
        {
            // With nothing selected the handler does nothing, so no delete command is created or
            // executed.
            if (_designer.SelectSet.Count > 0)
            {
                // The selection is first filtered by the delete command's own static helper, so
                // the command receives the filtered set rather than the raw selection.
                _invoker.ExecuteCommand(
                    new CmdDeleteOcc(_designer, _graphicsControl,
                                      CmdDeleteOcc.FilterOccBeforeDelete(_designer, _designer.SelectSet)));
            }
        }
        #endregion

        #region CnC
        #region Cut / Copy / Paste
        /// <summary>
        /// Set up clipboard actions.
        /// </summary>
        protected override void SetUpClipboardActions()
        {
            // Only copy and paste are wired up here; cut gets no setup and is kept disabled by
            // TestDeleteCutCopy.
            SetUpCopyAction();
            SetUpPasteAction();
        }

        /// <summary>
        /// Copy action handling.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">event arguments.</param>
        protected override void acCopy_Execute(object sender, EventArgs e)
        {
            // The whole current selection goes to the copy command. Whether copying is allowed at
            // all is decided earlier by CanCopy when the action is enabled.
            _invoker.ExecuteCommand(new CmdD3DComplexEntityCopy(_designer, _designer.SelectSet));
        }

        /// <summary>
        /// Paste action handling.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">event arguments.</param>
        protected override void acPaste_Execute(object sender, EventArgs e)
        {
            // Paste needs only the workspace; what gets pasted is left to the paste command.
            _invoker.ExecuteCommand(new CmdD3DComplexEntityPaste(_designer));
        }

        /// <summary>
        /// Enable / disable paste action based on workspace contents.
        /// </summary>
        /// <returns>TRUE op can paste from clipbord.</returns>
        protected override bool CompareDataCompatibility()
        {
            // Paste is enabled only when the clipboard helper reports that its contents fit this
            // workspace.
            return CmdD3DComplexEntityClipboard.CanPaste(_designer);
        }

        /// <summary>
        /// The incoming en flag is kept only when the select set is null; otherwise it becomes
        /// whether anything is selected. Example: two selected occurrences, one with the Delete
        /// action flag set, give en true and canRemove false, so delete is off while copy follows
        /// CanCopy.
        /// </summary>
        protected override void TestDeleteCutCopy(bool en)
        {
            bool canRemove = true;
            if (_designer.SelectSet != null)
            {
                en = _designer.SelectSet.Count > 0;
                // All() returns true for an empty set, but en is then false, so the &= below still
                // turns delete off.
                canRemove = _designer.SelectSet.All(bo => !bo.DisabledActions.TestFlag(OccurrenceActionType.Delete) && bo.CanDelete);
            }
            bool canCopy = CmdD3DComplexEntityClipboard.CanCopy(_designer.SelectSet);
            // Both delete and copy are gated by en, so neither can be enabled without a selection.
            canRemove &= en;
            canCopy &= en;
            // Enabled is assigned only when it actually changes, avoiding redundant setter calls
            // on repeated tests.
            if (this.actDelete.Enabled != canRemove) { this.actDelete.Enabled = canRemove; }
            if ((this.acCopy != null) && (this.acCopy.Enabled != canCopy)) { this.acCopy.Enabled = canCopy; }
            // Cut is forced off regardless of the selection.
            en = false;
            if (this.acCut != null && this.acCut.Enabled != en) { this.acCut.Enabled = en; }
        }
        #endregion
        #endregion
        #endregion        
        #endregion
    }
}
