namespace QUADATO.Harness.Core.LibEntities.Enums
{
	/// <summary>
	/// CPM Pin description
	/// </summary>
	public enum PinType
	{
		/// <summary>
		/// Undefined pin type
		/// </summary>
		Undefined,

		/// <summary>
		/// Domain type ConnectorPin
		/// </summary>
		ConnectorPin,

		/// <summary>
		/// Domain type TerminalPin
		/// </summary>
		TerminalPin,

		/// <summary>
		/// Domain type ConnectableObjectPin
		/// </summary>
		ConnectableObjectPin,

		/// <summary>
		/// Domain type SplicePin
		/// </summary>
		SplicePin,

		/// <summary>
		/// Domain type ContactCoilPin
		/// </summary>
		ContactCoilPin
	};
}
