// The library a project keeps of the parts it uses (025 LibPoolBase): the pool
// registers the parts and appearances it loads from the system library and writes their data here, and
// imports (025 ProjectLibPool.Import3D, ImportImage) put the file the importer wrote in as a new part.
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.StdProviders
{
    public abstract class ProjectLibPartsCacheProviderBase : LibraryProviderBase
    {
        public override SupportedFeatures SupportedFeatures => SupportedFeatures.Versioning;

        public override Core.Library.Interfaces.ILibrarySystemSettings GetSystemSettings() => null;

        /// <summary>
        /// The materials that are only a colour. <paramref name="duplicates"/> gets the groups of such
        /// materials that have the same colour (key: the colour), each group in registration order.
        /// </summary>
        public IEnumerable<Material> GetAllColorMaterials(out Dictionary<string, List<GUIDVer>> duplicates)
        {
            var colorOnly = Materials.Values.Where(m => m.IsColorOnly && m.Diffuse.HasValue).ToList();
            duplicates = colorOnly
                .GroupBy(m => m.Diffuse.Value.ToString())
                .Where(g => g.Count() > 1)
                .ToDictionary(g => g.Key, g => g.Select(m => new GUIDVer(m.Id, m.Version)).ToList());
            return colorOnly;
        }

        /// <summary>
        /// Makes the imported entity a part of this library: its data are the chunks of the file the
        /// importer wrote.
        /// </summary>
        public void CreateFileFromImport(string file, LibEntity entity)
        {
            CheckWritable();
            var part = entity.ExportGenericPart();
            var reader = FileManager.OpenRead(file, true);
            try
            {
                foreach (var name in reader.GetFlexHeaderEntries(false).Select(kv => kv.Key).ToList())
                    WriteChunk(part.GuidVer, name, reader.ReadChunk(name));
            }
            finally
            {
                FileManager.FinalizeReader(reader);
            }
            RegisterPart(part);
        }
    }
}
