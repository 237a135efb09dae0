/*
 * Drawing symbol occurrence that stands for a capacitor. Each of the three constructors passes the
 * drawing and the source component (a special-component occurrence, or an OccCCapacitor) to
 * OccNBaseComponentSymbol, then stamps the occurrence type. The base class gets this symbol's own
 * settings from a display configuration through ExtractDisplayConfigItem. The Capacitor property
 * gives the property grid access to the master occurrence.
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
  /// An Occurrence which is the symbol representing the designer object Capacitor in drawing.
  /// </summary>
  [ApiClass(ApiName = "OccNbCapacitorSymbol", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Project)]
  [ApiClass(ApiName = "OccCdCapacitorSymbol", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Drawing)]
  [UvpClass("OccNCapacitorSymbol", "OCC_TYPE.nCAPACITOR_SYMBOL", "OCC_TYPE.nCAPACITOR_SYMBOL", "Studio", UVPEnvironment.ProjectTreeCollection | UVPEnvironment.ProjectTreeEntity)]
  [QUADATO.Harness.Common.Persistence.SerializedClass("occncapacitorsymbol")]
  public class OccNCapacitorSymbol : OccNBaseComponentSymbol
  {
    #region Construction
    /// <summary>
    /// Sets only the type tag; all other state keeps the base-class defaults.
    /// </summary>
    public OccNCapacitorSymbol()
    {
      Initialize();
    }

    public OccNCapacitorSymbol(Flex2DDrawing drawing, OccNSpecialComponentBase occNCapacitor)
      : base(drawing, occNCapacitor)
    {
      Initialize();
    }

    public OccNCapacitorSymbol(Flex2DDrawing drawing, OccCCapacitor occCSplicePt)
      : base(drawing, occCSplicePt)
    {
      Initialize();
    }

    /// <summary>
    /// All three constructors call this, so _type is always nCAPACITOR_SYMBOL. It runs after the
    /// base constructor, so it replaces any type the base assigned.
    /// </summary>
    private void Initialize()
    {
      _type = OCC_TYPE.nCAPACITOR_SYMBOL;
    }
    #endregion Construction

    #region Protected Methods
    /// <summary>
    /// Picks the CapacitorSymbol settings. The null-conditional returns null for a missing
    /// configuration instead of throwing.
    /// </summary>
    protected override QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems.BaseComponentSymbolSettings ExtractDisplayConfigItem(DisplayConfiguration displayConfiguration)
    {
      return displayConfiguration?.CapacitorSymbol;
    }

    #endregion Protected Methods

    #region Content UVP
    /// <summary>
    /// The master capacitor.
    /// </summary>
    [UvpProperty("Capacitor", "pgnCapacitor", "pgdCapacitor", "PropGrid")]
    public IUVPCapacitor Capacitor
    {
      // The as cast gives null when there is no master occurrence or the master does not implement
      // IUVPCapacitor, so callers must handle null.
      get
      {
        return GetMasterOccurrence() as IUVPCapacitor;
      }
    }
    #endregion Content UVP
  }
}
