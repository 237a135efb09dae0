// Naming of parts that 019's library part import asks of a provider.
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Library.Interfaces
{
    public static class LibraryProviderImportExtension
    {
        /// <summary>
        /// A name for the imported part that none of the given names of the library takes: its own name, else
        /// "name (2)", "name (3)", ... Names compare without case.
        /// </summary>
        public static string GetUniquePartNameForImport(this ILibraryProvider provider, GenericPart part, IEnumerable<string> namesInLibrary)
        {
            var taken = new HashSet<string>((namesInLibrary ?? Enumerable.Empty<string>()).Where(n => n != null), StringComparer.CurrentCultureIgnoreCase);
            string name = part.Name ?? string.Empty;
            if (!taken.Contains(name)) return name;
            int i = 2;
            while (taken.Contains(name + " (" + i + ")")) i++;
            return name + " (" + i + ")";
        }
    }
}
