/*
 * Declares a designer surface protection occurrence that joins the IOccSurfaceProtection,
 * IDesignerOccurrence and IExtendible contracts and adds one read-only FlexColor, PG_Color.
 */
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Object represent Designer Surface protection
    /// </summary>
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCDESIGNERSURFACEPROTECTION, true, false)]
    public interface IOccDesignerSurfaceProtection :
            IOccSurfaceProtection
        , IDesignerOccurrence
        , IExtendible
    {
        #region User code Designer Surface Protection

        #region additional properties
        /// <summary>
        /// Getter only, so the colour cannot be assigned through this interface.
        /// </summary>
        FlexColor PG_Color { get; }
        #endregion
        #endregion
    }
}
