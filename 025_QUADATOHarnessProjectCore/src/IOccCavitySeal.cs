/*
 * Declares the cavity seal occurrence contract. Like the cavity plug it combines the library part
 * and designer occurrence roles, and it adds two read-only value holders: CavitySize and
 * DiameterInterval.
 */
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCCAVITYSEAL, true, false)]     
    public interface IOccCavitySeal : 
            ILibraryPart
        , IDesignerOccurrence
    #region User Code Cavity Seal

    {
    #region Additional Entity Properties

    #region CavitySizeProperty
    QUADATO.Harness.Core.Props.ValueHolder CavitySize { get; }
    #endregion
    #region DiameterIntervalProperty
    QUADATO.Harness.Core.Props.ValueHolder DiameterInterval { get; }
    #endregion
    #endregion
    }
    #endregion User Code Cavity Seal
}
