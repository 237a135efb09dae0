/*
 * Wraps a native DMPartAccessoryPosition pointer exposed as Data. Both dispose paths call
 * ReleaseNative directly and then, in a finally block, pass the same disposing flag to
 * base.Dispose.
 */
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.MasterData
{
	public partial class MDAccessoryPosition : MDPartsDatabaseItemChildData
	{
		private void Destruct()
		{
			ReleaseNative();
		}

		internal unsafe DMPartAccessoryPosition* Data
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
					ReleaseNative();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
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

		private unsafe DMPartAccessoryPosition* m_pData;
	};
}
