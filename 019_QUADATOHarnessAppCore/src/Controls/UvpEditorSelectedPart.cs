/*
 * Numbered from 1 (Property=1, UvProcessor=2, Class=3), so the default value 0 matches no member.
 */
namespace QUADATO.Harness.AppCore.Controls
{
	internal enum UvpEditorSelectedPart
	{
		Property = 1,
		UvProcessor,
		Class
	}
}
