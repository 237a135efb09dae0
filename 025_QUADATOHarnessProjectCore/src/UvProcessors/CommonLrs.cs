// The LRS keys shared by the value-processor
// editors (column headers and the add row of ColorStringListView, the name/description columns of the
// complex editor). Each key is looked up as its own section; LRS gives the key itself when a language lacks it.
namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    public static class CommonLrs
    {
        public const string LrsKeyColors = "Colors";
        public const string LrsKeyStrings = "Strings";
        public const string LrsKeyAdd = "Add";
        public const string LrsKeyName = "Name";
        public const string LrsKeyDescription = "Description";
    }
}
