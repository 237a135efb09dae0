/*
 * Caches one reflection info per type, built on the first request, and remembers the last type
 * requested so that repeated lookups for that type skip the dictionary. The cache and the
 * last-type fields are static and shared by every caller.
 */
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    internal static class ImportItemReflectionManager
    {
        private static Dictionary<Type, ImportItemReflectionInfo> _infos = new Dictionary<Type, ImportItemReflectionInfo>();
        private static ImportItemReflectionInfo _latest;
        private static Type _latestType;

        internal static ImportItemReflectionInfo GetItem(Type t)
        {
            if (_latestType == t)
                return _latest;

            if (!_infos.TryGetValue(t, out _latest))
            {
                _latest = new ImportItemReflectionInfo(t);
                _infos[t] = _latest;
            }

            _latestType = t;
            return _latest;
        }
    }
}
