using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Studio.Forms;
using Xunit;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// The splash the start shows before the licence check opens as a window (under Xvfb). The licence client stand-in
    /// refuses, so the splash tells of no licence expiry.
    /// </summary>
    public class SplashScreenTests
    {
        private static string TextOf(Form form, string name) => form.Controls.Find(name, true).Single().Text;

        [Fact]
        public void SplashOpensAndShowsNoExpiryBehindTheRefusingClient()
        {
            using (var splash = new SplashScreen())
            {
                splash.Show();
                Application.DoEvents();

                Assert.True(splash.Visible);
                Assert.Equal((IntPtr.Size * 8) + " bit", TextOf(splash, "lblPlatformVal"));
                Assert.Equal(string.Empty, TextOf(splash, "lblExpiration"));
                splash.Close();
            }
        }
    }
}
