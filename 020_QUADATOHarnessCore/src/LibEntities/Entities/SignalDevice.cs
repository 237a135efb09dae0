/*
 * Connector-based library entity reporting the SignalDevice category, with pins typed SplicePin;
 * everything else is inherited.
 */
namespace QUADATO.Harness.Core.LibEntities.Entities;

public class SignalDevice : ConnectorBaseWithQuadatoImport
{
    public override CategoryType CategoryType
    {
        get
        {
            return CategoryType.SignalDevice;
        }
    }

    public override LibEntities.Enums.PinType PinType
    {
        get
        {
            return LibEntities.Enums.PinType.SplicePin;
        }
    }
}
