/*
 * Models the named chunks of a flex stream file and links them into chains. ChunkHeader extends a
 * stream header entry with Name and BaseName, and ChunkHolder indexes chunks by name and can merge
 * two holders. ChunkChain.From follows each chunk's linked name, built as "@" plus the subsequent
 * entry id plus the base name, until the next key is absent. ChunkChains indexes the resulting
 * chains by base name, and each chain caches its DataLength and Fragments after the first read.
 */
using QUADATO.Harness.Core.Serialization.FlexStream;

namespace QUADATO.Harness.Core.StreamReader
{
    public class Chunk
    {
        public ChunkHeader Header;

        public Chunk(ChunkHeader header)
        {
            Header = header;
        }

        public byte[] Data
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Delegates to the static overload, which returns $$$ for a null Header.
        /// </summary>
        public string GetLinkedName()
        {
            return ChunkHeader.GetLinkedName(Header);
        }
    }

    /// <summary>
    /// this class represents a chunk of all Chunk objects of consecutive streams
    /// </summary>
    public class ChunkChain : System.Collections.Generic.List<Chunk>
    {
        public string BaseName
        {
            get
            {
                // An empty chain reports ### as its base name, which is also its key in
                // ChunkChains.
                if (Count > 0)
                {
                    return this[0].Header.BaseName;
                }

                return "###";
            }
        }

        public long DataLength
        {
            get
            {
                // Summed once over LengthInBytes and cached in _dLen, so chunks added after the
                // first read are not counted.
                if (_dLen > -1)
                {
                    return _dLen;
                }

                _dLen = 0;
                var en = GetEnumerator();
                while (en.MoveNext())
                {
                    _dLen += en.Current.Header.LengthInBytes;
                }

                return _dLen;
            }
        }

        public int Fragments
        {
            get
            {
                if (_fragments > -1)
                {
                    return _fragments;
                }

                // Counts runs of contiguous header entries, where a chunk that starts where the
                // previous one ended continues the run. Chunks at entries 0 (length 2), 2 (length
                // 3) and 10 (length 1) give 2: -1 differs from 0, 2 matches 2, and 5 differs from
                // 10.
                _fragments = 0;
                var lastEntryIndex = -1;

                var en = GetEnumerator();
                while (en.MoveNext())
                {
                    if (lastEntryIndex != en.Current.Header.StartHeaderEntryIndex)
                    {
                        _fragments++;
                    }

                    lastEntryIndex = en.Current.Header.StartHeaderEntryIndex + en.Current.Header.LengthInHeaderEntries;
                }

                return _fragments;
            }
        }

        public static ChunkChain From(ChunkHolder holder, string basename)
        {
            var chain = new ChunkChain();

            string key = basename;
            Chunk chunk;

            while (true)
            {
                if (holder.TryGetValue(key, out chunk) && chunk != null)
                {
                    chunk.Header.BaseName = basename;
                    key = chunk.GetLinkedName();
                    chain.Add(chunk);
                }
                else
                {
                    chunk = null;
                }

                if (chunk == null)
                {
                    break;
                }
            }

            return chain;
        }

#region Fields

        private long _dLen = -1;
        private int _fragments = -1;

#endregion Fields
    }

    public class ChunkChains : System.Collections.Generic.Dictionary<string, ChunkChain>
    {
        public void Add(ChunkChain chain)
        {
            // Keyed by BaseName, so a second chain with the same base name throws, as
            // Dictionary.Add does.
            Add(chain.BaseName, chain);
        }
    }

    public static class ChunkExtension
    {
        public static ChunkHolder ToChunkHolder(this FlexStreamHeader head)
        {
            return new ChunkHolder(head);
        }

        public static ChunkHeader ToChunkHeader(this FlexStreamHeaderEntry he, string name)
        {
            return new ChunkHeader(he, name);
        }
    }

    /// <summary>
    /// this class holds the headers of all zipped and nonzipped parts in error level
    /// </summary>
    public class ChunkHolder : System.Collections.Generic.Dictionary<string, Chunk>
    {
        public ChunkHolder()
        {
        }

        public ChunkHolder(FlexStreamHeader head)
            : this()
        {
            foreach (var pair in head)
            {
                Add(pair.Key, new Chunk(pair.Value.ToChunkHeader(pair.Key)));
            }
        }

        public void Add(ChunkHeader header)
        {
            Add(new Chunk(header));
        }

        /// <summary>
        /// Keeps the first chunk for each name and ignores later ones with the same name.
        /// </summary>
        public void Add(Chunk ch)
        {
            if (ContainsKey(ch.Header.Name) == false)
            {
                Add(ch.Header.Name, ch);
            }
        }

        /// <summary>
        /// Entries of ch1 are copied first. For a name present in both holders, the header is
        /// merged with ch2's fields preferred. The merged header is assigned to the Chunk object
        /// that ch1 also holds, so ch1 sees the change.
        /// </summary>
        public static ChunkHolder operator +(ChunkHolder ch1, ChunkHolder ch2)
        {
            var holder = new ChunkHolder();

            foreach (var pair in ch1)
            {
                holder.Add(pair.Key, pair.Value);
            }

            foreach (var pair in ch2)
            {
                if (!holder.ContainsKey(pair.Key))
                {
                    holder.Add(pair.Key, pair.Value);
                }
                else
                {
                    holder[pair.Key].Header = MergeHeaders(pair.Value.Header, holder[pair.Key].Header);
                }
            }

            return holder;
        }

        /// <summary>
        /// A numeric field in headA counts only when it is greater than zero; otherwise headB's
        /// value is used. So StartHeaderEntryIndex 0 in headA and 4 in headB gives 4. Names take
        /// headA's value unless it is null.
        /// </summary>
        private static ChunkHeader MergeHeaders(ChunkHeader headA, ChunkHeader headB)
        {
            return new ChunkHeader
                {
                    StartHeaderEntryIndex = headA.StartHeaderEntryIndex > 0 ? headA.StartHeaderEntryIndex : headB.StartHeaderEntryIndex,
                    LengthInBytes = headA.LengthInBytes > 0 ? headA.LengthInBytes : headB.LengthInBytes,
                    LengthInHeaderEntries = headA.LengthInHeaderEntries > 0 ? headA.LengthInHeaderEntries : headB.LengthInHeaderEntries,
                    SubsequentHeaderEntryReferenceId = headA.SubsequentHeaderEntryReferenceId > 0 ? headA.SubsequentHeaderEntryReferenceId : headB.SubsequentHeaderEntryReferenceId,
                    EntryUnused = headA.EntryUnused > 0 ? headA.EntryUnused : headB.EntryUnused,
                    Name = headA.Name ?? headB.Name,
                    BaseName = headA.BaseName ?? headB.BaseName
                };
        }
    }

    public class ChunkHeader : FlexStreamHeaderEntry
    {
        /// <summary>
        /// true name of the chunk
        /// </summary>
        public string Name;

        /// <summary>
        /// base name of the chunk
        /// </summary>
        public string BaseName;

        public ChunkHeader() : base()
        {
        }

        public ChunkHeader(FlexStreamHeaderEntry ee, string name) : this()
        {
            StartHeaderEntryIndex = ee.StartHeaderEntryIndex;
            LengthInBytes = ee.LengthInBytes;
            LengthInHeaderEntries = ee.LengthInHeaderEntries;
            SubsequentHeaderEntryReferenceId = ee.SubsequentHeaderEntryReferenceId;
            EntryUnused = ee.EntryUnused;
            Name = name;
        }

        /// <summary>
        /// Hides the base From; the string returned by BinaryDeSerialize becomes the chunk's Name.
        /// </summary>
        public static new ChunkHeader From(System.IO.BinaryReader br)
        {
            var ch = new ChunkHeader();
            ch.Name = ch.BinaryDeSerialize(br);
            return ch;
        }

        public string GetLinkedName()
        {
            return GetLinkedName(this);
        }

        public static string GetLinkedName(ChunkHeader header)
        {
            return header != null && header.SubsequentHeaderEntryReferenceId > -1
                       ? "@" + header.SubsequentHeaderEntryReferenceId.ToString() + header.BaseName
                       : "$$$";
        }
    }
}
