/*
 * Serializable enum of connectable object kinds for 2D, with explicit values 0 to 11; NotSet and
 * WireTerminal carry EnumDisplay(false).
 */
using QUADATO.Harness.MathLib.Attributes;
using System;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	[Serializable]
	public enum ConnectableObject2DType
	{
		[EnumDisplay(false)]
		NotSet = 0,

		ConnectableObject = 1,
		Connector = 2,
		Terminal = 3,

		[EnumDisplay(false)]
		WireTerminal = 4,

		Assembly = 5,
		Device = 6,
		SensorSwitchPushbutton = 7,
		RelayContactor = 8,
		SignalDevice = 9,
		// Appended for 025 (OccNConnector, Extensions.GetConnectableObject2DType):
		MultilevelTerminalBlock = 10,
		ConnectingLocation = 11

	}
}
