/*
 * Resolves rendering styles for materials that occurrences refer to by GUID or GUIDVer. Each
 * lookup first tries the loading context's style cache, keyed by a temporary name-only style, and
 * on a miss builds a style from a Material found in the library provider or among the predefined
 * materials. An instance holds the organizer, the loading context and the library provider taken
 * at construction, plus a per-instance dictionary of Materials already fetched by GUIDVer. Dispose
 * clears that dictionary and drops the organizer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	public class OccurrenceMaterialResolver : IMaterialStyleResolver, IDisposable
	{
		private readonly Dictionary<GUIDVer, Material> _materials = new Dictionary<GUIDVer, Material>();
        private FlexBaseOrganizer _org;
        private readonly LoadingContext _loadingContext;
        private readonly ILibraryProvider _libraryProvider;

        internal static Style GetMaterialStyle(Material m, LoadingContext context)
        {
            // The name-only style serves only as a lookup key and is disposed when the using block
            // ends. The returned style comes from the cache or is newly created.
            using (var style = Style.CreateFromMaterialNameOnly(m))
            {
                var existingStyle = context.StyleCache.FindOrCreateStyle(style, StyleContent.MATERIAL, false);
                if (existingStyle == null)
                {
                    existingStyle = Style.CreateFromMaterial(m, null, context);
                }
                return existingStyle;
            }
        }

        internal static Style GetMaterialStyleGV(GUIDVer mGV, LoadingContext context, FlexBaseOrganizer org)
        {
            return GetMaterialStyleGV(mGV, context, org.LibraryPool.LibraryProvider);
        }

        internal static Style GetMaterialStyleGV(GUIDVer mGV, LoadingContext context, ILibraryProviderRead libProvider)
        {
            // Returns the cached style directly. When it is not cached, the library provider is
            // tried first, then the predefined materials, and null is returned if neither has the
            // material.
            using (var style = Style.CreateFromMaterialNameOnlyGV(mGV))
            {
                var existingStyle = context.StyleCache.FindOrCreateStyle(style, StyleContent.MATERIAL, false);
                if (existingStyle != null)
                    return existingStyle;
            }

            var material = libProvider.GetMaterial(mGV.PartGuid);
            material = material ?? Material.GetPredefinedMaterialsDict().TryGet(mGV.PartGuid);
            if (material != null)
                return Style.CreateFromMaterial(material, null, context);

            return null;
        }

		public OccurrenceMaterialResolver(FlexBaseOrganizer org)
        {
            _org = org;
            // The loading context exists only when the organizer is a FlexBaseDesigner. Without
            // it, GetMaterialStyleGV skips the cache lookup and builds styles with a null context.
            _loadingContext = (org as FlexBaseDesigner)?.LoadingContext;
            _libraryProvider = _org?.LibraryPool?.LibraryProvider;
        }

        public Style GetStyleFromMaterialId(LoadingContext context, Tuple<Guid, GUIDVer> materialId, Guid neededStyleId)
        {
            // Resolution order: a predefined material matching Item1; if Item2 is empty, an
            // override material on the organizer's occurrences, then a GUIDVer acquired from the
            // library pool; otherwise Item2 itself. A GUIDVer takes precedence over a Material,
            // and the default color style is the final fallback.
            var material = Material.GetPredefinedMaterials().FirstOrDefault(m => m.Id == materialId.Item1);
            GUIDVer? materialGuidVer = null;
            if (material == null)
            {
                if (materialId.Item2.isEmpty())
                {
                    material = _org.GetOrganizerOccurrencesIs<IOverrideMaterialHolder, IOverrideMaterialHolder>()
                        .Select(x => x.OverridenMaterial).WhereNotNull()
                        .FirstOrDefault(m => m.Id == materialId.Item1);

                    if (material == null)
                    {
                        materialGuidVer = _org.LibraryPool.AcquireMaterial(materialId.Item1);
                    }
                }
                else
                {
                    materialGuidVer = materialId.Item2;
                }
            }

            Style style = null;
            if (materialGuidVer.HasValue)
            {
                style = GetMaterialStyleGV(materialGuidVer.Value);
            }
            else if (material != null)
            {
                style = GetMaterialStyle(material, context);
            }

            return style ?? context.StyleCache.FindOrCreateStyle(Settings.Common.DefaultColor);
        }

        /// <summary>
        /// Found materials are cached in _materials. Misses are not cached, so an unknown GUIDVer
        /// queries the provider again on every call.
        /// </summary>
        internal Style GetMaterialStyleGV(GUIDVer mGV)
        {
            using (var style = Style.CreateFromMaterialNameOnlyGV(mGV))
            {
                var existingStyle = _loadingContext?.StyleCache.FindOrCreateStyle(style, StyleContent.MATERIAL, false);
                if (existingStyle != null)
                    return existingStyle;
            }

            var material = _materials.TryGet(mGV);
            if (material == null)
            {
                material = _libraryProvider?.GetMaterial(mGV.PartGuid);
                material = material ?? Material.GetPredefinedMaterialsDict().TryGet(mGV.PartGuid);
                if (material != null)
                    _materials.Add(mGV, material);
            }
            return material != null 
                ? Style.CreateFromMaterial(material, null, _loadingContext) 
                : null;
        }

		/// <summary>
		/// After Dispose the organizer reference is null, so GetStyleFromMaterialId must not be
		/// called again.
		/// </summary>
		public void Dispose()
        {
            _materials.Clear();

            _org = null;
        }

        /// <summary>
        /// Reads _materials only, without consulting the library.
        /// </summary>
        private Material GetCachedMaterial(GUIDVer materialGuidVer)
		{
			return _materials.TryGet(materialGuidVer);
		}
    }
}
