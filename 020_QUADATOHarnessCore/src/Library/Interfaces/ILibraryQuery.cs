/*
 * Query over library parts, started from a PartQueryExpression; results come as enumerations of
 * categories and of the parts in one category.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Logic;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	public interface ILibraryQuery
	{
		void BeginQuery(PartQueryExpression query);

		void ReloadQuery();

		IEnumerable<Category> GetCategories();

		IEnumerable<GenericPart> QueryParts(Category cat);
	}
}
