/*
 * Decides whether an imported part needs saving again: only leading parts, clips and grommets do.
 */
namespace QUADATO.Harness.Core.Library {
	public static class ImportHelper {
		public static bool ResaveRequired(GenericPart part) {
			switch (part.PartType) {
				case LibEntities.CategoryType.LeadingPart:
				case LibEntities.CategoryType.Clip:
				case LibEntities.CategoryType.Grommet:
					return true;

				default:
					return false;
			}
		}
	}
}
