// The library in one .hxlib file (plug-in "STDProvider.XML.Internal", 018
// XmlLibraryConnection). The file is a compressed FlexFile (020 Core.Serialization) of chunks:
//   PART_LIST              the parts, as "guid+version" compounds (the form 020 ImportStorage reads)
//   PART#<compound>        one part (GenericPart)
//   <compound>%<name>      the part's data chunks (the form 020 ImportStorage reads)
//   CATEGORIES             the categories as "type|path" lines
//   MATERIAL#<id>, PATTERN#<id>, APPEARANCES
//   magic                  only in a password-protected library: the encoded password (kept out of the
//                          compressed part, so it is read without unpacking); a connection must carry the
//                          same encoded password under "hes" (018 XmlLibraryConnection) or it is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Exceptions;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.StdProviders.XML
{
    /// <summary>
    /// Parts, categories and appearances live in the base class's collections, which Load fills
    /// when the store opens; each Store override then rewrites the changed chunk together with the
    /// index chunk that lists it, and flushes right away.
    /// </summary>
    public class XmlLibraryProvider : LibraryProviderBase
    {
        public const string NAME = "STDProvider.XML.Internal";
        public const string LibPathKey = "LibPath";
        public const string PasswordKey = "hes";
        public const string MagicChunk = "magic";

        private const string PartListChunk = "PART_LIST";
        private const string CategoriesChunk = "CATEGORIES";
        private const string AppearancesChunk = "APPEARANCES";
        private const string PartPrefix = "PART#";
        private const int WindowSize = 512;

        /// <summary>
        /// Holds a reader when opened read only and a writer otherwise; null means the store is
        /// closed, which is what StoreIsOpen reports.
        /// </summary>
        private IFlexReader _file;
        /// <summary>
        /// Set by every Commit and by creating a new file; CloseStore hands it to
        /// FinalizeWriterStream and then clears it.
        /// </summary>
        private bool _changed;

        public override string PluginName => NAME;

        public override string PluginDescription => "Library in a single .hxlib file";

        public string LibraryPath { get; private set; }

        public override Core.Library.Interfaces.ILibrarySystemSettings GetSystemSettings() => new XmlLibrarySettingsControl();

        protected override bool StoreIsOpen => _file != null;

        /// <summary>
        /// Opens the file the connection names (LibPath). A missing file is created (unless read only),
        /// with the connection's password when it carries one. A protected file needs that password.
        /// </summary>
        protected override void OpenStore(Connection connection, bool readOnly)
        {
            // A missing LibPath entry, or one that is not a string, leaves LibraryPath null and
            // the connection is refused.
            connection.AditionalInfo.TryGetValue(LibPathKey, out object p);
            LibraryPath = p as string;
            if (string.IsNullOrEmpty(LibraryPath))
                throw new LibraryProviderConnectionException("The connection names no library file.");
            connection.AditionalInfo.TryGetValue(PasswordKey, out object pwd);
            string password = pwd as string;

            // Existence is checked before the password, because a file that does not exist yet has
            // no magic chunk to compare against.
            bool exists = FlexIOBase.FileExists(LibraryPath);
            if (!exists && readOnly)
                throw new LibraryProviderConnectionException("The library file " + LibraryPath + " does not exist.");
            if (exists)
                CheckPassword(LibraryPath, password);

            if (readOnly)
            {
                // Only a writer has Write and RemoveChunk, so a store opened here can only be
                // read; the Writer property casts _file and relies on the store having been opened
                // for update.
                _file = FileManager.OpenRead(LibraryPath, true);
            }
            else
            {
                var writer = FileManager.OpenUpdate(LibraryPath, FlexStreamFileType.Library, true, WindowSize);
                _file = writer;
                // A new file gets empty PART_LIST, CATEGORIES and APPEARANCES chunks so that Load
                // finds all three lists. The password is decoded from Base64 into the magic bytes,
                // which CheckPassword encodes back into the same text; a password that is not
                // valid Base64 makes Convert.FromBase64String throw.
                if (!exists)
                {
                    if (!string.IsNullOrEmpty(password))
                        writer.Write(MagicChunk, Convert.FromBase64String(password), true);
                    writer.Write(PartListChunk, Serialize(new List<string>()), false);
                    writer.Write(CategoriesChunk, Serialize(new List<string>()), false);
                    writer.Write(AppearancesChunk, Serialize(new List<string>()), false);
                    writer.Flush();
                    // Marks the new file as changed so it is finalized with its contents even if
                    // nothing else is written before closing.
                    _changed = true;
                }
            }
            Load();
        }

        /// <summary>
        /// A library without a magic chunk takes any connection; one with it only the same encoded password.
        /// </summary>
        private static void CheckPassword(string path, string password)
        {
            byte[] magic;
            // Uses a separate reader that is finalized in the finally block, so the file is not
            // held open when OpenStore then opens it again for reading or update.
            var reader = FileManager.OpenRead(path, false);
            try
            {
                magic = reader.ReadChunk(MagicChunk);
            }
            finally
            {
                FileManager.FinalizeReader(reader);
            }
            if (magic == null)
                return;
            // The comparison is an exact string match on the Base64 text: magic bytes 1, 2, 3
            // encode to "AQID", so only a connection carrying "AQID" is accepted, and a connection
            // with no password is refused.
            if (password == null || Convert.ToBase64String(magic) != password)
                throw new FlexSecurityException();
        }

        private void Load()
        {
            // A missing PART_LIST gives an empty loop, and a listed part whose chunk does not
            // deserialize is skipped. The indexer means a compound listed twice yields a single
            // entry.
            foreach (var compound in Deserialize<List<string>>(_file.ReadChunk(PartListChunk)) ?? new List<string>())
            {
                var part = Deserialize<GenericPart>(_file.ReadChunk(PartPrefix + compound));
                if (part == null)
                    continue;
                part.Registered = true;
                Parts[part.GuidVer] = part;
            }
            CategoriesFromLines(Deserialize<List<string>>(_file.ReadChunk(CategoriesChunk)));
            foreach (var key in Deserialize<List<string>>(_file.ReadChunk(AppearancesChunk)) ?? new List<string>())
            {
                // Each key is the full chunk name that StoreAppearance wrote; the chunk is read
                // through the lambda.
                LoadAppearanceChunk(key, k => _file.ReadChunk(k));
            }
        }

        protected override void CloseStore()
        {
            // A writer is finalized with the _changed flag, so a file that was opened for update
            // but never changed is finalized as unchanged.
            if (_file is IFlexWriter writer)
                FileManager.FinalizeWriterStream(writer, _changed);
            else
                FileManager.FinalizeReader(_file);
            _file = null;
            _changed = false;
        }

        private IFlexWriter Writer
        {
            get
            {
                // CheckWritable runs before the cast.
                CheckWritable();
                return (IFlexWriter)_file;
            }
        }

        private void Commit(IFlexWriter writer)
        {
            // Every change is flushed as soon as it is made, not when the store closes.
            writer.Flush();
            _changed = true;
        }

        protected override void StorePart(GenericPart part)
        {
            var writer = Writer;
            string compound = ImportStorage.GetGuidVerCompound(part.GuidVer);
            writer.Write(PartPrefix + compound, Serialize(part), false);
            // The list is rebuilt from Parts as it stands at the time of the call, so it includes
            // the part only if the base class has already added it to Parts.
            writer.Write(PartListChunk, Serialize(Parts.Keys.Select(ImportStorage.GetGuidVerCompound).ToList()), false);
            Commit(writer);
        }

        protected override void StorePartRemoved(GUIDVer guidVer)
        {
            var writer = Writer;
            writer.RemoveChunk(PartPrefix + ImportStorage.GetGuidVerCompound(guidVer));
            // The same applies on removal: the part must already be out of Parts, or it stays
            // listed while its PART# chunk is gone.
            writer.Write(PartListChunk, Serialize(Parts.Keys.Select(ImportStorage.GetGuidVerCompound).ToList()), false);
            Commit(writer);
        }

        protected override void StoreCategories()
        {
            var writer = Writer;
            writer.Write(CategoriesChunk, Serialize(CategoriesToLines()), false);
            Commit(writer);
        }

        protected override void StoreAppearance(AppearanceBase appearance, bool removed)
        {
            var writer = Writer;
            string key = AppearanceChunkName(appearance);
            if (removed)
                writer.RemoveChunk(key);
            else
                writer.Write(key, Serialize(appearance), false);
            // The index holds every material and pattern key in the Guid "N" format (32 hex
            // digits, no hyphens), not just the one that changed, and Load reads these names back.
            var keys = Materials.Keys.Select(id => MaterialPrefix + id.ToString("N"))
                .Concat(Patterns.Keys.Select(id => PatternPrefix + id.ToString("N"))).ToList();
            writer.Write(AppearancesChunk, Serialize(keys), false);
            Commit(writer);
        }

        /// <summary>
        /// For a data chunk named "mesh" this gives "&lt;compound&gt;%mesh", the form 020
        /// ImportStorage reads.
        /// </summary>
        private static string ChunkName(GUIDVer guidVer, string name) => ImportStorage.GetGuidVerCompound(guidVer) + "%" + name;

        protected override byte[] ReadChunk(GUIDVer guidVer, string name) => _file.ReadChunk(ChunkName(guidVer, name));

        protected override void WriteChunk(GUIDVer guidVer, string name, byte[] data)
        {
            var writer = Writer;
            writer.Write(ChunkName(guidVer, name), data, false);
            Commit(writer);
        }

        protected override IEnumerable<string> GetChunkNames(GUIDVer guidVer)
        {
            string prefix = ImportStorage.GetGuidVerCompound(guidVer) + "%";
            // PART# chunks do not start with the compound, so they never match; a match such as
            // "<compound>%mesh" is returned as "mesh".
            return _file.GetFlexHeaderEntries(false).Select(kv => kv.Key).Where(k => k.StartsWith(prefix)).Select(k => k.Substring(prefix.Length)).ToList();
        }

        protected override void RemoveChunks(GUIDVer guidVer)
        {
            // The names are collected into a list before anything is removed. When a part has no
            // data chunks, nothing is flushed and _changed stays as it was.
            var names = GetChunkNames(guidVer).ToList();
            if (names.Count == 0)
                return;
            var writer = Writer;
            foreach (var name in names)
                writer.RemoveChunk(ChunkName(guidVer, name));
            Commit(writer);
        }
    }
}
