/*
 * Connector-based library entity reporting the SensorSwitchPushbutton category; its pins are typed
 * SplicePin, and all else is inherited.
 */
namespace QUADATO.Harness.Core.LibEntities.Entities;

public class SensorSwitchPushbutton : ConnectorBaseWithQuadatoImport
{
    public override CategoryType CategoryType
    {
        get
        {
            return CategoryType.SensorSwitchPushbutton;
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
