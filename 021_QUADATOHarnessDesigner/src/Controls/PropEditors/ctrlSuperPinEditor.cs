using System;
using System.ComponentModel;
using System.Windows.Forms;

using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.AppCore.PropGrid.PropEditors;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Controls.PropEditors
  {
    /// <summary>
    /// Custom editor to modify SuperPin overriding values
    /// </summary>
    public class ctrlSuperPinEditor : ButtonEditorCMD
    {
      #region Constructor
      public ctrlSuperPinEditor()
      {

      }
      #endregion

      #region Protected Fields
      /// <summary>
      /// Superpin in context
      /// </summary>
      protected BaseOccurrence _superPin;
      #endregion

      #region Protected Methods
      /// <summary>
      /// Disposing of resources
      /// </summary>
      /// <param name="disposing">Disposing flag</param>
      protected override void Dispose(bool disposing)
      {
        // Dropping the reference lets the occurrence be released even if the grid keeps this
        // editor around.
        _superPin = null;

        base.Dispose(disposing);
      }
      /// <summary>
      /// Button clicked event, opens superpin edit dialog
      /// </summary>
      /// <param name="sender">Button</param>
      /// <param name="e">arguments</param>
      protected override void button_Click(object sender, EventArgs e)
      {
        // A new dialog is built on every click, so no state carries over between edits.
        var superPinDialog = new Forms.frmEditSuperPin();

        // Load object to show
        superPinDialog.LoadData(_superPin);
        superPinDialog.ShowDialog();

        // The command is taken only on OK; on cancel the previous command is kept and no change is
        // reported.
        if (superPinDialog.DialogResult == DialogResult.OK)
          {
          // Take and store the changes
          cmd = superPinDialog.Cmd;
          // The command is read before disposing so the dialog's result is captured while the form
          // is still alive.
          superPinDialog.Dispose();

          // Make sure this editor reports to poperty grid that the commmand is ready
          base.RaiseValueChanged();
          }
        else
          superPinDialog.Dispose();
      }
      /// <summary>
      /// Returns current button text, depends on what is being edited
      /// </summary>
      protected override string GetButtonText()
      {
        // Order matters if these types share a base: the first matching check decides the text,
        // and anything unmatched falls back to the generic superpin label.
        if (_superPin is OccFlatSuperPin)
          return Singleton<LRS>.Instance["Designer", "Edit_FC_Pin", "Edit_FC_Pin"];
        else if (_superPin is OccConnectionPin)
          return Singleton<LRS>.Instance["Designer", "Edit_Connection_Pin", "Edit_Connection_Pin"];
        else if (_superPin is OccSpecialComponentBase)
          return Singleton<LRS>.Instance["Designer", "Edit_Splice", "Edit_Splice"];
        else
          return Singleton<LRS>.Instance["Designer", "Edit_SuperPin", "Edit_SuperPin"];
      }
      /// <summary>
      /// Initialize value
      /// </summary>
      /// <param name="val">value to initialize with</param>
      protected override void InitValue(object[] val)
      {
        // Only a single selected object is edited; a multi-selection or an object that is not a
        // BaseOccurrence leaves the editor with no superpin.
        _superPin = val.Length == 1 ? val[0] as BaseOccurrence : null;
      }
      #endregion
    }
  }
