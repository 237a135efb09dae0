/*
 * Maps fixed numeric AnyPropertyId values to write-only named setters, so callers write properties
 * of the wrapped object by name and each write forwards to the inherited setProp. Every named
 * property except POTENTIAL_NETNAME has a paired set_ method whose extra index goes unchanged to
 * the three-argument setProp overload. POTENTIAL_NETNAME takes its indexed form from the class
 * indexer instead. No property has a getter, so reading one by name does not compile. Dispose
 * releases this level first and then always calls the base Dispose with the same flag.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel;

public class PotentialDefinitionPropertyList : SymbolReferencePropertyList
{
	/// <summary>
	/// Binds the list to obj through the base constructor, which decides what a null obj means.
	/// </summary>
	public PotentialDefinitionPropertyList(StorableObject obj) : base(obj)
	{
	}

	/// <summary>
	/// Parameterless form; all setup is left to the base constructor.
	/// </summary>
	public PotentialDefinitionPropertyList()
	{
	}

	private void ReleaseManagedResources()
	{
	}

	private void ReleaseNativeResources()
	{
	}

	/// <summary>
	/// Indexed form of FUNC_GRAVINGTEXT: set_FUNC_GRAVINGTEXT(3, pv) becomes setProp(20025, 3, pv).
	/// It does not clash with the property's own setter because C# reserves only the one-argument
	/// set_FUNC_GRAVINGTEXT(PropertyValue). Adding a method with that exact signature would fail to
	/// compile.
	/// </summary>
	[SpecialName]
	public void set_FUNC_GRAVINGTEXT(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20025, index, pv);
	}

	/// <summary>
	/// FUNC_GRAVINGTEXT = pv becomes setProp(20025, pv), the overload without an index, so which
	/// entry is written is decided by setProp.
	/// </summary>
	public PropertyValue FUNC_GRAVINGTEXT
	{
		set
		{
			setProp((AnyPropertyId)20025, value);
		}
	}

	/// <summary>
	/// The id must match the one in the FUNC_COMMENT property below, or the two forms would write
	/// different properties.
	/// </summary>
	[SpecialName]
	public void set_FUNC_COMMENT(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20045, index, pv);
	}

	public PropertyValue FUNC_COMMENT
	{
		set
		{
			setProp((AnyPropertyId)20045, value);
		}
	}

	/// <summary>
	/// 20111 to 20114 form a contiguous run, but the ids elsewhere have gaps, so never derive an id
	/// from its neighbour.
	/// </summary>
	[SpecialName]
	public void set_FUNC_SYMBLIB_NAME(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20111, index, pv);
	}

	public PropertyValue FUNC_SYMBLIB_NAME
	{
		set
		{
			setProp((AnyPropertyId)20111, value);
		}
	}

	[SpecialName]
	public void set_FUNC_SYMB_NAME(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20112, index, pv);
	}

	public PropertyValue FUNC_SYMB_NAME
	{
		set
		{
			setProp((AnyPropertyId)20112, value);
		}
	}

	[SpecialName]
	public void set_FUNC_SYMB_VARIANT(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20113, index, pv);
	}

	public PropertyValue FUNC_SYMB_VARIANT
	{
		set
		{
			setProp((AnyPropertyId)20113, value);
		}
	}

	[SpecialName]
	public void set_FUNC_SYMB_DESC(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20114, index, pv);
	}

	public PropertyValue FUNC_SYMB_DESC
	{
		set
		{
			setProp((AnyPropertyId)20114, value);
		}
	}

	/// <summary>
	/// 20168 stands apart from the 20111 to 20114 run; it is a separate id, not an offset from
	/// them.
	/// </summary>
	[SpecialName]
	public void set_FUNC_SYMB_NUMBER(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20168, index, pv);
	}

	public PropertyValue FUNC_SYMB_NUMBER
	{
		set
		{
			setProp((AnyPropertyId)20168, value);
		}
	}

	/// <summary>
	/// FUNC_BLOCK_VALUE and FUNC_BLOCK_FORMAT use adjacent but separate ids (20201, 20202); writing
	/// one leaves the other untouched here.
	/// </summary>
	[SpecialName]
	public void set_FUNC_BLOCK_VALUE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20201, index, pv);
	}

	public PropertyValue FUNC_BLOCK_VALUE
	{
		set
		{
			setProp((AnyPropertyId)20201, value);
		}
	}

	[SpecialName]
	public void set_FUNC_BLOCK_FORMAT(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20202, index, pv);
	}

	public PropertyValue FUNC_BLOCK_FORMAT
	{
		set
		{
			setProp((AnyPropertyId)20202, value);
		}
	}

	/// <summary>
	/// The singular and plural forms use separate ids (20218 and 20219); mixing them up would write
	/// to the other property.
	/// </summary>
	[SpecialName]
	public void set_FUNCTION_NETBASEDWIRING_ID(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20218, index, pv);
	}

	public PropertyValue FUNCTION_NETBASEDWIRING_ID
	{
		set
		{
			setProp((AnyPropertyId)20218, value);
		}
	}

	[SpecialName]
	public void set_FUNCTION_NETBASEDWIRING_IDS(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20219, index, pv);
	}

	public PropertyValue FUNCTION_NETBASEDWIRING_IDS
	{
		set
		{
			setProp((AnyPropertyId)20219, value);
		}
	}

	/// <summary>
	/// FUNC_SYMBOL uses its own id 20575, apart from the 20111 to 20114 run.
	/// </summary>
	[SpecialName]
	public void set_FUNC_SYMBOL(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20575, index, pv);
	}

	public PropertyValue FUNC_SYMBOL
	{
		set
		{
			setProp((AnyPropertyId)20575, value);
		}
	}

	[SpecialName]
	public void set_FUNC_SUPPLEMENTARYFIELD(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)20901, index, pv);
	}

	public PropertyValue FUNC_SUPPLEMENTARYFIELD
	{
		set
		{
			setProp((AnyPropertyId)20901, value);
		}
	}

	/// <summary>
	/// From here the ids move to the 31000 block. Ids rise through the file with no repeats except
	/// 33007 at the end, so keep that order when adding one and a duplicate is easy to spot.
	/// </summary>
	[SpecialName]
	public void set_CONNECTION_WIRELENGTH_VALUE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31000, index, pv);
	}

	public PropertyValue CONNECTION_WIRELENGTH_VALUE
	{
		set
		{
			setProp((AnyPropertyId)31000, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_WIRELENGTH_UNIT(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31001, index, pv);
	}

	public PropertyValue CONNECTION_WIRELENGTH_UNIT
	{
		set
		{
			setProp((AnyPropertyId)31001, value);
		}
	}

	/// <summary>
	/// The cross-section value, its unit (31059) and the combined form with unit (31007) are three
	/// separate ids, and this class never keeps them in step.
	/// </summary>
	[SpecialName]
	public void set_CONNECTION_WIRECROSSSECTION(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31002, index, pv);
	}

	public PropertyValue CONNECTION_WIRECROSSSECTION
	{
		set
		{
			setProp((AnyPropertyId)31002, value);
		}
	}

	/// <summary>
	/// CONNECTION_WIRELENGTH (31003) is distinct from the value, unit and full forms (31000, 31001,
	/// 31090).
	/// </summary>
	[SpecialName]
	public void set_CONNECTION_WIRELENGTH(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31003, index, pv);
	}

	public PropertyValue CONNECTION_WIRELENGTH
	{
		set
		{
			setProp((AnyPropertyId)31003, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_WIRENUMBER(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31004, index, pv);
	}

	public PropertyValue CONNECTION_WIRENUMBER
	{
		set
		{
			setProp((AnyPropertyId)31004, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_ACL_COLOR(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31005, index, pv);
	}

	public PropertyValue CONNECTION_ACL_COLOR
	{
		set
		{
			setProp((AnyPropertyId)31005, value);
		}
	}

	[SpecialName]
	public void set_POTENTIAL_TYPE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31006, index, pv);
	}

	public PropertyValue POTENTIAL_TYPE
	{
		set
		{
			setProp((AnyPropertyId)31006, value);
		}
	}

	/// <summary>
	/// 31008 is skipped between this id and the previous one, and 31010 after the next, so the
	/// 31000 block is not contiguous.
	/// </summary>
	[SpecialName]
	public void set_CONNECTION_WIRECROSSSECTION_WITH_UNIT(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31007, index, pv);
	}

	public PropertyValue CONNECTION_WIRECROSSSECTION_WITH_UNIT
	{
		set
		{
			setProp((AnyPropertyId)31007, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_DESCRIPTION(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31009, index, pv);
	}

	public PropertyValue CONNECTION_DESCRIPTION
	{
		set
		{
			setProp((AnyPropertyId)31009, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_DESIGNATION(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31011, index, pv);
	}

	public PropertyValue CONNECTION_DESIGNATION
	{
		set
		{
			setProp((AnyPropertyId)31011, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_ACL_STYLE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31015, index, pv);
	}

	public PropertyValue CONNECTION_ACL_STYLE
	{
		set
		{
			setProp((AnyPropertyId)31015, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_ACL_WIDTH(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31016, index, pv);
	}

	public PropertyValue CONNECTION_ACL_WIDTH
	{
		set
		{
			setProp((AnyPropertyId)31016, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_ACL_LAYER(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31017, index, pv);
	}

	public PropertyValue CONNECTION_ACL_LAYER
	{
		set
		{
			setProp((AnyPropertyId)31017, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_ACL_FACTOR(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31018, index, pv);
	}

	public PropertyValue CONNECTION_ACL_FACTOR
	{
		set
		{
			setProp((AnyPropertyId)31018, value);
		}
	}

	/// <summary>
	/// The alternate cross-section (31025) and its unit (31065) are separate from the main pair
	/// 31002 and 31059.
	/// </summary>
	[SpecialName]
	public void set_CONNECTION_ALTERNATE_WIRECROSSSECTION(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31025, index, pv);
	}

	public PropertyValue CONNECTION_ALTERNATE_WIRECROSSSECTION
	{
		set
		{
			setProp((AnyPropertyId)31025, value);
		}
	}

	/// <summary>
	/// This indexed method carries neither attribute on the property below, so calling it gives no
	/// obsolete warning and stays visible in code completion.
	/// </summary>
	[SpecialName]
	public void set_CONNECTION_PROP_SOURCE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31047, index, pv);
	}

	/// <summary>
	/// Setting this property produces a compiler warning, and EditorBrowsable Never hides it from
	/// code completion for other assemblies; the value is still written to 31047 as usual.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Obsolete("This property is for internal use only.")]
	public PropertyValue CONNECTION_PROP_SOURCE
	{
		set
		{
			setProp((AnyPropertyId)31047, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_WIRETYPE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31048, index, pv);
	}

	public PropertyValue CONNECTION_WIRETYPE
	{
		set
		{
			setProp((AnyPropertyId)31048, value);
		}
	}

	/// <summary>
	/// The source and destination pairs that follow (31051/31052, 31053/31054, 31055/31056) each
	/// use two separate ids, one per end.
	/// </summary>
	[SpecialName]
	public void set_CONNECTION_TYPEOFENDSTOP_SOURCE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31051, index, pv);
	}

	public PropertyValue CONNECTION_TYPEOFENDSTOP_SOURCE
	{
		set
		{
			setProp((AnyPropertyId)31051, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_TYPEOFENDSTOP_DESTINATION(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31052, index, pv);
	}

	public PropertyValue CONNECTION_TYPEOFENDSTOP_DESTINATION
	{
		set
		{
			setProp((AnyPropertyId)31052, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_SLEEVECROSSSECTION_SOURCE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31053, index, pv);
	}

	public PropertyValue CONNECTION_SLEEVECROSSSECTION_SOURCE
	{
		set
		{
			setProp((AnyPropertyId)31053, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_SLEEVECROSSSECTION_DESTINATION(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31054, index, pv);
	}

	public PropertyValue CONNECTION_SLEEVECROSSSECTION_DESTINATION
	{
		set
		{
			setProp((AnyPropertyId)31054, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_STRIPPINGLENGTH_SOURCE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31055, index, pv);
	}

	public PropertyValue CONNECTION_STRIPPINGLENGTH_SOURCE
	{
		set
		{
			setProp((AnyPropertyId)31055, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_STRIPPINGLENGTH_DESIGNATION(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31056, index, pv);
	}

	public PropertyValue CONNECTION_STRIPPINGLENGTH_DESIGNATION
	{
		set
		{
			setProp((AnyPropertyId)31056, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_WIRECROSSSECTION_UNIT(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31059, index, pv);
	}

	public PropertyValue CONNECTION_WIRECROSSSECTION_UNIT
	{
		set
		{
			setProp((AnyPropertyId)31059, value);
		}
	}

	/// <summary>
	/// CONNECTION_MLWIRENUMBER (31061) is a separate id from CONNECTION_WIRENUMBER (31004).
	/// </summary>
	[SpecialName]
	public void set_CONNECTION_MLWIRENUMBER(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31061, index, pv);
	}

	public PropertyValue CONNECTION_MLWIRENUMBER
	{
		set
		{
			setProp((AnyPropertyId)31061, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_ALTERNATE_WIRECROSSSECTION_UNIT(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31065, index, pv);
	}

	public PropertyValue CONNECTION_ALTERNATE_WIRECROSSSECTION_UNIT
	{
		set
		{
			setProp((AnyPropertyId)31065, value);
		}
	}

	[SpecialName]
	public void set_CONNECTION_GROUPING(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31069, index, pv);
	}

	public PropertyValue CONNECTION_GROUPING
	{
		set
		{
			setProp((AnyPropertyId)31069, value);
		}
	}

	/// <summary>
	/// 31090 is separate from 31003; writing one leaves the other untouched.
	/// </summary>
	[SpecialName]
	public void set_CONNECTION_WIRELENGTH_FULL(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31090, index, pv);
	}

	public PropertyValue CONNECTION_WIRELENGTH_FULL
	{
		set
		{
			setProp((AnyPropertyId)31090, value);
		}
	}

	/// <summary>
	/// Like CONNECTION_PROP_SOURCE, only the property below is marked obsolete and hidden; this
	/// indexed method is not.
	/// </summary>
	[SpecialName]
	public void set_CONNECTION_PROP_SOURCE_SUPPLEMENTARY(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)31158, index, pv);
	}

	/// <summary>
	/// Use gives a compiler warning and hides the property from code completion; the write to 31158
	/// itself is unchanged.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Obsolete("This property is for internal use only.")]
	public PropertyValue CONNECTION_PROP_SOURCE_SUPPLEMENTARY
	{
		set
		{
			setProp((AnyPropertyId)31158, value);
		}
	}

	/// <summary>
	/// The 33000 block starts here; 33002 is skipped, so POTENTIAL_VALUE is 33003.
	/// </summary>
	[SpecialName]
	public void set_POTENTIAL_NAME(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)33000, index, pv);
	}

	public PropertyValue POTENTIAL_NAME
	{
		set
		{
			setProp((AnyPropertyId)33000, value);
		}
	}

	[SpecialName]
	public void set_POTENTIAL_PARENT(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)33001, index, pv);
	}

	public PropertyValue POTENTIAL_PARENT
	{
		set
		{
			setProp((AnyPropertyId)33001, value);
		}
	}

	[SpecialName]
	public void set_POTENTIAL_VALUE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)33003, index, pv);
	}

	public PropertyValue POTENTIAL_VALUE
	{
		set
		{
			setProp((AnyPropertyId)33003, value);
		}
	}

	/// <summary>
	/// The spelling FUNCTION FREQUENCE is part of the public name; renaming it would break callers.
	/// </summary>
	[SpecialName]
	public void set_POTENTIAL_FREQUENCE(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)33004, index, pv);
	}

	public PropertyValue POTENTIAL_FREQUENCE
	{
		set
		{
			setProp((AnyPropertyId)33004, value);
		}
	}

	[SpecialName]
	public void set_POTENTIAL_VALID_POTENTIALS(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)33005, index, pv);
	}

	public PropertyValue POTENTIAL_VALID_POTENTIALS
	{
		set
		{
			setProp((AnyPropertyId)33005, value);
		}
	}

	[SpecialName]
	public void set_POTENTIAL_SIGNAL(int index, PropertyValue pv)
	{
		setProp((AnyPropertyId)33006, index, pv);
	}

	public PropertyValue POTENTIAL_SIGNAL
	{
		set
		{
			setProp((AnyPropertyId)33006, value);
		}
	}

	/// <summary>
	/// The only indexer, and it writes 33007, the same id as POTENTIAL_NETNAME: list[2] = pv
	/// becomes setProp(33007, 2, pv). It therefore serves as the indexed form of POTENTIAL_NETNAME,
	/// which has no set_ method of its own. Indexing with any other meaning would change what
	/// existing callers write.
	/// </summary>
	public PropertyValue this[int index]
	{
		set
		{
			setProp((AnyPropertyId)33007, index, value);
		}
	}

	/// <summary>
	/// The non-indexed write to 33007; POTENTIAL_NETNAME = pv becomes setProp(33007, pv).
	/// </summary>
	public PropertyValue POTENTIAL_NETNAME
	{
		set
		{
			setProp((AnyPropertyId)33007, value);
		}
	}

	/// <summary>
	/// With disposing true, the return inside try leaves before the native branch, but the finally
	/// still calls base.Dispose(true), even if ReleaseManagedResources throws. With false, only
	/// ReleaseNativeResources runs and is followed by base.Dispose(false). Either way the base
	/// cleanup runs exactly once per call, after this level's release.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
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
