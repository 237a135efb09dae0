/*
 * Keeps a map from file import entries to GUIDVer values, stored as text with one entry per line.
 * Storage is either a library pool's ExpFile or a plain file path. Reads retry on failure, while
 * writes log errors instead of throwing. Loaded databases can be merged, filtered and copied from
 * one pool to another.
 */
namespace QUADATO.Harness.ProjectCore
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.IO;

    #endregion

    public class ImportDatabase
    {
        #region  Public Methods

        /// <summary>
        /// Each FileImportInfo key maps to one GUIDVer. Merge and Filter replace this whole
        /// dictionary rather than edit it in place.
        /// </summary>
        public Dictionary<FileImportInfo, GUIDVer> FileImports { get; private set; } =
            new Dictionary<FileImportInfo, GUIDVer>();

        public const string ImportDbFileName = "export.hx";

        public ImportDatabase()
        {
        }

        /// <summary>
        /// Each line is parsed with FromStarString, and lines for which it returns null are
        /// skipped. When two lines give the same key, the indexer lets the later line win.
        /// </summary>
        public ImportDatabase(string[] lines)
        {
            foreach (var infoString in lines)
            {
                var info = FileImportInfo.FromStarString(infoString);
                if (info != null)
                {
                    this.FileImports[info.Value.Key] = info.Value.Value;
                }
            }
        }

        public ImportDatabase(IEnumerable<KeyValuePair<FileImportInfo, GUIDVer>> data)
        {
            this.FileImports.AddRange(data);
        }

        public static void PoolToPoolCopy(LibPoolBase source, LibPoolBase target)
        {
            var db = ImportDatabase.ReadWith(source);
            // A null result means every read attempt failed, and returning here leaves the
            // target's existing database unchanged instead of overwriting it with an empty one.
            if (db == null)
            {
                Log.Error($"{nameof(ImportDatabase.PoolToPoolCopy)}() failed to read the source database");
                return;
            }

            db.SaveWith(target);
        }

        public static ImportDatabase LoadWith(LibPoolBase libPool)
        {
            return ImportDatabase.ReadWith(libPool) ?? new ImportDatabase();
        }

        /// <summary>
        /// Returns an empty database when ExpFile does not exist, but null when every read attempt
        /// throws. This lets PoolToPoolCopy tell a missing file from an unreadable one.
        /// </summary>
        private static ImportDatabase ReadWith(LibPoolBase libPool)
        {
            if (!libPool.ItemExists(libPool.ExpFile))
            {
                return new ImportDatabase();
            }

            // Reading is retried up to 20 times at 500 ms intervals, about 10 seconds in total,
            // and after that null is returned.
            for (int i = 0; i < 20; i++)
            {
                try
                {
                    return new ImportDatabase(libPool.ReadAllLines(libPool.ExpFile));
                }
                catch
                {
                    Log.Warn(
                        $"LoadImportList() attempt {i + 1}/20 failed, sleeping...");
                    Thread.Sleep(500);
                }
            }

            // If the database is not accessible after 20 tries
            return null;
        }

        /// <summary>
        /// Each entry becomes one line via ToFormattedString, and the lines are joined with
        /// Environment.NewLine in dictionary enumeration order. Failures are logged and swallowed,
        /// so the caller gets no sign that the write failed.
        /// </summary>
        public void SaveWith(LibPoolBase libPool)
        {
            try
            {
                string db = string.Join(
                    Environment.NewLine,
                    this.FileImports.Select(item => item.Key.ToFormattedString(item.Value)));
                libPool.WriteAllText(libPool.ExpFile, db);
            }
            catch (Exception e)
            {
                Log.Error($"{nameof(ImportDatabase.SaveWith)}() failed");
                Log.WriteException(e);
            }
        }

        /// <summary>
        /// Unlike ReadWith, this returns an empty database both when the file is missing and after
        /// 20 failed reads. StringSplitOptions.None keeps empty lines, and the constructor hands
        /// them to FromStarString like any other line.
        /// </summary>
        public static ImportDatabase LoadFrom(string path)
        {
            if (!FlexIOBase.FileExists(path))
            {
                return new ImportDatabase();
            }

            for (int i = 0; i < 20; i++)
            {
                try
                {
                    return new ImportDatabase(
                        FlexIOBase.ReadTextFile(path).Split(new[] { Environment.NewLine },
                        StringSplitOptions.None));
                }
                catch
                {
                    Log.Warn(
                        $"LoadImportList() attempt {i + 1}/20 failed, sleeping...");
                    Thread.Sleep(500);
                }
            }

            // If the database is not accessible after 20 tries
            return new ImportDatabase();
        }

        public void SaveTo(string path)
        {
            try
            {
                string db = string.Join(
                    Environment.NewLine,
                    this.FileImports.Select(item => item.Key.ToFormattedString(item.Value)));
                FlexIOBase.WriteTextFile(path, db, false);
            }
            catch (Exception e)
            {
                Log.Error($"{nameof(ImportDatabase.SaveTo)}() failed");
                Log.WriteException(e);
            }
        }

        public void AddItem(KeyValuePair<FileImportInfo, GUIDVer> item)
        {
            // Dictionary.Add throws ArgumentException when the key is already present, whereas the
            // line-parsing constructor silently overwrites duplicates.
            this.FileImports.Add(item.Key, item.Value);
        }

        public void Merge(ImportDatabase other)
        {
            // Existing entries are kept; an entry from the other database whose key is already
            // present is skipped.
            this.FileImports = this.FileImports.Concat(
                other.FileImports.Where(i => !this.FileImports.ContainsKey(i.Key))).ToDictionary(i => i.Key, i => i.Value);
        }

        public void Filter(IEnumerable<GUIDVer> filterValues)
        {
            // Keeps only entries whose GUIDVer appears in filterValues, so an empty sequence
            // leaves the database empty. filterValues is enumerated again for each entry.
            this.FileImports = this.FileImports.Where(i => filterValues.Contains(i.Value)).ToDictionary(i => i.Key, i => i.Value);
        }
        #endregion
    }
}
