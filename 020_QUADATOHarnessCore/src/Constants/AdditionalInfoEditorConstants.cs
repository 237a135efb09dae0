/*
 * Two string constants that other code references by name.
 */
namespace QUADATO.Harness.Core.Constants
{
    public class AdditionalInfoEditorConstants
    {
        public const string SIDE_ADINFO = "adinfo";
        public const string USER_PREVIEW = "__USER_PREVIEW";
    }
}
