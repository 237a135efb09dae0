/*
 * Table occurrence that lists a resistor in a drawing, derived from OccNBaseComponentTable. After
 * the base constructor consumes the drawing and source component, each constructor sets the type
 * to nRESISTOR_TABLE. PickDisplayConfiguration returns the resistor-table settings, and the
 * Resistor property exposes the master special component. The attributes publish separate project
 * and drawing API names and hide the UnconnectedPins and UnconnectedWires properties.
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
  [ApiClass(ApiName = "OccNbResistorTable", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Project)]
  [ApiClass(ApiName = "OccCdResistorTable", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Drawing)]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "UnconnectedPins", "UnconnectedWires" })]
  [UvpClass("OccNResistorTable", "OCC_TYPE.nRESISTOR_TABLE", "OCC_TYPE.nRESISTOR_TABLE", "Studio", UVPEnvironment.ProjectTreeCollection | UVPEnvironment.ProjectTreeEntity)]
  [QUADATO.Harness.Common.Persistence.SerializedClass("o2_restable")]
  public class OccNResistorTable : OccNBaseComponentTable
  {
    #region Construction

    // Sets only the type tag.
    public OccNResistorTable()
    {
      _type = OCC_TYPE.nRESISTOR_TABLE;    
    }

    public OccNResistorTable(Flex2DDrawing drawing, OccNSpecialComponentBase occNResistor)
      : base(drawing, occNResistor)
    {
      _type = OCC_TYPE.nRESISTOR_TABLE;
    }
    // Overload for an OccCResistor source; the body is the same as the other overloads.
    public OccNResistorTable(Flex2DDrawing drawing, OccCResistor occCResistor)
      : base(drawing, occCResistor)
    {
      _type = OCC_TYPE.nRESISTOR_TABLE;
    }
    #endregion Construction

    #region Properties
    // Reads ResistorTable directly, so a null displayConfig raises NullReferenceException.
    protected override QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems.TableDisplayConfigurationSettings PickDisplayConfiguration(DisplayConfiguration displayConfig)
    {
      return displayConfig.ResistorTable;
    }
    #endregion Properties

    #region Content UVP
    /// <summary>
    /// The master resistor.
    /// </summary>
    [UvpProperty("Resistor", "pgnResistor", "pgdResistor", "PropGrid")]
    public IUVPResistor Resistor
    {
      // The as cast gives null when the master special component is missing or is not an
      // IUVPResistor.
      get
      {
        return GetMasterSpecialComponent() as IUVPResistor;
      }
    }
    #endregion Content UVP
  }
}
