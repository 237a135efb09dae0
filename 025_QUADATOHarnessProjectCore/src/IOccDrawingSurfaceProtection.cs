using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Object represent Drowing Surface protection
    /// </summary>
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCDRAWINGSURFACEPROTECTION, true, false)]
    public interface IOccDrawingSurfaceProtection :
            IOccSurfaceProtection
        , IDesignerOccurrence
        , IExtendible
    {
    #region User code Designer Surface Protection
    /// <summary>
    /// Gets the pattern that specifies visual representation of the drawing facility
    /// </summary>
    /// <returns>pattern</returns>
    QUADATO.Harness.Core.Appearance.Pattern GetPattern();

    /// <summary>
    /// Gets the end positions of the Drawing facility
    /// </summary>
    void GetEndPositions(out Point3 pt1, out Point3 pt2);
    #endregion
    }
}
