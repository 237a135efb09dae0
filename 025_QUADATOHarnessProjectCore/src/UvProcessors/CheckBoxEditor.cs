using QUADATO.Harness.Primitives.StdControls;
using System;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
  /// <summary>
  /// Provides a editor that shows a check box control.
  /// </summary>
  public class CheckBoxEditor : Editor
  {
    /// <summary>
    /// Adds a <see cref="CheckBoxStd"/> to the editor panel.
    /// </summary>
    /// <remarks>
    /// Create a standard check box control and sets it properties.
    /// </remarks>
    public CheckBoxEditor()
      : base()
    {
      // The check box is placed in the right-hand panel, which the base editor reserves for the
      // input part.
      _checkBox = new CheckBoxStd();

      _splitContainer.Panel2.Controls.Add(_checkBox);

      _checkBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      _checkBox.IsControlInvalid = false;
      _checkBox.Name = "caseSensitive";
      _checkBox.CheckValue = false;
      _checkBox.TextColor = System.Drawing.Color.Black;
      _checkBox.Location = new System.Drawing.Point(0, 0);
      _checkBox.Margin = new System.Windows.Forms.Padding(0);
      _checkBox.Text = "";

      _checkBox.Size = new System.Drawing.Size(385, 20);
      // The width follows Panel2's current client width, so the box spans the whole input part.
      // The height stays at 20, matching the editor row.
      _checkBox.Size = new System.Drawing.Size(_splitContainer.Panel2.ClientRectangle.Width, 20);
      // Forwarding CheckedChanged to the base handler raises EditorChangeValue whenever the check
      // state changes.
      _checkBox.CheckedChanged += new System.EventHandler(_editor_ValueChanged);
    }

    /// <summary>
    /// Adds a <see cref="CheckBoxStd"/> to the editor panel.
    /// </summary>
    /// <remarks>
    /// Create a standard check box control and sets it properties.
    /// </remarks>
    /// <param name="owner">Specifies the <see cref="EditorsGroup"/> the editor belongs to.</param>
    public CheckBoxEditor(EditorsGroup owner)
      : this()
    {
      // The Owner setter throws ArgumentNullException for null, so a null group fails here after
      // the check box has been built.
      Owner = owner;
    }

    /// <summary>
    /// Gets or sets whether the check box is checked or not.
    /// </summary>
    public bool Checked
    {
      get { return _checkBox.Checked; }
      set { _checkBox.Checked = value; }
    }

    private CheckBoxStd _checkBox;
  }
}
