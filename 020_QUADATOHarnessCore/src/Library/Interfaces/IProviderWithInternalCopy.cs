/*
 * Provider ability to copy a part internally, given the original part's GUIDVer.
 */
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	public interface IProviderWithInternalCopy
	{
		void CopyPartInternal(GUIDVer orginalPartGuidVer, GenericPart copyPart);
	}
}
