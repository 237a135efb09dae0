using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Constants;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>
    /// Helper methods for generating names
    /// </summary>
    public static class PartNameHelperMethods
    {

        #region Public methods

        /// <summary>
        /// The original name is returned unchanged only when it is unused and fits the limit.
        /// Otherwise an index suffix is added, the name is shortened, or both.
        /// </summary>
        public static string GetUniqueCompanyName(string companyName, List<string> otherCompaniesName, int maxAllowedCharacters)
        {
            if (!otherCompaniesName.Contains(companyName) && companyName.Length <= maxAllowedCharacters)
            {
                return companyName;
            }

            return GetUniqueIndexString(companyName, otherCompaniesName, maxAllowedCharacters);
        }

        /// <summary>
        /// Each name the provider rejects is added to dbPartNames, so the caller's list grows, and
        /// the next candidate is derived from the original name. The loop ends only when the
        /// provider accepts a name.
        /// </summary>
        public static string GetUniquePartNameForImport(ILibraryProvider provider, GenericPart part, List<string> dbPartNames)
        {
            PartVersion.FromInt(part.Version);
            var partName = part.Name;

            while (provider.CanUsePartName(partName, part.Variant, default(GUIDVer), part.Category.Type) != PartNameCheckResult.Valid)
            {
                dbPartNames.Add(partName);
                partName = GetUniqueIndexString(part.Name, dbPartNames, part.PartNameMaxLength);
            }

            return partName;
        }

        /// <summary>
        /// Generates unique part name - if the name would be not unique, function traverses to generate another name.
        /// Function handles copy situation, so when you provide an abc copy and abc already exists,
        /// it will generate abc copy(1))
        /// </summary>
        /// <param name="genericPart">Generic part containing to-be-unique-part-name</param>
        /// <param name="provider">Library provider</param>
        /// <param name="maxAllowedCharacters">Maximum alowed characters of the name.</param>
        /// <param name="method">Method that will be used to create unique name - AppendIndex or Copy</param>
        /// <returns>If name is unique, part.Name, otherwise a generated unique name.</returns>
        public static string GetUniquePartName(GenericPart genericPart, ILibraryProvider provider,
            int maxAllowedCharacters, UniquePartNameMethod method)
        {
            var partVersion = PartVersion.FromInt(genericPart.Version);
            return GetUniquePartName(genericPart.Name, partVersion, provider, maxAllowedCharacters, method);
        }

        /// <summary>
        /// Generates unique part name - if the name would be not unique, function traverses to generate another name
        /// Function handles copy situation, so when you provide an abc copy and abc already exists,
        /// it will generate abc copy(1))
        /// </summary>
        /// <param name="provider">Library provider</param>
        /// <param name="name">Part name</param>
        /// <param name="partVersion">Part version</param>
        /// <param name="maxAllowedCharacters">Maximum alowed characters of the name.</param>
        /// <param name="method">Method that will be used to create unique name - AppendIndex or Copy</param>
        /// <returns>If name is unique, part.Name, otherwise a generated unique name.</returns>
        public static string GetUniquePartName(string name, PartVersion partVersion, ILibraryProvider provider,
            int maxAllowedCharacters, UniquePartNameMethod method)
        {
            var partNameVersionCatList = provider.GetAllPartNames();

            var part = new PartNameMinorMajorVer(name, partVersion.Minor, partVersion.Major);

            var partNameMinorMajorVerList = new List<PartNameMinorMajorVer>();
            foreach (var p in partNameVersionCatList)
            {
                var version = PartVersion.FromInt(p.Version);
                partNameMinorMajorVerList.Add(new PartNameMinorMajorVer(p.PartName, version.Minor, version.Major));
            }

            return GetUniquePartName(part, partNameMinorMajorVerList, maxAllowedCharacters, method);
        }

        /// <summary>
        /// AppendIndex compares only against names with the same major and minor version. Copy
        /// compares against every name. The check for an existing name ignores case.
        /// </summary>
        public static string GetUniquePartName(PartNameMinorMajorVer part, List<PartNameMinorMajorVer> partList,
            int maxAllowedCharacters, UniquePartNameMethod method)
        {
            List<string> partNamesHavingSameVersion;
            if (method == UniquePartNameMethod.AppendIndex)
            {
                partNamesHavingSameVersion =
                    partList.Where(
                        p => part.MinorVersion == p.MinorVersion && part.MajorVersion == p.MajorVersion)
                        .Select(p => p.PartName)
                        .ToList();
            }
            else
            {

                partNamesHavingSameVersion = partList.Select(p => p.PartName).ToList();
            }           

            if (!partNamesHavingSameVersion.Any(p => string.Equals(p, part.PartName, StringComparison.OrdinalIgnoreCase)))
                return part.PartName;

            if (method == UniquePartNameMethod.AppendIndex)
                return GetUniqueIndexString(part.PartName, partNamesHavingSameVersion, maxAllowedCharacters);
            else
            {
                return GetUniqueCopyPartNameString(part.PartName, partNamesHavingSameVersion, maxAllowedCharacters);
            }
        }

        #region Private methods

        /// <summary>
        /// When the result is too long, the base name is cut by the overflow and the Copy suffix is
        /// regenerated. For example, with a limit of 10, "abcdef Copy" (11 characters) becomes
        /// "abcde Copy".
        /// </summary>
        private static string GetUniqueCopyPartNameString(string partName, List<string> parts, int maxAllowedCharacters)
        {
            var parsedName = partName;

            try
            {
                var newName = GenerateNameWithCopy(parsedName, parts);

                while (newName.Length > maxAllowedCharacters)
                {
                    var charsToRemove = newName.Length - maxAllowedCharacters;
                    parsedName = parsedName.Substring(0, parsedName.Length - charsToRemove);
                    newName = GenerateNameWithCopy(parsedName, parts);
                }

                return newName;
            }
            catch
            {
                RedPillMod.Fail("alex.smith", "Failed to get uniquePartName", false);
                return null;
            }
        }

        /// <summary>
        /// Loops while the name is too long or taken. Shortening keeps any trailing "(n)" index,
        /// and a fresh index is generated only when the shortened name is still in use. Matching
        /// here ignores case.
        /// </summary>
        private static string GetUniqueIndexString(string partName, List<string> parts, int maxAllowedCharacters)
        {
            var parsedName = partName;

            try
            {
                while (parsedName.Length > maxAllowedCharacters || parts.Contains(parsedName, StringComparer.OrdinalIgnoreCase))
                {
                    parsedName = ShortenNameWithIndex(parsedName, maxAllowedCharacters);

                    if (!parts.Contains(parsedName, StringComparer.OrdinalIgnoreCase))
                        return parsedName;
                    var baseName = parsedName;
                    for (var i = 1; parts.Contains(parsedName, StringComparer.OrdinalIgnoreCase); i++)
                        parsedName = baseName + "_" + i;
                  
                }

                return parsedName;
            }
            catch
            {
                RedPillMod.Fail("alex.smith", "Failed to get uniquePartName", false);
                return null;
            }
        }

        /// <summary>
        /// Trims the base name so the name plus its "(n)" fits. For example, with a limit of 8,
        /// "longname(12)" becomes "long(12)", since 8 − (2 + 2) = 4.
        /// </summary>
        private static string ShortenNameWithIndex(string name, int maxAllowedCharacters)
        {
            var match = "(.+)(\\(([0-9]+)\\))$";

            var regex = System.Text.RegularExpressions.Regex.Match(name, match,
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            if (regex.Success)
            {
                var nameIndex = int.Parse(regex.Groups[3].Value);
                var baseName = regex.Groups[1].Value;
                // The extra 2 characters are the parentheses.
                baseName = baseName.TrimStringFromRight(maxAllowedCharacters - (nameIndex.ToString().Length + 2));
                return string.Format("{0}({1})", baseName, nameIndex);
            }

            return name.TrimStringFromRight(maxAllowedCharacters);
        }

        #endregion

        /// <summary>
        /// Generates a unique name with " Copy".
        /// If " Copy" is not already at the end of the name,
        /// it is appended to the end of the name.
        /// Examples:
        /// sys copy      ---> sys copy (1)
        /// sys           ---> sys Copy
        /// sys copy (1)  ---> sys copy (2)
        /// sys copy Name ---> sys copy Name Copy
        /// </summary>
        private static string GenerateNameWithCopy(string partName, List<string> partNames)
        {
            var copyString = "Copy";

            string baseName;
            int nameIndex;

            // The pattern needs " copy " followed by an optional "(n)". A bare "x copy" does not
            // match and is handled by the EndsWith branch below.
            var regex = "(.+ copy )(\\(([0-9]+)\\))?$";

            var match = System.Text.RegularExpressions.Regex.Match(partName, regex,
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (match.Success)
            {
                // If the "(n)" group did not match, Groups[3] is empty and int.Parse throws. That
                // exception is caught by the calling methods, which then return null.
                nameIndex = int.Parse(match.Groups[3].Value);
                baseName = match.Groups[1].Value;
            }
            else
            {
                nameIndex = 1;
                if (partName.EndsWith(" " + copyString, StringComparison.OrdinalIgnoreCase))
                {
                    baseName = partName + " ";
                }
                else
                {
                    baseName = partName + " " + copyString;
                    if (!partNames.Any(p => string.Equals(p, baseName, StringComparison.OrdinalIgnoreCase)))
                    {
                        return baseName;
                    }
                    baseName += " ";
                }
            }

            // Counts up from the starting index until the name is free. If the index would
            // overflow int, another " Copy" is appended and counting restarts at 1.
            while (partNames.Any(p => string.Equals(p, string.Format("{0}({1})", baseName, nameIndex), StringComparison.OrdinalIgnoreCase)))
            {
                try
                {
                    nameIndex = checked(nameIndex + 1);
                }
                catch (OverflowException)
                {
                    baseName = baseName + " " + copyString;
                    nameIndex = 1;
                }
            }

            return string.Format("{0}({1})", baseName, nameIndex);
        }

        #endregion
    }
}
