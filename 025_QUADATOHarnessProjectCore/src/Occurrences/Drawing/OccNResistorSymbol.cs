/*
 * Drawing symbol occurrence that stands for a resistor; unlike the other symbol classes here, it
 * also carries the .NET [Serializable] attribute. Constructors forward the drawing and source
 * component to OccNBaseComponentSymbol, then set the type to nRESISTOR_SYMBOL.
 * ExtractDisplayConfigItem supplies the resistor-symbol settings to the base class. The Resistor
 * property exposes the master occurrence.
 */
using System;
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
  /// An Occurrence which is the symbol representing the designer object Resistor in drawing.
  /// </summary>
  [Serializable]
  [ApiClass(ApiName = "OccNbResistorSymbol", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Project)]
  [ApiClass(ApiName = "OccCdResistorSymbol", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Drawing)]
  [UvpClass("OccNResistorSymbol", "OCC_TYPE.nRESISTOR_SYMBOL", "OCC_TYPE.nRESISTOR_SYMBOL", "Studio", UVPEnvironment.ProjectTreeCollection | UVPEnvironment.ProjectTreeEntity)]
  [QUADATO.Harness.Common.Persistence.SerializedClass("occresistorsymbol")]
  public class OccNResistorSymbol : OccNBaseComponentSymbol
  {
    #region Construction
    /// <summary>
    /// Sets only the type tag; everything else keeps base defaults.
    /// </summary>
    public OccNResistorSymbol()
    {
      Initialize();
    }

    public OccNResistorSymbol(Flex2DDrawing drawing, OccNSpecialComponentBase occNResistor)
      : base(drawing, occNResistor)
    {
      Initialize();
    }

    /// <summary>
    /// Accepts any OccCSpecialComponentBase source; its kind is not verified here.
    /// </summary>
    public OccNResistorSymbol(Flex2DDrawing drawing, OccCSpecialComponentBase occCSplicePt)
      : base(drawing, occCSplicePt)
    {
      Initialize();
    }

    /// <summary>
    /// Runs after the base constructor in every path, so the final type is always nRESISTOR_SYMBOL.
    /// </summary>
    private void Initialize()
    {
      _type = OCC_TYPE.nRESISTOR_SYMBOL;
    }
    #endregion Construction

    #region Protected Methods
    /// <summary>
    /// Returns null, not an exception, when displayConfiguration is null.
    /// </summary>
    protected override QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems.BaseComponentSymbolSettings ExtractDisplayConfigItem(DisplayConfiguration displayConfiguration)
    {
      return displayConfiguration?.ResistorSymbol;
    }

    #endregion Protected Methods

    #region Content UVP
    /// <summary>
    /// The master resistor.
    /// </summary>
    [UvpProperty("Resistor", "pgnResistor", "pgdResistor", "PropGrid")]
    public IUVPResistor Resistor
    {
      // Null when there is no master occurrence or it does not implement IUVPResistor.
      get
      {
        return GetMasterOccurrence() as IUVPResistor;
      }
    }
    #endregion Content UVP
  }
}
