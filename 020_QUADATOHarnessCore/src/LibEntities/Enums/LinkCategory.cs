namespace QUADATO.Harness.Core.LibEntities.Enums
{
	/// <summary>
	/// DO NOT CHANGE ORDER -> STORED IN DB
	/// </summary>
	public enum LinkCategory
	{
		/// <summary>
		/// Values are implicit 0, 1, 2. Add new members only at the end, or stored numbers shift
		/// meaning.
		/// </summary>
		Unknown,
		Part,
		AccessoryList,
		/// <summary>A link to a PDM system's part (019 library import); appended.</summary>
		WindchillPart
	}
}
