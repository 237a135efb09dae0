using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using XmlLibraryConnection = QUADATO.Harness.API.DataStructures.XmlLibraryConnection;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.StdProviders.XML;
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
            var wire = NewWire("W-1");
            wire.OutsideDiameter.ValueHolder.NumVal = 0.002;
            wire.Lead_Time.ValueHolder.NumVal = 2 * 86400;
            var label = new QUADATO.Harness.Core.LibEntities.Label { GUID = Guid.NewGuid().ToString("N"), VersionNum = wire.VersionNum, PartNumber = "L-1", Category = new Category("Labels", CategoryType.Label) };
            label.LabelText.ValueHolder.StrVal = "X1 / K2";
            var capacitor = new Capacitor { GUID = Guid.NewGuid().ToString("N"), VersionNum = wire.VersionNum, PartNumber = "C-1", Category = new Category("Capacitors", CategoryType.Capacitor) };
            capacitor.Capacity.Parse("4.7 uF");
            var tubing = new FlexTubing { GUID = Guid.NewGuid().ToString("N"), VersionNum = wire.VersionNum, PartNumber = "T-1", Category = new Category("Tubes", CategoryType.FlexTube) };
            tubing.FillRatio.Parse("80 %");
            WriteLibrary(lib, wire, label, capacitor, tubing);
            InProgram(api, path, project =>
            {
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
            });
        }

        // A connection whose library path is changed before it is connected connects to the library at the new path.
        [Fact]
        public void LibraryPathChangedBeforeConnectingIsTheOneConnected()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string dir = HpdApiInitTests.NewDirectory();
            string path = api.CreateProject("Harness7", dir);
            string first = Path.Combine(dir, "first.hxlib"), second = Path.Combine(dir, "second.hxlib");
            WriteLibrary(first, NewWire("W-1"));
            WriteLibrary(second, NewWire("W-2"));
            InProgram(api, path, project =>
            {
                var connection = new XmlLibraryConnection(first);

                connection.LibraryPath = second;
                project.ConnectToLibrary(connection);

                Assert.Single(project.ActiveConnection.GetLibraryPartsByPartNumber("W-2"));
            });
        }

        // A connector whose mating part is missing from the library gives that part by its GUID and version alone;
        // such a part can be put into a set.
        [Fact]
        public void MatingPartMissingFromTheLibraryCanBePutIntoASet()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string dir = HpdApiInitTests.NewDirectory();
            string path = api.CreateProject("Harness8", dir);
            string lib = Path.Combine(dir, "parts.hxlib");
            var connector = new Connector { GUID = Guid.NewGuid().ToString("N"), VersionNum = new PartVersion(1, 0, 0).ToInt(), PartNumber = "X-1", Category = new Category("Connectors", CategoryType.Connector) };
            connector.MatingPart = new GUIDVerClass(Guid.NewGuid().ToString("N"), connector.VersionNum);
            WriteLibrary(lib, provider =>
            {
                var storage = ((QUADATO.Harness.Core.Library.Interfaces.ILibraryProvider)provider).GetStorageReadWrite();
                int fid = storage.StorageOpenWrite(connector.GuidVer);
                connector.Save(fid, storage);
                storage.StorageClose(fid, true);
            }, connector);
            InProgram(api, path, project =>
            {
                project.ConnectToLibrary(new XmlLibraryConnection(lib));
                var part = Assert.IsType<LibConnector>(project.ActiveConnection.GetLibraryPartsByPartNumber("X-1").Single());
                var mating = part.MatingComponent;

                Assert.IsType<OfflineLibraryPart>(mating);
                Assert.Contains(mating, new System.Collections.Generic.HashSet<BaseLibraryPart> { mating });
            });
        }

        // A library connection removed from the project leaves the project with no active connection.
        [Fact]
        public void RemovedLibraryConnectionIsNoLongerTheActiveConnection()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string dir = HpdApiInitTests.NewDirectory();
            string path = api.CreateProject("Harness7", dir);
            string lib = Path.Combine(dir, "parts.hxlib");
            WriteLibrary(lib, NewWire("W-1"));
            InProgram(api, path, project =>
            {
                project.ConnectToLibrary(new XmlLibraryConnection(lib));
                Assert.NotNull(project.ActiveConnection);

                project.RemoveLibraryConnection(project.GetProjectLibraryConnections().Single());
                Assert.Null(project.ActiveConnection);
            });
        }

        // A library first opened aside (as the designer does for a bookmark of another library) becomes the program's
        // library when the user then switches to it.
        [Fact]
        public void LibraryOpenedAsideBecomesTheLibrarySwitchedTo()
        {
            HpdApiInitTests.ProgramApi();
            string dir = HpdApiInitTests.NewDirectory();
            string first = Path.Combine(dir, "first.hxlib"), second = Path.Combine(dir, "second.hxlib");
            WriteLibrary(first, NewWire("W-1"));
            WriteLibrary(second, NewWire("W-2"));
            string ConnectionFile(string lib)
            {
                var cn = new Connection("QUADATO.Harness.StdProviders.dll", XmlLibraryProvider.NAME);
                cn.AditionalInfo[XmlLibraryProvider.LibPathKey] = lib;
                cn.SaveToFile(Path.ChangeExtension(lib, Connection.CONNECTION_EXT));
                return cn.Path;
            }
            string firstConnection = ConnectionFile(first), secondConnection = ConnectionFile(second);
            try
            {
                LibrarySystem.ChangeLibraryProvider(Connection.LoadFromFile(firstConnection));
                LibrarySystem.CreateTemporaryLibrary(secondConnection);

                LibrarySystem.ChangeLibraryProvider(Connection.LoadFromFile(secondConnection));

                Assert.Equal(secondConnection, LibrarySystem.Provider.ActiveConnection.Path);
            }
            finally
            {
                LibrarySystem.DropTemporaryLibrary();
                LibrarySystem.ClearLibraryProvider_NoEvents();
            }
        }

        static Wire NewWire(string number) =>
            new Wire { GUID = Guid.NewGuid().ToString("N"), VersionNum = new PartVersion(1, 0, 0).ToInt(), PartNumber = number, Category = new Category("Wires", CategoryType.Wire) };

        // A .hxlib library at lib that holds the parts.
        static void WriteLibrary(string lib, params LibEntity[] parts) => WriteLibrary(lib, null, parts);

        // A .hxlib library at lib that holds the parts; stored runs with its provider after they are registered.
        static void WriteLibrary(string lib, Action<XmlLibraryProvider> stored, params LibEntity[] parts)
        {
            using (var provider = new XmlLibraryProvider())
            {
                var cn = new Connection("QUADATO.Harness.StdProviders.dll", XmlLibraryProvider.NAME);
                cn.AditionalInfo[XmlLibraryProvider.LibPathKey] = lib;
                provider.Connect(cn, false);
                foreach (var part in parts)
                {
                    provider.RegisterCategory(part.Category);
                    provider.RegisterPart(part.ExportGenericPart());
                }
                stored?.Invoke(provider);
            }
        }

        // The project at path opened through the API in the running program with act run on it; the library system
        // is left without providers.
        static void InProgram(HpdApi api, string path, Action<QUADATO.Harness.API.Projects.Documents.Project> act)
        {
            HpdApiInitTests.InProgram(api, path, act);
            LibrarySystem.ClearLibraryProvider_NoEvents();
        }
    }
}
