/*
 * Declares a pin designation occurrence that is both a core IPinDesignation and a full IOccPin,
 * adding a read-only FullPinName and a settable ConnectionPointDesignationsString.
 */
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCPINDESIGNATION, true, false)]
    public interface IOccPinDesignation :
            QUADATO.Harness.Core.Interfaces.IPinDesignation
        , IOccPin
        #region User Code Pin Designation
    {
        #region Additional Entity Properties
        #region FullPinNameProperty
        string FullPinName { get; }
        #endregion
        #region ConnectionPointDesignationsStringProperty
        string ConnectionPointDesignationsString { get; set; }
        #endregion
        #endregion
    }
    #endregion User Code Pin Designation
}
