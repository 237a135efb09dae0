/*
 * Two tests build a designer workspace in a newly created project, place rapid-prototype
 * connectors, a resistor and wires by executing placement commands on the workspace's invoker, and
 * wrap the results through the Workspace's occurrence factory. The first checks the wire's colour
 * and cross-section, then saves, closes and reopens the project and reads connections, names,
 * position and length back through fresh wrappers. The second checks that a resistor's pins and
 * connected wires come back as the same wrapper objects on repeated enumeration. Each closes the
 * document through the worker before closing the project.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.API.DataStructures.RapidPrototypes;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Workspace;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.API.Workers;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Studio.Forms;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // A designer's connectors and wire read through the API's occurrence wrappers. Every call of the API's Designer
    // takes the workspace licence first (refused by the stand-in); behind it the same work runs directly: the API's
    // document worker opens and saves the designer the program made (Document.Open/Save after their licence step),
    // the commands of PlaceRapidPrototypeConnector/-Wire place on it, and the Designer's factory builds the wrappers
    // (as GetAllOccurrences does). The project is saved and reopened through HpdApi.
    public class DesignerOccurrenceTests
    {
        [Fact]
        public void ConnectorsAndWirePlacedAsTheApiDesignerDoesAreReadThroughTheWrappersAfterReopen()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string path = api.CreateProject("Harness3", HpdApiInitTests.NewDirectory());
            using (var app = new StudioApp(null, null))
            {
                // The studio window is shown and its pending messages pumped before the project is
                // opened.
                app.Show();
                Application.DoEvents();
                var project = api.OpenProject(path);
                // Single requires the new project to have exactly one variant; the workspace is
                // made for it.
                var w = FlexProject.CurrentProject.CreateWorkspace("W1", FlexProject.CurrentProject.GetVariants().Single());
                var ws = new Workspace(w.ID);
                // ToList forces the enumeration, so a refusal raised only when iteration starts is
                // still caught by Throws.
                Assert.Throws<LicensingErrorException>(() => ws.GetAllOccurrences().ToList());

                var worker = new ExternalApplicationApiWorker();
                worker.OpenDocument(w, false);
                // Executes a connector placement with a prepared snapped position at (x, 0, 0), no
                // rotation and unit scale, and returns the occurrence the command created.
                OccConnector Place(float x)
                {
                    var cmd = new CmdD3DPlaceRPConnectorR(w, new RapidConnectorDefinition().GetHpDDefinition())
                    {
                        PreparedInputs = new List<Input> { new SnappedPositionInput(Matrix4.FromTransform(new Vector3(x, 0, 0), new Vector3(0, 0, 0), new Vector3(1, 1, 1))) }
                    };
                    w.CommandInvoker.ExecuteCommand(cmd);
                    return (OccConnector)cmd.CreatedOccurrence;
                }
                // The connectors stand 0.2 apart along X; the later position and length checks
                // rest on this gap.
                OccConnector x1 = Place(0), x2 = Place(0.2f);
                var pin1 = x1.GetPins().First();
                var pin2 = x2.GetPins().First();
                // The wire runs from the first pin of x1 to the first pin of x2 over their super
                // pins, bending through the control point (0.1, 0.1, 0).
                var placeWire = new CmdD3DPlaceWireWithCPsDynamic(w, (Wire)w.FlexLibraryPool.GetEntityRPWire(new RapidWireDefinition().GetHpDDefinition()),
                    pin1, pin2, pin1.SuperPin, new[] { new Point3(0.1f, 0.1f, 0) }, pin2.SuperPin, LinkType.Mandatory);
                w.CommandInvoker.ExecuteCommand(placeWire);

                var wire = (OccWsRapidWire)ws.OccFactory.GetApiOccurrence(placeWire.CreatedOccurrence);
                // The wrapper's colour must equal the colour of the project's rapid-prototype wire
                // definition, compared as ARGB values.
                Assert.Equal(FlexProject.CurrentProject.Settings.RPWireDefinition.Color.Color.ToArgb(), ((System.Drawing.Color)wire.Color).ToArgb());
                Assert.Equal("0.5 mm2", wire.CrossSection.ToString()); // 5e-7 m2, in the default area unit
                worker.SaveDocument(w);
                worker.CloseDocument(ws, w);
                project.Save();
                project.Close();

                project = api.OpenProject(path);
                w = FlexProject.CurrentProject.GetWorkspaces().Single();
                // After reopening, the workspace is found again as the project's only one and
                // opened through the same worker.
                worker.OpenDocument(w, true);
                var occs = w.GetOrganizerOccurrences().Select(o => ws.OccFactory.GetApiOccurrence(o)).ToList();
                // The ?. lets the factory return null for occurrences it does not wrap; the wire
                // is found by the ID it had before saving.
                wire = Assert.IsType<OccWsRapidWire>(occs.Single(o => o?.ID == wire.ID));
                // The wire's pin order, x1's pin then x2's, must survive the save and reopen.
                Assert.Equal(new[] { pin1.ID, pin2.ID }, wire.GetConnectedPins().Select(p => p.ID));
                Assert.Equal(new[] { x1.Name, x2.Name }, occs.OfType<OccWsRapidConnectableObject>().Select(c => (string)c.Name.Value));
                var position = occs.OfType<OccWsRapidConnectableObject>().Single(c => c.ID == x2.ID).Position;
                position.Convert(QUADATO.Harness.API.ApiProperties.Unit.Meter);
                // Converted to meters, x2's X must match the placement value 0.2 to three
                // decimals.
                Assert.Equal(0.2, position.X.Value, 3);
                var length = wire.Length;
                length.Convert(QUADATO.Harness.API.ApiProperties.Unit.Meter);
                // The bend through (0.1, 0.1, 0) makes the wire longer than the 0.2 straight gap;
                // 0.2857 m is checked to three decimals.
                Assert.Equal(0.2857, length.Value, 3);
                worker.CloseDocument(ws, w); // the worker opened it outside the program's windows: its occurrences leave with it
                project.Close();
            }
        }

        [Fact]
        public void PinsAndAWireEndingOnASpecialComponentAreWrappedOnceAndGivenAsTheSameObjectsOnEveryEnumeration()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string path = api.CreateProject("Harness3", HpdApiInitTests.NewDirectory());
            using (var app = new StudioApp(null, null))
            {
                app.Show();
                Application.DoEvents();
                var project = api.OpenProject(path);
                var w = FlexProject.CurrentProject.CreateWorkspace("W1", FlexProject.CurrentProject.GetVariants().Single());
                var ws = new Workspace(w.ID);
                var worker = new ExternalApplicationApiWorker();
                worker.OpenDocument(w, false);
                // The resistor is placed at the origin with no rotation; the two null arguments
                // are passed as they stand.
                var cmd = new CmdD3DPlaceRPResistor(w, (QUADATO.Harness.Core.DataStructures.RPResistorDefinition)new RapidResistorDefinition().GetHpdDefinition());
                cmd.SetPosRot(new Vector3(0, 0, 0), new Vector3(0, 0, 0), null, null);
                w.CommandInvoker.ExecuteCommand(cmd);
                var placeX = new CmdD3DPlaceRPConnectorR(w, new RapidConnectorDefinition().GetHpDDefinition())
                {
                    PreparedInputs = new List<Input> { new SnappedPositionInput(Matrix4.FromTransform(new Vector3(0.2f, 0, 0), new Vector3(0, 0, 0), new Vector3(1, 1, 1))) }
                };
                w.CommandInvoker.ExecuteCommand(placeX);
                var r = (OccSpecialComponentBase)cmd.CreatedOccurrence;
                var pin = ((OccConnector)placeX.CreatedOccurrence).GetPins().First();
                // as PlaceRapidPrototypeWire does for a special component given as the pin
                var placeWire = new CmdD3DPlaceWireWithCPsDynamic(w, (Wire)w.FlexLibraryPool.GetEntityRPWire(new RapidWireDefinition().GetHpDDefinition()),
                    r, pin, r, new[] { new Point3(0.1f, 0.1f, 0) }, pin.SuperPin, LinkType.Mandatory);
                // Here the resistor itself is both the wire's start pin and its start super pin.
                w.CommandInvoker.ExecuteCommand(placeWire);
                var resistor = (OccWsRapidResistor)ws.OccFactory.GetApiOccurrence(r);

                // Pins and connected wires are fetched once each, then enumerated repeatedly
                // below.
                var pins = resistor.Pins;
                var wires = resistor.GetConnectedWires();

                Assert.NotEmpty(pins);
                Assert.Same(pins.First(), pins.First()); // mapped inside the access scope, not again on each enumeration

                // Exactly one wire must be connected, wrapped as a rapid wire, with the ID of the
                // one just placed.
                Assert.Equal(placeWire.CreatedOccurrence.ID, Assert.IsType<OccWsRapidWire>(wires.Single()).ID);
                Assert.Same(wires.First(), wires.First()); // wrapped inside the access scope, not again on each enumeration
                worker.SaveDocument(w);
                worker.CloseDocument(ws, w);
                project.Save();
                project.Close();
            }
        }
    }
}
