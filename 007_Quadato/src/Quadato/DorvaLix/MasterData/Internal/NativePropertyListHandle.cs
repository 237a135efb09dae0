/*
 * Wraps a raw EPropertyList pointer that starts null and is handed out through op_AddressOf.
 * Explicit disposal, finalizer disposal and ReleaseNative all route to DESTROY.
 */
using System;
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.MasterData.Internal
{
	public partial class NativePropertyListHandle : IDisposable
	{
		private unsafe EPropertyList* native;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				DESTROY();
			}
			else
			{
				DESTROY();
			}
		}

		private void ReleaseNative()
		{
			DESTROY();
		}

		public unsafe NativePropertyListHandle()
		{
			this.native = (EPropertyList*) 0;
		}

		/// <summary>
		/// Returns the stored pointer itself, so the caller and this handle share it.
		/// </summary>
		public static unsafe EPropertyList* op_AddressOf(NativePropertyListHandle nativeRoot)
		{
			return nativeRoot.native;
		}
	};
}
