using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.StdProviders.Storage;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    /// <summary>A library part's graphics written into its storage item and loaded below a symbol root.</summary>
    public class LibPartLoaderTests : IDisposable
    {
        private readonly MemoryLibraryProvider _provider = new MemoryLibraryProvider();
        private readonly GUIDVer _part = new GUIDVer(Guid.NewGuid().ToString("N"), 1);

        public LibPartLoaderTests() => _provider.Connect(new Connection("QUADATO.Harness.StdProviders.dll", MemoryLibraryProvider.NAME), false);

        public void Dispose() => _provider.Dispose();

        [Fact]
        public void SavedTwoDViewLoadsAsRenderablesUnderNewIds()
        {
            var symbol = new BaseRenderable_NI();
            var point = new R2DConnectPoint(new Point3(1, 2, 0), 0.005f, (float)Math.PI, false) { R3DID = "ep1" };
            symbol.Add(point);
            int fid = _provider.StorageOpenWrite(_part);
            new ControlSceneManager(symbol).Save(fid, "2D1", true, null, new List<string>(), _provider);
            _provider.StorageClose(fid, true);

            var root = new R2DRootStatic();
            fid = _provider.StorageOpenWrite(_part);
            LibPartLoader.LoadEntityGraphics2D(null, fid, _provider, root, true, out var renumbered, _part.ToString(), "2D1");
            _provider.StorageClose(fid, false);

            var loaded = Assert.IsType<R2DConnectPoint>(root.Children.Single());
            Assert.Equal(renumbered[point.ID], loaded.ID);
            Assert.NotEqual(point.ID, loaded.ID);
            Assert.Equal((float)Math.PI, loaded.ConnRotation);
            Assert.Equal("ep1", loaded.R3DID);
            Assert.Equal(new Point3(1, 2, 0), loaded.Center);
        }

        [Fact]
        public void ImportedImageFileLoadsBackAsImagePart()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "QHGraphicsImg_" + Guid.NewGuid().ToString("N") + ".flp");
            try
            {
                var picture = new BaseRenderable_NI();
                picture.Add(new QUADATO.Harness.Graphics.Renderables.Common.Image { Data = new byte[] { 1, 2, 3 }, Width = 4, Height = 2 });
                picture.WriteFlp(file, false);

                // The part takes the file's chunks as its data (as an import into the project pool does).
                int fid = _provider.StorageOpenWrite(_part);
                var reader = QUADATO.Harness.Core.Serialization.Managers.FileManager.OpenRead(file, true);
                foreach (var name in reader.GetFlexHeaderEntries(false).Select(kv => kv.Key).ToList())
                    _provider.StorageSaveImmediately(fid, name, reader.ReadChunk(name));
                QUADATO.Harness.Core.Serialization.Managers.FileManager.FinalizeReader(reader);

                var root = new BaseRenderable_NI();
                Dictionary<string, string> ids = null;
                LibPartLoader.LoadEntityGraphicsImage(null, new LoadingContext("test"), fid, _provider, root, true, ref ids, _part);
                _provider.StorageClose(fid, false);

                var image = Assert.IsType<QUADATO.Harness.Graphics.Renderables.Common.Image>(root.Children.Single());
                Assert.Equal(new byte[] { 1, 2, 3 }, image.Data);
                Assert.Equal(4, image.Width);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void LeadingPathsOfStoredModelAreReported()
        {
            var model = new R3DEmpty(false, null);
            model.Add(new R3DLeadingPath(0.01f, null) { StartPointID = "a", EndPointID = "b" });
            int fid = _provider.StorageOpenWrite(_part);
            SceneNodeSerializerFactory.GetSTDSerializer(_provider, fid, "MainStruct").Serialize(model.Node, true, false, false);

            var root = new R3DEmpty(false, new RenderableParams { LoadingContext = new LoadingContext("test") });
            LibPartLoader.LoadEntityGraphics3D(null, null, fid, _provider, root, false, out _, _part, true, SerializerLifetime.TEMPORARY, true);
            _provider.StorageClose(fid, false);

            var info = LibPartLoader.GetLeadingPathInfos(root).Single();
            Assert.Equal(root.Children.Single().ID, info.Path);
            Assert.Equal("a", info.EP1);
            Assert.Equal("b", info.EP2);
        }
    }
}
