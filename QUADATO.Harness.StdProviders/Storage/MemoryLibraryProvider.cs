// A library held only in memory (019 DataUpgrade upgrades parts in one before they
// are written to the real library).
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.StdProviders.Storage
{
    /// <summary>
    /// Registered for the program's assembly loading (019's LibraryPartImporter takes it from the container);
    /// connected as soon as it is made, since it needs no store.
    /// </summary>
    [IoCRegister(typeof(IMemoryLibraryProvider), LifeDefinition.Singleton)]
    public class MemoryLibraryProvider : LibraryProviderBase, IMemoryLibraryProvider
    {
        public const string NAME = "LibrarySystem.Memory.Internal";

        private readonly Dictionary<GUIDVer, Dictionary<string, byte[]>> _chunks = new Dictionary<GUIDVer, Dictionary<string, byte[]>>();
        private bool _open;

        public MemoryLibraryProvider()
        {
            Connect(new Connection(typeof(MemoryLibraryProvider).Assembly.GetName().Name + ".dll", NAME), false);
        }

        public override string PluginName => NAME;

        public override string PluginDescription => "Library in memory";

        public override ILibrarySystemSettings GetSystemSettings() => null;

        protected override bool StoreIsOpen => _open;

        protected override void OpenStore(Connection connection, bool readOnly)
        {
            _chunks.Clear();
            _open = true;
        }

        protected override void CloseStore()
        {
            Clear();
            _open = false;
        }

        /// <summary>
        /// Empties the library; it stays connected.
        /// </summary>
        public void Clear()
        {
            Parts.Clear();
            Categories.Clear();
            Materials.Clear();
            Patterns.Clear();
            _chunks.Clear();
            Touch();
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

        protected override byte[] ReadChunk(GUIDVer guidVer, string name) =>
            _chunks.TryGetValue(guidVer, out var chunks) && chunks.TryGetValue(name, out var data) ? data : null;

        protected override void WriteChunk(GUIDVer guidVer, string name, byte[] data)
        {
            if (!_chunks.TryGetValue(guidVer, out var chunks))
                _chunks[guidVer] = chunks = new Dictionary<string, byte[]>();
            chunks[name] = data;
        }

        protected override IEnumerable<string> GetChunkNames(GUIDVer guidVer) =>
            _chunks.TryGetValue(guidVer, out var chunks) ? chunks.Keys.ToList() : new List<string>();

        protected override void RemoveChunks(GUIDVer guidVer) => _chunks.Remove(guidVer);

        /// <summary>
        /// Parts are upgraded here from the chunks copied in before they are registered, so chunks alone open a part.
        /// </summary>
        protected override bool HoldsPart(GUIDVer guidVer) => base.HoldsPart(guidVer) || _chunks.ContainsKey(guidVer);
    }
}
