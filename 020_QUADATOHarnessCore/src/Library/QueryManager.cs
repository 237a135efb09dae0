/*
 * Keeps library queries open under integer ids, so callers can start a query, rerun it, fetch its
 * parts per category and close it later. Each query object comes from the factory given to the
 * constructor. BeginQuery registers the query and returns the id that the other methods look up.
 * An unknown id makes ReloadQuery and QueryParts return false and makes EndQuery do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.Library
{
    public class QueryManager : IQueryManager
    {
        private readonly Func<ILibraryQuery> _getQueryInstance;
        private readonly Dictionary<int, ILibraryQuery> _queries; // <queryId, instance>

        /// <summary>
        /// Static, so ids come from one counter shared by all instances and start at 0, while each
        /// instance keeps its own map.
        /// </summary>
        static private int _qIndex;

        public QueryManager(Func<ILibraryQuery> getQueryInstance)
        {
            _getQueryInstance = getQueryInstance;
            _queries = new Dictionary<int, ILibraryQuery>();
        }

        public int BeginQuery(QueryFilter queryFilter, CategoryList categoryList, params CategoryType[] excludeCategories)
        {
            var query = _getQueryInstance();
            int id;
            // The lock covers the id counter and the map. ReloadQuery and QueryParts read the map
            // under this lock too.
            lock(typeof(QueryManager))
            {
                id = _qIndex++;
                _queries[id] = query;
            }
            query.BeginQuery(PartQueryExpression.FromQueryFilter(queryFilter));
            // A null exclusion array makes the comparison false, so every category is added.
            query.GetCategories().WhereNot(cat => excludeCategories?.Contains(cat.Type) == true).ForEach(categoryList.Add);
            return id;
        }

        public bool ReloadQuery(int qid)
        {
            ILibraryQuery query;
            lock (typeof(QueryManager))
            {
                if (!_queries.TryGetValue(qid, out query))
                    return false;
            }

            // The query runs outside the lock, so a slow reload does not hold up work on other
            // ids.
            query.ReloadQuery();
            return true;
        }

        public bool QueryParts(int qid, Category category, GenericPartDict partDict)
        {
            ILibraryQuery query;
            lock (typeof(QueryManager))
            {
                if (!_queries.TryGetValue(qid, out query))
                    return false;
            }

            query.QueryParts(category).ForEach(partDict.Add);
            return true;
        }

        public void EndQuery(int qid)
        {
            lock (typeof(QueryManager))
            {
                _queries.Remove(qid);
            }
        }
    }
}
