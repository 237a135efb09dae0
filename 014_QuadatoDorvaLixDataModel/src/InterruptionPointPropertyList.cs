/*
 * Collects write-only setters for the properties of an interruption point, layered on
 * FunctionBasePropertyList. Each property comes as a pair. The assignable property calls setProp
 * with just the property id and value, and the set_ method also passes an index for values
 * addressed by position. No member keeps state of its own: whatever is assigned goes straight to
 * the inherited setProp, in the order the caller assigns it. The class adds no getters.
 */
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Graphics;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel
{
	public class InterruptionPointPropertyList : FunctionBasePropertyList
	{
		/// <summary>
		/// Binds the list to an existing StorableObject by handing it to the base constructor. What
		/// that binding does is left to the base class.
		/// </summary>
		public InterruptionPointPropertyList(StorableObject obj) : base(obj)
		{
		}

		/// <summary>
		/// Builds a list with no object passed in, relying on the base class's parameterless
		/// constructor.
		/// </summary>
		public InterruptionPointPropertyList()
		{
		}

		/// <summary>
		/// The set_ form sits beside the property because a C# property setter can't take an extra
		/// argument. set_WRITEPROTECTED(3, v) reaches setProp as (WRITEPROTECTED, 3, v), while
		/// WRITEPROTECTED = v omits the index.
		/// </summary>
		public void set_WRITEPROTECTED(int index, PropertyValue pv) { setProp(AnyPropertyId.WRITEPROTECTED, index, pv); }
		public PropertyValue WRITEPROTECTED { set { setProp(AnyPropertyId.WRITEPROTECTED, value); } }

		public void set_FUNC_SHOWCROSSREFERENCEBLOCK(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SHOWCROSSREFERENCEBLOCK, index, pv); }
		public PropertyValue FUNC_SHOWCROSSREFERENCEBLOCK { set { setProp(AnyPropertyId.FUNC_SHOWCROSSREFERENCEBLOCK, value); } }

		/// <summary>
		/// These setters pass the value and index through without checking them, so any validation
		/// is up to setProp.
		/// </summary>
		public void set_FUNC_NOOFCROSSREFERENCESINBLOCK(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_NOOFCROSSREFERENCESINBLOCK, index, pv); }
		public PropertyValue FUNC_NOOFCROSSREFERENCESINBLOCK { set { setProp(AnyPropertyId.FUNC_NOOFCROSSREFERENCESINBLOCK, value); } }

		public void set_FUNCTION_MESSAGETEXT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_MESSAGETEXT, index, pv); }
		public PropertyValue FUNCTION_MESSAGETEXT { set { setProp(AnyPropertyId.FUNCTION_MESSAGETEXT, value); } }

		public void set_FUNC_MAXCROSSREFERENCEBLOCKCOUNT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_MAXCROSSREFERENCEBLOCKCOUNT, index, pv); }
		public PropertyValue FUNC_MAXCROSSREFERENCEBLOCKCOUNT { set { setProp(AnyPropertyId.FUNC_MAXCROSSREFERENCEBLOCKCOUNT, value); } }

		public void set_FUNC_BLOCK_VALUE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_BLOCK_VALUE, index, pv); }
		public PropertyValue FUNC_BLOCK_VALUE { set { setProp(AnyPropertyId.FUNC_BLOCK_VALUE, value); } }

		public void set_FUNC_BLOCK_FORMAT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_BLOCK_FORMAT, index, pv); }
		public PropertyValue FUNC_BLOCK_FORMAT { set { setProp(AnyPropertyId.FUNC_BLOCK_FORMAT, value); } }

		public void set_FUNC_DTFORMAT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DTFORMAT, index, pv); }
		public PropertyValue FUNC_DTFORMAT { set { setProp(AnyPropertyId.FUNC_DTFORMAT, value); } }

		public void set_FUNC_FULLDTFORMAT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_FULLDTFORMAT, index, pv); }
		public PropertyValue FUNC_FULLDTFORMAT { set { setProp(AnyPropertyId.FUNC_FULLDTFORMAT, value); } }

		public void set_FUNC_SUPPLEMENTARYFIELD(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SUPPLEMENTARYFIELD, index, pv); }
		public PropertyValue FUNC_SUPPLEMENTARYFIELD { set { setProp(AnyPropertyId.FUNC_SUPPLEMENTARYFIELD, value); } }

		public void set_MESSAGEMGMT_MESSAGES(int index, PropertyValue pv) { setProp(AnyPropertyId.MESSAGEMGMT_MESSAGES, index, pv); }
		public PropertyValue MESSAGEMGMT_MESSAGES { set { setProp(AnyPropertyId.MESSAGEMGMT_MESSAGES, value); } }

		/// <summary>
		/// From here on the ids are the INTERRUPTIONPOINT_ group. Each pair follows the same shape,
		/// so adding a property means a set_ method and a property that use the same AnyPropertyId
		/// member.
		/// </summary>
		public void set_INTERRUPTIONPOINT_DESTINATION(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_DESTINATION, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_DESTINATION { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_DESTINATION, value); } }

		public void set_INTERRUPTIONPOINT_AUTO_CREATED(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_AUTO_CREATED, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_AUTO_CREATED { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_AUTO_CREATED, value); } }

		public void set_INTERRUPTIONPOINT_SHOWALLCROSSREFERENCES(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_SHOWALLCROSSREFERENCES, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_SHOWALLCROSSREFERENCES { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_SHOWALLCROSSREFERENCES, value); } }

		public void set_INTERRUPTIONPOINT_SHOWALLCROSSREFERENCEDESTINATIONS(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_SHOWALLCROSSREFERENCEDESTINATIONS, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_SHOWALLCROSSREFERENCEDESTINATIONS { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_SHOWALLCROSSREFERENCEDESTINATIONS, value); } }

		public void set_INTERRUPTIONPOINT_CROSSREFERENCE(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_CROSSREFERENCE, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_CROSSREFERENCE { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_CROSSREFERENCE, value); } }

		public void set_INTERRUPTIONPOINT_CROSSREFERENCEONLY(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_CROSSREFERENCEONLY, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_CROSSREFERENCEONLY { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_CROSSREFERENCEONLY, value); } }

		public void set_INTERRUPTIONPOINT_CROSSREFERENCE_NFPA(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_CROSSREFERENCE_NFPA, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_CROSSREFERENCE_NFPA { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_CROSSREFERENCE_NFPA, value); } }

		public void set_INTERRUPTIONPOINT_CROSSREFSEPARATOR(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_CROSSREFSEPARATOR, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_CROSSREFSEPARATOR { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_CROSSREFSEPARATOR, value); } }

		public void set_INTERRUPTIONPOINT_CROSSREFDESTINATION(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_CROSSREFDESTINATION, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_CROSSREFDESTINATION { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_CROSSREFDESTINATION, value); } }

		public void set_INTERRUPTIONPOINT_SORT_CODE(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_SORT_CODE, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_SORT_CODE { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_SORT_CODE, value); } }

		public void set_INTERRUPTIONPOINT_DESCRIPTION(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_DESCRIPTION, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_DESCRIPTION { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_DESCRIPTION, value); } }

		public void set_INTERRUPTIONPOINT_DESCRIPTIONAUTOMATIC(int index, PropertyValue pv) { setProp(AnyPropertyId.INTERRUPTIONPOINT_DESCRIPTIONAUTOMATIC, index, pv); }
		public PropertyValue INTERRUPTIONPOINT_DESCRIPTIONAUTOMATIC { set { setProp(AnyPropertyId.INTERRUPTIONPOINT_DESCRIPTIONAUTOMATIC, value); } }

		/// <summary>
		/// The indexer writes only FUNCTION_EXTERNALCROSSREFERENCE, which has no set_ method of its
		/// own, so list[1] = v equals setProp(FUNCTION_EXTERNALCROSSREFERENCE, 1, v). Every other
		/// property here needs its set_ method for indexed writes.
		/// </summary>
		public PropertyValue this[int index] { set { setProp(AnyPropertyId.FUNCTION_EXTERNALCROSSREFERENCE, index, value); } }
		public PropertyValue FUNCTION_EXTERNALCROSSREFERENCE { set { setProp(AnyPropertyId.FUNCTION_EXTERNALCROSSREFERENCE, value); } }

		#region IDisposable Support
		/// <summary>
		/// Adds no cleanup of its own: both branches end in base.Dispose with the same flag that
		/// came in, so true stays true and false stays false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Cleanup written in this try would run before the base call, and the finally
				// makes sure base.Dispose is still reached if that cleanup throws.
				try {
				} finally {
					base.Dispose(true);
				}
			}
			else
			{
				// In the standard dispose pattern, the false flag means the call did not come from
				// Dispose(). It is passed on unchanged.
				try {
				} finally {
					base.Dispose(false);
				}
			}
		}
		#endregion
	}
}
