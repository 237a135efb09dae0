/*
 * Drawing symbol occurrence that stands for a fuse. Its constructors hand the drawing and the
 * source component to OccNBaseComponentSymbol, then fix the occurrence type.
 * ExtractDisplayConfigItem lets the base class find the fuse-symbol settings in a display
 * configuration. The Fuse property exposes the master occurrence to the property grid.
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
  /// An Occurrence which is the symbol representing the designer object Fuse in drawing.
  /// </summary>
  [ApiClass(ApiName = "OccNbFuseSymbol", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Project)]
  [ApiClass(ApiName = "OccCdFuseSymbol", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Drawing)]
  [UvpClass("OccNFuseSymbol", "OCC_TYPE.nFUSE_SYMBOL", "OCC_TYPE.nFUSE_SYMBOL", "Studio", UVPEnvironment.ProjectTreeCollection | UVPEnvironment.ProjectTreeEntity)]
  [QUADATO.Harness.Common.Persistence.SerializedClass("occnfusesymbol")]
  public class OccNFuseSymbol : OccNBaseComponentSymbol
  {
    #region Construction
    /// <summary>
    /// Only the type tag is set; base state stays at its defaults.
    /// </summary>
    public OccNFuseSymbol()
    {
      Initialize();
    }

    public OccNFuseSymbol(Flex2DDrawing drawing, OccNSpecialComponentBase occNFuse)
      : base(drawing, occNFuse)
    {
      Initialize();
    }

    /// <summary>
    /// Accepts any OccCSpecialComponentBase, not only a fuse-specific class, so the source type is
    /// not checked here.
    /// </summary>
    public OccNFuseSymbol(Flex2DDrawing drawing, OccCSpecialComponentBase occCFuse)
      : base(drawing, occCFuse)
    {
      Initialize();
    }

    /// <summary>
    /// Runs after whichever base constructor ran, so _type ends as nFUSE_SYMBOL in every
    /// construction path.
    /// </summary>
    private void Initialize()
    {
      _type = OCC_TYPE.nFUSE_SYMBOL;
    }
    #endregion Construction

    #region Protected Methods
    /// <summary>
    /// Returns the FuseSymbol settings, or null when displayConfiguration is null.
    /// </summary>
    protected override QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems.BaseComponentSymbolSettings ExtractDisplayConfigItem(DisplayConfiguration displayConfiguration)
    {
      return displayConfiguration?.FuseSymbol;
    }

    #endregion Protected Methods

    #region Content UVP
    /// <summary>
    /// The master fuse.
    /// </summary>
    [UvpProperty("Fuse", "pgnFuse", "pgdFuse", "PropGrid")]
    public IUVPFuse Fuse
    {
      // Null when there is no master occurrence or it does not implement IUVPFuse.
      get
      {
        return GetMasterOccurrence() as IUVPFuse;
      }
    }
    #endregion Content UVP
  }
}
