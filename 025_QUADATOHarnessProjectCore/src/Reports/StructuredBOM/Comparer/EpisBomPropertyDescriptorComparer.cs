/*
 * Orders EPIS BOM properties by descriptor, with "PartNumber" ahead of every other descriptor and
 * the rest in ordinal order, so "Amount" precedes "Length".
 */
namespace QUADATO.Harness.ProjectCore.Reports.StructuredBOM.Comparer
{
	using System.Collections.Generic;

	using QUADATO.Harness.Common.Interfaces;

	internal class EpisBomPropertyDescriptorComparer : IComparer<IEpisBOMProperty>
	{
		public int Compare(IEpisBOMProperty a, IEpisBOMProperty b)
		{
			// A null on either side counts as equal to anything.
			if (a == null || b == null)
			{
				return 0;
			}
			else if (a.QuadatoPropertyDescriptor.Equals(b.QuadatoPropertyDescriptor))
			{
				return 0;
			}
			else if (a.QuadatoPropertyDescriptor == "PartNumber")
			{
				return -1;
			}
			else if (b.QuadatoPropertyDescriptor == "PartNumber")
			{
				return 1;
			}
			else
			{
				return string.Compare(a.QuadatoPropertyDescriptor, b.QuadatoPropertyDescriptor, System.StringComparison.Ordinal);
			}
		}
	}
}
