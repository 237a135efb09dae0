/*
 * Specializes MDFunctionTemplatePosition for components without adding state. The constructor
 * forwards the parent item and native template pointer to the base, and Dispose only forwards to
 * base.Dispose because Destruct and ReleaseNative are empty.
 */
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.MasterData
{
	public class MDComponentTemplatePosition : MDFunctionTemplatePosition
	{
		private void Destruct()
		{
		}

		private void ReleaseNative()
		{
		}

		internal unsafe MDComponentTemplatePosition(MDPartsDatabaseItem parent, DMPartFunctionTemplatePosition* pFunctionTemplate) : base(parent, pFunctionTemplate)
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try
				{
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
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	};
}
