/*
 * Connector kinds with values spaced by ten, from None at 0 to FlatPinInline at 40.
 */
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	public enum ConnectorType
	{
		None = 0,
		Pin = 10,
		SuperPin = 20,
		FlatPin = 30,
		FlatPinInline = 40,
	}

}
