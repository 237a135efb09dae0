// The resource strings the data model names by id (Resources.ENC_ARG_NULL). Their texts are not in the files: a
// message here is the id and its arguments.
namespace Quadato.DorvaLix.DataModel
{
    internal static class Resources
    {
        internal const string ENC_ARG_NULL = "ENC_ARG_NULL";

        internal static string GetString(string strId, params object[] args)
        {
            return strId + (args.Length > 0 ? ": " + string.Join(", ", args) : "");
        }
    }
}
