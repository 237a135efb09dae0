/*
 * Opens a flex stream file for inspection through FlexFile, which is given the path and a
 * .unzipped companion path. LoadFile must run first: it reads the mini header from the start of
 * the inner stream and the zipped chunk headers at its HeadPosition. When a compressed stream
 * exists, LoadFile also merges in the non-zipped headers. Headers and MiniHeader stay null until
 * then, and ChunkChains depends on Headers, while chunk data and the version chunk are read
 * through FlexFile on demand.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common.Persistence.Serialization.Formaters;
using QUADATO.Harness.Core.Serialization;

namespace QUADATO.Harness.Core.StreamReader
{
    public class StreamReaderFlexFile
    {
        private readonly FlexFile _flexFile;
        private const int BUFF_LEN = 4096;
        private const string VER = "version";

        private MiniHeader _miniHdr;
        private ChunkHolder _allChunks;
        private ChunkChains _chains;

        public StreamReaderFlexFile(string path)
        {
            _flexFile = new FlexFile(path, path + ".unzipped");
        }

        public void LoadFile()
        {
            _flexFile.CreateFile(true);
            LoadInnerStructures();
        }

        public void Dispose()
        {
            _miniHdr = null;
            if (_allChunks != null)
            {
                _allChunks.Clear();
            }
            
            if (_chains != null)
            {
                _chains.Clear();
            }

            _allChunks = null;
            _chains = null;

            _flexFile.Dispose();
        }

        public MiniHeader MiniHeader{ get { return _miniHdr; } }
        public ChunkHolder Headers { get { return _allChunks; } }
        public ChunkChains ChunkChains
        {
            get
            {
                // Keys starting with @ are continuation chunks, so only the remaining base names,
                // in sorted order, start a chain. The result is cached until Dispose.
                return _chains ??
                       (_chains = (from k in Headers.Keys
                                   where k.StartsWith("@") == false
                                   orderby k
                                   select k).Aggregate(new ChunkChains(), (total, n) => { total.Add(n, ChunkChain.From(Headers, n)); return total; }));
            }
        }

        public Int64 DecompressedSize
        {
            get
            {
                if (_flexFile == null || _flexFile.InnerStream == null)
                {
                    return 0;
                }

                return _flexFile.InnerStream.Length;
            }
        }

        /// <summary>
        /// new saved file types only. try to get the version from the version chunk
        /// </summary>
        public string StreamVersion
        {
            get
            {
                if (_flexFile == null)
                {
                    return "";
                }

                // A missing FlexFile or a missing version chunk gives an empty string; otherwise
                // the chunk bytes are decoded as UTF-8.
                var buf = _flexFile.ReadChunk(VER);
                if (buf == null)
                {
                    return string.Empty;
                }

                return Encoding.UTF8.GetString(buf);
            }
            set
            {
                _flexFile.Write(VER, Encoding.UTF8.GetBytes(value), true);
            }
        }

        public string Path
        {
            get
            {
                if (_flexFile == null)
                {
                    return string.Empty;
                }

                return _flexFile.FilePath;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return _flexFile == null || _flexFile.ReadOnlyAccess;
            }
        }
        
        public byte[] TryGetData(string key)
        {
            if (_flexFile == null)
            {
                return null;
            }

            return _flexFile.ReadChunk(key);
        }

        public void Close()
        {
            if (_flexFile == null)
            {
                return;
            }

            _flexFile.Close(true);
            // Compression runs after closing, and only for files that FlexFile reports as
            // compressed.
            if (_flexFile.IsCompressedFile)
            {
                _flexFile.CompressAll();
            }
        }

        public void SaveAs(string chunkName, string filename)
        {
            // FileMode.Create replaces any existing target file.
            var fs = new FileStream(filename, FileMode.Create);
            var iFS = new FlexWriterProxy(_flexFile, chunkName, true, true);
            var buf = new Byte[BUFF_LEN];
            int readed;
            // Copies 4096-byte blocks until a read returns fewer bytes. 10000 bytes are read as
            // 4096, 4096 and 1808, and an exact multiple of 4096 ends with a zero-byte read.
            do
            {
                readed = iFS.Read(buf, 0, BUFF_LEN);
                fs.Write(buf, 0, readed);
            } while (readed == BUFF_LEN);

            fs.Flush();
            fs.Close();
            iFS.Close();
        }

        private void LoadInnerStructures()
        {
            var binaryReader = new BinaryReader(_flexFile.InnerStream);
            _miniHdr = MiniHeader.ReadFromStream(binaryReader);
            _allChunks = StreamParser.ReadZippedHeaders(binaryReader, _miniHdr.HeadPosition);

            if (_flexFile.CompressedStream != null)
            {
                // The non-zipped holder is the left operand, so for names found in both, positive
                // values from the zipped headers win.
                _allChunks = StreamParser.ReadNonzippedHeaders(_flexFile.NonZipList) + _allChunks;
            }
        }
    }
}
