/*
 * Connector-based library entity reporting the RelayContactor category, whose pins are typed
 * ContactCoilPin; all other behavior is inherited.
 */
namespace QUADATO.Harness.Core.LibEntities.Entities;

public class RelayContactor : ConnectorBaseWithQuadatoImport
{
    public override CategoryType CategoryType
    {
        get
        {
            return CategoryType.RelayContactor;
        }
    }

    public override LibEntities.Enums.PinType PinType
    {
        get
        {
            return LibEntities.Enums.PinType.ContactCoilPin;
        }
    }
}
