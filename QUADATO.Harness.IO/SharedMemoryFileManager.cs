using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace QUADATO.Harness.IO
{
    /// <summary>
    /// Named shared-memory files, kept by name in this process (so the parts of one program share
    /// them) and backed by named memory maps.
    /// </summary>
    public static class SharedMemoryFileManager
    {
        private class Entry
        {
            public MemoryMappedFile Map;
            public FileShare Share;
        }

        private static readonly Dictionary<string, Entry> _files = new Dictionary<string, Entry>();

        public static bool FileExists(string identifier)
        {
            lock (_files)
            {
                return _files.ContainsKey(identifier);
            }
        }

        /// <summary>
        /// Opens the file, creating it with the capacity when it does not exist (CreateNew: must not
        /// exist; Open: must exist). share is remembered as the access other users are allowed.
        /// </summary>
        public static MemoryMappedFile FileCreateOrOpen(string identifier, long capacity, FileMode mode, FileShare share)
        {
            lock (_files)
            {
                Entry e;
                if (_files.TryGetValue(identifier, out e))
                {
                    if (mode == FileMode.CreateNew)
                    {
                        throw new IOException("Shared memory file " + identifier + " exists");
                    }
                    return e.Map;
                }
                if (mode == FileMode.Open || mode == FileMode.Truncate)
                {
                    throw new FileNotFoundException("Shared memory file " + identifier + " does not exist");
                }
                MemoryMappedFile map;
                try
                {
                    map = MemoryMappedFile.CreateOrOpen(identifier, Math.Max(1, capacity));
                }
                catch (Exception ex) when (ex is NotSupportedException || ex is PlatformNotSupportedException || ex is NotImplementedException || ex is IOException || ex is ArgumentException)
                {
                    // The name is not usable as a system map name: a private unique name instead (an
                    // unnamed map aborts Mono's runtime, so every map here is named).
                    map = MemoryMappedFile.CreateOrOpen("QuadatoHarness_" + Guid.NewGuid().ToString("N"), Math.Max(1, capacity));
                }
                _files[identifier] = new Entry { Map = map, Share = share };
                return map;
            }
        }

        public static void FileDelete(string identifier)
        {
            lock (_files)
            {
                Entry e;
                if (_files.TryGetValue(identifier, out e))
                {
                    e.Map.Dispose();
                    _files.Remove(identifier);
                }
            }
        }

        /// <summary>The access others were given when the file was created (FileShare.ReadWrite when unknown).</summary>
        public static FileShare GetAllowedAccess(string identifier)
        {
            lock (_files)
            {
                Entry e;
                return _files.TryGetValue(identifier, out e) ? e.Share : FileShare.ReadWrite;
            }
        }

        /// <summary>True when the file exists and its creator allowed no writing.</summary>
        public static bool IsReadOnly(string identifier)
        {
            lock (_files)
            {
                Entry e;
                return _files.TryGetValue(identifier, out e) && (e.Share & FileShare.Write) == 0;
            }
        }
    }
}
