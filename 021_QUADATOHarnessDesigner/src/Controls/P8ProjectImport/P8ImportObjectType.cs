/*
 * Describes one object type offered for a P8 project import as a report row; the Order values
 * place the checkbox, icon and name columns in that sequence.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.PlatformCore.Enums;
using System.Drawing;

namespace QUADATO.Harness.Designer.Controls.P8ProjectImport
{
  public class P8ImportObjectType : NotifyPropertyBase
  {
    #region Fields

    private string _name;
    private Bitmap _icon;
    /// <summary>
    /// Every type starts checked.
    /// </summary>
    private bool _isChecked = true;
    #endregion

    public P8ImportObjectType()
    {

    }

    #region Properties

    [Reportable("Rapid", "Designer", 40, AllowEditing = false, AllowResize = false, Order = 1)]
    public bool IsChecked
    {
      get => _isChecked;
      // Only IsChecked raises a property-change notification; the Icon and Name setters just store
      // the value.
      set
      {
        _isChecked = value;
        OnPropertiesChanged(nameof(IsChecked));
      }
    }

    [Reportable(Width = 20, AllowResize = false, Order = 2)]
    public Bitmap Icon
    {
      get => _icon;
      set => _icon = value;
    }

    [Reportable(Width = 20, AllowResize = false, Order = 3)]
    public string Name
    {
      get => _name;
      set => _name = value;
    }

    public ProductGroups ProductGroup { get; set; }

    #endregion
  }
}
