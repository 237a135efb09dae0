// The parts cache of a project in its data folder (025 ProjectLibPool): one
// container file per part, "<guid+version>.hxlp" (the name 025 LibPoolBase.GetIdentifier gives), holding
// the part (chunk PART) and its data chunks; the categories, materials and patterns in "library.hxlc".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.StdProviders
{
    /// <summary>
    /// Gives the same cache hooks as the container provider, but on plain files in one folder. Each
    /// part has its own file, opened and finalized for every single read or write, so no file stays
    /// open between calls.
    /// </summary>
    public class ProjectLibPartsCacheProvider : ProjectLibPartsCacheProviderBase
    {
        public const string NAME = "LibrarySystem.ProjectCache.Internal";
        public const string PartExtension = ".hxlp";
        private const string CatalogueFile = "library.hxlc";
        private const string PartChunk = "PART";
        private const string CategoriesChunk = "CATEGORIES";
        /// <summary>
        /// Passed to FileManager.OpenUpdate on every write of a part or catalogue file.
        /// </summary>
        private const int WindowSize = 512;

        /// <summary>
        /// Null for the plug-in loader instance.
        /// </summary>
        private readonly string _dir;
        /// <summary>
        /// True only after OpenStore has read everything; an exception while loading leaves it
        /// false.
        /// </summary>
        private bool _open;

        /// <summary>
        /// For the plug-in loader, which makes every provider of this assembly to ask for its name; such
        /// an instance is not connected.
        /// </summary>
        private ProjectLibPartsCacheProvider()
        {
        }

        public ProjectLibPartsCacheProvider(string dir)
        {
            _dir = dir;
            // This provider always connects read-write.
            Connect(new Connection(GetType().Assembly.GetName().Name, NAME), false);
        }

        public override string PluginName => NAME;

        public override string PluginDescription => "Parts cache of a project";

        protected override bool StoreIsOpen => _open;

        private string PartFile(GUIDVer guidVer) => Path.Combine(_dir, guidVer + PartExtension);

        private string CatalogueFilePath => Path.Combine(_dir, CatalogueFile);

        protected override void OpenStore(Connection connection, bool readOnly)
        {
            // Creates the folder on the first open of a new project and does nothing when it
            // already exists.
            Directory.CreateDirectory(_dir);
            // Each ".hxlp" file is opened once to read its PART chunk. Files that give no part are
            // skipped, and a repeated GuidVer keeps the last file read.
            foreach (var file in Directory.GetFiles(_dir, "*" + PartExtension))
            {
                var part = Deserialize<GenericPart>(ReadFileChunk(file, PartChunk));
                if (part == null)
                    continue;
                part.Registered = true;
                Parts[part.GuidVer] = part;
            }
            // Without a catalogue file, categories and appearances are left as they are.
            if (File.Exists(CatalogueFilePath))
            {
                var reader = FileManager.OpenRead(CatalogueFilePath, true);
                try
                {
                    CategoriesFromLines(Deserialize<List<string>>(reader.ReadChunk(CategoriesChunk)));
                    // Every chunk name, CATEGORIES included, is offered to LoadAppearanceChunk
                    // while the reader is still open. The finally block finalizes the reader even
                    // if a chunk fails to deserialize.
                    foreach (var key in reader.GetFlexHeaderEntries(false).Select(kv => kv.Key).ToList())
                    {
                        LoadAppearanceChunk(key, k => reader.ReadChunk(k));
                    }
                }
                finally
                {
                    FileManager.FinalizeReader(reader);
                }
            }
            _open = true;
        }

        protected override void CloseStore() => _open = false;

        private static byte[] ReadFileChunk(string file, string name)
        {
            // A missing file gives null rather than an exception, and ReadChunk passes that on for
            // a part that has no file.
            if (!File.Exists(file))
                return null;
            var reader = FileManager.OpenRead(file, true);
            try
            {
                return reader.ReadChunk(name);
            }
            finally
            {
                FileManager.FinalizeReader(reader);
            }
        }

        private static void UpdateFile(string file, Action<Core.Serialization.Interfaces.IFlexWriter> change)
        {
            // Every write goes through here: the change runs, then the writer is flushed. The
            // finally block finalizes the stream even when the change throws.
            var writer = FileManager.OpenUpdate(file, FlexStreamFileType.Library, true, WindowSize);
            try
            {
                change(writer);
                writer.Flush();
            }
            finally
            {
                FileManager.FinalizeWriterStream(writer, true);
            }
        }

        /// <summary>
        /// Writes only the PART chunk, so the data chunks already in the file remain.
        /// </summary>
        protected override void StorePart(GenericPart part) => UpdateFile(PartFile(part.GuidVer), w => w.Write(PartChunk, Serialize(part), false));

        protected override void StorePartRemoved(GUIDVer guidVer)
        {
            // Deleting the file removes the data chunks together with the part; a missing file is
            // no error.
            if (File.Exists(PartFile(guidVer)))
                File.Delete(PartFile(guidVer));
        }

        protected override void StoreCategories() => UpdateFile(CatalogueFilePath, w => w.Write(CategoriesChunk, Serialize(CategoriesToLines()), false));

        protected override void StoreAppearance(AppearanceBase appearance, bool removed)
        {
            string key = AppearanceChunkName(appearance);
            UpdateFile(CatalogueFilePath, w =>
            {
                if (removed)
                    w.RemoveChunk(key);
                else
                    w.Write(key, Serialize(appearance), false);
            });
        }

        protected override byte[] ReadChunk(GUIDVer guidVer, string name) => ReadFileChunk(PartFile(guidVer), name);

        protected override void WriteChunk(GUIDVer guidVer, string name, byte[] data) => UpdateFile(PartFile(guidVer), w => w.Write(name, data, false));

        protected override IEnumerable<string> GetChunkNames(GUIDVer guidVer)
        {
            string file = PartFile(guidVer);
            if (!File.Exists(file))
                return new List<string>();
            var reader = FileManager.OpenRead(file, true);
            try
            {
                // Names are read from the header with PART left out, so only data chunks are
                // listed; a missing file gives an empty list.
                return reader.GetFlexHeaderEntries(false).Select(kv => kv.Key).Where(k => k != PartChunk).ToList();
            }
            finally
            {
                FileManager.FinalizeReader(reader);
            }
        }

        protected override void RemoveChunks(GUIDVer guidVer)
        {
            var names = GetChunkNames(guidVer).ToList();
            // When there are no data chunks nothing is written, so no part file is created just to
            // remove nothing.
            if (names.Count > 0)
                UpdateFile(PartFile(guidVer), w => names.ForEach(n => w.RemoveChunk(n)));
        }
    }
}
