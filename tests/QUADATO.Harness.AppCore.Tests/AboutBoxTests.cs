using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.About;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The about box opens as a window (under Xvfb) and fills its texts when it is created. The
    /// licence client stand-in refuses, so the box names no licensed product and no customer.
    /// </summary>
    public class AboutBoxTests
    {
        private static string TextOf(Form form, string name) =>
            form.Controls.Find(name, true).Single().Text;

        [Fact]
        public void StudioAboutBoxOpensAndShowsNoLicenceBehindTheRefusingClient()
        {
            using (var about = new AboutHexStudio())
            {
                about.Show();
                Application.DoEvents();

                Assert.True(about.Visible);
                Assert.Equal((IntPtr.Size * 8) + " bit", TextOf(about, "lblPlatformVal"));
                // The designer placeholder is replaced at creation by the licence text, which is empty.
                Assert.Equal(string.Empty, TextOf(about, "lblLicKeyVal").Trim());
                Assert.Equal("[]", TextOf(about, "lblLicTypeVal").Trim());
                about.Close();
            }
        }
    }
}
