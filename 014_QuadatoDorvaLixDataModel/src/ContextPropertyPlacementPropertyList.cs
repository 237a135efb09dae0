/*
 * Adds no members or behaviour of its own to PropertyPlacementPropertyList. Both constructors
 * forward to the base, attached properties come only from the base, and disposal runs empty
 * release hooks before the base cleanup.
 */
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel;

public class ContextPropertyPlacementPropertyList : PropertyPlacementPropertyList
{
	public ContextPropertyPlacementPropertyList(StorableObject obj) : base(obj)
	{
	}

	public ContextPropertyPlacementPropertyList()
	{
	}

	private void ReleaseManaged()
	{
	}

	private void ReleaseUnmanaged()
	{
	}

	private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
	{
		base.addAttachedProperties(array);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				this.ReleaseManaged();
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
				this.ReleaseUnmanaged();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
