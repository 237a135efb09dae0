using System.IO;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Backing up an open, changed designer (FlexEntityBase.Backup with the dirty flag, as the program's
    /// timed backup calls it on a locked document): the designer is written to the "~" backup beside it
    /// without touching its own file, and the backup reads back (CheckBackup).
    /// </summary>
    public class BackupJobTests
    {
        [Fact]
        public void ChangedDesignerIsBackedUpBesideItsFile()
        {
            using (var h = new DesignedHarness())
            {
                Assert.True(h.Designer.Write());
                Assert.Null(h.Designer.Lock());
                var saved = File.ReadAllBytes(h.Designer.Path);

                Assert.True(h.Designer.Backup(true));

                Assert.True(File.Exists(h.Designer.BackupPath));
                Assert.Equal(saved, File.ReadAllBytes(h.Designer.Path));
                Assert.True(h.Designer.CheckBackup());
            }
        }
    }
}
