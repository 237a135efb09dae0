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
		COMPANY,
		// The searches 021's designer search offers besides these (NvgGlobalSearch); the base
		// search tests and names only the members above, so these find nothing there.
		EXPRESSION,
		PART_DESC,
		SPEC_NAME
	}
}
