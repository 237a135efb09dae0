/*
 * Declares the tie occurrence contract, a plain IOccurrence with tie dimensions, display settings,
 * and the same commercial data and translation list as IOccSpecialComponent. Layer_UI,
 * LinePattern, Size_VH and AvoidApplyDisplayConfiguration are settable, and every other member is
 * read-only. Unlike the special component it has no Color or PinCount; instead it adds TieWidth
 * and TieMaxDiameter_UI.
 */
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCTIE, true, false)]    
    public interface IOccTie : 
            IOccurrence
    #region User Code Tie
    {
    #region Additional Entity Properties
    #region Layer UI Property Property
    LayerDataStorage Layer_UI { get; set; }
    #endregion
    #region Tie Width
    /// <summary>
    /// TieWidth and TieMaxDiameter_UI have getters only, unlike Size_VH further down, which can be
    /// reassigned.
    /// </summary>
    QUADATO.Harness.Core.Props.ValueHolder TieWidth { get; }
    #endregion
    #region Tie Max Diameter UI
    QUADATO.Harness.Core.Props.ValueHolder TieMaxDiameter_UI { get; }
    #endregion
    #region Line Pattern UI Property
    QUADATO.Harness.MathLib.Styling.LPattern LinePattern { get; set; }
    #endregion
    #region Size UI Property
    QUADATO.Harness.Core.Props.ValueHolder Size_VH { get; set; }
    #endregion
    #region Don't to apply the current displey configuration:
    /// <summary>
    /// The same settable flag as on IOccSpecialComponent.
    /// </summary>
    bool AvoidApplyDisplayConfiguration { get; set; }
    #endregion
    #region ManufacturerProperty
    /// <summary>
    /// From here to ElOptions the members match IOccLabel and IOccSpecialComponent one for one.
    /// </summary>
    string Manufacturer { get; }
    #endregion
    #region SupplierProperty
    string Supplier { get; }
    #endregion
    #region TemperatureProperty
    QUADATO.Harness.Core.Props.ValueHolder Temperature { get; }
    #endregion
    #region LeadTimeProperty
    QUADATO.Harness.Core.Props.ValueHolder LeadTime { get; }
    #endregion
    #region ManufacturingColorProperty
    QUADATO.Harness.Core.Props.ValueHolder ManufacturingColor { get; }
    #endregion
    #region MinimumOrderQuantityProperty
    QUADATO.Harness.Core.Props.ValueHolder MinimumOrderQuantity { get; }
    #endregion
    #region WeightPerItemProperty
    QUADATO.Harness.Core.Props.ValueHolder WeightPerItem { get; }
    #endregion
    #region CostPerItemProperty
    QUADATO.Harness.Core.Props.ValueHolder CostPerItem { get; }
    #endregion
    #region ElOptionsProperty
    ExchElOptions ElOptions { get; }
    #endregion
    #region TranslationProperty
    /// <summary>
    /// A ValueHolderList, matching the member of the same name on IOccSpecialComponent.
    /// </summary>
    QUADATO.Harness.Core.Props.Collections.ValueHolderList Translation_VH { get; }
    #endregion
    #endregion
    }
    #endregion User Code Tie
}
