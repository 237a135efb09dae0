/*
 * Declares the cavity plug occurrence contract. It is both a library part and a designer
 * occurrence, and it adds one read-only CavitySize value holder.
 */
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCCAVITYPLUG, true, false)]   
    public interface IOccCavityPlug : 
            ILibraryPart
        , IDesignerOccurrence
    #region User Code Cavity Plug
    {
    #region Additional Entity Properties

    #region CavitySizeProperty
    QUADATO.Harness.Core.Props.ValueHolder CavitySize { get; }
    #endregion
    #endregion
    }
    #endregion User Code Cavity Plug
}
