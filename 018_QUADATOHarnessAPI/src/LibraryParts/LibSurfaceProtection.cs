/*
 * Surface protection part whose material and hatch are found by GUID in the active library. The
 * entity stores each GUID as a string. The entity constructor resolves both at once and keeps them
 * in readonly fields. The generic part constructor leaves them unset, and each getter call then
 * fetches and loads the entity from the active library provider and resolves the value again.
 * Materials are looked up among the provider's materials plus the predefined ones, while hatches
 * come only from the provider.
 */
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.Core.Appearance;
using System;
using System.Collections.Generic;
using libPart = QUADATO.Harness.Core.Library;
using System.Linq;
using core = QUADATO.Harness.Core;
using LibEntities = QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.LibraryParts
{
    public class LibSurfaceProtection : UncountableLibraryPart
    {
        /// <summary>
        /// Set only by the entity constructor; on the generic part path they remain null and are
        /// never assigned.
        /// </summary>
        readonly MaterialInfo _material;
        readonly HatchInfo _hatch;

        internal LibSurfaceProtection(libPart.GenericPart part) : base(part) { }

        /// <summary>
        /// Gets the material of the surface protection.
        /// </summary>
        public MaterialInfo Material
        {
            get
            {
                if (_libEntityLoaded) { return _material; }

                // Nothing is cached on this path, so every read repeats the library fetch, load
                // and search.
                var libEntity = CreateLibEntity();

                return CreateMaterialInfo(libEntity);
            }
        }

        /// <summary>
        /// Gets the hatch of the surface protection.
        /// </summary>
        public HatchInfo Hatch
        {
            get
            {
                if (_libEntityLoaded) { return _hatch; }

                var libEntity = CreateLibEntity();

                return CreateHatchInfo(libEntity);
            }
        }

        internal LibSurfaceProtection(LibEntities.BaseSurfaceProtection libEntity) : base(libEntity) 
        {
            _material = CreateMaterialInfo(libEntity);
            _hatch = CreateHatchInfo(libEntity);
        }

        LibEntities.BaseSurfaceProtection CreateLibEntity()
        {
            var libraryProvider = GetActiveLibraryProvider();
            // Rebuilds a GUID and version from this part's own GuidVer to request the same part
            // from the active provider.
            var baseLibEntity = libPart.LibraryProviderExtensions.ToLibEntity(libraryProvider.GetPart(new core.Common.GUIDVer(GuidVer.GUID, GuidVer.Version)));
            // The entity is loaded before the Material and Pattern value holders are read.
            baseLibEntity.Load(true);
            return (LibEntities.BaseSurfaceProtection)(object)baseLibEntity;
        }

        MaterialInfo CreateMaterialInfo(LibEntities.BaseSurfaceProtection surfaceProtection)
        {
            List<MaterialInfo> allMaterials = new List<MaterialInfo>();

            // Without a library provider the list stays empty, so even a valid GUID resolves to
            // null.
            if (core.Library.LibrarySystem.LibraryProviderExists)
            {
                allMaterials = core.Library.LibrarySystem.Provider.GetAllMaterials().Select(m => new MaterialInfo(m)).Union(core.Appearance.Material.GetPredefinedMaterials().Select(m => new MaterialInfo(m))).ToList();
            }

            // An empty or unparsable string gives null instead of an exception.
            if (System.Guid.TryParse(surfaceProtection.Material.ValueHolder.StrVal, out System.Guid materialGuid))
            {
                // Returns the first material whose Id equals the GUID, or null if none matches.
                return allMaterials.FirstOrDefault(m => m.Id == materialGuid);
            }

            return null;
        }

        HatchInfo CreateHatchInfo(LibEntities.BaseSurfaceProtection surfaceProtection)
        {
            List<HatchInfo> allPatterns = new List<HatchInfo>();

            if (core.Library.LibrarySystem.LibraryProviderExists)
            {
                // Only patterns from the provider are searched; unlike materials, no predefined
                // set is added.
                allPatterns = core.Library.LibrarySystem.Provider.GetAllPatterns().Select(p => new HatchInfo(p)).ToList();
            }

            if (System.Guid.TryParse(surfaceProtection.Pattern.ValueHolder.StrVal, out System.Guid patternGuid))
            {
                return allPatterns.FirstOrDefault(m => m.Id == patternGuid);
            }

            return null;
        }
    }
}
