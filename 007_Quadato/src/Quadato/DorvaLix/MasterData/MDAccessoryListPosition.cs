/*
 * Exposes a native DMPartAccessoryListPosition pointer as Data and releases native state on
 * disposal, after which the base class cleans up.
 */
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.MasterData
{
	public partial class MDAccessoryListPosition : MDPartsDatabaseItemChildData
	{
		private void Destruct()
		{
			ReleaseNative();
		}

		internal unsafe DMPartAccessoryListPosition* Data
		{
			get
			{
				return m_pData;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try
				{
					Destruct();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// The finalizer path calls ReleaseNative directly. The finally block runs
				// base.Dispose even if the release throws.
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private unsafe DMPartAccessoryListPosition* m_pData;
	};
}
