/*
 * Connector-based library entity whose only own behavior is reporting the Connector category and
 * the ConnectorPin pin type.
 */
namespace QUADATO.Harness.Core.LibEntities.Entities;

public class Connector : ConnectorBaseWithQuadatoImport
{
    public override CategoryType CategoryType
    {
        get
        {
            return CategoryType.Connector;
        }
    }

    public override LibEntities.Enums.PinType PinType
    {
        get
        {
            return Enums.PinType.ConnectorPin;
        }
    }
}
