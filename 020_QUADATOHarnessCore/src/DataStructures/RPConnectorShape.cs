/*
 * Three connector shapes with explicit int values 0, 1 and 2, marked with the persistence layer's
 * SerializedClass attribute.
 */
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.DataStructures
{
    [SerializedClass("rpcnshen")]
    public enum RPConnectorShape : int
    {
        None=0,
        Box=1,
        Cylinder=2
    };
}
