using System.Linq;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.SymbolDerivation;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    public class SymbolDerivationTests
    {
        [Fact]
        public void BoxIsDerivedIntoA2DSymbolThroughStepExportAndProjection()
        {
            // The program runs only with a licence; the licence stand-in refuses, so the job behind
            // it is run directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            // As the program does when it loads the assembly: the exporter registers itself.
            foreach (System.Type t in typeof(SymbolDerivation).Assembly.GetTypes())
            {
                SimpleIoCContainer.TryRegisterType(t);
            }

            var box = new SceneNode("box", null);
            box.Add(new BoxGeometry(new Point3(0f, 0f, 0f), new Point3(0.01f, 0.01f, 0.02f)));
            using (var derivation = new SymbolDerivation())
            {
                derivation.Add(box);
                Assert.True(derivation.Initialize("symbol-" + System.Guid.NewGuid().ToString("N")));

                var camera = new CameraBase { Position = new Point3(0f, -10f, 0f), Target = Point3.Zero, Up = new Vector3(0f, 0f, 1f) };
                var settings = new SymbolDerivationSettings(null, null, LPattern.Solid, LPattern.Dashes, FlexColor.Black, FlexColor.Black, HLRVisibility.All);
                R2DGroup symbol = derivation.Project(camera, settings);

                // Seen from the front the box is a 10 x 20 mm rectangle: front and back faces
                // coincide and the edges along the view are seen end-on.
                var lines = symbol.Children.OfType<R2DLine>().ToList();
                Assert.Equal(4, lines.Count);
                Assert.Equal(new[] { 0.01f, 0.01f, 0.02f, 0.02f }, lines.Select(l => (float)System.Math.Round(l.Length, 4)).OrderBy(x => x));
            }
        }
    }
}
