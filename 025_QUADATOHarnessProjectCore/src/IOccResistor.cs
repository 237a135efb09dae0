/*
 * Declares the resistor occurrence contract as a library part with read-only Resistance and
 * PowerDissipation value holders, following the same pattern as the fuse and light interfaces.
 */
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCRESISTOR, true, false)]    
    public interface IOccResistor : 
            ILibraryPart
    #region User Code Resistor
    {
    #region Additional Entity Properties

    #region ResistanceProperty
    QUADATO.Harness.Core.Props.ValueHolder Resistance { get; }
    #endregion
    #region PowerDissipationProperty
    QUADATO.Harness.Core.Props.ValueHolder PowerDissipation { get; }
    #endregion
    #endregion
    }
    #endregion User Code Resistor
}
