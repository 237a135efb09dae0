// The project's parts cache is the standard providers' (QUADATO.Harness.StdProviders
// ProjectLibPartsCacheProvider / FlexContainerProvider, which keep the parts and their data in the
// project's data folder or a container); the pool (LibPoolBase) looks its materials and patterns up by
// GUIDVer, which the provider keys by Guid: these two lookups bridge that.
using System;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.StdProviders;

namespace QUADATO.Harness.ProjectCore
{
    internal static class ProjectLibPartsCacheExtensions
    {
        public static Material GetMaterial(this ProjectLibPartsCacheProviderBase cache, GUIDVer gv) =>
            Guid.TryParse(gv.GUID, out Guid id) && cache.GetMaterial(id) is Material m && m.Version == gv.Version ? m : null;

        public static Pattern GetPattern(this ProjectLibPartsCacheProviderBase cache, GUIDVer gv) =>
            Guid.TryParse(gv.GUID, out Guid id) && cache.GetPattern(id) is Pattern p && p.Version == gv.Version ? p : null;
    }
}
