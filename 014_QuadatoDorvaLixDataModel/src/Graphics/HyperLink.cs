/*
 * Binds a native hyperlink object to the TextBase hierarchy. The native layer creates the object
 * or converts a generic handle to it. A typed property list is built on first use and cached in
 * the shared properties field. Disposal runs this class's step and then the base's in finally on
 * both paths.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class HyperLink : TextBase
	{
		/// <summary>
		/// Retypes the hyperlink handle through void* as a base-text handle for the base
		/// constructor.
		/// </summary>
		private protected unsafe HyperLink(DmgHyperlinkHandle* handle) : base((DmgBaseTextHandle*)(void*)handle)
		{
		}

		/// <summary>
		/// A null handle goes to the base; no native object exists yet at this point.
		/// </summary>
		public unsafe HyperLink() : base(null)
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
			// Conversion to the hyperlink handle is done natively before useHandle.
			useHandle(NativeApi.CastToHyperLink(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return NativeApi.GetHyperLinkTypeId();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			NativeApi.CreateHyperLink(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			HyperLinkPropertyList hyperLinkPropertyList = new HyperLinkPropertyList(this);
			// Assigned before returning so repeated Properties reads share one list.
			properties = hyperLinkPropertyList;
			return hyperLinkPropertyList;
		}

		public HyperLinkPropertyList Properties => (HyperLinkPropertyList)(properties ?? createPropertyList());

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
					// Runs even if the own step throws, so base cleanup is never skipped.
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
			InternalTypeId = 122
		}
	}
}
#pragma warning restore CS0108, CS1591
