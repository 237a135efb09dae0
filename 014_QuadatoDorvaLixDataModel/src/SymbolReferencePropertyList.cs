/*
 * Write-only setters that store placement and page properties through setProp, each tied to a
 * fixed property id. Most properties come as a pair: a property setter that writes the whole
 * value, and a set_X(index, pv) method that writes one indexed entry under the same id. A few
 * setters are hidden from the editor and marked obsolete for internal use. Disposal runs an empty
 * local hook and then the base Dispose, and subclasses chain into it the same way.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.DataModel;

public class SymbolReferencePropertyList : PlacementPropertyList
{
	public SymbolReferencePropertyList(StorableObject obj) : base(obj)
	{
	}

	public SymbolReferencePropertyList()
	{
	}

	private void ReleaseManaged()
	{
	}

	private void ReleaseUnmanaged()
	{
	}

	/// <summary>
	/// Writes only the entry at index for id 19002; the INSTANCE_XCOORD setter below writes the
	/// same id without an index.
	/// </summary>
	public void set_INSTANCE_XCOORD(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19002, index, pv);
	}

	public PropertyValue INSTANCE_XCOORD
	{
		set
		{
			this.setProp((AnyPropertyId)19002, value);
		}
	}

	public void set_INSTANCE_YCOORD(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19003, index, pv);
	}

	public PropertyValue INSTANCE_YCOORD
	{
		set
		{
			this.setProp((AnyPropertyId)19003, value);
		}
	}

	public void set_INSTANCE_PATHID(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19005, index, pv);
	}

	public PropertyValue INSTANCE_PATHID
	{
		set
		{
			this.setProp((AnyPropertyId)19005, value);
		}
	}

	public void set_INSTANCE_POSID(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19006, index, pv);
	}

	public PropertyValue INSTANCE_POSID
	{
		set
		{
			this.setProp((AnyPropertyId)19006, value);
		}
	}

	public void set_INSTANCE_FULLPLACEMENTLOCATION(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19007, index, pv);
	}

	public PropertyValue INSTANCE_FULLPLACEMENTLOCATION
	{
		set
		{
			this.setProp((AnyPropertyId)19007, value);
		}
	}

	public void set_INSTANCE_USER_DEFINED_PROPERTYSET(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19008, index, pv);
	}

	public PropertyValue INSTANCE_USER_DEFINED_PROPERTYSET
	{
		set
		{
			this.setProp((AnyPropertyId)19008, value);
		}
	}

	/// <summary>
	/// The matching whole-value property below is obsolete, so this indexed setter is the only
	/// non-obsolete public way here to write id 19009.
	/// </summary>
	public void set_INSTANCE_USER_DEFINED_PROPERTYSET_CHANGED(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19009, index, pv);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	[Obsolete("This property is for internal use only.")]
	public PropertyValue INSTANCE_USER_DEFINED_PROPERTYSET_CHANGED
	{
		set
		{
			this.setProp((AnyPropertyId)19009, value);
		}
	}

	public void set_INSTANCE_PAGETYPE(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19020, index, pv);
	}

	public PropertyValue INSTANCE_PAGETYPE
	{
		set
		{
			this.setProp((AnyPropertyId)19020, value);
		}
	}

	public void set_INSTANCE_TYPE(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19021, index, pv);
	}

	public PropertyValue INSTANCE_TYPE
	{
		set
		{
			this.setProp((AnyPropertyId)19021, value);
		}
	}

	public void set_INSTANCE_PAGENAME(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19022, index, pv);
	}

	public PropertyValue INSTANCE_PAGENAME
	{
		set
		{
			this.setProp((AnyPropertyId)19022, value);
		}
	}

	public void set_INSTANCE_PAGEFULLNAME(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19023, index, pv);
	}

	public PropertyValue INSTANCE_PAGEFULLNAME
	{
		set
		{
			this.setProp((AnyPropertyId)19023, value);
		}
	}

	/// <summary>
	/// Id 19307 sits apart from the 190xx block, and unlike 19309 its setters are not marked
	/// obsolete.
	/// </summary>
	public void set_INSTANCE_ACTIVE_PROPERTYSET(int index, PropertyValue pv)
	{
		this.setProp((AnyPropertyId)19307, index, pv);
	}

	public PropertyValue INSTANCE_ACTIVE_PROPERTYSET
	{
		set
		{
			this.setProp((AnyPropertyId)19307, value);
		}
	}

	/// <summary>
	/// Shares id 19309 with INSTANCE_USE_3D_PROPERTYSET and acts as that property's per-index
	/// setter.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Obsolete("This property is for internal use only.")]
	public PropertyValue this[int index]
	{
		// Through a SymbolReferencePropertyList reference, list[i] = v writes id 19309;
		// SegmentPlacementPropertyList hides this with its own indexer for id 20300.
		set
		{
			this.setProp((AnyPropertyId)19309, index, value);
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	[Obsolete("This property is for internal use only.")]
	public PropertyValue INSTANCE_USE_3D_PROPERTYSET
	{
		set
		{
			this.setProp((AnyPropertyId)19309, value);
		}
	}

	/// <summary>
	/// The release hook runs first, and base.Dispose sits in finally so the base still releases its
	/// resources if the hook throws; the disposing flag is passed through unchanged.
	/// </summary>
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
