using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.API.ApiProperties;
using XmlLibraryConnection = QUADATO.Harness.API.DataStructures.XmlLibraryConnection;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.StdProviders.XML;
using QUADATO.Harness.Studio.Forms;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // A library part through the API: the project opened through HpdApi in the program connects to a .hxlib library
    // (Project.ConnectToLibrary), the part is found by its part number on the active connection and built from its
    // stored form with its properties in the project's units (a wire's diameter and lead time, a label's text, a
    // capacitor's capacity, a flexible tubing's fill ratio in percent).
    public class LibraryPartTests
    {
        [Fact]
        public void PartsFoundInTheLibraryAreReadWithTheirUnits()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string dir = HpdApiInitTests.NewDirectory();
            string path = api.CreateProject("Harness4", dir);
            string lib = Path.Combine(dir, "parts.hxlib");
            var wire = new Wire { GUID = Guid.NewGuid().ToString("N"), VersionNum = new PartVersion(1, 0, 0).ToInt(), PartNumber = "W-1", Category = new Category("Wires", CategoryType.Wire) };
            wire.OutsideDiameter.ValueHolder.NumVal = 0.002;
            wire.Lead_Time.ValueHolder.NumVal = 2 * 86400;
            var label = new QUADATO.Harness.Core.LibEntities.Label { GUID = Guid.NewGuid().ToString("N"), VersionNum = wire.VersionNum, PartNumber = "L-1", Category = new Category("Labels", CategoryType.Label) };
            label.LabelText.ValueHolder.StrVal = "X1 / K2";
            var capacitor = new Capacitor { GUID = Guid.NewGuid().ToString("N"), VersionNum = wire.VersionNum, PartNumber = "C-1", Category = new Category("Capacitors", CategoryType.Capacitor) };
            capacitor.Capacity.Parse("4.7 uF");
            var tubing = new FlexTubing { GUID = Guid.NewGuid().ToString("N"), VersionNum = wire.VersionNum, PartNumber = "T-1", Category = new Category("Tubes", CategoryType.FlexTube) };
            tubing.FillRatio.Parse("80 %");
            using (var provider = new XmlLibraryProvider())
            {
                var cn = new Connection("QUADATO.Harness.StdProviders.dll", XmlLibraryProvider.NAME);
                cn.AditionalInfo[XmlLibraryProvider.LibPathKey] = lib;
                provider.Connect(cn, false);
                foreach (var part in new LibEntity[] { wire, label, capacitor, tubing })
                {
                    provider.RegisterCategory(part.Category);
                    provider.RegisterPart(part.ExportGenericPart());
                }
            }
            using (var app = new StudioApp(null, null))
            {
                app.Show();
                Application.DoEvents();
                var project = api.OpenProject(path);
                var connection = new XmlLibraryConnection(lib);
                project.ConnectToLibrary(connection);
                var active = project.ActiveConnection;

                var part = Assert.IsType<LibWire>(active.GetLibraryPartsByPartNumber("W-1").Single());
                var diameter = part.OutsideDiameter;
                diameter.Convert(Unit.Millimeter);
                Assert.Equal(2.0, diameter.Value, 6);
                var leadTime = part.LeadTime;
                leadTime.Convert(Unit.Day);
                Assert.Equal(2.0, leadTime.Value, 6);
                Assert.Equal("X1 / K2", (string)Assert.IsType<LibLabel>(active.GetLibraryPartsByPartNumber("L-1").Single()).Text.Value);
                Assert.Equal("4.7 uF", Assert.IsType<LibCapacitor>(active.GetLibraryPartsByPartNumber("C-1").Single()).Capacity.ToString());
                Assert.Equal("80 %", Assert.IsType<LibFlexibleTubing>(active.GetLibraryPartsByPartNumber("T-1").Single()).FillRatio.ToString());
                project.Close();
                LibrarySystem.ClearLibraryProvider_NoEvents();
            }
        }
    }
}
