/*
 * Base user control for graphics property editors. ControlsToSettings and SettingsToControls are
 * virtual hooks with empty bodies that derived editors can override. AnyControlChanged can be
 * wired to child control events so that any edit raises ValueChanged. ReadOnly is stored as the
 * inverse of Enabled.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.AppCore.PropGrid.PropEditors;


namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
  public class GraphicsEditorBase : UserControl
  {
    protected virtual void ControlsToSettings() { }
    protected virtual void SettingsToControls() { }

    public bool ReadOnly
    {
      get
      {
        return !Enabled;
      }
      set
      {
        Enabled = !value;
      }
    }

    protected void AnyControlChanged(Object sender, EventArgs e)
    {
      OnValueChanged();
    }

    /// <summary>
    /// Maps an antialiasing level to a combo position in the order None, AA2, AA4, AA8, AA16,
    /// giving 0 to 4. Any other value falls back to 0, the same position as None.
    /// </summary>
    protected int AntialiasingTypeToComboIndex(AntialiasingType antialiasing)
    {
      switch (antialiasing)
      {
        case AntialiasingType.None: return 0;
        case AntialiasingType.AA2: return 1;
        case AntialiasingType.AA4: return 2;
        case AntialiasingType.AA8: return 3;
        case AntialiasingType.AA16: return 4;
        default: return 0;
      }
    }

    /// <summary>
    /// Inverse of the mapping above. An out-of-range index such as -1 (no selection) gives None, so
    /// only the five listed levels round-trip exactly.
    /// </summary>
    protected AntialiasingType ComboIndexToAntialiasingType(int index)
    {
      switch (index)
      {
        case 0: return AntialiasingType.None;
        case 1: return AntialiasingType.AA2;
        case 2: return AntialiasingType.AA4;
        case 3: return AntialiasingType.AA8;
        case 4: return AntialiasingType.AA16;
        default: return AntialiasingType.None;
      }
    }

    public event EventHandler ValueChanged;
    protected void OnValueChanged()
    {
      if (ValueChanged != null)
        ValueChanged(this, new EventArgs());
    }
  }
}
