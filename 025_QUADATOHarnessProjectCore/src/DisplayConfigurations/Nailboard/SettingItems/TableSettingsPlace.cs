/*
 * Adds a placement flag to table display settings, stored under the serialized key "create" and
 * exposed to the API and property grid as Place. Init first lets the base class set its defaults
 * and then turns placement on. Clone builds a new instance through the constructor that takes the
 * current _uvcName, then hands it to CloneMe, which copies Place and passes the item on to the
 * base CloneMe for the inherited fields.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System;
using QUADATO.Harness.ProjectCore.Controls.Interfaces;


namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
  /// <summary>
  /// Table settings for symbol table creation
  /// </summary>
  [ApiClass(ApiName = "TablePlaceSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
  [ApiClass(ApiName = "ConnectableObjectTableSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
  [SerializedClass("tableSymbolPlaceSettings")]
  public class TableSettingsPlace : TableDisplayConfigurationSettings, IStylePlaceableDefinition
  {
    /// <summary>
    /// Create the item
    /// </summary>
    [Serialized("create")]
    protected bool _place;

    public TableSettingsPlace()
    {
    }

    public TableSettingsPlace(System.Type type, TableColumns tableColumns)
      : base(type, tableColumns)
    {
    }

    public TableSettingsPlace(string uvcName)
      : base(uvcName)
    {
    }

    [ApiProperty(ApiName = "Place", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/Place/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API, ApiClassNames = new string[] { "TablePlaceSetting" })]
    [Editable(Name = "pgnPlace", Description = "pgdPlace", Category = "pgcStyleSet")]
    public bool Place
    {
      get
      {
        return _place;
      }
      set
      {
        _place = value;
      }
    }

    /// <summary>
    /// base.Init runs before _place is set, so a fresh setting always ends up with Place true.
    /// </summary>
    public override void Init()
    {
      base.Init();

      _place = true;
    }

    /// <summary>
    /// The copy is built from the same _uvcName, so it refers to the same name as this one before
    /// CloneMe fills in its fields.
    /// </summary>
    public override object Clone()
    {
      return CloneMe(new TableSettingsPlace(_uvcName));
    }

    /// <summary>
    /// Expects item to be a TableSettingsPlace, because it sets Place on the cast result before
    /// base.CloneMe copies the inherited settings and returns the item.
    /// </summary>
    public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
    {
      TableSettingsPlace newItem = item as TableSettingsPlace;
      newItem.Place = _place;

      return base.CloneMe(newItem);
    }
  }
}
