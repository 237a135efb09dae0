// Replacement of the DevComponents DotNetBar library, written from the Harness parts' callers: BarUtilities, the
// helper that runs a delegate once after a delay (020 FlexToast shows and hides its toast with it).
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Helpers of the bar library.</summary>
    public static class BarUtilities
    {
        /// <summary>Invokes the method once, on the calling (UI) thread, after the given milliseconds.</summary>
        public static void InvokeDelayed(MethodInvoker method, int delay)
        {
            var timer = new Timer { Interval = delay > 0 ? delay : 1 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                timer.Dispose();
                method();
            };
            timer.Start();
        }
    }
}
