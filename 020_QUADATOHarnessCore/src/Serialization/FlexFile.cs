// FlexFile, the chunked container file that FileManager, FlexContainer and
// StreamReaderFlexFile use.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.StreamReader;

namespace QUADATO.Harness.Core.Serialization
{
    /// <summary>
    /// The chunked container every project and library file is: named chunks of bytes kept in
    /// windows of WindowSize bytes after the 43-byte mini header; a chunk holds one run of
    /// consecutive windows, and when it outgrows it, continues in a run named "@" + id + name
    /// (SubsequentHeaderEntryReferenceId links them). Flush writes the header table (Int32 count, then
    /// each FlexStreamHeaderEntry with its name) after the last window and points the mini header at it.
    /// Windows freed in a session are reused only after the next Flush, so closing without saving
    /// leaves the last saved state readable.
    /// A compressed file holds, on disk, a small container: "FLXZ", version, file type, window size,
    /// the fast-access (non-zipped) chunks, and the deflated inner stream; while the file is open the
    /// inner stream is the decompressed working copy at TempPath, and CompressAll writes it back.
    /// </summary>
    public class FlexFile : IFlexWriter, IFlexStats
    {
        private const int FormatVersion = 1;
        private static readonly byte[] CompressedMagic = Encoding.ASCII.GetBytes("FLXZ");
        private const int DefaultWindowSize = 512;

        #region Fields

        protected string _filePath;
        protected string _tempPath;
        protected Stream _innerStream;
        protected bool _readOnlyAccess;
        protected bool _isCompressedFile;
        protected bool _isFileClosed;
        internal bool _skipDezip;

        private FlexStreamFileType _fileType;
        private int _windowSize;
        private readonly Action<FlexFile> _decompress;
        private readonly float _maxFragmentation;

        private FlexStreamHeader _header = new FlexStreamHeader();
        private FlexStreamUnusedHeaderEntries _free = new FlexStreamUnusedHeaderEntries();
        private readonly List<FlexStreamHeaderEntry> _pendingFree = new List<FlexStreamHeaderEntry>();
        private int _windows;
        private int _reservedWindows;
        private int _nextLinkId;

        private readonly Dictionary<string, byte[]> _nonZip = new Dictionary<string, byte[]>();
        private FlexStreamHeader _nonZipList = new FlexStreamHeader();
        private Stream _compressedStream;
        private bool _innerLoaded;
        private bool _changed;
        private bool _defragmentOnFlush;
        private bool _fileError;

        private string _updateName;
        private List<string> _updateChain;
        private int _updateWritten;

        private string _readName;
        private byte[] _readData;
        private int _readPos;

        #endregion

        #region Construction

        /// <summary>
        /// Opens an existing file for reading (compression and type are read from the file).
        /// </summary>
        public FlexFile(string path, string tempPath)
        {
            _filePath = path;
            _tempPath = tempPath;
            _readOnlyAccess = true;
            _windowSize = DefaultWindowSize;
            _maxFragmentation = 500f;
            if (FileExists(_filePath) && File.Exists(_filePath))
            {
                _isCompressedFile = IsCompressedContainer(_filePath);
            }
        }

        /// <summary>
        /// Opens (or creates) a file for update. A new file gets the given type, window size and
        /// compression; an existing file keeps its own.
        /// </summary>
        public FlexFile(string path, string tempPath, FlexStreamFileType type, int wndSize, bool compressed, bool readOnly, Action<FlexFile> decompress, float maxFragmentation)
        {
            _filePath = path;
            _tempPath = tempPath;
            _fileType = type;
            _windowSize = wndSize > 0 ? wndSize : DefaultWindowSize;
            _isCompressedFile = compressed;
            _readOnlyAccess = readOnly;
            _decompress = decompress;
            _maxFragmentation = maxFragmentation;
            if (FileExists(_filePath) && File.Exists(_filePath))
            {
                _isCompressedFile = IsCompressedContainer(_filePath);
            }
        }

        /// <summary>
        /// Opens the inner stream. For a compressed file the working copy is decompressed now when
        /// forceDecompress is set (else on the first read of a zipped chunk); _skipDezip reuses the
        /// working copy another session of this user left.
        /// </summary>
        public void CreateFile(bool forceDecompress)
        {
            _isFileClosed = false;
            if (_isCompressedFile)
            {
                if (FileExists(_filePath))
                {
                    LoadNonZip();
                    if (forceDecompress || !_readOnlyAccess)
                    {
                        EnsureInner();
                    }
                }
                else
                {
                    OpenInner(_tempPath, true);
                }
                return;
            }
            OpenInner(_filePath, !FileExists(_filePath));
        }

        #endregion

        #region Properties

        public virtual string FilePath
        {
            get { return _filePath; }
        }

        public string TempPath
        {
            get { return _isCompressedFile ? _tempPath : _filePath; }
        }

        public bool ReadOnlyAccess
        {
            get { return _readOnlyAccess; }
        }

        public bool IsCompressedFile
        {
            get { return _isCompressedFile; }
        }

        public bool IsFileClosed
        {
            get { return _isFileClosed; }
        }

        public bool IsFileError
        {
            get { return _fileError; }
        }

        public FlexStreamFileType FlexStreamFileType
        {
            get { return _fileType; }
        }

        /// <summary>Window size of the file in bytes.</summary>
        public int HeaderEntrySizeInBytes
        {
            get { return _windowSize; }
        }

        /// <summary>The decompressed stream (mini header, windows, header table); null before it is opened.</summary>
        public Stream InnerStream
        {
            get { return _innerStream; }
        }

        /// <summary>The compressed file on disk while a compressed file is open; null for plain files.</summary>
        public Stream CompressedStream
        {
            get { return _compressedStream; }
        }

        /// <summary>Headers of the fast-access chunks kept outside the compressed data.</summary>
        public FlexStreamHeader NonZipList
        {
            get { return _nonZipList; }
        }

        protected bool FileChanged
        {
            get { return _changed; }
        }

        #endregion

        #region IO overloads

        protected virtual bool FileExists(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }

        protected virtual void DeleteFile(string path, bool forceDelete)
        {
            if (!File.Exists(path))
            {
                return;
            }
            if (forceDelete)
            {
                File.SetAttributes(path, FileAttributes.Normal);
            }
            File.Delete(path);
        }

        protected virtual Stream OpenReadStream(string path, FileMode mode, FileShare share)
        {
            return new FileStream(path, mode, FileAccess.Read, share);
        }

        protected virtual Stream OpenEditStream(string path, FileMode mode, FileShare share)
        {
            return new FileStream(path, mode, FileAccess.ReadWrite, share);
        }

        #endregion

        #region Inner stream

        private void OpenInner(string path, bool createNew)
        {
            if (createNew)
            {
                _innerStream = OpenEditStream(path, FileMode.Create, FileShare.Read);
            }
            else
            {
                _innerStream = _readOnlyAccess
                    ? OpenReadStream(path, FileMode.Open, FileShare.ReadWrite)
                    : OpenEditStream(path, FileMode.OpenOrCreate, FileShare.Read);
            }
            _innerLoaded = true;
            if (_innerStream.Length < MiniHeader.LENGTH)
            {
                InitEmpty();
            }
            else
            {
                LoadHeader();
            }
        }

        private void InitEmpty()
        {
            _header = new FlexStreamHeader();
            _free = new FlexStreamUnusedHeaderEntries();
            _windows = 0;
            _reservedWindows = 0;
            _nextLinkId = 0;
            if (!_readOnlyAccess)
            {
                _changed = true;
            }
        }

        private void LoadHeader()
        {
            var br = new BinaryReader(_innerStream, Encoding.UTF8);
            MiniHeader mini = MiniHeader.ReadFromStream(br);
            _windowSize = mini.WindowSize > 0 ? mini.WindowSize : _windowSize;
            _fileType = mini.FlexFileType;
            _header = new FlexStreamHeader();
            _innerStream.Position = mini.HeadPosition;
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                var entry = new FlexStreamHeaderEntry();
                string name = entry.BinaryDeSerialize(br);
                _header[name] = entry;
            }
            _windows = 0;
            _nextLinkId = 0;
            foreach (var pair in _header)
            {
                _windows = Math.Max(_windows, pair.Value.StartHeaderEntryIndex + pair.Value.LengthInHeaderEntries);
                _nextLinkId = Math.Max(_nextLinkId, pair.Value.SubsequentHeaderEntryReferenceId + 1);
            }
            // The saved header table lies after the windows; new windows go after it so that it
            // stays intact until the next Flush.
            long headerEnd = mini.HeadPosition + 4 + mini.UncompressedHeaderLength;
            _reservedWindows = Math.Max(_windows, (int)((headerEnd - MiniHeader.LENGTH + _windowSize - 1) / _windowSize));
            RebuildFreePool();
            _changed = false;
        }

        private void RebuildFreePool()
        {
            _free = new FlexStreamUnusedHeaderEntries();
            var used = new bool[_windows];
            foreach (var pair in _header)
            {
                for (int w = 0; w < pair.Value.LengthInHeaderEntries; w++)
                {
                    used[pair.Value.StartHeaderEntryIndex + w] = true;
                }
            }
            for (int w = 0; w < _windows;)
            {
                if (used[w])
                {
                    w++;
                    continue;
                }
                int start = w;
                while (w < _windows && !used[w])
                {
                    w++;
                }
                var free = new FlexStreamHeaderEntry(start, 0, w - start);
                _free.Add(ref free);
            }
        }

        private void EnsureInner()
        {
            if (_innerLoaded)
            {
                return;
            }
            if (_isCompressedFile && FileExists(_filePath))
            {
                // The working copy another opener of a file of this name holds stays its own: this reader
                // unpacks into a temp file of its own (FileManager removes it on close).
                if (_readOnlyAccess && !_skipDezip && QUADATO.Harness.IO.FlexIOBase.IsLocked(_tempPath))
                {
                    _tempPath = Path.GetTempFileName();
                }
                if (_skipDezip && FileExists(_tempPath))
                {
                    OpenInner(_tempPath, false);
                    return;
                }
                if (_decompress != null)
                {
                    _decompress(this);
                }
                else
                {
                    DecompressAll();
                }
                OpenInner(_tempPath, false);
                return;
            }
            OpenInner(_isCompressedFile ? _tempPath : _filePath, true);
        }

        private long WindowOffset(int window)
        {
            return MiniHeader.LENGTH + (long)window * _windowSize;
        }

        #endregion

        #region Compression

        private bool IsCompressedContainer(string path)
        {
            try
            {
                using (Stream s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var head = new byte[CompressedMagic.Length];
                    return s.Read(head, 0, head.Length) == head.Length && head.SequenceEqual(CompressedMagic);
                }
            }
            catch (IOException)
            {
                return _isCompressedFile;
            }
        }

        /// <summary>
        /// Reads the fast-access chunks and the container fields of the compressed file.
        /// </summary>
        private void LoadNonZip()
        {
            if (_compressedStream == null)
            {
                // Opened for update, the original refuses another edit open: a second opener of this user's
                // file sees it as already opened (FileManager.CheckRW) and reads the working copy.
                _compressedStream = OpenReadStream(_filePath, FileMode.Open, _readOnlyAccess ? FileShare.ReadWrite : FileShare.Read);
            }
            _compressedStream.Position = 0;
            var br = new BinaryReader(_compressedStream, Encoding.UTF8);
            br.ReadBytes(CompressedMagic.Length);
            br.ReadInt32();
            _fileType = (FlexStreamFileType)br.ReadInt32();
            _windowSize = br.ReadInt32();
            int count = br.ReadInt32();
            _nonZip.Clear();
            _nonZipList = new FlexStreamHeader();
            for (int i = 0; i < count; i++)
            {
                string name = br.ReadString();
                int len = br.ReadInt32();
                _nonZip[name] = br.ReadBytes(len);
                _nonZipList[name] = new FlexStreamHeaderEntry(i, len, 0);
            }
        }

        /// <summary>
        /// Writes the decompressed working copy (TempPath) of the compressed file.
        /// </summary>
        public void DecompressAll()
        {
            LoadNonZip();
            var br = new BinaryReader(_compressedStream, Encoding.UTF8);
            long innerLength = br.ReadInt64();
            using (Stream target = OpenEditStream(_tempPath, FileMode.Create, FileShare.None))
            using (var inflater = new DeflateStream(new NonClosingStream(_compressedStream), CompressionMode.Decompress))
            {
                inflater.CopyTo(target);
                if (target.Length != innerLength)
                {
                    _fileError = true;
                    throw new InvalidDataException("Flex file " + _filePath + " is damaged: " + target.Length + " of " + innerLength + " bytes");
                }
            }
        }

        /// <summary>
        /// Writes the compressed file from the working copy and the fast-access chunks (after Close).
        /// </summary>
        public void CompressAll()
        {
            if (_compressedStream != null)
            {
                _compressedStream.Dispose();
                _compressedStream = null;
            }
            if (!FileExists(_tempPath))
            {
                return;
            }
            string target = _filePath + ".~cmp";
            using (Stream source = OpenReadStream(_tempPath, FileMode.Open, FileShare.ReadWrite))
            using (Stream output = OpenEditStream(target, FileMode.Create, FileShare.None))
            {
                var bw = new BinaryWriter(output, Encoding.UTF8);
                bw.Write(CompressedMagic);
                bw.Write(FormatVersion);
                bw.Write((int)_fileType);
                bw.Write(_windowSize);
                bw.Write(_nonZip.Count);
                foreach (var pair in _nonZip)
                {
                    bw.Write(pair.Key);
                    bw.Write(pair.Value.Length);
                    bw.Write(pair.Value);
                }
                bw.Write(source.Length);
                bw.Flush();
                using (var deflater = new DeflateStream(new NonClosingStream(output), CompressionMode.Compress))
                {
                    source.CopyTo(deflater);
                }
            }
            DeleteFile(_filePath, true);
            File.Move(target, _filePath);
        }

        /// <summary>Lets a DeflateStream be disposed without closing the stream under it.</summary>
        private sealed class NonClosingStream : Stream
        {
            private readonly Stream _inner;

            public NonClosingStream(Stream inner)
            {
                _inner = inner;
            }

            public override bool CanRead { get { return _inner.CanRead; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return _inner.CanWrite; } }
            public override long Length { get { return _inner.Length; } }
            public override long Position { get { return _inner.Position; } set { _inner.Position = value; } }
            public override void Flush() { _inner.Flush(); }
            public override int Read(byte[] buffer, int offset, int count) { return _inner.Read(buffer, offset, count); }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { _inner.Write(buffer, offset, count); }
        }

        #endregion

        #region Reading

        public FlexStreamHeaderEntry GetHeaderEntry(string name)
        {
            FlexStreamHeaderEntry entry;
            if (_nonZipList.TryGetValue(name, out entry))
            {
                return entry;
            }
            EnsureInner();
            return _header.TryGetValue(name, out entry) ? entry : null;
        }

        /// <summary>Bytes of the chunk over all runs of its chain.</summary>
        protected long GetHeaderEntriesSequenceExactLengthInBytes(string name, FlexStreamHeaderEntry entry)
        {
            long length = 0;
            foreach (FlexStreamHeaderEntry e in Chain(name, entry))
            {
                length += e.LengthInBytes;
            }
            return length;
        }

        private IEnumerable<FlexStreamHeaderEntry> Chain(string name, FlexStreamHeaderEntry first)
        {
            FlexStreamHeaderEntry e = first;
            int guard = 0;
            while (e != null && guard++ <= _header.Count)
            {
                yield return e;
                if (e.SubsequentHeaderEntryReferenceId == FlexStreamHeaderEntry.NoNextReferenceIdValue)
                {
                    yield break;
                }
                _header.TryGetValue(LinkName(e.SubsequentHeaderEntryReferenceId, name), out e);
            }
        }

        private static string LinkName(int id, string baseName)
        {
            return FlexStreamHeaderEntry.SubsequentHeaderEntryPrefix + id + baseName;
        }

        public int GetHeaderCount(bool forceDecompress)
        {
            if (forceDecompress)
            {
                EnsureInner();
            }
            return (_innerLoaded ? _header.Count : 0) + _nonZip.Count;
        }

        public IEnumerable<KeyValuePair<string, FlexStreamHeaderEntry>> GetFlexHeaderEntries(bool fastAccess)
        {
            if (fastAccess)
            {
                return _nonZipList.ToList();
            }
            EnsureInner();
            return _header.ToList();
        }

        public byte[] ReadChunk(string name)
        {
            return ReadChunk(name, false);
        }

        /// <summary>
        /// The chunk's bytes, or null when there is no such chunk or it holds no bytes (a chunk written empty,
        /// e.g. 025's PREVIEW of a document without preview, reads as no data).
        /// </summary>
        public byte[] ReadChunk(string name, bool onlyNonzip)
        {
            byte[] data;
            if (_nonZip.TryGetValue(name, out data))
            {
                return data.Length == 0 ? null : (byte[])data.Clone();
            }
            if (onlyNonzip && _isCompressedFile)
            {
                return null;
            }
            EnsureInner();
            FlexStreamHeaderEntry first;
            if (!_header.TryGetValue(name, out first))
            {
                return null;
            }
            var result = new byte[GetHeaderEntriesSequenceExactLengthInBytes(name, first)];
            if (result.Length == 0)
            {
                return null;
            }
            int pos = 0;
            foreach (FlexStreamHeaderEntry e in Chain(name, first))
            {
                _innerStream.Position = WindowOffset(e.StartHeaderEntryIndex);
                int read = 0;
                while (read < e.LengthInBytes)
                {
                    int n = _innerStream.Read(result, pos + read, e.LengthInBytes - read);
                    if (n <= 0)
                    {
                        _fileError = true;
                        throw new InvalidDataException("Chunk " + name + " of " + FilePath + " is truncated");
                    }
                    read += n;
                }
                pos += read;
            }
            return result;
        }

        /// <summary>Starts a buffered read: the chunk's length, or -1 when there is no such chunk.</summary>
        public int BeginReadBuffer(string name)
        {
            _readName = name;
            _readData = ReadChunk(name);
            _readPos = 0;
            return _readData == null ? -1 : _readData.Length;
        }

        /// <summary>Copies the next bytes of the chunk into the buffer; len is the count copied.</summary>
        public bool ReadBuffer(string name, byte[] buffer, out int len)
        {
            len = 0;
            if (_readData == null || name != _readName)
            {
                return false;
            }
            len = Math.Min(buffer.Length, _readData.Length - _readPos);
            Buffer.BlockCopy(_readData, _readPos, buffer, 0, len);
            _readPos += len;
            return len > 0;
        }

        public void EndReadBuffer()
        {
            _readName = null;
            _readData = null;
            _readPos = 0;
        }

        #endregion

        #region Writing

        private void CheckWritable()
        {
            if (_readOnlyAccess)
            {
                throw new IOException("Flex file " + FilePath + " is open for reading only");
            }
            if (_isFileClosed)
            {
                throw new ObjectDisposedException(FilePath, "Flex file is closed");
            }
        }

        /// <summary>
        /// Replaces the chunk. With fastAccess a compressed file keeps the chunk outside the compressed
        /// data, where it can be read without decompressing (plain files keep every chunk inside).
        /// </summary>
        public void Write(string name, byte[] buffer, bool fastAccess)
        {
            CheckWritable();
            buffer = buffer ?? new byte[0];
            if (fastAccess && _isCompressedFile)
            {
                if (_innerLoaded && _header.ContainsKey(name))
                {
                    FreeChunk(name);
                }
                _nonZip[name] = (byte[])buffer.Clone();
                _nonZipList[name] = new FlexStreamHeaderEntry(_nonZipList.Count, buffer.Length, 0);
                _changed = true;
                return;
            }
            if (_nonZip.Remove(name))
            {
                _nonZipList.Remove(name);
            }
            BeginUpdateChunk(name, buffer.Length);
            UpdateChunk(name, buffer, buffer.Length);
            EndUpdateChunk(name);
        }

        /// <summary>
        /// Starts writing the chunk anew with room for chunkLen bytes; the old content is dropped.
        /// </summary>
        public void BeginUpdateChunk(string name, int chunkLen)
        {
            CheckWritable();
            EnsureInner();
            if (_header.ContainsKey(name))
            {
                FreeChunk(name);
            }
            int windows = Math.Max(1, (chunkLen + _windowSize - 1) / _windowSize);
            FlexStreamHeaderEntry entry = Allocate(windows);
            _header[name] = entry;
            _updateName = name;
            _updateChain = new List<string> { name };
            _updateWritten = 0;
            _changed = true;
        }

        /// <summary>Appends validDataCount bytes of the buffer to the chunk being written.</summary>
        public void UpdateChunk(string name, byte[] buffer, int validDataCount)
        {
            if (name != _updateName)
            {
                throw new InvalidOperationException("BeginUpdateChunk(" + name + ") was not called");
            }
            int offset = 0;
            while (offset < validDataCount)
            {
                string current = _updateChain[_updateChain.Count - 1];
                FlexStreamHeaderEntry entry = _header[current];
                int capacity = entry.LengthInHeaderEntries * _windowSize;
                if (entry.LengthInBytes >= capacity)
                {
                    // The run is full: the chunk continues in a new run linked from this one.
                    int rest = validDataCount - offset;
                    FlexStreamHeaderEntry next = Allocate(Math.Max(1, (rest + _windowSize - 1) / _windowSize));
                    int id = _nextLinkId++;
                    entry.SubsequentHeaderEntryReferenceId = id;
                    string link = LinkName(id, name);
                    _header[link] = next;
                    _updateChain.Add(link);
                    continue;
                }
                int count = Math.Min(capacity - entry.LengthInBytes, validDataCount - offset);
                try
                {
                    _innerStream.Position = WindowOffset(entry.StartHeaderEntryIndex) + entry.LengthInBytes;
                    _innerStream.Write(buffer, offset, count);
                }
                catch (IOException)
                {
                    _fileError = true;
                    throw;
                }
                entry.LengthInBytes += count;
                offset += count;
                _updateWritten += count;
            }
        }

        public void EndUpdateChunk(string name)
        {
            if (name != _updateName)
            {
                return;
            }
            _updateName = null;
            _updateChain = null;
            _changed = true;
        }

        public void RemoveChunk(string name)
        {
            CheckWritable();
            if (_nonZip.Remove(name))
            {
                _nonZipList.Remove(name);
                _changed = true;
            }
            EnsureInner();
            if (_header.ContainsKey(name))
            {
                FreeChunk(name);
                _changed = true;
            }
        }

        private void FreeChunk(string name)
        {
            FlexStreamHeaderEntry first = _header[name];
            var chainNames = new List<string> { name };
            foreach (FlexStreamHeaderEntry e in Chain(name, first).ToList())
            {
                _pendingFree.Add(new FlexStreamHeaderEntry(e.StartHeaderEntryIndex, 0, e.LengthInHeaderEntries));
                if (e.SubsequentHeaderEntryReferenceId != FlexStreamHeaderEntry.NoNextReferenceIdValue)
                {
                    chainNames.Add(LinkName(e.SubsequentHeaderEntryReferenceId, name));
                }
            }
            foreach (string n in chainNames)
            {
                _header.Remove(n);
            }
        }

        /// <summary>First free run that is long enough, else new windows at the end.</summary>
        private FlexStreamHeaderEntry Allocate(int windows)
        {
            foreach (var pair in _free)
            {
                FlexStreamHeaderEntry run = pair.Value;
                if (run.LengthInHeaderEntries >= windows)
                {
                    _free.Remove(pair.Key);
                    if (run.LengthInHeaderEntries > windows)
                    {
                        var rest = new FlexStreamHeaderEntry(run.StartHeaderEntryIndex + windows, 0, run.LengthInHeaderEntries - windows);
                        _free.Add(ref rest);
                    }
                    return new FlexStreamHeaderEntry(run.StartHeaderEntryIndex, 0, windows);
                }
            }
            int start = Math.Max(_windows, _reservedWindows);
            if (start > _windows)
            {
                // Windows under the saved header table become free after the next Flush.
                _pendingFree.Add(new FlexStreamHeaderEntry(_windows, 0, start - _windows));
            }
            _windows = start + windows;
            _reservedWindows = _windows;
            return new FlexStreamHeaderEntry(start, 0, windows);
        }

        public void ActivateDefragmentOnFlush()
        {
            _defragmentOnFlush = true;
        }

        /// <summary>
        /// Writes the header table and the mini header; the windows freed since the last Flush become free.
        /// </summary>
        public virtual void Flush()
        {
            if (_readOnlyAccess || _isFileClosed || !_innerLoaded)
            {
                return;
            }
            if (!_changed && !_defragmentOnFlush)
            {
                return;
            }
            try
            {
                if (_defragmentOnFlush || Fragmentation > _maxFragmentation)
                {
                    Defragment();
                }
                foreach (FlexStreamHeaderEntry e in _pendingFree)
                {
                    FlexStreamHeaderEntry free = e;
                    if (free.StartHeaderEntryIndex + free.LengthInHeaderEntries <= _windows)
                    {
                        _free.Add(ref free);
                    }
                }
                _pendingFree.Clear();

                var table = new MemoryStream();
                var tw = new BinaryWriter(table, Encoding.UTF8);
                foreach (var pair in _header)
                {
                    pair.Value.BinarySerialize(tw, pair.Key);
                }
                tw.Flush();

                long headPosition = WindowOffset(_windows);
                var bw = new BinaryWriter(_innerStream, Encoding.UTF8);
                _innerStream.Position = headPosition;
                bw.Write(_header.Count);
                bw.Write(table.ToArray());
                bw.Flush();
                _innerStream.SetLength(headPosition + 4 + table.Length);

                var mini = new MiniHeader
                {
                    Version = FormatVersion,
                    HeadPosition = headPosition,
                    Compressed = _isCompressedFile,
                    WindowSize = _windowSize,
                    FlexFileType = _fileType,
                    UncompressedHeaderLength = (int)table.Length,
                    CompressedDataLength = 0
                };
                byte[] miniBytes = mini.ToBytes();
                _innerStream.Position = 0;
                _innerStream.Write(miniBytes, 0, miniBytes.Length);
                _innerStream.Flush();
                _reservedWindows = Math.Max(_windows, (int)((4 + table.Length + _windowSize - 1) / _windowSize) + _windows);
                _changed = false;
                _defragmentOnFlush = false;
            }
            catch (IOException)
            {
                _fileError = true;
                throw;
            }
        }

        /// <summary>
        /// Rewrites every chunk into one run, in name order, from window 0 on.
        /// </summary>
        private void Defragment()
        {
            var data = new List<KeyValuePair<string, byte[]>>();
            foreach (string name in _header.Keys.Where(k => !k.StartsWith(FlexStreamHeaderEntry.SubsequentHeaderEntryPrefix)).OrderBy(k => k, StringComparer.Ordinal).ToList())
            {
                data.Add(new KeyValuePair<string, byte[]>(name, ReadChunk(name)));
            }
            _header = new FlexStreamHeader();
            _free = new FlexStreamUnusedHeaderEntries();
            _pendingFree.Clear();
            _windows = 0;
            _reservedWindows = 0;
            _nextLinkId = 0;
            foreach (var pair in data)
            {
                int windows = Math.Max(1, (pair.Value.Length + _windowSize - 1) / _windowSize);
                FlexStreamHeaderEntry entry = Allocate(windows);
                _innerStream.Position = WindowOffset(entry.StartHeaderEntryIndex);
                _innerStream.Write(pair.Value, 0, pair.Value.Length);
                entry.LengthInBytes = pair.Value.Length;
                _header[pair.Key] = entry;
            }
        }

        #endregion

        #region Closing

        /// <summary>Closes the inner stream; with save the header is written first.</summary>
        public virtual void Close(bool save = true)
        {
            if (_isFileClosed)
            {
                return;
            }
            if (save && !_readOnlyAccess)
            {
                Flush();
            }
            if (_innerStream != null)
            {
                _innerStream.Dispose();
                _innerStream = null;
            }
            _innerLoaded = false;
            _isFileClosed = true;
        }

        /// <summary>Closes without saving what was not flushed.</summary>
        public void Dispose()
        {
            Close(false);
            if (_compressedStream != null)
            {
                _compressedStream.Dispose();
                _compressedStream = null;
            }
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IFlexStats

        public long DataLength
        {
            get { return _header.Values.Sum(e => (long)e.LengthInBytes) + _nonZip.Values.Sum(d => (long)d.Length); }
        }

        public int DataChunks
        {
            get { return _header.Keys.Count(k => !k.StartsWith(FlexStreamHeaderEntry.SubsequentHeaderEntryPrefix)) + _nonZip.Count; }
        }

        public int DataWindows
        {
            get { return _header.Values.Sum(e => e.LengthInHeaderEntries); }
        }

        public int UnusedChunks
        {
            get { return _free.Count + _pendingFree.Count; }
        }

        public long SizeOfUnusedChunks
        {
            get { return (_free.Values.Sum(e => (long)e.LengthInHeaderEntries) + _pendingFree.Sum(e => (long)e.LengthInHeaderEntries)) * _windowSize; }
        }

        /// <summary>Unused (freed) bytes in percent of the data bytes; Flush defragments above the file's maximum.</summary>
        public float Fragmentation
        {
            get
            {
                long data = _header.Values.Sum(e => (long)e.LengthInBytes);
                return data == 0 ? 0f : 100f * SizeOfUnusedChunks / data;
            }
        }

        /// <summary>Bytes of the used windows that hold no data.</summary>
        public long Padding
        {
            get { return (long)DataWindows * _windowSize - _header.Values.Sum(e => (long)e.LengthInBytes); }
        }

        public int Windows
        {
            get { return _windows; }
        }

        /// <summary>Windows an Int32 offset can address.</summary>
        public int MaxWindows
        {
            get { return (int.MaxValue - MiniHeader.LENGTH) / _windowSize; }
        }

        #endregion
    }
}
