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
using QUADATO.Harness.MathLib;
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
                var tubeNode = ((BaseRenderable_New)h.Wire.GetRenderable()).Node.SubNodes.Single(n => n.Geometries.OfType<PolycylinderGeometryBase>().Any());
                var tube = tubeNode.Geometries.OfType<PolycylinderGeometryBase>().Single();
                Point3 a = tubeNode.NetMatrix * tube.PolycylinderPoints[0], b = tubeNode.NetMatrix * tube.PolycylinderPoints[1];
                SceneNode root = null;
                new Import().Read(h.Designer.LoadingContext, path, ref root, null, null);
                Assert.Contains(root.SubNodes[0].Geometries.OfType<Line3DGeometry>(), l => l.Start.DistanceTo(a) < 1e-4f && l.End.DistanceTo(b) < 1e-4f);
            }
        }
    }
}
