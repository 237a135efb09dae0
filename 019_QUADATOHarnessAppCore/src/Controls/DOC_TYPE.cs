/*
 * Five document kinds: 3D, 2D, text, image and part list.
 */
namespace QUADATO.Harness.AppCore.Controls
{
	public enum DOC_TYPE
	{
		DOC_3D,
		DOC_2D,
		DOC_TEXT,
		DOC_IMAGE,
		DOC_PARTLIST
	}
}
