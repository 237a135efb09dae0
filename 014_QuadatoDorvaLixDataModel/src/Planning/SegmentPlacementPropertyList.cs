/*
 * Sends its indexer and FUNC_CROSSREFERENCE to id 20300 and hides the inherited members with the
 * same names; everything else is inherited.
 */
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.DataModel.Planning;

public class SegmentPlacementPropertyList : SymbolReferencePropertyList
{
	public SegmentPlacementPropertyList(StorableObject obj) : base(obj)
	{
	}

	public SegmentPlacementPropertyList()
	{
	}

	private void ReleaseManaged()
	{
	}

	private void ReleaseUnmanaged()
	{
	}

	/// <summary>
	/// This hides the indexer rather than overriding it. Through a SegmentPlacementPropertyList
	/// reference, list[i] = v writes 20300; through a SymbolReferencePropertyList reference it
	/// writes 19309.
	/// </summary>
	public new PropertyValue this[int index]
	{
		set
		{
			this.setProp((AnyPropertyId)20300, index, value);
		}
	}

	public new PropertyValue FUNC_CROSSREFERENCE
	{
		set
		{
			this.setProp((AnyPropertyId)20300, value);
		}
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
