/*
 * Holds the settings for one wire symbol: whether it is placed, and which symbol it uses, given as
 * a GUIDVerClass. These are stored under the serialized keys "create" and "wsymb". The symbol is
 * picked in the property grid with a dedicated selector editor. Init defaults placement to on and
 * the symbol to an empty GUIDVer. CloneMe copies both values onto the given item.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Controls.Interfaces;


namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
  [ApiClass(ApiName = "WireSymbolSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
  [SerializedClass("wireSymbolSettings")]
  public class WireSymbolSettings : DisplayConfigurationSettingsItem, IStyleDisplayableDefinition
  {
    /// <summary>
    /// Create the item
    /// </summary>
    [Serialized("create")]
    protected bool _place;

    /// <summary>
    /// GUID element of the symbol element
    /// </summary>
    [Serialized("wsymb")]
    protected GUIDVerClass _wireSymbolGuidVer;

    public WireSymbolSettings()
    {
    }

    [Settings(Name = "pgnWireSymbol", Description = "pgdWireSymbol", Category = "pgcStyleSet", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.WireSymbolSelector")]
    public GUIDVerClass WireSymbolGuidVer
    {
      get
      {
        return _wireSymbolGuidVer;
      }
      set
      {
        _wireSymbolGuidVer = value;
      }
    }

    [ApiProperty(ApiName = "Place", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/Place/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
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
    /// Sets only this class's two fields: the symbol reference starts from GUIDVer.Empty and
    /// placement is on.
    /// </summary>
    public override void Init()
    {
      _place = true;
      _wireSymbolGuidVer = new GUIDVerClass(GUIDVer.Empty);
    }

    /// <summary>
    /// Wraps the symbol in a new GUIDVerClass so that the clone holds its own instance instead of
    /// sharing this one. It returns the same item that was passed in, without calling the base
    /// CloneMe.
    /// </summary>
    override public DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
    {
      (item as WireSymbolSettings).Place = _place;
      (item as WireSymbolSettings).WireSymbolGuidVer = new GUIDVerClass(_wireSymbolGuidVer);

      return item as WireSymbolSettings;
    }
  }
}
