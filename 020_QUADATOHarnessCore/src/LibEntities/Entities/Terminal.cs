/*
 * Connector-based library entity that reports the Terminal category and gives its pins the
 * TerminalPin type.
 */
namespace QUADATO.Harness.Core.LibEntities.Entities;

public class Terminal : ConnectorBaseWithQuadatoImport
{
    public override CategoryType CategoryType
    {
        get
        {
            return CategoryType.Terminal;
        }
    }

    public override LibEntities.Enums.PinType PinType
    {
        get
        {
            return Enums.PinType.TerminalPin;
        }
    }
}
