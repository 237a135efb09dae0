/*
 * Wraps an optional StorableObject in the Function3DPropertyList behaviour but adds no property
 * setters and no attached properties of its own. Construction, attached-property collection and
 * disposal all forward to the base class.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D;

public class AreaPropertyList : Function3DPropertyList
{
	public AreaPropertyList(StorableObject obj) : base(obj)
	{
	}

	public AreaPropertyList()
	{
	}

	private void ReleaseManagedResources()
	{
	}

	private void ReleaseNativeResources()
	{
	}

	/// <summary>
	/// Adds nothing of its own, so the attached properties collected here are exactly those of
	/// Function3DPropertyList.
	/// </summary>
	private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
	{
		base.addAttachedProperties(array);
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// With true, the return skips the native branch while the finally still runs
		// base.Dispose(true), even if the release step throws.
		if (disposing)
		{
			try
			{
				ReleaseManagedResources();
				return;
			}
			finally
			{
				base.Dispose(true);
			}
		}
		try
		{
			ReleaseNativeResources();
		}
		finally
		{
			base.Dispose(false);
		}
	}
}
