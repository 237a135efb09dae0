/*
 * Write-only setters for three text properties, each passing a fixed property id to setProp,
 * either for the whole value or for one indexed entry. Disposal runs a local hook and then calls
 * the base from a finally block.
 */
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.DataModel.Graphics;

public class TextBasePropertyList : GraphicalPlacementPropertyList
{
	public TextBasePropertyList(StorableObject obj) : base(obj)
	{
	}

	public TextBasePropertyList()
	{
	}

	private void ReleaseManaged()
	{
	}

	private void ReleaseUnmanaged()
	{
	}

	public void set_INSTANCE_FONT(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19015, index, pv);
	}

	public PropertyValue INSTANCE_FONT
	{
		set
		{
			this.setProp((AnyPropertyId)19015, value);
		}
	}

	public void set_INSTANCE_DIRECTION(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19016, index, pv);
	}

	public PropertyValue INSTANCE_DIRECTION
	{
		set
		{
			this.setProp((AnyPropertyId)19016, value);
		}
	}

	/// <summary>
	/// The indexer writes id 19017, the same id as INSTANCE_SIZE, so list[i] = v is the per-index
	/// form of INSTANCE_SIZE; there is no set_INSTANCE_SIZE method.
	/// </summary>
	public PropertyValue this[int index]
	{
		set
		{
			this.setProp((AnyPropertyId)19017, index, value);
		}
	}

	public PropertyValue INSTANCE_SIZE
	{
		set
		{
			this.setProp((AnyPropertyId)19017, value);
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
