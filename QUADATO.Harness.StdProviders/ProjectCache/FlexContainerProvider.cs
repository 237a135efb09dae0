// The parts cache kept inside a container file (025 ComplexEntityLibPool): each
// part is a content entry "<guid+version>.hxlp" of the container (the part in chunk PART, then its data
// chunks); the categories, materials and patterns are the entry "library.hxlc".
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;

namespace QUADATO.Harness.StdProviders
{
    /// <summary>
    /// Keeps the parts cache in entries of one FlexContainer. OpenStore fills Parts, categories and
    /// appearances from the container. Each store, chunk read and chunk write hook then goes
    /// straight to its entry, so the container changes on every call rather than at close.
    /// </summary>
    public class FlexContainerProvider : ProjectLibPartsCacheProviderBase
    {
        public const string NAME = "LibrarySystem.ContainerCache.Internal";
        private const string PartExtension = ".hxlp";
        private const string CatalogueEntry = "library.hxlc";
        private const string PartChunk = "PART";
        private const string CategoriesChunk = "CATEGORIES";

        /// <summary>
        /// Null both for the plug-in loader instance and after CloseStore. StoreIsOpen follows it,
        /// and OpenStore then loads nothing.
        /// </summary>
        private FlexContainer _container;

        /// <summary>
        /// For the plug-in loader, which makes every provider of this assembly to ask for its name; such
        /// an instance is not connected.
        /// </summary>
        private FlexContainerProvider()
        {
        }

        public FlexContainerProvider(FlexContainer container)
        {
            _container = container;
            // The cache is connected read-only when there is no container or when the container
            // itself is read-only.
            Connect(new Connection(GetType().Assembly.GetName().Name, NAME), container == null || container.ReadOnly);
        }

        public override string PluginName => NAME;

        public override string PluginDescription => "Parts cache inside a container file";

        protected override bool StoreIsOpen => _container != null;

        private static string Entry(GUIDVer guidVer) => guidVer + PartExtension;

        protected override void OpenStore(Connection connection, bool readOnly)
        {
            if (_container == null)
                return;
            // Only ids ending in ".hxlp" are part entries, which leaves out "library.hxlc". The
            // ids are copied to a list before any entry is read.
            foreach (var id in _container.GetAllLoads(null).Where(id => id.EndsWith(PartExtension)).ToList())
            {
                var part = Deserialize<GenericPart>(Read(id, PartChunk));
                // An entry that yields no part is skipped instead of failing the open, for example
                // one without a PART chunk, where Read returns null.
                if (part == null)
                    continue;
                part.Registered = true;
                // Assigning by key means a later entry with the same GuidVer replaces an earlier
                // one.
                Parts[part.GuidVer] = part;
            }
            if (!_container.Contains(CatalogueEntry))
                return;
            CategoriesFromLines(Deserialize<List<string>>(Read(CatalogueEntry, CategoriesChunk)));
            // Every chunk name of the catalogue, CATEGORIES included, is offered to
            // LoadAppearanceChunk together with a reader bound to the catalogue entry.
            foreach (var key in Names(CatalogueEntry))
            {
                LoadAppearanceChunk(key, k => Read(CatalogueEntry, k));
            }
        }

        protected override void CloseStore() => _container = null;

        /// <summary>
        /// Gives null when the entry is absent or no reader comes back, so callers need no
        /// existence check of their own.
        /// </summary>
        private byte[] Read(string entry, string chunk) => _container.Contains(entry) ? _container.GetReader(entry)?.ReadChunk(chunk) : null;

        private List<string> Names(string entry) =>
            _container.Contains(entry) ? _container.GetReader(entry).GetFlexHeaderEntries(false).Select(kv => kv.Key).ToList() : new List<string>();

        private void Update(string entry, Action<IFlexWriter> change)
        {
            // A missing entry is created as LibraryCache content, so the first write of a part or
            // catalogue chunk also makes its entry. The Flush after the change writes it to the
            // container.
            var writer = _container.Contains(entry)
                ? _container.GetWriter(entry)
                : _container.CreateContent(entry, FlexContainer.LoadType.LibraryCache);
            change(writer);
            writer.Flush();
        }

        protected override void StorePart(GenericPart part) => Update(Entry(part.GuidVer), w => w.Write(PartChunk, Serialize(part), false));

        /// <summary>
        /// Drops the whole entry, so the part's data chunks go with it.
        /// </summary>
        protected override void StorePartRemoved(GUIDVer guidVer) => _container.RemoveContent(Entry(guidVer));

        protected override void StoreCategories() => Update(CatalogueEntry, w => w.Write(CategoriesChunk, Serialize(CategoriesToLines()), false));

        protected override void StoreAppearance(AppearanceBase appearance, bool removed)
        {
            string key = AppearanceChunkName(appearance);
            Update(CatalogueEntry, w =>
            {
                if (removed)
                    w.RemoveChunk(key);
                else
                    w.Write(key, Serialize(appearance), false);
            });
        }

        protected override byte[] ReadChunk(GUIDVer guidVer, string name) => Read(Entry(guidVer), name);

        protected override void WriteChunk(GUIDVer guidVer, string name, byte[] data) => Update(Entry(guidVer), w => w.Write(name, data, false));

        /// <summary>
        /// PART holds the part itself, so leaving it out gives only the data chunks.
        /// </summary>
        protected override IEnumerable<string> GetChunkNames(GUIDVer guidVer) => Names(Entry(guidVer)).Where(n => n != PartChunk).ToList();

        protected override void RemoveChunks(GUIDVer guidVer)
        {
            var names = GetChunkNames(guidVer).ToList();
            // Skipping the update when there is nothing to remove keeps Update from creating an
            // empty entry for a part that has none.
            if (names.Count > 0)
                Update(Entry(guidVer), w => names.ForEach(n => w.RemoveChunk(n)));
        }
    }
}
