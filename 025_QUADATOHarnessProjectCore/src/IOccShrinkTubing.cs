/*
 * Declares a shrink tubing occurrence built on the same three base contracts as the designer
 * surface protection, adding the value holders BeforeShrink, ShrinkDiameter and LengthCorrection.
 */
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCSHRINKTUBING, true, false)]
    public interface IOccShrinkTubing :
            IOccSurfaceProtection
        , IDesignerOccurrence
        , IExtendible
    {
        #region User code Designer Surface Protection
        #region Additional Entity Properties
        #region BeforeShrinkProperty
        QUADATO.Harness.Core.Props.ValueHolder BeforeShrink { get; }
        #endregion
        #region ShrinkDiameterProperty
        QUADATO.Harness.Core.Props.ValueHolder ShrinkDiameter { get; }
        #endregion
        #region LengthCorrectionProperty
        /// <summary>
        /// LengthCorrection is the only member here with a setter, so only this holder can be
        /// replaced through the interface.
        /// </summary>
        QUADATO.Harness.Core.Props.ValueHolder LengthCorrection { get; set; }
        #endregion
        #endregion
        #endregion
    }
}
