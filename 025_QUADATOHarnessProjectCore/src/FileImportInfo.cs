using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Class containing information about a file scheduled for import or already imported
    /// </summary>
    public class FileImportInfo : IEquatable<FileImportInfo>
    {
        #region Constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="path">Full path to the file as seen on the disk</param>
        /// <param name="saved">The modification time (seconds since 1.1.1970)</param>
        public FileImportInfo(string path, long saved)
        {
            // Version is derived from the path once here; assigning Path later does not update it.
            Path = path;
            Version = ParseVersion(path);
            Saved = saved;

            // Import options start from the current studio settings; FromStarString overwrites
            // them with stored values where present.
            var settings = StudioSettings.Instance;
            Color = settings.DefaultColor.ToArgb();
            Quality = (int)settings.ImportQuality;
            VrmlUnit = settings.ImportUnit;
            PreserveOriginalModel = settings.PreserveOriginalModel;
            ImportSurface = settings.ImportSurfaces;
            MultiBody = settings.RecognizeMultiBodySolid;
            SurfaceName = settings.DefaultNameSurface;
            SolidName = settings.DefaultNameSolid;
            ProductName = settings.DefaultNameProduct;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the saved data
        /// </summary>
        public long Saved;

        /// <summary>
        /// Gets or sets the import quality
        /// </summary>
        public int Quality;

        /// <summary>
        /// Gets or sets the import color
        /// </summary>
        public int Color;

        /// <summary>
        /// Gets or sets the vrml import unit
        /// </summary>
        public int VrmlUnit;

        /// <summary>
        /// Gets or sets preserve original model flag 
        /// </summary>
        public bool PreserveOriginalModel;

        /// <summary>
        /// Gets or sets import surface flag 
        /// </summary>
        public bool ImportSurface;

        /// <summary>
        /// Gets or sets multi body flag 
        /// </summary>
        public bool MultiBody;

        /// <summary>
        /// Gets or sets default name surface 
        /// </summary>
        public string SurfaceName;

        /// <summary>
        /// Gets or sets default name solid
        /// </summary>
        public string SolidName;

        /// <summary>
        /// Gets or sets default name product 
        /// </summary>
        public string ProductName;

        /// <summary>
        /// Gets or sets the full path to the file as seen on the disk
        /// </summary>
        public string Path;

        /// <summary>
        /// Gets or sets the version of the file (including the mod. count - e.g. foo.prt.12)
        /// </summary>
        public int Version;
        #region Constants
        /// <summary>
        /// Delimiter
        /// </summary>
        public const string ImportFileDelimiter = "*";
        #endregion
        #endregion

        #region public methods

        /// <summary>
        /// Checks if the ImportInfo is referencing new file version (e.g. prt.5 existed and prt.6 is found -> true, otherwise false)
        /// </summary>
        public bool IsNewVersion()
        {
            int latestVersion;
            string latestPath;
            FindLatestVersion(out latestVersion, out latestPath);
            // Comparison is with the version parsed from Path at construction, so a later rename
            // on disk is found here, not by reading Version.
            return latestVersion > Version;
        }

        /// <summary>
        /// Finds the latest file version existing on the disk. (e.g. prt.1 is there, prt.5 is there -> result is "5")
        /// </summary>
        public void FindLatestVersion(out int version, out string path)
        {
            // These values are returned unchanged when the path does not match or an error is
            // caught.
            version = -1;
            path = Path;
            try
            {
                var currentVersionMatch = _pathRegex.Match(Path);
                if (currentVersionMatch.Success)
                {
                    // Only files in the same folder whose names start with the path up to and
                    // including the extension are considered, e.g. "foo.prt.1" and "foo.prt.5".
                    var basePath = currentVersionMatch.Groups[1].Value + currentVersionMatch.Groups[2].Value;
                    var versions = FlexIOBase.GetFiles(FlexIOBase.GetParentPath(currentVersionMatch.Groups[0].Value), false)
                        .Where(file => file.StartsWith(basePath))
                        .Select(ver => _pathRegex.Match(ver))
                        .Where(mat =>mat.Success)
                        .ToList();
                    // Suffixes keep their leading dot, so the dot is stripped before parsing. If
                    // no matching file has a numeric suffix, the current Version is kept as the
                    // result.
                    version = versions.Where(ver => !string.IsNullOrEmpty(ver.Groups[3].Value))
                        .Select(ver => int.Parse(ver.Groups[3].Value.Replace(@".", string.Empty)))
                        .DefaultIfEmpty(Version)
                        .Max();
                    // The returned path is rebuilt from the base path and the highest version,
                    // e.g. "C:\a\foo.prt." + 5.
                    path = version < 0 ? Path : basePath + @"." + version;
                }
            }
            catch (Exception e)
            {
                RedPillMod.Assert(false, @"alex.morgan", "Something wrong (" + e.Message + ") while processing regex on input " + Path);
            }
        }

        public string ToFormattedString(GUIDVer GuidVer)
        {
            var sb = new StringBuilder(Path);
            Append(GuidVer);
            Append(Saved);
            Append(Color);
            Append(Quality);
            Append(VrmlUnit);
            Append(PreserveOriginalModel);
            Append(ImportSurface);
            Append(MultiBody);
            // Names have the delimiter removed so that a name holding '*' does not add fields and
            // shift every later index when the line is split again.
            Append(SurfaceName.Replace(@"*", string.Empty));
            Append(SolidName.Replace(@"*", string.Empty));
            Append(ProductName.Replace(@"*", string.Empty));

            return sb.ToString();

            void Append(object o)
            {
                sb.Append(ImportFileDelimiter);
                sb.Append(o.ToString());
            }
        }

        /// <summary>
        /// Parses the import info from provided string.
        /// </summary>
        /// <param name="line">The line containing import information in format DocumentData.ToStarString(includeGuid, true)</param>
        /// <returns>The parsed import info or null if the line is empty.</returns>
        /// <exception cref="ArgumentException">If the 'line' argument does not contain proper information.</exception>
        public static KeyValuePair<FileImportInfo, GUIDVer>? FromStarString(string line)
        {
            // An empty line yields null rather than an exception; a null line is not handled here.
            if (line == "")
            {
                // The default null is to signal empty line.
                return null;
            }

            // Fields must be read in the same order ToFormattedString writes them: 0 path, 1
            // GUIDVer, 2 saved, 3 color, 4 quality, 5 unit, 6 to 8 the flags, 9 to 11 the names.
            var data = line.Split(new []{ImportFileDelimiter}, StringSplitOptions.None);

            // Fewer than three fields means the path, GUIDVer or save time is missing, which
            // cannot be defaulted.
            if (data.Length < 3)
            {
                throw new ArgumentException("The supplied import data do not contain enough information!");
            }

            long saved;
            if (!long.TryParse(data[2], out saved))
            {
                throw new ArgumentException("Failed to parse 'saved' from the import data!");
            }
            var info = new FileImportInfo(data[0], saved);
            // Shorter lines still parse: with three fields only the path, GUIDVer and save time
            // are read, and the options keep the values the constructor took from the current
            // settings.
            if (data.Length > 3)
            {
                // A parse failure here is logged, not thrown, so fields read before the failure
                // keep their parsed values and the rest keep the constructor's settings values.
                try
                {
                    info.Color = int.Parse(data[3]);
                    info.Quality = int.Parse(data[4]);
                    // Fields absent from the line get fixed fallbacks here (unit 1, flags false,
                    // empty names), not the settings values.
                    info.VrmlUnit = data.Length > 5 ? int.Parse(data[5]) : 1;
                    info.PreserveOriginalModel = data.Length > 6 ? bool.Parse(data[6]) : false;
                    info.ImportSurface = data.Length > 7 ? bool.Parse(data[7]) : false;
                    info.MultiBody = data.Length > 8 ? bool.Parse(data[8]) : false;
                    info.SurfaceName = data.Length > 9 ?  data[9] : string.Empty;
                    info.SolidName = data.Length > 10 ? data[10] : string.Empty;
                    info.ProductName = data.Length > 11 ? data[11] : string.Empty;
                }
                catch (Exception e)
                {
                    Log.Error("FromStarString() failed", Log.VerbosityLevel.High);
                    Log.WriteException(e);
                }
            }

            // GUIDVer is parsed last, after the options, so a bad options field never prevents it
            // being returned.
            return new KeyValuePair<FileImportInfo, GUIDVer>(info, GUIDVer.Parse(data[1]));
        }

        #endregion

        #region IEquatable

        /// <summary>
        /// Determines whether two object are equal.
        /// </summary>
        /// <param name="obj">The object to compare with current object.</param>
        /// <returns>true if the specified object is equal to the current object; 
        /// otherwise, false.</returns>
        public override bool Equals(object obj)
        {         
            //Check for null and compare run-time types.
            if ((obj == null) || !(obj is FileImportInfo))
            {
                return false;
            }
            // The type check above guarantees this cast is not null.
            FileImportInfo other = obj as FileImportInfo;
            return IsEqual(other);
        }

        /// <summary>
        /// Determines whether the specified FileImportInfo objects are equal.
        /// </summary>
        /// <param name="other">The FileImportInfo to compare with current object.</param>
        /// <returns>true if the specified FileImportInfo is equal to the current object; 
        /// otherwise, false.</returns>
        public bool Equals(FileImportInfo other)
        {
            return IsEqual(other);
        }

        /// <summary>
        /// Returns the hash code. It consists from the member variables xored together.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Only fields that IsEqual always compares are hashed, so objects that are equal
            // always share a hash code.
            return Path.GetHashCode() ^ Version.GetHashCode() ^ Saved.GetHashCode() ^ Quality.GetHashCode() ^ VrmlUnit.GetHashCode() ^ Color.GetHashCode();
        }

        private bool IsEqual(FileImportInfo fileImportInfo)
        {
            // Names are compared only when the related option flag is set; with the flag off,
            // differing names do not make two descriptions unequal.
            Func<FileImportInfo, FileImportInfo, bool> isMultiBodyEqual = (fileImport, fileImportSecond) =>
            {
                if (!fileImport.PreserveOriginalModel)
                { 
                    return true;
                }
                return fileImportInfo.SolidName == fileImportSecond.SolidName;
            };

            Func<FileImportInfo, FileImportInfo, bool> isImportSurfaceEqual = (fileImport, fileImportSecond) =>
            {
                if (!fileImport.ImportSurface)
                {
                    return true;
                }
                return fileImportInfo.SurfaceName == fileImportSecond.SurfaceName;
            };

            // Path comparison uses ordinal string equality, so paths differing only in letter case
            // are not equal.
            return fileImportInfo.Path == Path &&
                   fileImportInfo.Version == Version &&
                   fileImportInfo.Saved == Saved &&
                   fileImportInfo.Quality == Quality &&
                   fileImportInfo.VrmlUnit == VrmlUnit &&
                   fileImportInfo.Color == Color &&
                   fileImportInfo.PreserveOriginalModel == PreserveOriginalModel &&
                   fileImportInfo.MultiBody == MultiBody &&
                   isMultiBodyEqual(fileImportInfo, this) &&
                   fileImportInfo.ImportSurface == ImportSurface &&
                   isImportSurfaceEqual(fileImportInfo, this) &&
                   fileImportInfo.ProductName == ProductName;
        }
        #endregion

        #region private method
        private int ParseVersion(string path)
        {
            try
            {
                var versionMatch = _pathRegex.Match(path);
                // An empty group 3 means the path has no numeric suffix, and the method returns
                // -1.
                if (versionMatch.Success && !string.IsNullOrEmpty(versionMatch.Groups[3].Value))
                {
                    return int.Parse(versionMatch.Groups[3].Value.Replace(@".", string.Empty));
                }
            }
            catch (Exception e)
            {
                RedPillMod.Assert(false, @"alex.morgan", "Something wrong (" + e.Message + ") while processing regex on input " + path);
            }
            return -1;
        }
        #endregion

        #region private fields
        /// <summary>
        /// For "C:\a\foo.prt.12" group 1 is "C:\a\foo.", group 2 is "prt" and group 3 is ".12",
        /// giving version 12; without a numeric suffix group 3 is empty.
        /// </summary>
        private static Regex _pathRegex = new Regex(@"(.*\.)(asm|prt|neu|xas|xpr)(\.\d+)?");
        #endregion
    }
}
