/*
 * Keeps many named loads, which are sub-files, as chunks inside one flex file, together with a
 * catalogue: FlexContainerData, a map from load ID to LoadInfo, serialized into the
 * "ContainerData" chunk. The constructor reads that catalogue, and Flush closes every open load
 * and writes the catalogue back. Each open load is a FlexContainerLoad tracked in _streams. Its
 * streams are a FlexWriterProxy that copies the load's chunk into a MemoryStream and writes the
 * whole cache back on Flush or Close. GetContent opens loads on demand, and ReleaseContent saves
 * and forgets them. SharedMemoryFile and MemoryFile are other FlexFile variants, backed by a named
 * shared-memory file and by fresh memory streams.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Serialization.Interfaces;

namespace QUADATO.Harness.Core.Serialization
{
    #region Flexiable project container
    public class FlexContainer
    {
        #region Version
        /// <summary>
        /// The catalogue is keyed by ChunkName, which equals Name, so a load ID is both its
        /// catalogue key and the chunk name in the outer file.
        /// </summary>
        [SerializedClass("FlexContainerData")]
        [Serializable]
        public class FlexContainerData
        {
            #region Protected attributes serialized
            [Serialized("loads")]
            protected Dictionary<string, LoadInfo> _loadList = new Dictionary<string, LoadInfo>();
            [Serialized("ver")]
            protected int _version = 100;
            #endregion
            #region Public interface properies
            /// <summary>
            /// Throws KeyNotFoundException for an unknown ID, so callers check ContainsLoad first.
            /// </summary>
            public LoadInfo this[string loadID]
            { get { return _loadList[loadID]; } }
            public int Version { get { return _version; } }
            #endregion
            #region Public interface methods
            /// <summary>
            /// Dictionary.Add throws ArgumentException if a load with the same name is already
            /// listed.
            /// </summary>
            public void AddLoad(LoadInfo load)
            {
                _loadList.Add(load.ChunkName, load);
            }
            public bool ContainsLoad(string loadID)
            {
                return _loadList.ContainsKey(loadID);
            }
            /// <summary>
            /// Removing an ID that is not listed does nothing.
            /// </summary>
            public void RemoveLoad(string loadID)
            {
                _loadList.Remove(loadID);
            }

            /// <summary>
            /// With null this returns the live key collection; otherwise it returns a lazy query of
            /// names of that type. Changing the catalogue while either is being enumerated makes
            /// the enumeration throw InvalidOperationException.
            /// </summary>
            public IEnumerable<string> GetLoadIDs(LoadType? byLoadType)
            {
                return byLoadType == null
                    ? _loadList.Keys
                    : (from li in _loadList.Values where li.Type == (LoadType)byLoadType select li.Name);
            }
            #endregion

            #region Internal classes
            /// <summary>
            /// Times are kept as tick counts in long fields and converted to and from local
            /// DateTime values by the properties.
            /// </summary>
            [SerializedClass("LoadInfo")]
            [Serializable]
            public class LoadInfo
            {
                #region Protected attributes serialized
                [Serialized("n")]
                protected string _name;
                [Serialized("t")]
                protected LoadType _type;
                [Serialized("ct")]
                protected long _createTime;
                [Serialized("at")]
                protected long _accessTime;
                [Serialized("wt")]
                protected long _writeTime;
                #endregion
                #region Construction / Destruction
                public LoadInfo()
                {
                    // A new entry stamps creation, access and write time with the same current
                    // time.
                    _accessTime = _createTime = _writeTime = FromDateTime(DateTime.Now);
                }
                public LoadInfo(string name, LoadType type) : this()
                {
                    _name = name;
                    _type = type;
                }
                #endregion
                #region Public interface properies
                public string Name { get { return _name; } }
                public LoadType Type { get { return _type; } }
                public string ChunkName { get { return this.Name; } }
                #endregion
                #region Date presentation
                public DateTime LastAccess
                {
                    set { _accessTime = FromDateTime(value); }
                    get { return ToDateTime(_accessTime); }
                }
                public DateTime LastWrite
                {
                    set { _writeTime = FromDateTime(value); }
                    get { return ToDateTime(_writeTime); }
                }
                public DateTime Created
                {
                    set { _createTime = FromDateTime(value); }
                    get { return ToDateTime(_createTime); }
                }

                /// <summary>
                /// ToLocalTime treats Unspecified values as UTC, so only Local and Utc inputs keep
                /// their intended instant.
                /// </summary>
                private long FromDateTime(DateTime dt)
                {
                    return dt.ToLocalTime().Ticks;
                }
                /// <summary>
                /// Values always come back with Local kind.
                /// </summary>
                private DateTime ToDateTime(long ticks)
                {
                    return new DateTime(ticks, DateTimeKind.Local);
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region Private constants
        /// <summary>
        /// DATA_CHUNK is a chunk of the outer file, while TEXT_CHUNK is a chunk inside a text
        /// load's own content.
        /// </summary>
        private const string DATA_CHUNK = "ContainerData";
        private const string TEXT_CHUNK = "TextData";
        #endregion
        #region Private attributes
        private IFlexReader _reader = null;
        private IFlexWriter _writer = null;
        private FlexContainerData _data = null;
        /// <summary>
        /// Holds the loads that are open, keyed by load ID; at most one FlexContainerLoad exists
        /// per ID, and Flush empties this map.
        /// </summary>
        private Dictionary<string,FlexContainerLoad> _streams = null;
        #endregion
        #region Construction / Destruction
        public FlexContainer(IFlexReader flexFile)
        {
            #region Initialise
            // The container can write only when the file is not read-only and also implements
            // IFlexWriter; a null _writer is what makes ReadOnly true.
            _writer = flexFile.ReadOnlyAccess ? null : flexFile as IFlexWriter;
            _reader = flexFile;
            _data = new FlexContainerData();
            _streams = new Dictionary<string, FlexContainerLoad>();
            #endregion

            #region Container data reading
            // If the chunk is missing, the empty catalogue created above is kept. Data of another
            // type makes the cast throw InvalidCastException.
            if (_reader != null)
            {
                byte[] da = _reader.ReadChunk(DATA_CHUNK);
                if (da != null)
                    _data = (FlexContainerData)FileManager.DeserializeObject(da);
            }
            if (_data == null)
                _data = new FlexContainerData();
            #endregion
        }
        #endregion


        #region Public interface properties
        public bool ReadOnly
        { get { return _writer == null; } }
        public IEnumerable<string> Items
        { get { return _data.GetLoadIDs(null); } }
        public string Path
        { get { return _reader.FilePath; } }
        #endregion
        #region Public interface methods
        //not thread safe
        //.net stream not thread safe
        public void Flush()
        {
            if (this.ReadOnly)
                return;

            // Close(true) saves each load's cache into its chunk before the catalogue is written,
            // so the stored catalogue and chunks match. Clearing the map means later calls reopen
            // loads from their chunks.
            foreach (var fr in _streams.Values)
                fr.Close(true);
            _streams.Clear();

            _writer.Write(DATA_CHUNK, FileManager.SerializeObject(_data), false);
        }

        /// <summary>
        /// Returns the same open FlexContainerLoad as GetReader and opens it if needed, or null for
        /// an unknown ID; the load stays open until ReleaseContent or Flush.
        /// </summary>
        public IFlexWriter GetWriter(string loadID)
        {
            return this.GetContent(loadID);
        }
        public IFlexReader GetReader(string loadID)
        {
            return GetContent(loadID);
        }

        public bool Contains(string loadID)
        {
            return _data.ContainsLoad(loadID);
        }
        public IEnumerable<string> GetAllLoads(string loadPrefix)
        {
            return (loadPrefix == null)
                ? _data.GetLoadIDs(null)
                : _data.GetLoadIDs(null).Where((lid) => { return lid.StartsWith(loadPrefix); });
        }
        /// <summary>
        /// Tracks whether the load was already open so that only a load opened by this call is
        /// released afterwards, leaving a caller's open stream in place. A load without a header
        /// entry reports -1.
        /// </summary>
        public long GetContentLength(string loadID)
        {
            if (_data == null)
                return 0;

            bool alreadyOpen = _streams.ContainsKey(loadID);

            long dlen = GetContent(loadID).GetDataLength();

            //close if opened in this method
            if (!alreadyOpen)
                ReleaseContent(loadID);

            return dlen;
        }

        /// <summary>
        /// Unlike CreateContent, this reuses an already open stream and an existing catalogue
        /// entry, so it works on IDs that already exist. An existing entry keeps its original type.
        /// Returns null when read-only.
        /// </summary>
        public IFlexWriter CreateContentLibImportPartUpgrade(string loadID, LoadType loadType)
        {
            if (this.ReadOnly)
                return null;

            FlexContainerLoad fcl = null;
            if (!_streams.TryGetValue(loadID, out fcl))
            {
                fcl = new FlexContainerLoad(this, _reader, loadID, this.ReadOnly);
                fcl.CreateFile(false);

                _streams.Add(loadID, fcl);
            }

            if (!_data.ContainsLoad(loadID))
            {
                _data.AddLoad(new FlexContainerData.LoadInfo(loadID, loadType));
            }

            return fcl;
        }
        /// <summary>
        /// Returns null for an existing ID or a read-only container. The stream is registered
        /// before CreateFile, so any container call CreateFile makes back through the load already
        /// finds it in _streams.
        /// </summary>
        public IFlexWriter CreateContent(string loadID, LoadType loadType)
        {
            if (this.Contains(loadID) || this.ReadOnly)
                return null;

            FlexContainerLoad stream = new FlexContainerLoad(this, _reader, loadID, this.ReadOnly);
            _streams.Add(loadID, stream);

            stream.CreateFile(false);

            _data.AddLoad(new FlexContainerData.LoadInfo(loadID, loadType));

            return stream;
        }

        public void ReleaseContent(string loadID)
        {
            if (!_streams.ContainsKey(loadID))
                return;
            // The load is flushed and then closed with saving, so its cache reaches the chunk
            // before the entry is dropped from _streams.
            _streams[loadID].Flush();
            _streams[loadID].Close(true);
            _streams.Remove(loadID);
        }
        public bool RemoveContent(string loadID)
        {
            if (!Contains(loadID) || this.ReadOnly)
                return false;
            
            // An open load is emptied through its proxy, which truncates the cache to zero and
            // writes that empty cache to the chunk.
            if (_streams.ContainsKey(loadID))
            {
                _streams[loadID].ClearData();
                _streams[loadID].Close(true);
                _streams.Remove(loadID);
            }
            else
            {
                //no need to load whole chunk
                _writer.BeginUpdateChunk(loadID, 0);
                _writer.EndUpdateChunk(loadID);
            }

            // The catalogue entry goes only after the chunk is emptied, so FileExists keeps
            // reporting the load until that point.
            _data.RemoveLoad(loadID);

            return true;
        }

        /// <summary>
        /// The result of RemoveContent is not checked; success here means only that the copy
        /// succeeded.
        /// </summary>
        public bool MoveContent(string loadID, string newID)
        {
            if (!CopyContent(loadID, newID))
                return false;

            RemoveContent(loadID);

            return true;
        }

        /// <summary>
        /// Unlike CopyContent, this does not refuse an existing newID, which is overwritten through
        /// CreateContentLibImportPartUpgrade. The destination is flushed but not released, and both
        /// loads stay open in _streams.
        /// </summary>
        public bool CopyContentLibImportPartUpgrade(string loadID, string newID)
        {
            if (!_data.ContainsLoad(loadID))
                return false;
            if (_streams.ContainsKey(loadID))
                return false; //Are you (why) trying to copy open stream?

            var sourceStream = GetContent(loadID);
            var destStream = CreateContentLibImportPartUpgrade(newID, _data[loadID].Type);

            FileManager.HealFile(sourceStream, destStream);
            destStream.Flush();

            return true;
        }

        /// <summary>
        /// Fails when the source is unknown, the target already exists or the source is open. Both
        /// loads are released, which saves the target's chunk, and then disposed, so neither stays
        /// in _streams.
        /// </summary>
        public bool CopyContent(string loadID, string newID)
        {
            if (!_data.ContainsLoad(loadID) || _data.ContainsLoad(newID))
                return false;
            if (_streams.ContainsKey(loadID))
                return false; //Are you (why) trying to copy open stream?

            var sourceStream = GetContent(loadID);
            var destStream = CreateContent(newID, _data[loadID].Type);

            FileManager.HealFile(sourceStream, destStream);

            this.ReleaseContent(loadID);
            ((IDisposable)sourceStream).Dispose();

            this.ReleaseContent(newID);
            destStream.Dispose();

            return true;
        }

        /// <summary>
        /// The load is copied to a fresh random ID, the original is removed and the copy is moved
        /// back. &amp;&amp; stops at the first failure, so a failed copy leaves the original
        /// untouched.
        /// </summary>
        public bool HealContent(string loadID)
        {
            string tempID = this.GetTempID();
            return CopyContent(loadID, tempID) &&
                   RemoveContent(loadID) &&
                   MoveContent(tempID, loadID);
        }

        public IEnumerable<string> GetContentIDs(LoadType byLoadType)
        {
            return _data.GetLoadIDs(byLoadType);
        }

        /// <summary>
        /// A text load holds one serialized string in TEXT_CHUNK. An unknown ID returns
        /// String.Empty, and the load is released after reading.
        /// </summary>
        public string ReadTextContent(string loadID)
        {
            string result = String.Empty;
            var rstream = this.GetReader(loadID);
            if (rstream != null)
            {
                result = (string)FileManager.DeserializeObject(rstream.ReadChunk(TEXT_CHUNK));
                this.ReleaseContent(loadID);
            }

            return result;
        }
        /// <summary>
        /// The load is always rebuilt as a new AttachedDoc load. With append, the old text is read
        /// first and placed before the new text; without append, the old content is dropped.
        /// </summary>
        public void WriteTextContent(string loadID, string text, bool append)
        {
            var sb = new StringBuilder();
            if (this.Contains(loadID))
            {
                if (append)
                {
                    var rstream = this.GetReader(loadID);
                    sb.Append((string)FileManager.DeserializeObject(rstream.ReadChunk(TEXT_CHUNK)));
                    this.ReleaseContent(loadID);
                }

                this.RemoveContent(loadID);
            }
            sb.Append(text);

            var wstream = this.CreateContent(loadID, LoadType.AttachedDoc);
            var bt_data = FileManager.SerializeObject(sb.ToString());
            // The chunk is written with the same begin, update, end sequence that
            // FlexWriterProxy.StoreChunk uses, with the full byte length declared up front.
            wstream.BeginUpdateChunk(TEXT_CHUNK, bt_data.Length);
            wstream.UpdateChunk(TEXT_CHUNK, bt_data, bt_data.Length);
            wstream.EndUpdateChunk(TEXT_CHUNK);

            this.ReleaseContent(loadID);
        }

        /// <summary>
        /// An unknown ID, or a FILE_TIME value outside the three handled cases, yields a Local
        /// DateTime of tick 0.
        /// </summary>
        public System.DateTime GetFileTime(string loadID, FILE_TIME ftime)
        {
            if (this.Contains(loadID))
            {
                switch (ftime)
                {
                    case FILE_TIME.CREATED: return _data[loadID].Created;
                    case FILE_TIME.LAST_ACCESS: return _data[loadID].LastAccess;
                    case FILE_TIME.LAST_MODIFIED: return _data[loadID].LastWrite;
                    default: break;
                }
            }
            return new DateTime(0, DateTimeKind.Local);
        }

        private string GetTempID()
        {
            // Format "N" gives 32 hex digits without hyphens, so the ID cannot collide with a
            // readable load name in practice.
            return Guid.NewGuid().ToString("N");
        }
        /// <summary>
        /// Returns the open load if there is one, opens and registers an unknown-to-_streams but
        /// listed load, and returns null for IDs missing from the catalogue.
        /// </summary>
        private FlexContainerLoad GetContent(string loadID)
        {
            if (_streams.ContainsKey(loadID))
                return _streams[loadID];

            if (!_data.ContainsLoad(loadID))
                return null;

            FlexContainerLoad stream = new FlexContainerLoad(this, _reader, loadID, this.ReadOnly);
            _streams.Add(loadID, stream);
            stream.CreateFile(false);

            return stream;
        }
        #endregion
        #region Internal classes
        /// <summary>
        /// A FlexFile whose path is the load ID. Existence and deletion go through the parent
        /// container's catalogue, and every read or edit open returns the same proxy, refreshed
        /// from the chunk.
        /// </summary>
        internal class FlexContainerLoad : FlexFile
        {
            private FlexWriterProxy _proxy;
            private FlexContainer _parent;
            public FlexContainerLoad(FlexContainer cont, IFlexReader flexFile, string chunkName, bool readOnly) : base(chunkName, chunkName)
            {
                _parent = cont;
                // loadData is false, so no chunk data is read until OpenReadStream or
                // OpenEditStream calls LoadData.
                _proxy = new FlexWriterProxy(flexFile, chunkName, readOnly, false);

                // This is true only when both are true. Since the proxy is always read-only when
                // readOnly is set, this equals readOnly; for example, readOnly false with a
                // non-writer file gives false.
                _readOnlyAccess = _proxy.Readonly && readOnly;
                _isCompressedFile = false; // MAY NOT BE HARDCODED
            }

            /// <summary>
            /// The empty cache is saved through Flush, which does nothing on a read-only proxy.
            /// </summary>
            public void ClearData()
            {
                _proxy.SetLength(0);
                _proxy.Flush();
            }
            public long GetDataLength()
            {
                String tempPath = this.TempPath;

                FlexStream.FlexStreamHeaderEntry hdrEntry = GetHeaderEntry(tempPath);
                if (hdrEntry == null)
                {
                    return -1;
                }
                else
                {
                    return (GetHeaderEntriesSequenceExactLengthInBytes(tempPath, hdrEntry));
                }
            }

            protected override bool FileExists(string path)
            {
                return _parent != null && _parent.Contains(path);
            }
            /// <summary>
            /// forceDelete first releases the open load, which calls back into this object's Flush
            /// and Close. RemoveContent then finds it closed and writes an empty chunk directly.
            /// </summary>
            protected override void DeleteFile(string path, bool forceDelete)
            {
                if (_parent != null)
                {
                    if (forceDelete)
                    {
                        _parent.ReleaseContent(path);
                    }
                    _parent.RemoveContent(path);
                }
            }
            /// <summary>
            /// path, mode and share are ignored, because the stream is always the proxy for this
            /// load's chunk.
            /// </summary>
            protected override Stream OpenReadStream(string path, FileMode mode, FileShare share)
            {
                _proxy.LoadData();
                return _proxy;
            }
            protected override Stream OpenEditStream(string path, FileMode mode, FileShare share)
            {
                _proxy.LoadData();
                return _proxy;
            }
        }
        /// <summary>
        /// The values are explicit and stored per catalogue entry, so renumbering would change the
        /// meaning of saved catalogues.
        /// </summary>
        public enum LoadType
        {
            Library = 0,
            LibraryPart = 1,
            LibraryCache = 2,
            Project = 3,
            Variant = 4,
            Workspace = 5,
            Workdesk = 6,
            Nailboard = 7,
            Report = 8,
            AttachedDoc = 9,
            Other = 10
        }
        #endregion
        #region Conversions
        /// <summary>
        /// Only Project, Library and Part have their own load type; every other file type, Misc
        /// included, maps to Other.
        /// </summary>
        public static LoadType FileTypeToLoadType(FlexStream.FlexStreamFileType ftype)
        {
            switch (ftype)
            {
                case FlexStream.FlexStreamFileType.Project: return LoadType.Project;
                case FlexStream.FlexStreamFileType.Library: return LoadType.Library;
                case FlexStream.FlexStreamFileType.Part: return LoadType.LibraryPart;
                default: return LoadType.Other;
            }
        }
        #endregion
    }
    #endregion

    #region Flex file emulator
    /// <summary>
    /// A Stream over an in-memory copy of one chunk. Reads, writes, seeks and SetLength touch only
    /// the MemoryStream cache, and the chunk changes only when Flush or Close writes the whole
    /// cache back.
    /// </summary>
    internal class FlexWriterProxy : Stream
    {
        private IFlexWriter _writer;
        private IFlexReader _reader;
        private string _chunkName;
        private MemoryStream _cache;

        public FlexWriterProxy(IFlexReader flexFile, string chunkName, bool readOnly) : this(flexFile, chunkName, readOnly, true)
        { }
        public FlexWriterProxy(IFlexReader flexFile, string chunkName, bool readOnly, bool loadData)
        {
            // The writer is null when readOnly is set or the file does not implement IFlexWriter,
            // and that null is what Readonly reports.
            _writer = readOnly ? null : flexFile as IFlexWriter;
            _reader = flexFile;
            _chunkName = chunkName;
            _cache = new MemoryStream();
            if (loadData)
                this.SyncFromChunk();
        }

        public bool Readonly
        { get { return _writer == null; } }
        public void LoadData()
        {
            this.SyncFromChunk();
        }

        /// <summary>
        /// Copies the chunk into the cache from offset 0 and then restores the caller's position,
        /// clamped to the end. For example, position 10 with a 4-byte result becomes 3.
        /// </summary>
        private void SyncFromChunk()
        {
            long pos = _cache.Position;
            _cache.Position = 0;
            FlexWriterProxy.ReadChunk(_reader, _chunkName, _cache);
            _cache.Position = (pos <= _cache.Length) ? pos : _cache.Length - 1;
        }
        private void SyncToChunk()
        {
            // Skipped for read-only proxies and for a closed cache, whose CanRead is false, so
            // Close after Dispose does not write.
            if (this.Readonly || !_cache.CanRead)
                return;

            var pos = _cache.Position;
            // Rewinding matters because StoreChunk writes only from the current position to the
            // end; without it, a cache positioned at its end would store an empty chunk.
            _cache.Position = 0;
            FlexWriterProxy.StoreChunk(_cache, _writer, _chunkName);
            if(_cache.Length > 0)
                _cache.Position = (pos <= _cache.Length) ? pos : _cache.Length;
        }

        private static void ReadChunk(IFlexReader reader, string chunkName, Stream destination)
        {
            // The lock on the shared reader keeps the begin, read, end sequence of one proxy from
            // interleaving with another proxy on the same file. A negative length means no chunk
            // exists, so nothing is copied, but EndReadBuffer is still called.
            lock (reader)
            {
                int dataLen = reader.BeginReadBuffer(chunkName);
                if (dataLen >= 0)
                {
                    byte[] data = new byte[dataLen];
                    reader.ReadBuffer(chunkName, data, out dataLen);
                    destination.Write(data, 0, dataLen);
                }
                reader.EndReadBuffer();
            }
        }
        private static void StoreChunk(Stream source, IFlexWriter writer, string chunkName)
        {
            lock (writer)
            {
                // The remaining length is cast to int, so one chunk holds less than 2 GB. With a
                // MemoryStream source, a single Read returns all requested bytes.
                int len = (int)(source.Length - source.Position);
                byte[] data = new byte[len];

                writer.BeginUpdateChunk(chunkName, len);
                source.Read(data, 0, len);
                writer.UpdateChunk(chunkName, data, len);

                writer.EndUpdateChunk(chunkName);
            }
        }

        #region Stream impl.
        public override bool CanRead
        { get { return _cache.CanRead; } }
        public override bool CanSeek
        { get { return _cache.CanSeek; } }
        /// <summary>
        /// Writes to a read-only proxy are dropped silently instead of throwing, because every
        /// write method checks this first.
        /// </summary>
        public override bool CanWrite
        { get { return _cache.CanWrite && !Readonly; } }
        public override bool CanTimeout
        { get { return _cache.CanTimeout; } }
        public override long Length
        { get { return _cache.Length; } }
        public override long  Position
        { get { return _cache.Position; } set { _cache.Position = value; } }
        public override int ReadTimeout
        { get { return _cache.ReadTimeout; } set { _cache.ReadTimeout = value; } }
        public override int WriteTimeout
        { get { return _cache.WriteTimeout; } set { _cache.WriteTimeout = value; } }

        public override void Flush()
        {
            this.SyncToChunk();
        }
        public override int Read(byte[] buffer, int offset, int count)
        {
            // Once the cache is closed, reads return 0 or null instead of throwing.
            if(!CanRead)
                return 0;
            return _cache.Read(buffer, offset, count);
        }
        public override int ReadByte()
        {
            if (!CanRead)
                return 0;
            return _cache.ReadByte();
        }
        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            if (!CanRead)
                return null;
            return _cache.BeginRead(buffer, offset, count, callback, state);
        }
        public override int EndRead(IAsyncResult asyncResult)
        {
            if (!CanRead)
                return 0;
            return _cache.EndRead(asyncResult);
        }
        public override void  Write(byte[] buffer, int offset, int count)
        {
            if (!CanWrite)
                return;
            _cache.Write(buffer, offset, count);
        }
        public override void  WriteByte(byte value)
        {
            if (!CanWrite)
                return;
            _cache.WriteByte(value);
        }
        public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            if (!CanWrite)
                return null;
            return _cache.BeginWrite(buffer, offset, count, callback, state);
        }
        public override void EndWrite(IAsyncResult asyncResult)
        {
            if (!CanWrite)
                return;
            _cache.EndWrite(asyncResult);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return _cache.Seek(offset, origin);
        }
        public override void SetLength(long value)
        {
            _cache.SetLength(value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _cache.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Flush runs before the cache is closed, because SyncToChunk needs a readable cache to
        /// save the data.
        /// </summary>
        public override void Close()
        {
            this.Flush();
            _cache.Close();
            base.Close();
        }
        #endregion
    }
    #endregion

    #region Serialized load container implementation
    /// <summary>
    /// A FlexFile that works on a MemoryStream copy of a named shared-memory file. Opening copies
    /// the shared memory into memory, and Flush copies changed data back, recreating the shared
    /// memory when it is too small.
    /// </summary>
    internal class SharedMemoryFile : FlexFile
    {
        private const string INNER_ID_PREF = "inn_";

        private Stream _shMemStream;

        #region Construction / Destruction
        /// <summary>
        /// Read-only status comes from SharedMemoryFileManager.IsReadOnly for the identifier, and
        /// the inner path gets the "inn_" prefix.
        /// </summary>
        public SharedMemoryFile(string identifier, FlexStream.FlexStreamFileType type, int wndSize = 512, float maxFragmentation = 500.0f)
            : base(identifier, INNER_ID_PREF + identifier, type, wndSize, false, SharedMemoryFileManager.IsReadOnly(identifier), null, maxFragmentation)
        { }
        #endregion

        
        #region Public interface properties
        private string Identifier
        { get { return _filePath; } }
        public override string FilePath
        { get { return "shmem" + Uri.SchemeDelimiter + Identifier; } }
        
        #endregion
        #region Public interface methods
        /// <summary>
        /// Repeated Close calls do nothing once the file is closed. Flush has to run before the
        /// shared-memory stream is closed, because Flush writes into it.
        /// </summary>
        public override void Close(bool save)
        {
            if (!_isFileClosed)
            {
                if (save)
                    this.Flush();

                _shMemStream.Close();
                base.Close(save);
            }
        }
        public override void Flush()
        {
            // FileChanged is read before base.Flush, so the copy-back decision uses the state from
            // before that call.
            bool dataChanged = this.FileChanged;
            base.Flush();

            #region COPY INNER STREAM TO OUTER STREAM
            if (!this.ReadOnlyAccess & dataChanged)
            {
                // A view shorter than the data is replaced by a new shared-memory file of exactly
                // the inner length with the same access. For example, a 4096-byte view and 6000
                // bytes of data give a new 6000-byte file.
                if (_shMemStream.Length < _innerStream.Length)
                {
                    var access = SharedMemoryFileManager.GetAllowedAccess(this.Identifier);
                    _shMemStream.Close();

                    //Create bigger file to hold new capacity
                    SharedMemoryFileManager.FileDelete(this.Identifier);
                    _shMemStream = SharedMemoryFileManager.FileCreateOrOpen(this.Identifier, this._innerStream.Length,
                                                                           FileMode.CreateNew, access).CreateViewStream();
                }
                SharedMemoryFile.CopyStream(_innerStream, _shMemStream);
            }
            #endregion
        }
        #endregion
        #region IO overloads
        protected override System.IO.Stream OpenEditStream(string identifier, FileMode mode, FileShare share)
        {
            System.IO.Stream stream = new MemoryStream();
            // The shared memory is opened or created with a minimum capacity of 1, and its content
            // is copied into a private MemoryStream, which FlexFile then uses as its stream.
            _shMemStream = SharedMemoryFileManager.FileCreateOrOpen(identifier, 1 /*Force create view*/, mode, share)
                                                  .CreateViewStream();

            if (_shMemStream != null)
                CopyStream(_shMemStream, stream);

            return stream;
        }
        /// <summary>
        /// Read opens go through the same path as edit opens, so opening for read can also create
        /// the shared-memory file.
        /// </summary>
        protected override System.IO.Stream OpenReadStream(string identifier, FileMode mode, FileShare share)
        {
            return this.OpenEditStream(identifier, mode, share);
        }

        protected override bool FileExists(string path)
        {
            return SharedMemoryFileManager.FileExists(this.Identifier);
        }
        protected override void DeleteFile(string path, bool forceDelete)
        {
            SharedMemoryFileManager.FileDelete(this.Identifier);
        }

        /// <summary>
        /// Both streams are rewound and copied in page-sized blocks, and the destination is rewound
        /// afterwards so it reads from the start; the source is left at its end.
        /// </summary>
        private static void CopyStream(Stream source, Stream destination)
        {
            source.Position = 0;
            destination.Position = 0;
            source.CopyTo(destination, Environment.SystemPageSize);
            destination.Position = 0;
        }
        #endregion
        
        #region Internal static interface methods
        /// <summary>
        /// Builds a Misc-type file with the same defaults the constructor declares, opens it
        /// through CreateFile(false) and returns it for writing.
        /// </summary>
        internal static IFlexWriter OpenUpdate(string identifier)
        {
            var temp = new SharedMemoryFile(identifier, QUADATO.Harness.Core.Serialization.FlexStream.FlexStreamFileType.Misc, 512, 500.0f);
            temp.CreateFile(false);

            return temp;
        }
        #endregion
    }
    #endregion

    #region In-memory file
    /// <summary>
    /// A writable, uncompressed FlexFile with an empty path. Every open returns a new empty
    /// MemoryStream, so its data exists only in the streams FlexFile holds while open.
    /// </summary>
    internal class MemoryFile : FlexFile
    {
        #region Construction / Destruction
        public MemoryFile() : base("", "")
        { base._readOnlyAccess = false; base._isCompressedFile = false; }
        #endregion

        #region IO overloads
        protected override Stream OpenEditStream(string path, FileMode mode, FileShare share)
        {
            return new MemoryStream();
        }
        protected override Stream OpenReadStream(string path, FileMode mode, FileShare share)
        {
            return new MemoryStream();
        }
        #endregion
        #region Internal static interface methods
        internal static IFlexWriter OpenUpdate()
        {
            MemoryFile temp = new MemoryFile();
            temp.CreateFile(false);

            return temp;
        }
        #endregion
    }
    #endregion
}
