/*
 * Writes library parts, the parts they link to, and the materials and patterns they use into one
 * container file, then records an index of every entry written. Callers run Init first, which
 * deletes any file already at the path, opens the writer and writes a version entry. Next they
 * call Export for each part or appearance, then finish with SaveAndClose to append the PART_LIST
 * index and finalize, or with DiscardAndClose to drop the file. Two dictionaries keyed by identity
 * stop any part or appearance from being written twice and later supply the index entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.AppCore
{
    public class LibraryPartExporter
    {
        private IFlexWriter _flexWriter;
        private readonly ILibraryProviderRead _provider;
        private readonly string _path;
        private MemoryStream _ms;
        /// <summary>
        /// Negative versions used in appearance keys, so a material and a pattern sharing the same
        /// Id get distinct keys.
        /// </summary>
        public const int MaterialExportVersion = -1;
        public const int PatternExportVersion = -2;

        /// <summary>
        /// Keys of parts already written; SaveAndClose also builds the part entries of PART_LIST
        /// from these keys.
        /// </summary>
        private readonly Dictionary<PartNameGuidver, GenericPart> _exportedPartsDict;
        private readonly Dictionary<GUIDVer, AppearanceBase> _exportedAppearancesDict;
        public LibraryPartExporter(ILibraryProviderRead provider, string path)
        {
            _provider = provider;
            _path = path;
            _exportedPartsDict = new Dictionary<PartNameGuidver, GenericPart>();
            _exportedAppearancesDict = new Dictionary<GUIDVer, AppearanceBase>();
        }
        public void Init()
        {
            if (FlexIOBase.FileExists(_path))
                FlexIOBase.DeleteFile(_path, true);

            _flexWriter = FileManager.OpenUpdate(_path, FlexStreamFileType.Misc, true, 256, 500f);
            // One buffer with 500000 bytes of initial capacity, reused for every chunk copy in
            // WriteAllChunks.
            _ms = new MemoryStream(500000);

            _flexWriter.Write("version", ApplicationInfo.CompatibilityRndrVersion, true);
        }

        /// <summary>
        /// Applies to connectors, cables and entities with ImportP8Geometry. It opens and closes
        /// the storage entry, then, if the provider supports a render storage cache and is
        /// writable, forces the entity to be loaded and saved back before its chunks are read.
        /// </summary>
        private void SaveLoadPart(LibEntity entity)
        {
            if (entity is ConnectorBase || entity is CableBase || entity.ImportP8Geometry)
            {
                int handle = _provider.StorageRead?.StorageOpenRead(entity.GuidVer) ?? -1;
                _provider.StorageRead?.StorageClose(handle, false);

                if (_provider.SupportedFeatures.HasFlag(SupportedFeatures.RenderStorageCache) &&
                    !_provider.IsLibraryReadOnly)
                {
                    LibPartLoader.ForceLibEntityLoadSave(entity, _provider as ILibraryProvider);
                }
            }
        }

        /// <summary>
        /// The key is added after the part's own data is written but before its links are followed,
        /// so a cycle of linked parts ends at the ContainsKey check. The part is re-fetched by
        /// GuidVer, and a part the provider does not return is skipped without error.
        /// </summary>
        public void Export(GenericPart part)
        {
            var key = new PartNameGuidver(part);
            if (_exportedPartsDict.ContainsKey(key)) //allready exported
               return;

            part = _provider.GetPart(part.GuidVer);
            if (part == null)
                return;

            var entity = LibEntityFactory.CreateInstance(part);

            ExportInternal(part,entity);
            _exportedPartsDict.Add(key, part);
            var links = entity.GetAllLinkedParts();
            // Entities with linked entities are loaded first so their links can be read; those
            // links join the part links and are exported the same way.
            if (entity is IWithLinkedEntities swle)
            {
                entity.Load(true);
                links.AddRange(swle.GetLinkedEntities());
            }

            foreach (GUIDVer link in links)
            {
                GenericPart linkPart = _provider.GetPart(link);
                if(linkPart != null)
                    Export(linkPart);
            }
        }

        public void Export(AppearanceBase appearance)
        {
            // Example: a Material with Id X gets key (X, -1) and a pattern with Id X gets (X, -2).
            var id = new GUIDVer(appearance.Id, appearance is Material ? MaterialExportVersion : PatternExportVersion);
            if (_exportedAppearancesDict.ContainsKey(id))
                return;

            _exportedAppearancesDict.Add(id, appearance);

            if (appearance is Material mat)
            {
                var d = mat.DiffuseMap;
                var n = mat.NormalMap;
                var r = mat.ReflectionMap;
            }

            // Each appearance is written as one serialized entry in the normal section, with no
            // storage chunks.
            _flexWriter.Write(ImportStorage.GetGuidVerCompound(id), FileManager.SerializeObject(appearance), false);
        }

        /// <summary>
        /// Writes the used appearances first, then the serialized part under its compound name,
        /// then its storage chunks. If no storage handle is obtained, the part is written without
        /// chunks and nothing is closed.
        /// </summary>
        private void ExportInternal(GenericPart part, LibEntity entity)
        {
            SaveLoadPart(entity);

            entity.LoadUsedMaterials();

            foreach (var usedAppearance in entity.GetAllUsedMaterials())
            {
                var a = usedAppearance.IsMaterial ? _provider.GetMaterial(usedAppearance.Id): (AppearanceBase)_provider.GetPattern(usedAppearance.Id);
                if(a != null)
                    Export(a);
            }

            var compoundName = ImportStorage.GetGuidVerCompound(part.GuidVer);

            _flexWriter.Write(compoundName, FileManager.SerializeObject(part), false);

            var handle = _provider.StorageRead?.StorageOpenRead(part.GuidVer) ?? -1;

            if (handle == -1)
                return;

            // Chunks are listed twice, once for the normal section and once for fast access, and
            // each is written to the matching section of the output.
            WriteAllChunks(handle, compoundName, false);
            WriteAllChunks(handle, compoundName, true);

            _provider.StorageRead?.StorageClose(handle, false);
        }

        private void WriteAllChunks(int fid, string compoundName, bool fastAccess)
        {
            foreach (var chunk in (_provider.StorageRead?.StorageGetAllChunks(fid, fastAccess)).EmptyIfNull())
            {
                // Every chunk except FT_map is copied. The entry name joins the names with "%":
                // compound "abc" and chunk "geo" give "abc%geo".
                if (chunk == "FT_map")
                    continue;

                // Setting the length to zero drops the previous chunk's bytes but keeps the
                // allocated capacity.
                _ms.SetLength(0);
                _provider.StorageRead?.StorageGetDataBuffer(fid, chunk, _ms);
                _flexWriter.Write(compoundName + "%" + chunk, _ms.ToArray(), fastAccess);
            }
        }
        public void SaveAndClose()
        {
            // Without Init, or after DiscardAndClose, there is no writer to finalize.
            if (_flexWriter == null)
                return;

            // The index holds the compound names of all exported parts followed by all exported
            // appearances.
            StringList allParts = new StringList(_exportedPartsDict.Select(kv => ImportStorage.GetGuidVerCompound(kv.Key.ToGV())).Concat(_exportedAppearancesDict.Select(kv => ImportStorage.GetGuidVerCompound(kv.Key))));
            _flexWriter.Write("PART_LIST", FileManager.SerializeObject(allParts), false);
            
            FileManager.FinalizeWriterStream(_flexWriter, true);
        }

        public void DiscardAndClose()
        {
            // Closes the writer, deletes the file at the path and clears the writer reference, so
            // a later SaveAndClose returns early.
            FileManager.FinalizeWriterStream(_flexWriter, false);
            FileManager.DeleteFile(_path);
            _flexWriter = null;
        }
    }
}
