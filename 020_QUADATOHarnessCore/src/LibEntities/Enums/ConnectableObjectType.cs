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
		SignalDevice = 9
	}
}
