/*
 * Provides extension helpers for library entities and providers: they read a geometry import
 * status, copy an entity under a fresh GUID, create a new version of a part, and read one
 * serialized chunk from storage. Copying and versioning follow the same order. Each exports a
 * GenericPart, builds a LibEntity from it, assigns a new GUID, exports again and registers that
 * export. It then looks up the part by the old GuidVer and copies storage data to the new GuidVer.
 * Optional storage and provider interfaces are checked with type patterns, so providers that lack
 * them skip those steps.
 */
using System;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Core.Extensions {
    public static class LibEntityExtensions {
        /// <summary>
        /// Returns Unknown when the storage has no geometry import support, or when it reports no
        /// current fid (-1) for the entity's GuidVer.
        /// </summary>
        public static GeometryImportStatus GetGeometryImportStatus(this LibEntity libEntity, IStorageRead storage) {
            if (storage is IStorageWithGeometryImport geoStorage) {
                var fidGeo = geoStorage.GetCurrentFid(libEntity.GuidVer);
                if (fidGeo > -1) {
                    return geoStorage.GetImportStatus(fidGeo);
                }
            }
            return GeometryImportStatus.Unknown;
        }

        /// <summary>
        /// Returns the new entity, the first exported GenericPart (whose Version may be updated
        /// later) and the registered GenericPart, or three nulls if no name can be found. A null or
        /// empty newName makes a unique name with AppendCopy, limited to PartNameMaxLength.
        /// </summary>
        public static (LibEntity, GenericPart, GenericPart) CopyEntity(this LibEntity sourceEntity, ILibraryProvider provider, string newName = null, string variant = null, int version = 0) {
            Log.WriteVerbose("Creating copy of {0} [{1}]", sourceEntity.PartNumber, sourceEntity.GuidVer.ToString());
            var genericPartCopy = sourceEntity.ExportGenericPart();
            var partNameNew = !newName.IsNotNullOrEmpty() ? PartNameHelperMethods.GetUniquePartName(genericPartCopy, provider, genericPartCopy.PartNameMaxLength, UniquePartNameMethod.AppendCopy) : newName;
            if (partNameNew == null) {
                Log.Error("Failed to create new name for copy of {0} [{1}]", sourceEntity.PartNumber, sourceEntity.GuidVer.ToString());
                return (null, null, null);
            }
            genericPartCopy.IsVariant = false;
            var entityCopy = LibEntityFactory.CreateInstance(genericPartCopy);
            // The GuidVer is captured before the GUID changes, so the later GetPart lookup still
            // uses the source identity.
            var oldGuidVer = entityCopy.GuidVer;
            entityCopy.GUID = GuidUtils.GenerateGUID();
            entityCopy.Version = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.VERSION));
            // A version of 0 or below keeps the GuidVer that the GUID and Version setters leave. A
            // positive value such as 3 forces GUIDVer(newGuid, 3).
            if (version > 0) {
                entityCopy.GuidVer = new GUIDVer(entityCopy.GUID, version);
            }
            if (!variant.IsNullOrWhiteSpace()) {
                entityCopy.Variant = variant;
            } else {
                entityCopy.Variant = "1";
            }
            // Only the first part name is replaced. An empty PartNames list leaves the name
            // untouched, so partNameNew is not applied.
            if (entityCopy.PartNames.Count > 0) {
                entityCopy.PartNames[0] = new PartnameValue(partNameNew, PartnameType.Internal, "*");
            }
            // The ERP number is reset to an empty string, so the copy does not carry the source's
            // number.
            entityCopy.ErpNumber = new Property(FLEX_PROPERTY.ERP_NUMBER, new ValueHolder(string.Empty));
            entityCopy.IsVariant = false;

            // The entity is exported again so that registration sees the changed GUID, version,
            // variant and name.
            var genpartcopy = entityCopy.ExportGenericPart();
            genpartcopy.Properties[FLEX_PROPERTY.CREATED].ValueHolder = new ValueHolder(DateTime.Now);
            genpartcopy.Properties[FLEX_PROPERTY.LAST_MODIFIED].ValueHolder = new ValueHolder(DateTime.Now);
            provider.RegisterPart(genpartcopy);

            // Storage data is copied only when a part is found under the old GuidVer; a null
            // result skips all data copying.
            var actualNewVersionGenPartRes = provider.GetPart(oldGuidVer);
            if (actualNewVersionGenPartRes != null) {
                genericPartCopy.Version = actualNewVersionGenPartRes.Version;
                var sourceGuidVer = sourceEntity.GuidVer;
                if (provider is IProviderWithInternalCopy providerWithInternalCopy) {
                    providerWithInternalCopy.CopyPartInternal(sourceGuidVer, genpartcopy);
                }
                var storageReadWrite = provider.GetStorageReadWrite();
                // Container storage uses its own upgrade copy, other storage uses the plain copy,
                // and null storage skips the copy.
                if (storageReadWrite is IFlexContainerStorage contStorage)
                    contStorage.StorageCopyDataLibImportPartUpgrade(sourceGuidVer, entityCopy.GuidVer);
                else if (storageReadWrite != null)
                    storageReadWrite.StorageCopyData(sourceGuidVer, entityCopy.GuidVer);
            }
            
            return (entityCopy, genericPartCopy, genpartcopy);
        }

        /// <summary>
        /// Non-extension overload that drops the registered GenericPart from the result.
        /// </summary>
        public static (GenericPart, LibEntity) CreateNewVersion(ILibraryProvider provider, LibEntity sourceEntity, string variantName)
        {
            var partToExport = sourceEntity.ExportGenericPart();
            var res = CreateNewVersion(provider, partToExport, variantName);
            return (res.Item1, res.Item2);
        }

        public static (GenericPart, LibEntity, GenericPart) CreateNewVersion(this ILibraryProvider provider, GenericPart genericPart, string variantName, string newName = null)
        {
            // The caller's genericPart is changed in place and returned as the first tuple item.
            genericPart.IsVariant = true;
            var newPartGuidVer = PartVersion.PartVersionWithoutRevision(genericPart.Version);
            // GroupId joins the name with the major and minor parts, for example "Pipe_2_1" for
            // version 2.1.
            genericPart.GroupId = $"{genericPart.Name}_{newPartGuidVer.Major}_{newPartGuidVer.Minor}";
            genericPart.Version = newPartGuidVer.ToInt();
            var entityCopy = LibEntityFactory.CreateInstance(genericPart);
            var oldGuidVer = entityCopy.GuidVer;
            entityCopy.GUID = GuidUtils.GenerateGUID();
            entityCopy.Variant = variantName;
            var genpartcopy = entityCopy.ExportGenericPart();
            // newName renames only the registered export; entityCopy keeps its name.
            if (newName != null) {
                genpartcopy.Name = newName;
            }

            genpartcopy.Properties[FLEX_PROPERTY.CREATED].ValueHolder = new ValueHolder(DateTime.Now);
            
            //register the part using Export GenPart
            provider.RegisterPartWithVariantCheck(genpartcopy);
            
            // Data is copied from the GuidVer of the part found under the old GuidVer, and only if
            // that part exists.
            var entityNewVersion = provider.GetPart(oldGuidVer);
            if (entityNewVersion != null) {
                var oldGuidVer1 = entityNewVersion.GuidVer;
                //copy the Data from the old to the new Version
                var storageRead = provider.GetStorageReadWrite();
                storageRead?.StorageCopyData(oldGuidVer1, entityCopy.GuidVer);
            }
            
            return (genericPart, entityCopy, genpartcopy);
        }

        /// <summary>
        /// Returns defaultValue when the open fails (fid &lt;= 0), when the chunk is missing or
        /// empty, or when the deserialized object is not a T.
        /// </summary>
        public static T DeserializeChunk<T>(this ILibraryProviderRead provider, GUIDVer guidVer, string chunkName, T defaultValue = default(T)) {
            var fid=-1;
            try {
                fid = provider.StorageRead.StorageOpenRead(guidVer);
                if (fid <= 0) return defaultValue;
                var brackets = provider.StorageRead.StorageGetDataBuffer(fid, chunkName);
                if (brackets == null || brackets.Length < 1) return defaultValue;
                return FileManager.DeserializeObject(brackets) is T ret ? ret : defaultValue;
            }
            finally {
                // Only an opened fid is closed, and this also runs when deserialization throws.
                if (fid > 0)
                    provider.StorageRead.StorageClose(fid, false);
            }
        }

    }
}
