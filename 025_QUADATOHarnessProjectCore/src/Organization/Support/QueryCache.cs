/*
 * Caches lists of occurrences by string key and discards them all when the relation holder's
 * ModificationTag changes. Callers look up with TryGetQueryResult and, on a miss, compute the
 * result and store it with AddQueryResult.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Organization.Support
{
    /// <summary>
    /// The query cache will be cleared when RelationHolder.ModificationTag changes
    /// </summary>
    public class QueryCache
    {
        /// <summary>
        /// Tag seen when the dictionary was last created. It is compared as a string on each
        /// lookup.
        /// </summary>
        private string _lastRelHolderModificationTag;
        private readonly QUADATO.Harness.Core.Relations.RelationHolder2 _relationHolder;

        private Dictionary<string, List<BaseOccurrence>> _queryResult;

 
        public QueryCache(RelationHolder2 relationHolder)
        {
            _relationHolder = relationHolder;
            InitQueryResults();
        }

        public bool TryGetQueryResult(string key, out List<BaseOccurrence> queryResult)
        {
            // Without a holder the dictionary is recreated before each lookup and each store, so a
            // lookup never finds anything.
            if (_relationHolder == null)
            {
                InitQueryResults();
            }
            else if (_relationHolder.ModificationTag != _lastRelHolderModificationTag)
            {
                // Stale tag: start a new dictionary, remember the current tag and report a miss
                // without looking up.
                InitQueryResults();
                queryResult = null;
                return false;
            }
                if (_queryResult.TryGetValue(key, out var cachedResult))
                {
                    queryResult = cachedResult;
                    return true;
                }
            

            queryResult = null;
            return false;
        }
        public void AddQueryResult(string key, List<BaseOccurrence> queryResult)
        {
            if (_relationHolder == null)
            {
                InitQueryResults();
            }
            // An existing key is overwritten. The stored list is the caller's instance, not a
            // copy, and the tag is not checked here.
            _queryResult[key] = queryResult;
        }


        private void InitQueryResults()
        {
            _queryResult = new Dictionary<string, List<BaseOccurrence>>();
            if (_relationHolder != null)
                _lastRelHolderModificationTag = _relationHolder.ModificationTag;
        }
    }
}
