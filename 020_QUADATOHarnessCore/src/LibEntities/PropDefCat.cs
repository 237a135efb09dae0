/*
 * Pairs a property definition with a category; FillLocalizedPropertyDict uses it as dictionary
 * key.
 */
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.LibEntities
{
	public class PropDefCat
	{
		public PropDef PropDef;

		public CategoryType Cat;

		public PropDefCat(PropDef pd, CategoryType cat)
		{
			Cat = cat;
			PropDef = pd;
		}

		public PropDefCat()
		{
		}
	}
}
