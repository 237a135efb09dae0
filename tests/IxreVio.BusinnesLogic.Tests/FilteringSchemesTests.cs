/*
 * Exercises ProPanelFilteringSchemesService against a scheme file in a private temporary folder.
 * It adds, changes and removes schemes, saves them, reloads them through a second instance, and
 * checks that names the service does not hold are refused.
 */
using System.IO;
using System.Linq;
using IxreVio.BusinnesLogic.Exceptions;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class FilteringSchemesTests
    {
        [Fact]
        public void SchemesAreAddedChangedRemovedSavedAndLoaded()
        {
            // A folder unique to this run keeps the scheme file apart from other tests; the
            // finally block deletes it even when an assertion fails.
            var folder = Path.Combine(Path.GetTempPath(), "schemes-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var service = new ProPanelFilteringSchemesService(folder);
                service.Load();
                service.Add(new StructureCriteriaFilterScheme("Cabinet", "only the cabinet"));
                service.Add(new StructureCriteriaFilterScheme("Door", "door parts"));
                service.Change(new StructureCriteriaFilterScheme("Cabinet", "cabinet A1"));
                service.Remove("Door");
                service.Save();

                var loaded = new ProPanelFilteringSchemesService(folder);
                loaded.Load();

                Assert.True(File.Exists(Path.Combine(folder, ProPanelFilteringSchemesService.SchemeFileName)));
                // After the round trip, only Cabinet remains of the added schemes, followed by the
                // scheme named by the Default resource string.
                Assert.Equal(new[] { "Cabinet", IxreVio.Resources.Strings.Default }, loaded.AllSchemes().Select(s => s.Name));
                Assert.Equal("cabinet A1", loaded.GetScheme("Cabinet").Description);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnUnknownSchemeNameIsRefused()
        {
            // Without a Load call, both Remove and Change must throw
            // ProPanelFilteringSchemeNotExistException for a name the service does not hold.
            var service = new ProPanelFilteringSchemesService(Path.GetTempPath());

            Assert.Throws<ProPanelFilteringSchemeNotExistException>(() => service.Remove("Nowhere"));
            Assert.Throws<ProPanelFilteringSchemeNotExistException>(() => service.Change(new StructureCriteriaFilterScheme("Nowhere", "")));
        }
    }
}
