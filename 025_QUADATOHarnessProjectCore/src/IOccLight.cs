/*
 * Declares the light occurrence contract as a library part with read-only RatedCurrent and
 * PowerConsumption value holders; it shares the RatedCurrent name with IOccFuse, though neither
 * interface inherits the other.
 */
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCLIGHT, true, false)]    
    public interface IOccLight : 
            ILibraryPart
    #region User Code Light
    {
    #region Additional Entity Properties

    #region RatedCurrentProperty
    QUADATO.Harness.Core.Props.ValueHolder RatedCurrent { get; }
    #endregion
    #region PowerConsumptionProperty
    QUADATO.Harness.Core.Props.ValueHolder PowerConsumption { get; }
    #endregion
    #endregion
    }
    #endregion User Code Light
}
