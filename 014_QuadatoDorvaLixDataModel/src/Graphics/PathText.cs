/*
 * Wraps a native path-text object as a Text subtype. The native layer creates it or converts a
 * generic handle to it. Its property list is created on first use and cached in the shared field.
 * Disposal runs this class's step, then Text's in finally.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class PathText : Text
	{
		/// <summary>
		/// The path-text handle is reinterpreted through void* as a text handle for the base
		/// constructor.
		/// </summary>
		private protected unsafe PathText(PathTextHandle* handle) : base((DmgTextHandle*)(void*)handle)
		{
		}

		/// <summary>
		/// Starts without a native object: a null handle goes to the base.
		/// </summary>
		public unsafe PathText() : base(null)
		{
		}

		private void DisposeManaged()
		{
		}

		private void ReleaseNative()
		{
		}

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			// Native code converts the generic handle to a path-text handle.
			useHandle(NativeApi.CastToPathText(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return NativeApi.GetPathTextTypeId();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			NativeApi.CreatePathText(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			PathTextPropertyList pathTextPropertyList = new PathTextPropertyList(this);
			// Cached so each Properties read after the first returns the same list.
			properties = pathTextPropertyList;
			return pathTextPropertyList;
		}

		public PathTextPropertyList Properties => (PathTextPropertyList)(properties ?? createPropertyList());

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeManaged();
				}
				finally
				{
					// Text's cleanup still runs if this step throws.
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

		protected internal enum DMClassId
		{
			InternalTypeId = 83
		}
	}
}
#pragma warning restore CS0108, CS1591
