namespace QUADATO.Harness.AppCore.StudioCommon
{
	/// <summary>
	/// Kinds of part list items.
	/// </summary>
	public enum ITEM_TYPE
	{
		NAME,
		TEXT,
		CUSTOM,
		PARTNUMBER,
		ERPNUMBER,
		COMPANY
	}
}
