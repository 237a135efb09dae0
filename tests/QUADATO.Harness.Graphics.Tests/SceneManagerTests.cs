using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class SceneManagerTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHGraphicsScene_" + Guid.NewGuid().ToString("N"));

        public SceneManagerTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        [Fact]
        public void ClipboardSceneWithPlacementsIsWrittenAndPastedUnderNewIds()
        {
            // Cut: the objects go under a temporary root, their placements into the custom settings.
            var copyRoot = new R2DGroup();
            var sphere = new R3DSphere(new Point3(1, 2, 3), 0.5f, false, null);
            copyRoot.Add(sphere);
            var copy = new ControlSceneManager(copyRoot);
            var placement = Matrix4.Identity;
            placement[0, 3] = 7f;
            copy.CustomSettings.Add("mtx_" + sphere.ID, placement);

            string path = Path.Combine(_dir, "clip.flx");
            var writer = new FlexFile(path, path, FlexStreamFileType.Project, 64, false, false, null, 500f);
            writer.CreateFile(true);
            copy.Save(writer, "clipboard", true, true);
            writer.Close(true);
            writer.Dispose();

            // Paste: loaded under a new root with new ids; the map leads from the stored ids to them.
            var pasteRoot = new R2DGroup();
            var paste = new ControlSceneManager(pasteRoot);
            var reader = new FlexFile(path, path);
            reader.CreateFile(false);
            Assert.NotNull(reader.ReadChunk("NEW_SER_FLAG"));
            paste.LoadEntityGraphics(reader, "clipboard", true, true, out Dictionary<string, string> rens);
            reader.Dispose();

            var loadedSphere = pasteRoot.Node.SubNodes.Single();
            Assert.Equal(rens[sphere.ID], loadedSphere.ID.ToString("N"));
            Assert.NotEqual(sphere.ID, loadedSphere.ID.ToString("N"));
            Assert.Equal(7f, ((Matrix4)paste.CustomSettings["mtx_" + sphere.ID])[0, 3]);
        }
    }
}
