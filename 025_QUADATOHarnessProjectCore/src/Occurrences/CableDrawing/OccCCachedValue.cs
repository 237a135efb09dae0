/*
 * A cached value whose caching is switched on or off for every instance at once by a static flag.
 */
using QUADATO.Harness.ProjectCore.Tools;
using System;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    public static class OccCCachedValueEnabled
    {
        /// <summary>
        /// This is read on each CacheEnabled access, so a change affects existing instances too; it
        /// defaults to on.
        /// </summary>
        public static bool Enabled = true;
    }

    public class OccCCachedValue<T> : CachedValue<T>
    {
        public override bool CacheEnabled => OccCCachedValueEnabled.Enabled;

        public OccCCachedValue(Func<T> initializer) : base(initializer) { }
    }
}
