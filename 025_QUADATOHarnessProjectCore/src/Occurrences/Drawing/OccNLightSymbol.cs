/*
 * Drawing symbol occurrence that stands for a light. Three constructors pass the drawing and
 * source component to OccNBaseComponentSymbol, then set the type to nLIGHT_SYMBOL.
 * ExtractDisplayConfigItem selects the light-symbol entry from a display configuration for the
 * base class. The Light property surfaces the master occurrence in the property grid.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

//ReSharper disable ArrangeThisQualifier
namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
  /// <summary>
  /// An Occurrence which is the symbol representing the designer object Light in drawing.
  /// </summary>
  [ApiClass(ApiName = "OccNbLightSymbol", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Project)]
  [ApiClass(ApiName = "OccCdLightSymbol", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Drawing)]
  [UvpClass("OccNLightSymbol", "OCC_TYPE.nLIGHT_SYMBOL", "OCC_TYPE.nLIGHT_SYMBOL", "Studio", UVPEnvironment.ProjectTreeCollection | UVPEnvironment.ProjectTreeEntity)]
  [QUADATO.Harness.Common.Persistence.SerializedClass("occnlightsymbol")]
  public class OccNLightSymbol : OccNBaseComponentSymbol
  {
    #region Construction
    /// <summary>
    /// Leaves all base state at defaults apart from the type tag.
    /// </summary>
    public OccNLightSymbol()
    {
      Initialize();
    }

    public OccNLightSymbol(Flex2DDrawing drawing, OccNSpecialComponentBase occNLight)
      : base(drawing, occNLight)
    {
      Initialize();
    }

    /// <summary>
    /// Takes any OccCSpecialComponentBase; nothing here checks that it is a light.
    /// </summary>
    public OccNLightSymbol(Flex2DDrawing drawing, OccCSpecialComponentBase occCFuse)
      : base(drawing, occCFuse)
    {
      Initialize();
    }

    /// <summary>
    /// Executed after the base constructor, so this assignment decides the final type for every
    /// constructor.
    /// </summary>
    private void Initialize()
    {
      _type = OCC_TYPE.nLIGHT_SYMBOL;
    }
    #endregion Construction

    #region Protected Methods
    /// <summary>
    /// Null-conditional access makes a null configuration yield null rather than an exception.
    /// </summary>
    protected override QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems.BaseComponentSymbolSettings ExtractDisplayConfigItem(DisplayConfiguration displayConfiguration)
    {
      return displayConfiguration?.LightSymbol;
    }

    #endregion Protected Methods

    #region Content UVP
    /// <summary>
    /// The master light.
    /// </summary>
    [UvpProperty("Light", "pgnLight", "pgdLight", "PropGrid")]
    public IUVPLight Light
    {
      // Returns null when the master occurrence is absent or is not an IUVPLight.
      get
      {
        return GetMasterOccurrence() as IUVPLight;
      }
    }
    #endregion Content UVP
  }
}
