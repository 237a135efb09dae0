/*
 * Flags of connector options; each member is its own bit from 1 to 16, declared out of bit order.
 */
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;
using System;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	[Flags]
	public enum ConnectorOptions
	{
		Sealed = 1 << 0,
		MultiplePinSealRequired = 1 << 3,
		PlugRequired = 1 << 1,
		WireTerminalRequired = 1 << 2,
		TerminalOnPin = 1 << 4
	}
}
