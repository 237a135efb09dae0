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
		ContactCoilPin,
		// Appended for 025 (no domain type above means these): a pin of any type (the match-all of IOccPinExtension), an
		// input pin of an assembly, a virtual pin, a special component's pin, a connection pin, a plug.
		AnyPin,
		Input,
		Virtual,
		SpecialCompPart,
		Connection,
		Plug

	};
}
