// The option bits a connector stores in the numeric value of its
// FLEX_PROPERTY.CONNECTOR_OPTIONS property (025 OccConnector tests the seal bit).
using System;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
    [Flags]
    public enum CONNECTOR_OPTIONS
    {
        CO_NONE = 0,
        /// <summary>Every used cavity of the connector needs a seal.</summary>
        CO_SEAL_REQUIRED = 1
    }
}
