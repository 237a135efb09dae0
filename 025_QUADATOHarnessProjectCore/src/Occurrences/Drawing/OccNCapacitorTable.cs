/*
 * Table occurrence that lists a capacitor in a drawing, built on OccNBaseComponentTable. Every
 * constructor sets the type tag after the base constructor has run. PickDisplayConfiguration
 * supplies the capacitor-table settings, and the Capacitor property exposes the master special
 * component. The class attributes register one API name per document selection and hide
 * UnconnectedPins and UnconnectedWires from the API.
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
  /// <summary>
  /// Project documents see this class as OccNbCapacitorTable and drawing documents as
  /// OccCdCapacitorTable. Its serialized tag o2_captable differs from the class name.
  /// </summary>
  [ApiClass(ApiName = "OccNbCapacitorTable", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Project)]
  [ApiClass(ApiName = "OccCdCapacitorTable", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Drawing)]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "UnconnectedPins", "UnconnectedWires" })]
  [UvpClass("OccNCapacitorTable", "OCC_TYPE.nCAPACITOR_TABLE", "OCC_TYPE.nCAPACITOR_TABLE", "Studio", UVPEnvironment.ProjectTreeCollection | UVPEnvironment.ProjectTreeEntity)]
  [QUADATO.Harness.Common.Persistence.SerializedClass("o2_captable")]
  public class OccNCapacitorTable : OccNBaseComponentTable
  {
    #region Construction

    // Sets only the type tag; other state keeps the base defaults.
    public OccNCapacitorTable()
    {
      _type = OCC_TYPE.nCAPACITOR_TABLE;    
    }

    public OccNCapacitorTable(Flex2DDrawing drawing, OccNSpecialComponentBase occNCapacitor)
      : base(drawing, occNCapacitor)
    {
      _type = OCC_TYPE.nCAPACITOR_TABLE;
    }

    // Overload for an OccCCapacitor source; its body matches the special-component overload.
    public OccNCapacitorTable(Flex2DDrawing drawing, OccCCapacitor occCCapacitor)
      : base(drawing, occCCapacitor)
    {
      _type = OCC_TYPE.nCAPACITOR_TABLE;
    }
    #endregion Construction

    #region Properties
    // This reads displayConfig.CapacitorTable without a null-conditional, so a null configuration
    // raises NullReferenceException here.
    protected override QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems.TableDisplayConfigurationSettings PickDisplayConfiguration(DisplayConfiguration displayConfig)
    {
      return displayConfig.CapacitorTable;
    }
    #endregion Properties

    #region Content UVP
    /// <summary>
    /// The master capacitor.
    /// </summary>
    [UvpProperty("Capacitor", "pgnCapacitor", "pgdCapacitor", "PropGrid")]
    public IUVPCapacitor Capacitor
    {
      // Unlike the symbol class, this goes through GetMasterSpecialComponent. The as cast yields
      // null if there is no master or the master is not a capacitor.
      get
      {
        return GetMasterSpecialComponent() as IUVPCapacitor;
      }
    }
    #endregion Content UVP
  }
}
