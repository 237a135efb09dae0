/*
 * Table occurrence that lists a fuse in a drawing, derived from OccNBaseComponentTable. Each
 * constructor sets the type to nFUSE_TABLE once the base has been initialised.
 * PickDisplayConfiguration returns the fuse-table settings, and a grid property exposes the master
 * special component. The attributes give the class separate API names for project and drawing
 * documents and hide the UnconnectedPins and UnconnectedWires properties.
 */
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

//ReSharper disable ArrangeThisQualifier
namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
  [ApiClass(ApiName = "OccNbFuseTable", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Project)]
  [ApiClass(ApiName = "OccCdFuseTable", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Drawing)]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "UnconnectedPins", "UnconnectedWires" })]
  [UvpClass("OccNFuseTable", "OCC_TYPE.nFUSE_TABLE", "OCC_TYPE.nFUSE_TABLE", "Studio", UVPEnvironment.ProjectTreeCollection | UVPEnvironment.ProjectTreeEntity)]
  [QUADATO.Harness.Common.Persistence.SerializedClass("o2_fusetable")]
  public class OccNFuseTable : OccNBaseComponentTable
  {
    #region Construction

    // Sets only the type tag.
    public OccNFuseTable()
    {
      _type = OCC_TYPE.nFUSE_TABLE;    
    }

    public OccNFuseTable(Flex2DDrawing drawing, OccNSpecialComponentBase occNFuse)
      : base(drawing, occNFuse)
    {
      _type = OCC_TYPE.nFUSE_TABLE;
    }

    // Overload for an OccCFuse source; its body is identical to the special-component overload.
    public OccNFuseTable(Flex2DDrawing drawing, OccCFuse occCFuse)
      : base(drawing, occCFuse)
    {
      _type = OCC_TYPE.nFUSE_TABLE;
    }
    #endregion Construction

    #region Properties
    // Dereferences displayConfig directly, so passing null throws rather than returning null.
    protected override QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems.TableDisplayConfigurationSettings PickDisplayConfiguration(DisplayConfiguration displayConfig)
    {
      return displayConfig.FuseTable;
    }
    #endregion Properties

    #region Content UVP
    /// <summary>
    /// The master fuse.
    /// </summary>
    [UvpProperty("Fuse", "pgnFuse", "pgdFuse", "PropGrid")]
    public IUVPFuse Resistor
    {
      // UvpProperty registers this as Fuse, while the C# member name is Resistor. The as cast
      // returns null unless the master special component implements IUVPFuse.
      get
      {
        return GetMasterSpecialComponent() as IUVPFuse;
      }
    }
    #endregion Content UVP
  }
}
