/*
 * Property list for an MDSymbolVariant. One constructor binds the variant through the base class,
 * and the other uses the base's parameterless constructor. Dispose only forwards to base.Dispose
 * because Destruct and ReleaseNative are empty.
 */
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.MasterData
{
	public class MDSymbolVariantPropertyList : PropertiesAndHandleObjectPropertyList
	{
		public MDSymbolVariantPropertyList(MDSymbolVariant obj) : base(obj)
		{
		}

		public MDSymbolVariantPropertyList()
		{
		}

		private void Destruct()
		{
		}

		private void ReleaseNative()
		{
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
	};
}
