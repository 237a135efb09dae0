/*
 * Table occurrence that lists a light in a drawing, based on OccNBaseComponentTable. The
 * constructors let the base consume the drawing and source component, then set the type to
 * nLIGHT_TABLE. PickDisplayConfiguration hands the base the light-table settings. The Light
 * property exposes the master special component. The attributes register project and drawing API
 * names and exclude UnconnectedPins and UnconnectedWires from the API.
 */
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props.Collections;

//ReSharper disable ArrangeThisQualifier
namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
  [ApiClass(ApiName = "OccNbLightTable", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Project)]
  [ApiClass(ApiName = "OccCdLightTable", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Drawing)]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "UnconnectedPins", "UnconnectedWires" })]
  [UvpClass("OccNLightTable", "OCC_TYPE.nLIGHT_TABLE", "OCC_TYPE.nLIGHT_TABLE", "Studio", UVPEnvironment.ProjectTreeCollection | UVPEnvironment.ProjectTreeEntity)]
  [QUADATO.Harness.Common.Persistence.SerializedClass("o2_lighttable")]
  public class OccNLightTable : OccNBaseComponentTable
  {
    #region Construction

    // Sets only the type tag.
    public OccNLightTable()
    {
      _type = OCC_TYPE.nLIGHT_TABLE;    
    }

    public OccNLightTable(Flex2DDrawing drawing, OccNSpecialComponentBase occNLight)
      : base(drawing, occNLight)
    {
      _type = OCC_TYPE.nLIGHT_TABLE;
    }
    // Overload for an OccCLight source; the body matches the other constructors.
    public OccNLightTable(Flex2DDrawing drawing, OccCLight occCSplice)
      : base(drawing, occCSplice)
    {
      _type = OCC_TYPE.nLIGHT_TABLE;
    }
    #endregion Construction

    #region Properties
    // No null-conditional here, so a null displayConfig throws NullReferenceException.
    protected override QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems.TableDisplayConfigurationSettings PickDisplayConfiguration(DisplayConfiguration displayConfig)
    {
      return displayConfig.LightTable;
    }
    #endregion Properties

    #region Content UVP
    /// <summary>
    /// The master light.
    /// </summary>
    [UvpProperty("Light", "pgnLight", "pgdLight", "PropGrid")]
    public IUVPLight Light
    {
      // Reads the master through GetMasterSpecialComponent. The result is null if it is missing or
      // not an IUVPLight.
      get
      {
        return GetMasterSpecialComponent() as IUVPLight;
      }
    }
    #endregion Content UVP
  }
}
