/*
 * Query lifecycle keyed by an int id: BeginQuery returns the id, which ReloadQuery, QueryParts and
 * EndQuery then take, so each query is begun before its id is used.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library.Collections;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	public interface IQueryManager
	{
		int BeginQuery(QueryFilter queryFilter, CategoryList categoryList, params CategoryType[] excludeCategories);
		
		bool ReloadQuery(int qid);

		bool QueryParts(int qid, Category category, GenericPartDict partDict);

		void EndQuery(int qid);
	}
}
