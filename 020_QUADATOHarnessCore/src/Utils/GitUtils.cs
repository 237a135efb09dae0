// QUADATO.Harness.Core.Utils.GitUtils, which 026's welcome page
// (CtrlWelcome.SetLicInfos) calls to add the build's source revision to the version text in developer mode.
// The revision is what the build stamps into the assembly's
// informational version; a build that stamps none gives an empty text.
using System.Reflection;

namespace QUADATO.Harness.Core.Utils
{
    public static class GitUtils
    {
        public static string GitInfoString =>
            typeof(GitUtils).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? string.Empty;
    }
}
