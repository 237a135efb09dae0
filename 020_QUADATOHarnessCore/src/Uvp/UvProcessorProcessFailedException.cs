using System;
using System.Security.Permissions;

namespace QUADATO.Harness.Core.Uvp
{
	/// <summary>
	/// Exception thrown when perfoming a process operation on an <see cref="UvProcessor"/>
	/// type.
	/// </summary>
	[Serializable()]
	public class UvProcessorProcessFailedException : ApplicationException
	{
		/// <summary>
		/// Carries no message or inner exception.
		/// </summary>
		public UvProcessorProcessFailedException()
		{
		}
	}
}
