/*
 * Internal enum naming six value kinds: numeric, text, boolean, color and date-time.
 */
namespace QUADATO.Harness.API.ApiProperties
{
	internal enum PropertyValueType
	{
		Double,
		Int,
		String,
		Bool,
		Color,
        DateTime
	}
}
