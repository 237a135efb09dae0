/*
 * Declares the special component occurrence contract, a plain IOccurrence carrying a pin count,
 * display settings and commercial data. The display members Layer_UI, LinePattern, Size_VH, Color
 * and AvoidApplyDisplayConfiguration are read-write. The pin count, manufacturer, supplier, value
 * holders, ElOptions and translation list are read-only.
 */
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCSPECIALCOMPONENT, true, false)]    
    public interface IOccSpecialComponent : 
            IOccurrence
    #region User Code Special Component
    {
    #region Additional Entity Properties

    #region PinCountProperty
    /// <summary>
    /// PinCount has only a getter, so the count cannot be set through this contract.
    /// </summary>
    int PinCount { get; }
    
    #endregion
    #region Layer UI Property Property
    /// <summary>
    /// Layer_UI, LinePattern and Size_VH are also declared, with setters, on IOccTie.
    /// </summary>
    LayerDataStorage Layer_UI { get; set; }
    #endregion
    #region Line Pattern UI Property
    QUADATO.Harness.MathLib.Styling.LPattern LinePattern { get; set; }
    #endregion
    #region Size UI Property
    QUADATO.Harness.Core.Props.ValueHolder Size_VH { get; set; }
    #endregion
    #region  RealColor of Special Component:
    /// <summary>
    /// Unlike IOccTie, a special component also exposes a settable FlexColor.
    /// </summary>
    QUADATO.Harness.MathLib.Styling.FlexColor Color { get; set; }
    #endregion
    #region Don't to apply the current displey configuration:
    /// <summary>
    /// A settable flag kept next to the display members; its region title ties it to whether the
    /// current display configuration is applied.
    /// </summary>
    bool AvoidApplyDisplayConfiguration { get; set; }
    #endregion
    #region ManufacturerProperty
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
    /// Translation_VH is a ValueHolderList rather than a single ValueHolder, so it can hold several
    /// entries.
    /// </summary>
    QUADATO.Harness.Core.Props.Collections.ValueHolderList Translation_VH { get; }
    #endregion
    #endregion
    }
    #endregion User Code Special Component
}
