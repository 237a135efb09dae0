using QUADATO.Harness.MathLib.Attributes;
using System;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	[Serializable]
	public enum ConnectableObjectType
	{
		[EnumDisplay(false)]
		NotSet = 0,

		ConnectableObject = 1,
		Connector = 2,
		Terminal = 3,

		[EnumDisplay(false)]
		WireTerminal = 4,

		/// <summary>
		/// Numbers 5 and 6 are absent here. The other members match ConnectableObject2DType value
		/// for value.
		/// </summary>
		SensorSwitchPushbutton = 7,
		RelayContactor = 8,
		SignalDevice = 9,

		// Appended: the kinds of connectable parts that 021 (import panel, icons, tasks) and 025 name and no
		// member above means.
		Pin = 10,
		Device = 11,
		Carrier = 12,
		CarrierBlank = 13,
		CarrierCartridge = 14,
		Tube = 15,
		FixingPoint = 16,
		Shield = 17,
		LineWire = 18,
		TdrObject = 19,
		PlugConnector = 20,
		SocketConnector = 21,
		SpliceBushing = 22,
		SpliceBushingPlug = 23,
		SpliceBushingSocket = 24,
		StabilizingCap = 25,
		// Appended for 025 (connector finders, reporters, virtual pin carriers), kinds no member above means:
		TerminalStrip = 26,
		ConnectingLocation = 27,
		Female = 28,
		Male = 29,
		Multiple = 30,
		Splice = 31,
		MSP = 32,
		FSP = 33,
		GSP = 34,
		Single = 35,
		Contact = 36,
		Coax = 37,
		DSubConnector = 38,
		ConnectorPinRelated = 39,
		CoveringCap = 40

	}
}
