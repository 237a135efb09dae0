/*
 * Builds, for one type, the ordered list of its tagged public fields and a map from key to field,
 * then reads and writes those fields by position or by key. Positions are ranks in ascending
 * ImportItem index order. The keys also serve as the untranslated column names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    internal class ImportItemReflectionInfo
    {
        private Dictionary<string, FieldInfo> _fields;

        private string[] _neededCols;
        private string[] _neededColsLrs;

        internal ImportItemReflectionInfo(Type T)
        {
            _neededCols = new string[0];

            // GetFields returns public fields only, including inherited ones, so the base-class
            // columns belong to every subclass's list.
            var fs = T.GetFields().Where(fi => fi.GetCustomAttributes(typeof(ImportItemAttribute), true).Any()).OrderBy(fi => GetAttribute(fi).Index);

            // ToDictionary throws if two tagged fields share a key, so keys must be unique across
            // a type and its bases.
            _fields = fs.ToDictionary(fi => ((ImportItemAttribute)fi.GetCustomAttributes(typeof(ImportItemAttribute), true).First()).LRSKey, fi => fi);
            _neededCols = fs.Select(fi => GetAttribute(fi).LRSKey).ToArray();
        }

        private ImportItemAttribute GetAttribute(FieldInfo fi)
        {
            return (ImportItemAttribute)fi.GetCustomAttributes(typeof(ImportItemAttribute), true).First();
        }

        internal int FieldCount
        {
            get { return _fields.Count; }
        }

        internal string[] NeededCols
        {
            get
            {
                if (_neededColsLrs == null)
                    _neededColsLrs = _neededCols.Select(k => Singleton<LRS>.Instance["Controls", k, k]).ToArray();

                return _neededColsLrs;
            }
        }

        internal void SetValue(object obj, int idx, String value)
        {
            _fields[_neededCols[idx]].SetValue(obj, value);
        }

        internal void SetValue(object obj, String key, String value)
        {
            _fields[key].SetValue(obj, value);
        }

        internal String GetValue(object obj, int idx)
        {
            // The cast needs a string field, so a tagged field of another type must be reached
            // through an overriding indexer.
            return (String)_fields[_neededCols[idx]].GetValue(obj);
        }

        internal String GetValue(object obj, String key)
        {
            return (String)_fields[key].GetValue(obj);
        }
    }
}
