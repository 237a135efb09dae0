/*
 * Wraps a native DMPartDoorPosition pointer exposed as Data. Explicit disposal goes through
 * Destruct, which calls ReleaseNative, while finalization calls ReleaseNative directly. Either
 * way, base.Dispose runs afterwards in a finally block.
 */
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.MasterData
{
	public partial class MDDoorPosition : MDPartsDatabaseItemChildData
	{
		private void Destruct()
		{
			ReleaseNative();
		}

		internal unsafe DMPartDoorPosition* Data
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

		private unsafe DMPartDoorPosition* m_pData;
	};
}
