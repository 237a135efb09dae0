/*
 * Cell border choice: vertical, horizontal, both or none.
 */
namespace QUADATO.Harness.AppCore.PropGrid
{
	public enum eCellBorderType
	{
		Vertical,
		Horizontal,
		Both,
		None
	}
}
