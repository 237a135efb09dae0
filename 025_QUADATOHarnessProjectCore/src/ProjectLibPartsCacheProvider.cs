// Added for the build (no file of the first commit holds them): the project's own library, the
// cache of the library parts, materials and patterns a project uses, so a project opens without the
// library it was made with. The catalogue and the storage (IStorage chunks) come from the standard
// provider base; the project cache keeps the chunks in the project's data folder
// (ProjectLibPartsCacheProvider) or in memory beside a complex entity's container
// (FlexContainerProvider).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.StdProviders;

namespace QUADATO.Harness.ProjectCore
{
    public abstract class ProjectLibPartsCacheProviderBase : LibraryProviderBase
    {
        private readonly Dictionary<GUIDVer, Dictionary<string, byte[]>> _chunks = new Dictionary<GUIDVer, Dictionary<string, byte[]>>();

        public override string PluginName => "ProjectLibrary";

        public override string PluginDescription => "Library parts cached in the project";

        public override ILibrarySystemSettings GetSystemSettings() => null;

        /// <summary>
        /// The storage the cached parts are written through.
        /// </summary>
        public IStorage GetStorageReadWrite() => this;

        public Material GetMaterial(GUIDVer gv) => Materials.Values.FirstOrDefault(m => m.Id.ToString("N") == Normalize(gv.GUID) && m.Version == gv.Version);

        public Pattern GetPattern(GUIDVer gv) => Patterns.Values.FirstOrDefault(p => p.Id.ToString("N") == Normalize(gv.GUID) && p.Version == gv.Version);

        private static string Normalize(string guid) => Guid.TryParse(guid, out Guid g) ? g.ToString("N") : guid;

        /// <summary>
        /// Copies of the colour-only materials (the caller disposes them).
        /// <paramref name="duplicates"/> groups the materials by their colour: for every colour the
        /// GUIDVers of the materials that have it, the first one registered first.
        /// </summary>
        public IEnumerable<Material> GetAllColorMaterials(out Dictionary<string, List<GUIDVer>> duplicates)
        {
            var colorMaterials = Materials.Values.Where(m => m.IsColorOnly && m.Diffuse.HasValue).ToList();
            duplicates = colorMaterials
                .GroupBy(m => m.Diffuse.Value.ToString())
                .Where(g => g.Count() > 1)
                .ToDictionary(g => g.Key, g => g.Select(m => new GUIDVer(m.Id.ToString("N"), m.Version)).ToList());
            return colorMaterials.Select(m => (Material)m.Clone()).ToList();
        }

        /// <summary>
        /// Registers an imported entity as a project part and takes the chunks of the file the
        /// importer wrote as its data.
        /// </summary>
        public void CreateFileFromImport(string fileName, LibEntity entity)
        {
            RegisterPart(entity.ExportGenericPart());
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return;
            IFlexReader reader = FileManager.OpenRead(fileName, false);
            try
            {
                foreach (var entry in reader.GetFlexHeaderEntries(false).Concat(reader.GetFlexHeaderEntries(true)))
                    WriteChunk(entity.GuidVer, entry.Key, reader.ReadChunk(entry.Key));
            }
            finally
            {
                FileManager.FinalizeReader(reader);
            }
        }

        #region Store

        protected override bool StoreIsOpen => true;

        protected override void OpenStore(Connection connection, bool readOnly)
        {
        }

        protected override void CloseStore()
        {
        }

        protected override void StorePart(GenericPart part)
        {
        }

        protected override void StorePartRemoved(GUIDVer guidVer)
        {
        }

        protected override void StoreCategories()
        {
        }

        protected override void StoreAppearance(AppearanceBase appearance, bool removed)
        {
        }

        protected override byte[] ReadChunk(GUIDVer guidVer, string name)
        {
            return _chunks.TryGetValue(guidVer, out var part) && part.TryGetValue(name, out var data) ? data : null;
        }

        protected override void WriteChunk(GUIDVer guidVer, string name, byte[] data)
        {
            if (!_chunks.TryGetValue(guidVer, out var part))
                _chunks[guidVer] = part = new Dictionary<string, byte[]>();
            part[name] = data;
        }

        protected override IEnumerable<string> GetChunkNames(GUIDVer guidVer)
        {
            return _chunks.TryGetValue(guidVer, out var part) ? part.Keys.ToList() : new List<string>();
        }

        protected override void RemoveChunks(GUIDVer guidVer)
        {
            _chunks.Remove(guidVer);
        }

        #endregion
    }

    /// <summary>
    /// The library cache of a project: the chunks of every part are also kept as files in the
    /// project's data folder (one folder per part), and read back from there.
    /// </summary>
    public class ProjectLibPartsCacheProvider : ProjectLibPartsCacheProviderBase
    {
        private readonly string _dataPath;

        public ProjectLibPartsCacheProvider(string dataPath)
        {
            _dataPath = dataPath;
        }

        private string PartFolder(GUIDVer guidVer) => Path.Combine(_dataPath, "libcache", guidVer.GUID + "_" + guidVer.Version);

        protected override byte[] ReadChunk(GUIDVer guidVer, string name)
        {
            var data = base.ReadChunk(guidVer, name);
            if (data != null || string.IsNullOrEmpty(_dataPath))
                return data;
            string file = Path.Combine(PartFolder(guidVer), Uri.EscapeDataString(name));
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        protected override void WriteChunk(GUIDVer guidVer, string name, byte[] data)
        {
            base.WriteChunk(guidVer, name, data);
            if (string.IsNullOrEmpty(_dataPath))
                return;
            Directory.CreateDirectory(PartFolder(guidVer));
            File.WriteAllBytes(Path.Combine(PartFolder(guidVer), Uri.EscapeDataString(name)), data ?? new byte[0]);
        }

        protected override IEnumerable<string> GetChunkNames(GUIDVer guidVer)
        {
            var names = new HashSet<string>(base.GetChunkNames(guidVer));
            string folder = string.IsNullOrEmpty(_dataPath) ? null : PartFolder(guidVer);
            if (folder != null && Directory.Exists(folder))
                names.UnionWith(Directory.GetFiles(folder).Select(f => Uri.UnescapeDataString(Path.GetFileName(f))));
            return names.ToList();
        }

        protected override void RemoveChunks(GUIDVer guidVer)
        {
            base.RemoveChunks(guidVer);
            string folder = string.IsNullOrEmpty(_dataPath) ? null : PartFolder(guidVer);
            if (folder != null && Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// The library cache of a complex entity: its parts live beside the entity's container.
    /// </summary>
    public class FlexContainerProvider : ProjectLibPartsCacheProviderBase
    {
        private readonly FlexContainer _container;

        public FlexContainerProvider(FlexContainer container)
        {
            _container = container;
        }
    }
}
