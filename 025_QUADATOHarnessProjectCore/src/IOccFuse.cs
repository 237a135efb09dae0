/*
 * Declares the fuse occurrence contract as a library part with read-only RatedCurrent and
 * TimeToRespond value holders; unlike the cavity plug and seal it is not also a designer
 * occurrence.
 */
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCFUSE, true, false)]    
    public interface IOccFuse : 
            ILibraryPart
    #region User Code Fuse
    {
    #region Additional Entity Properties

    #region RatedCurrentProperty
    QUADATO.Harness.Core.Props.ValueHolder RatedCurrent { get; }
    #endregion
    #region TimeToRespondProperty
    QUADATO.Harness.Core.Props.ValueHolder TimeToRespond { get; }
    #endregion
    #endregion
    }
    #endregion User Code Fuse
}
