/*
 * Opens, closes, repairs and validates FlexFile containers and coordinates write access through
 * marker files. A marker sits next to the data file as "<path>.~fm" and holds the user name in
 * UTF-16. OpenUpdate checks that the file can be written, places a marker and records the writer.
 * FinalizeReader and FinalizeWriterStream go through CloseFile, which compresses changed
 * compressed files before disposing them; CleanTempFiles then deletes temp data and markers. All
 * of this state is static and shared with no locking, apart from the serialization buffer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Persistence.Serialization.Formaters;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.Serialization.Managers
{
    public static class FileManager
    {
        /// <summary>
        /// Carries the marker file's text, the user name of whoever holds the file, both as the
        /// message and as Owner.
        /// </summary>
        public class FileAlreadyOpened : MultiLangException
        {
            public string Owner;
            public FileAlreadyOpened(string owner) : base(owner) { Owner = owner; }
        }
        private static readonly Encoding MarkerFileEncoding = Encoding.Unicode;
        /// <summary>
        /// Used with the delay below: 10 tries spaced 500 ms apart, so OpenUpdate waits a few
        /// seconds at most.
        /// </summary>
        private static readonly int FileOperationTryCount = 10;
        private static readonly int FileOperationMillisecondsDelay = 500; // wait between attempts when error occured

        /// <summary>
        /// Maps a data file path to the marker this process placed for it. Markers not in this map
        /// are still found through GetMarkerFile.
        /// </summary>
        private static Dictionary<string, string> _markerFiles = new Dictionary<string, string>();
        /// <summary>
        /// Hands a FlexFile to DecompressFile or CloseCompressedFile. Each push is followed at once
        /// by a pop, so the stack is normally empty between calls.
        /// </summary>
        private static Stack<FlexFile> _threadStreams = new Stack<FlexFile>();
        private static Dictionary<string, FlexFile> _openFlexFiles = new Dictionary<string, FlexFile>();
        /// <summary>
        /// Reused for every SerializeObject call and guarded by _memStreamLocker.
        /// </summary>
        private static System.IO.MemoryStream _memStream = new System.IO.MemoryStream(200000);
        private static object _memStreamLocker = new object();
        private static BinFormatter _binaryFormatter = new BinFormatter();

        /// <summary>
        /// Returns null when the file does not exist. Exceptions other than FileAlreadyOpened from
        /// CheckRW reach the caller.
        /// </summary>
        public static IFlexReader OpenRead(string path, bool forceDezip)
        {
            string markerFile = GetMarkerFile(path);
            string mergedTempFile = GetTempFile(path);
            bool skipDezip = false;

            if (!FlexIOBase.FileExists(path)) return null;
            // Dezipping is skipped when the marker names the current user and the file cannot be
            // opened for writing, meaning this user already holds it open.
            if (FlexIOBase.FileExists(markerFile) && File.ReadAllText(markerFile, MarkerFileEncoding) == Environment.UserName)
            {
                try { CheckRW(path); }
                catch (FileAlreadyOpened)
                {
                    skipDezip = true;
                }
            }
            FlexFile forRead = new FlexFile(path, mergedTempFile)
            {
                _skipDezip = skipDezip
            };
            forRead.CreateFile(forceDezip);
            return forRead;
        }

        public static IFlexWriter OpenUpdate(string path, FlexStreamFileType type, bool compressed, int wndSize, float maxFragmentation = 500)
        {
            return OpenUpdate(path, type, compressed, wndSize, false, maxFragmentation);
        }

        /// <summary>
        /// The file must be writable and not held by another marker owner. Temp data goes next to
        /// the same name in the temp directory.
        /// </summary>
        public static IFlexWriter OpenUpdate(string path, FlexStreamFileType type, bool compressed, int wndSize, bool forceDeleteFile, float maxFragmentation = 500)
        {
            int tryCount = FileOperationTryCount;
            FlexFile forWrite = null;
            // tryCount has already been decremented inside the body, so the checks against 1
            // rethrow on the ninth failing attempt.
            while (tryCount-- > 0)
            {
                try
                {
                    string tempData = GetTempFile(path);
                    CheckRW(path);
                    PlaceAccessMarker(path);
                    FileInfo tmpDataInfo = new FileInfo(tempData);
                    // The existing file is deleted first when forced, or when an empty temp data
                    // file is left over.
                    if (forceDeleteFile || (FlexIOBase.FileExists(tempData) && tmpDataInfo.Length == 0)) FlexIOBase.DeleteFile(path, true);
                    forWrite = new FlexFile(path, tempData, type, wndSize, compressed, false, DoDecompress, maxFragmentation);
                    forWrite.CreateFile(true);
                    // Recorded so that HealFile refuses to heal a file already open and
                    // GetUpstreamsCount reports it.
                    _openFlexFiles[path] = forWrite;
                }
                catch (PathTooLongException)
                {
                    if (_markerFiles.ContainsKey(path))
                    {
                        FlexIOBase.DeleteFile(_markerFiles[path], true);
                        _markerFiles.Remove(path);
                    }
                    RestoreBackup(path, "bak");
                    throw;
                }
                catch (FileAlreadyOpened)
                {
                    if (tryCount == 1)
                        throw;
                    System.Threading.Tasks.Task.Delay(FileOperationMillisecondsDelay).Wait();
                    continue;
                }
                catch (Exception)
                {
                    // On the last allowed attempt, the marker is removed and the backup restored
                    // before rethrowing.
                    if (tryCount == 1)
                    {
                        RemoveAccessMarker(path);
                        RestoreBackup(path, "bak");
                        throw;
                    }

                    System.Threading.Tasks.Task.Delay(FileOperationMillisecondsDelay).Wait();
                    continue;
                }
                // Reached only after success, which leaves the retry loop.
                break;
            }
            return forWrite;
        }

        /// <summary>
        /// Memory-backed writers are not tracked in _openFlexFiles and have no marker.
        /// </summary>
        public static IFlexWriter OpenUpdateMemFile()
        {
            return MemoryFile.OpenUpdate();
        }

        public static IFlexWriter OpenUpdateSharedMemFile(string identifier)
        {
            return SharedMemoryFile.OpenUpdate(identifier);
        }
        /// <summary>
        /// Null is ignored. Readers are closed as unchanged, so a compressed reader is disposed
        /// without recompressing.
        /// </summary>
        public static void FinalizeReader(IFlexReader flexReader)
        {
            if (flexReader == null) return;
            CloseFile((FlexFile)flexReader, false);
        }

        public static void FinalizeWriterStream(IFlexWriter flexWriter, bool changed = true)
        {
            // Writers that are not FlexFile, null included, are left alone.
            if (!(flexWriter is FlexFile flexFile))
                return;

            flexFile.Close(true);
            if (_openFlexFiles.ContainsKey(flexWriter.FilePath)) _openFlexFiles.Remove(flexWriter.FilePath);

            CloseFile(flexFile, changed);
        }

        public static bool CanCreateAccessMarkerFile(string path)
        {
            try
            {
                // PlaceAccessMarker throws on failure, and this turns that into false. A marker
                // already registered for the path is also removed by this probe.
                return PlaceAccessMarker(path) && RemoveAccessMarker(path);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static byte[] SerializeObject(object data)
        {
            // The lock covers the shared buffer. ToArray returns a new array, so the result stays
            // valid after the buffer is reused.
            lock (_memStreamLocker)
            {
                _memStream.Position = 0;
                _memStream.SetLength(0);
                _binaryFormatter.Serialize(_memStream, data);
                return _memStream.ToArray();
            }
        }

        /// <summary>
        /// Does not touch the shared buffer, so it takes no lock.
        /// </summary>
        public static object DeserializeObject(Stream stream)
        {
            return _binaryFormatter.Deserialize(stream);
        }

        public static object DeserializeObject(byte[] data)
        {
            // Null input is logged as an error and yields null instead of throwing.
            if (data == null)
            {
                Log.Write("Deserialization error -> data are null", Log.VerbosityLevel.Error);
                return null;
            }
            using (MemoryStream stream = new MemoryStream(data, false))
            {
                return DeserializeObject(stream);
            }
        }
        
        /// <summary>
        /// These counters expose the size of the shared state, for example to check that everything
        /// opened was closed.
        /// </summary>
        public static int GetMarkersCount()
        {
            return _markerFiles.Count;
        }

        public static int GetThreadStreamsCount()
        {
            return _threadStreams.Count;
        }

        public static int GetUpstreamsCount()
        {
            return _openFlexFiles.Count;
        }
        /// <summary>
        /// For "a.flx" and "bak", copies "a.flx.bak" over "a.flx". The error is logged when the
        /// backup is missing or the delete or copy fails.
        /// </summary>
        private static void RestoreBackup(string path, string bckExt)
        {
            string backup = path + "." + bckExt;
            if (File.Exists(backup))
            {
                try
                {
                    File.Delete(path);
                    File.Copy(backup, path);
                    return;
                }
                catch
                {
                }
            }
            Log.Error("Failed to restore backup " + backup, Log.VerbosityLevel.Error);
        }
        
        /// <summary>
        /// A missing file passes. Otherwise the file is opened and closed at once just to test
        /// access.
        /// </summary>
        private static void CheckRW(string Path)
        {
            try
            {
                if (!FlexIOBase.FileExists(Path))
                {
                    return;
                }
                using (new FlexIOBase.EditFileStream(Path, FileMode.Open))
                {
                }
            }
            catch (Exception)
            {
                // An access failure becomes FileAlreadyOpened only when a marker exists. Otherwise
                // the original exception is rethrown.
                string markerFile = GetMarkerFile(Path);
                if (FlexIOBase.FileExists(markerFile))
                    throw new FileAlreadyOpened(File.ReadAllText(markerFile, MarkerFileEncoding));
                else
                    throw;
            }

        }
        
        private static void CloseFile(FlexFile flexFile, bool changed)
        {
            // Only a changed compressed file with a path is recompressed. Every other case is
            // disposed directly.
            if (flexFile.FilePath != null && flexFile.IsCompressedFile && changed)
            {
                _threadStreams.Push(flexFile);
                CloseCompressedFile();
            }
            else
            {
                flexFile.Dispose();
                CleanTempFiles(flexFile);
            }
        }

        private static void CleanTempFiles(FlexFile flexFile)
        {
            // Uses the temp copy when it is a separate existing file, otherwise the data file
            // itself. The temp file of a compressed file is deleted only if that file is not
            // locked.
            string filePath = flexFile.TempPath != flexFile.FilePath && FlexIOBase.FileExists(flexFile.TempPath) ? flexFile.TempPath :
                              flexFile.FilePath;
            if (flexFile.IsCompressedFile && !FlexIOBase.IsLocked(filePath))
                FlexIOBase.DeleteFile(flexFile.TempPath, true);
            // A marker placed by this process is removed through the map. Otherwise the default
            // marker path is deleted, except for shared memory files.
            if (_markerFiles.ContainsKey(flexFile.FilePath))
            {
                FlexIOBase.DeleteFile(_markerFiles[flexFile.FilePath], true);
                _markerFiles.Remove(flexFile.FilePath);
            }
            else if (flexFile != null && !(flexFile is SharedMemoryFile))
            {
                FlexIOBase.DeleteFile(GetMarkerFile(flexFile.FilePath), true);
            }
        }

        /// <summary>
        /// Failures are translated the same way as in CheckRW, so a marked file reports its owner.
        /// </summary>
        public static void DeleteFile(string Path)
        {
            try
            {
                FlexIOBase.DeleteFile(Path, true);
            }
            catch (Exception)
            {
                string markerFile = GetMarkerFile(Path);
                if (FlexIOBase.FileExists(markerFile))
                    throw new FileAlreadyOpened(File.ReadAllText(markerFile, MarkerFileEncoding));
                else
                    throw;
            }
        }

        /// <summary>
        /// Deletes the marker only when it names the current user. Markers of other users are left
        /// in place.
        /// </summary>
        public static void UnlockFile(string Path)
        {
            CanEdit(Path, out string openedBy);
            if (openedBy == string.Empty)
                return;
            if (openedBy == Environment.UserName)
                FlexIOBase.DeleteFile(GetMarkerFile(Path), true);
        }

        /// <summary>
        /// openedBy stays empty when the file opens for read/write with read sharing, or when it
        /// does not but no marker exists. Otherwise it holds the marker text.
        /// </summary>
        public static bool CanEdit(string path, out string openedBy)
        {
            openedBy = string.Empty;
            try
            {
                using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
                {
                }

            }
            catch (Exception)
            {
                string markerFile = GetMarkerFile(path);
                if (FlexIOBase.FileExists(markerFile))
                    openedBy = File.ReadAllText(markerFile, MarkerFileEncoding);
            }
            return true;
        }

        public static void HealFile(string path)
        {
            // Healing needs exclusive access, so a path this process has open for update is
            // reported through Errors.Argument.
            if (_openFlexFiles.ContainsKey(path))
                Errors.Argument("file already opened");

            // The timestamp and attributes are saved now and restored after the rewritten file
            // replaces the original.
            DateTime std = File.GetLastWriteTime(path);
            var fa = FlexIOBase.GetFileAttributes(path);
            FlexFile reader = OpenRead(path, true) as FlexFile;
            // A missing file makes OpenRead return null, and there is then nothing to heal.
            if (reader == null)
            {
                return;
            }

            FlexFile toClose = reader;

            // GetTempFileName creates an empty file. Passing forceDeleteFile makes OpenUpdate
            // delete it before writing.
            string tempFile = Path.GetTempFileName();
            IFlexWriter writer = null;
            try
            {
                // The copy keeps the source's stream type, compression and header entry size.
                writer = OpenUpdate(tempFile, reader.FlexStreamFileType, reader.IsCompressedFile, reader.HeaderEntrySizeInBytes, true);

                HealFile(reader, writer);
            }
            catch
            {
                FinalizeReader(toClose);
                FinalizeWriterStream(writer, false);
                FlexIOBase.DeleteFile(tempFile, true);
                throw;
            }

            FinalizeReader(toClose);
            // Finalized as changed, so a compressed copy is compressed before it replaces the
            // original.
            FinalizeWriterStream(writer, true);

            FlexIOBase.DeleteFile(path, true);
            FlexIOBase.MoveFile(tempFile, path, OVER_MODE.OVERWRITE);
            File.SetLastWriteTime(path, std);
            FlexIOBase.SetFileAttributes(path, fa);

        }

        /// <summary>
        /// Copies every chunk from both header entry groups into a fresh writer and keeps each
        /// chunk's group flag. Keys starting with "@" are not copied.
        /// </summary>
        public static void HealFile(IFlexReader reader, IFlexWriter writer)
        {
            foreach (var item in reader.GetFlexHeaderEntries(false))
            {
                if (item.Key.StartsWith("@"))
                    continue;
                writer.Write(item.Key, reader.ReadChunk(item.Key), false);
            }
            foreach (var item in reader.GetFlexHeaderEntries(true))
            {
                if (item.Key.StartsWith("@"))
                    continue;
                writer.Write(item.Key, reader.ReadChunk(item.Key), true);
            }
        }

        public static bool ValidateFlexFile(string path, out string errmsg)
        {
            errmsg = null;
            IFlexReader r = null;
            try
            {
                // If the file is missing, OpenRead returns null and the first enumeration throws,
                // which is reported through errmsg.
                r = OpenRead(path, true);
                foreach (var item in r.GetFlexHeaderEntries(false))
                {
                    if (item.Key.StartsWith("@"))
                        continue;
                    // Reading each chunk is the test: the message of the first chunk that fails is
                    // returned.
                    r.ReadChunk(item.Key);
                }
                foreach (var item in r.GetFlexHeaderEntries(true))
                {
                    if (item.Key.StartsWith("@"))
                        continue;
                    r.ReadChunk(item.Key);
                }
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
            }
            finally
            {
                FinalizeReader(r);
            }
            // The forced full collection with finalizers runs before the result is returned, once
            // the reader has been finalized.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            return errmsg == null;
        }

        /// <summary>
        /// Passed to FlexFile as its decompression callback in OpenUpdate.
        /// </summary>
        private static void DoDecompress(FlexFile flexFile)
        {
            _threadStreams.Push(flexFile);
            DecompressFile();
        }

        private static void DecompressFile()
        {
            _threadStreams.Pop().DecompressAll();
        }

        private static void CloseCompressedFile()
        {
            // The file is compressed before Dispose, then its temp data and marker are removed.
            FlexFile flexFile = _threadStreams.Pop();
            flexFile.CompressAll();
            flexFile.Dispose();
            CleanTempFiles(flexFile);
        }

        public static bool RemoveAccessMarker(string path)
        {
            // Prefers the marker recorded for the path and falls back to the default marker name.
            string markerFile = _markerFiles.ContainsKey(path) ? _markerFiles[path] : GetMarkerFile(path);
            try
            {
                if (File.Exists(markerFile))
                    FlexIOBase.DeleteFile(markerFile, true);
                if (_markerFiles.ContainsKey(path))
                    _markerFiles.Remove(path);
                // A missing marker still counts as success. False means deletion failed and was
                // logged.
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Unable to remove access marker file", ex);
                return false;
            }
        }

        /// <summary>
        /// FileMode.Create overwrites any existing marker with the current user name. The path is
        /// recorded only after the write succeeds.
        /// </summary>
        public static bool PlaceAccessMarker(string path)
        {
            try
            {
                string markerFile = GetMarkerFile(path);
                using (FlexIOBase.EditFileStream stream = new FlexIOBase.EditFileStream(markerFile, FileMode.Create))
                {
                    byte[] fileName = MarkerFileEncoding.GetBytes(Environment.UserName);
                    stream.Write(fileName, 0, fileName.Length);
                    if (!_markerFiles.ContainsKey(path))
                        _markerFiles.Add(path, markerFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Unable to create access marker file", ex);
                // Rethrows after logging, so the method returns only true.
                throw;
            }
        }

        private static string GetMarkerFile(string path)
        {
            // For "C:\d\a.flx" this gives "C:\d\a.flx.~fm".
            return path + ".~fm";
        }

        private static string GetTempFile(string path)
        {
            string temp = FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), FlexIOBase.GetFileName(path));
            // When the file already lives in the temp directory, "~" is appended so the temp path
            // never equals the data path.
            if (temp == path) temp += "~";
            return temp;
        }

    }
}
