/*
 * Declares three private parameterless void delegate types nested in the partial StudioApp class.
 */
using QUADATO.Harness.AppCore;

namespace QUADATO.Harness.Studio.Forms
{
    public partial class StudioApp : BaseApp
    {
        private delegate void CloseDelegate();

        private delegate void ReplayCmdBatchDelegate();

        private delegate void SaveAndExitDelegate();
    }
}
