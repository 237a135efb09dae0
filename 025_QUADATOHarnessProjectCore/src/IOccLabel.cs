/*
 * Declares the label occurrence contract, a plain IOccurrence rather than a library part. The
 * label text and its customization flag can be changed, while manufacturer, supplier, the value
 * holders and ElOptions are read-only.
 */
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCLABEL, true, false)]    
    public interface IOccLabel : 
            IOccurrence
    #region User Code Label
    {
    # region Additional Static and Dynamic Properties
    #region LabelTextProperty
    /// <summary>
    /// LabelText and CustomizedText are the only members of this interface with setters, so they
    /// are the only label data a caller can change through it.
    /// </summary>
    string LabelText { get; set; }
    #endregion
    #region CustomizedTextProperty
    bool CustomizedText { get; set; }
    #endregion
    #region ManufacturerProperty
    /// <summary>
    /// The block from Manufacturer down to ElOptions repeats member for member on
    /// IOccSpecialComponent and IOccTie, so a change here may need the same change there.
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
    /// <summary>
    /// ElOptions is typed ExchElOptions and has no setter.
    /// </summary>
    ExchElOptions ElOptions { get; }
    #endregion
    #endregion
    }
    #endregion User Code Label
}
