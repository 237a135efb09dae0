/*
 * Builds a configured relation object for a relation type; OuttubeRefersHarness is the only type
 * it handles.
 */
using System.Linq;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Extensions;

using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.ProjectCore.Organization
{
	public static class RelationFactory
	{
		public static IRelation CreateRelation(RelationType type, IIDentifiable item, int order = 0, bool treeviewVisible = true)
		{
			IRelation r = null;
			switch (type)
			{
				case RelationType.OuttubeRefersHarness:
					// The relation points to the item by its ID, is valid from the start, and uses
					// the complex-entity default actions.
					r = new OccurrenceRelation(item.ID, type)
					{
						RelationSupportedActions = RelationActionDefaults.ComplexEntity.ToList(),
						TreeViewVisible = treeviewVisible,
						Order = order,
						IsValid = true
					};
					break;
			}

			// Any other type leaves r null, which fails this assertion.
			RedPillMod.Assert(r != null, "alex.smith", "Relation Factory: unable to create relation {0}".FormatMe(type.ToString()));
			return r;
		}
	}
}
