/*
 * Reads and writes the fixed header at the start of a flex stream file. ReadFromStream and ToBytes
 * use the same field order through BinaryReader and BinaryWriter, so the two must be changed
 * together.
 */
using System;
using System.IO;
using System.Text;
using QUADATO.Harness.Core.Serialization.FlexStream;

namespace QUADATO.Harness.Core.StreamReader
{
    public class MiniHeader
    {
        /*  Version
            HeadPosition
            Compressed
            WindowSize
            FlexFileType
            UncompressedHeaderLength
            CompressedDataLength
        */
        public Int32 Version;
        public Int64 HeadPosition;
        public bool Compressed;
        public Int32 WindowSize;
        public FlexStreamFileType FlexFileType;
        public Int32 UncompressedHeaderLength;
        public Int64 CompressedDataLength;

        /// <summary>
        /// 33 bytes of fields (4+8+1+4+4+4+8) plus the 10-byte ASCII flexStream marker.
        /// </summary>
        public const Int32 LENGTH = 43;

        public static MiniHeader ReadFromStream(BinaryReader br)
        {
            br.BaseStream.Position = 0; // IMPORTANT!!! due to Quadato Dll

            // Reads only the 33 field bytes; the trailing marker that ToBytes appends is neither
            // read nor checked. Any nonzero byte counts as compressed.
            return new MiniHeader
                       {
                           Version = br.ReadInt32(), 
                           HeadPosition = br.ReadInt64(), 
                           Compressed = br.ReadByte() != 0, 
                           WindowSize = br.ReadInt32(), 
                           FlexFileType = (FlexStreamFileType)br.ReadInt32(), 
                           UncompressedHeaderLength = br.ReadInt32(), 
                           CompressedDataLength = br.ReadInt64()
                       };
        }

        public byte[] ToBytes()
        {
            // The MemoryStream wraps the fixed 43-byte buffer and cannot grow, so adding a field
            // without raising LENGTH makes a write throw.
            var buf = new byte[LENGTH];
            var bw = new BinaryWriter(new MemoryStream(buf));
            bw.Write(Version);
            bw.Write(HeadPosition);
            bw.Write(Compressed);
            bw.Write(WindowSize);
            bw.Write((int)FlexFileType);
            bw.Write(UncompressedHeaderLength);
            bw.Write(CompressedDataLength);
            var marker = Encoding.ASCII.GetBytes(@"flexStream");
            bw.Write(marker, 0, marker.Length);
            bw.Flush();
            bw.Close();
            return buf;
        }

    }
}
