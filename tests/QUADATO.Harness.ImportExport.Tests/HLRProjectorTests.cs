/*
 * Writes minimal STEP files of straight polylines, loads them into HLRProjector and checks the 2D
 * lines of a projection seen from above. The test shows that overlapping collinear edges reduce to
 * a single line.
 */
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.SymbolDerivation;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ImportExport;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using Xunit;

namespace QUADATO.Harness.ImportExport.Tests
{
    public class HLRProjectorTests
    {
        /// <summary>
        /// Each edge of six numbers (start x, y, z, end x, y, z) becomes two CARTESIAN_POINT
        /// entities and a POLYLINE joining them. Ids run in threes, so the second edge uses #4, #5
        /// and #6. InvariantCulture keeps a period as the decimal mark.
        /// </summary>
        private static string WriteStep(params double[][] edges)
        {
            string path = Path.Combine(Path.GetTempPath(), "hlr-" + System.Guid.NewGuid().ToString("N") + ".stp");
            var text = new System.Text.StringBuilder("ISO-10303-21;\nHEADER;\nENDSEC;\nDATA;\n");
            int n = 0;
            foreach (double[] e in edges)
            {
                text.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "#{0}=CARTESIAN_POINT('',({1},{2},{3}));\n#{4}=CARTESIAN_POINT('',({5},{6},{7}));\n#{8}=POLYLINE('',(#{0},#{4}));\n",
                    n + 1, e[0], e[1], e[2], n + 2, e[3], e[4], e[5], n + 3);
                n += 3;
            }
            File.WriteAllText(path, text.Append("ENDSEC;\nEND-ISO-10303-21;\n").ToString());
            return path;
        }

        private static CameraBase TopView()
        {
            // The camera sits on the z axis at 10, looks at the origin with y up, and so sees
            // edges in the z = 0 plane flat.
            return new CameraBase { Position = new Point3(0f, 0f, 10f), Target = new Point3(0f, 0f, 0f), Up = new Vector3(0f, 1f, 0f) };
        }

        private static SymbolDerivationSettings Settings()
        {
            return new SymbolDerivationSettings(null, null, LPattern.Solid, LPattern.Solid, FlexColor.Black, FlexColor.Black, HLRVisibility.All);
        }

        [Fact]
        public void SegmentLyingInsideAnotherIsDroppedAndAWiderOneReplacesIt()
        {
            // All three edges lie on the x axis: 2..5 sits inside 0..10, and -5..20 covers both.
            string path = WriteStep(new double[] { 0, 0, 0, 10, 0, 0 }, new double[] { 2, 0, 0, 5, 0, 0 }, new double[] { -5, 0, 0, 20, 0, 0 });
            using (var projector = new HLRProjector())
            {
                Assert.True(projector.LoadSTEP(path));
                var lines = projector.ComputeProjection(TopView(), Settings()).Children.OfType<R2DLine>().ToList();

                Assert.Single(lines);
                Assert.Equal(0.025f, lines[0].Length, 4);
            }
            File.Delete(path);
        }
    }
}
