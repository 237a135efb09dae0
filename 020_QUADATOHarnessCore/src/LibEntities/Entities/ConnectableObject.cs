/*
 * Connector-based library entity that reports the ConnectableObject category and gives its pins
 * the ConnectableObjectPin type; everything else is inherited.
 */
namespace QUADATO.Harness.Core.LibEntities.Entities;

public class ConnectableObject : ConnectorBaseWithQuadatoImport
{
    public override CategoryType CategoryType
    {
        get
        {
            return CategoryType.ConnectableObject;
        }
    }

    public override LibEntities.Enums.PinType PinType
    {
        get
        {
            return Enums.PinType.ConnectableObjectPin;
        }
    }
}
