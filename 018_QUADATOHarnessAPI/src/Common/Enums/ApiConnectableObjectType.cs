namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Contains values representing available connectable object types.
	/// </summary>
	public enum ApiConnectableObjectType
	{
		/// <summary>
		/// Unspecified connectable object.
		/// </summary>
		NotSet,

		/// <summary>
		/// ConnectableObject.
		/// </summary>
		ConnectableObject,

		/// <summary>
		/// Connector.
		/// </summary>
		Connector,

		/// <summary>
		/// Terminal.
		/// </summary>
		Terminal,

		/// <summary>
		/// Wire end connectable object.
		/// </summary>
		WireTerminal,

		/// <summary>
		/// Connectable object for assembly connector projecting.
		/// </summary>
		Assembly,

		/// <summary>
		/// Represents device main headers.
		/// </summary>
		Device,

		/// <summary>
		/// Represents sensor/switch/pushbutton.
		/// </summary>
		SensorSwitchPushbutton,

		/// <summary>
		/// Represents relay/contactor.
		/// </summary>
		RelayContactor,

		/// <summary>
		/// Represents signal device.
		/// </summary>
		SignalDevice
	}
}
