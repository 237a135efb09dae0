/*
 * Fills a ValueHolderLightVector from a point or vector with an optional unit; v is passed by ref,
 * so SetFrom acts on the caller's own variable.
 */
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Extensions
{
	public static class ValueHolderSupportExtension
	{
		public static void FillVHV(this IValueHolderSupport supp, Point3 p, int? unit, ref ValueHolderLightVector v)
		{
			v.SetFrom(p, unit);
		}

		public static void FillVHV(this IValueHolderSupport supp, Vector3 p, int? unit, ref ValueHolderLightVector v)
		{
			v.SetFrom(p, unit);
		}
	}
}
