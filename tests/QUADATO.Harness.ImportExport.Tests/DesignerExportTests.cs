using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.ImportExport.Tests
{
    // One at a time with the symbol import: both register types in the shared container and make controls.
    [Collection("Exchange")]
    public class DesignerExportTests
    {
        [Fact]
        public void DesignerExportedToStepThroughItsCommandCarriesTheWire()
        {
            // Behind the licence check (the stand-in refuses): the command is told the licence was taken.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            foreach (Type t in typeof(CmdD3DExportGraphics).Assembly.GetTypes())
                SimpleIoCContainer.TryRegisterType(t);
            using (var h = new DesignedHarness())
            {
                string path = Path.Combine(h.Dir, "designer.stp");
                var cmd = new CmdD3DExportGraphics(h.Designer, path, false) { CheckLicense = false, SuppressErrorDialogs = true };
                new CommandInvoker().ExecuteCommand(cmd);
                // The pins' spheres are beyond the kernel stand-in's straight edges: those parts make a warning.
                Assert.Contains(cmd.OperationResult, new[] { ExchangeResult.Ok, ExchangeResult.Warning });

                // The wire's tube lies in a sub-node of its renderable's node; it is written as its centre line.
                var tube = ((BaseRenderable_New)h.Wire.GetRenderable()).Node.SubNodes.SelectMany(n => n.Geometries).OfType<PolycylinderGeometryBase>().Single();
                SceneNode root = null;
                new Import().Read(h.Designer.LoadingContext, path, ref root, null, null);
                Assert.Equal(tube.PolycylinderPoints.Length - 1, root.SubNodes[0].Geometries.Count);
            }
        }
    }
}
