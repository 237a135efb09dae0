using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.Base.Internal
{
	//
	// Summary:
	//     Defines static helper methods for handling exceptions.
	public class ExceptionServices
	{
		/// <summary>
		/// Exposes the native pointer for interop code; it may be null.
		/// </summary>
		public static unsafe EBaseException* GedEBaseException(BaseException excExc)
        {
	        return excExc.GetEBaseException();
        }
	}
}
