using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.P8Objects;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    /// <summary>
    /// Provides a fixed size capacity structure that is preferably addressed by its index. This allows to add to and to remove from differen positions in collection.
    /// </summary>
    /// <remarks> 
    /// This class also allows to work with partially filled collection. It provides methods to get the number of the first-free slots and the slots themselves so one can fill in the main list with addtional free-standing items.  
    /// </remarks>
    internal class ArticleList : IEnumerable<Article>
    {
        private readonly Dictionary<int, Article> _articles;
        private readonly int _size;

        public ArticleList(int size = 50)
        {
            // Key 0 is seeded with null so index 0 always reads as occupied and is never handed
            // out as a free slot; the enumerator skips this entry, so real articles must use
            // indexes 1 to _size.
            _articles = new Dictionary<int, Article>(size + 1) { { 0, null } };
            _size = size;
        }

        public Article this[int index]
        {
            get
            {
                return _articles.TryGetValue(index, out var art) ? art : null;
            }
        }

        public bool Add(Article art) => Insert(art.Index, art);

        public bool Insert(int index, Article art)
        {
            // Rejects slot 0, indexes above the capacity, slots already holding an article and
            // null articles; a rejected insert leaves the list unchanged and returns false instead
            // of throwing.
            if (index <= 0 || index > _size || this[index] != null || art == null)
            {
                return false;
            }

            // The article's own Index is overwritten with the slot it was stored in, so the
            // article and its key stay equal.
            art.Index = index;
            _articles.Add(index, art);
            return true;
        }

        /// <summary>
        /// Fills free slots in ascending order with the articles in their given order; articles
        /// beyond the free slot count are silently dropped, and only the assertion below reports
        /// it.
        /// </summary>
        public void InsertToFreeSlots(IEnumerable<Article> articles)
        {
            var articleArray = articles.ToArray();
            var slots = GetEmptySlots().ToArray();

            for (int i = 0; i < slots.Length && i < articleArray.Length; i++)
            {
                Insert(slots[i], articleArray[i]);
            }
            // Ensure at the end that the number of slots is enough to fill in all the remaining articles
            RedPillMod.Assert(slots.Length >= articleArray.Length, "dev.user1", "Not enought free slots for Articles!");
        }

        /// <summary>
        /// Returns the articles that could not be added (bad index, occupied slot or null); ToArray
        /// forces every Add to run now rather than on later enumeration.
        /// </summary>
        public IEnumerable<Article> AddRange(IEnumerable<Article> articles)
        {
            return articles.Where(art => !Add(art)).ToArray();
        }

        public IEnumerable<int> GetEmptySlots()
        {
            // Sized _size + 1 so each key from 0 to _size can index it directly; key 0 is always
            // marked, so only slots 1 to _size are reported.
            var occupied = new bool[_size + 1];
            _articles.Keys.ForEach(k => occupied[k] = true);

            // Example: with size 5 and articles at 2 and 4, this yields 1, 3, 5. The query is
            // lazy, so it reflects the dictionary as it stands when enumerated.
            return Enumerable.Range(1, _size).Where(i => !occupied[i]);
        }

        /// <summary>
        /// Skip(1) drops the seeded slot-0 entry, relying on it being the first entry in dictionary
        /// order; the remaining articles follow insertion order, not index order.
        /// </summary>
        public IEnumerator<Article> GetEnumerator()
            => _articles.Skip(1).Select(kvp => kvp.Value).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
