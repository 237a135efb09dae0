/*
 * Adds no setters or attached properties beyond PotentialDefinitionPropertyList, so it writes
 * exactly the same property ids. Disposal runs this level's release step, then always hands over
 * to the base class.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel;

public class NetDefinitionPointPropertyList : PotentialDefinitionPropertyList
{
	public NetDefinitionPointPropertyList(StorableObject obj) : base(obj)
	{
	}

	public NetDefinitionPointPropertyList()
	{
	}

	private void ReleaseManagedResources()
	{
	}

	private void ReleaseNativeResources()
	{
	}

	/// <summary>
	/// Forwards unchanged, so its attached properties equal those of the base list.
	/// </summary>
	private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
	{
		base.addAttachedProperties(array);
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// With disposing true, only the managed branch runs; its finally calls base.Dispose(true)
		// even when the release step throws.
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
