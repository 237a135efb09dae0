/*
 * Builds ChunkHolders from the two header sources of a flex stream. The non-zipped header list is
 * wrapped directly, while the zipped headers are read from the binary stream.
 */
using System;
using System.IO;
using QUADATO.Harness.Common.Persistence.Serialization.Formaters;
using QUADATO.Harness.Core.Serialization.FlexStream;

namespace QUADATO.Harness.Core.StreamReader
{
    public static class StreamParser
    {
        const int BUFSIZE = 1000000;
        private static BinFormatter _binf = new BinFormatter();
        private static MemoryStream _stream = new MemoryStream(2048);
        
        public static ChunkHolder ReadNonzippedHeaders(FlexStreamHeader nonZipList)
        {
            //IMPORTANT!!!! nonzippedfile is read only
            return new ChunkHolder(nonZipList);
        }

        /// <summary>
        /// Reads an Int32 count at headerPosition, followed by that many serialized headers; when
        /// names repeat, the first one is kept.
        /// </summary>
        public static ChunkHolder ReadZippedHeaders(BinaryReader br, Int64 headerPosition)
        {
            var chunks = new ChunkHolder();

            br.BaseStream.Position = headerPosition;
            int cnt = br.ReadInt32();

            for (int i = 0; i < cnt; i++)
            {
                ChunkHeader ch = ChunkHeader.From(br);

                if (chunks.ContainsKey(ch.Name) == false)
                {
                    chunks.Add(ch);
                }
            }

            return chunks;
        }
    }
}
