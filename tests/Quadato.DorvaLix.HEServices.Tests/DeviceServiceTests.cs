using Quadato.DorvaLix.DataModel;
using Xunit;

namespace Quadato.DorvaLix.HEServices.Tests
{
    /// <summary>
    /// A part is put into the device list of a project opened through the data model by 006's DeviceService, on the
    /// native-core stand-in; the entry comes back as a DeviceListEntry holding the part number and variant.
    /// </summary>
    public class DeviceServiceTests
    {
        [Fact]
        public void DeviceListItemHoldsThePartNumberAndVariant()
        {
            Project project = new ProjectManager().OpenProject("$(MD_PROJECTS)/Devices.qdx");

            DeviceListEntry entry = new DeviceService().CreateDeviceListItem(project, "ACME.K-100", "1");

            Assert.Equal("ACME.K-100", (string)((UniversalPropertyList)entry.Properties)[Properties.DeviceListEntry.DEVICELISTENTRY_PARTNR]);
            Assert.Equal("1", (string)((UniversalPropertyList)entry.Properties)[Properties.DeviceListEntry.DEVICELISTENTRY_VARIANT]);
        }
    }
}
