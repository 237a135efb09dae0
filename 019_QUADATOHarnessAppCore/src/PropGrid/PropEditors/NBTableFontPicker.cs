/*
 * Property-bar editor for a TextStyle. SetValue fills the font, size, bold, italic, color and
 * location controls from a style, and GetValue builds a new TextStyle from their current contents.
 * Every control change handler goes through OnValueChanged, which raises ValueChanged unless
 * _killEvents is set. Because of that flag, loading a value into the controls is not reported as a
 * user edit.
 */
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Editors;
using QUADATO.Harness.Primitives.Editors.ColorPicker;
using QUADATO.Harness.Primitives.Editors.TextAlignment;
using System;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
  public partial class NBTableFontPicker : UserControl, IPropertyBarControl
  {
    /// <summary>
    /// True only while SetValue copies a style into the controls. It suppresses ValueChanged for
    /// the change events that those assignments trigger.
    /// </summary>
    bool _killEvents;
    public event EventHandler ValueChanged;
    /// <summary>
    /// Holds the last style passed to SetValue and is cleared by the object-array overload.
    /// GetValue does not read it.
    /// </summary>
    TextStyle _textStyle = null;

    public NBTableFontPicker()
    {
      InitializeComponent();
      //Add translation texts to the control
      lblAlignment.Text = Singleton<LRS>.Instance["Controls", "AlignmentX", "Alignment:"];
      lblFont.Text = Singleton<LRS>.Instance["Controls", "FontX", "Font:"];
      lblColor.Text = Singleton<LRS>.Instance["Controls", "ColorX", "Color:"];
      lblSize.Text = Singleton<LRS>.Instance["Controls", "SizeX", "Size:"];
      lblBold.Text = Singleton<LRS>.Instance["Controls", "BoldX", "Bold:"];
      lblItalic.Text = Singleton<LRS>.Instance["Controls", "ItalicX", "Italic:"];
    }

    #region Interface methods
    /// <summary>
    /// textStyle must not be null, because its TextFont is dereferenced. The flag is reset only
    /// after all six controls are assigned.
    /// </summary>
    public void SetValue(TextStyle textStyle)
    {
      _killEvents = true;
      _textStyle = textStyle;

      cmbFont.FontFamilyName = textStyle.TextFont.FamilyName;
      sudSize.FontSize = textStyle.TextFont.Size;
      chkBold.CheckState = ToCheckState(textStyle.TextFont.Bold);
      chkItalic.CheckState = ToCheckState(textStyle.TextFont.Italic);
      cmbColor.Color = textStyle.Color;
      cmbLocation.FLocation = new FlexLocation(textStyle.HLocation, textStyle.VLocation);
      _killEvents = false;
    }

    public TextStyle GetValue()
    {

      // Reads the horizontal and vertical parts from the combo separately instead of reading back
      // FLocation.
      var location = new FlexLocation(this.cmbLocation.HorizontalLocation, this.cmbLocation.VerticalLocation);

      var font = new FlexFont(this.cmbFont.FontFamilyName,
                              this.sudSize.FontSize,
                              this.chkBold.Checked,
                              this.chkItalic.Checked, false);

      var fontColor = this.cmbColor.Color;

      // Spacing is always FlexSpacing.Default, so spacing from the style passed to SetValue is not
      // carried back.
      return new TextStyle(location, font, fontColor, FlexSpacing.Default);
    }
    #endregion

    /// <summary>
    /// Ignores its argument and returns the editor's current contents as a new TextStyle.
    /// </summary>
    public object PrepareValueForSetToObj(object valueinObj)
    {
      return GetValue();
    }

    /// <summary>
    /// Only the first value is shown. For example, with three selected objects the first one's
    /// style fills the controls. If vals is null or empty, or its first item is not a TextStyle,
    /// the controls keep their previous contents while _textStyle is cleared.
    /// </summary>
    public void SetValue(object[] vals, object[] senders)
    {
      _textStyle = null;
      if ((vals != null) && vals.Any())
      {
        if (vals.First() is TextStyle textStyle)
          SetValue(textStyle);
      }
    }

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

    private void OnValueChanged()
    {
      if (_killEvents) return;
      if (ValueChanged != null)
        ValueChanged(this, new EventArgs());
    }

    #region Events
    private void cmbLocation_SelectedIndexChanged(object sender, EventArgs e)
    {
      OnValueChanged();
    }
    private void sudSize_ValueChanged(object sender, EventArgs e)
    {
      OnValueChanged();
    }
    private void cmbColor_SelectedColorChanged(object sender, EventArgs e)
    {
      OnValueChanged();
    }
    private void chkBold_CheckedChanged(object sender, EventArgs e)
    {
      OnValueChanged();
    }

    private void cmbFont_SelectedFontChanged(object sender, EventArgs e)
    {
      OnValueChanged();
    }

    private void chkItalic_CheckedChanged(object sender, EventArgs e)
    {
      OnValueChanged();
    }
    #endregion

    #region helper methods

    /// <summary>
    /// Only Checked or Unchecked are produced, never Indeterminate.
    /// </summary>
    private CheckState ToCheckState(bool isChecked)
    {
      return isChecked ? CheckState.Checked : CheckState.Unchecked;
    }
    #endregion
  }
}
