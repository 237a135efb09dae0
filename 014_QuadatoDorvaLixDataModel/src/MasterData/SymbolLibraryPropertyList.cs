/*
 * Gives a symbol library's property list a typed, write-only surface. Each named member turns a
 * value into a call to the inherited setProp with a fixed AnyPropertyId, so callers write
 * properties by name instead of by id. Every property comes in two forms: a whole-value setter
 * that calls setProp(id, value), and an indexed method that calls setProp(id, index, value) for
 * one entry. No getters are declared, so storage, validation and reading stay with
 * StorableObjectPropertyList. Dispose runs this class's own release step first and then always
 * hands over to the base class, in both the disposing and finalizer paths.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.MasterData
{
	/// <summary>
	/// Adds no state of its own, since every member forwards to the base list. A new property is
	/// added by writing one more pair of an indexed method and a setter that share one
	/// AnyPropertyId.
	/// </summary>
	public class SymbolLibraryPropertyList : StorableObjectPropertyList
	{
		/// <summary>
		/// Binds the list to the given stored object by passing it to the base constructor, which
		/// decides where the writes land.
		/// </summary>
		public SymbolLibraryPropertyList(StorableObject obj) : base(obj)
		{
		}

		/// <summary>
		/// Builds a list with no object passed in, leaving setup to the base class's parameterless
		/// constructor.
		/// </summary>
		public SymbolLibraryPropertyList()
		{
		}

		/// <summary>
		/// Writes one entry of the last user code at the given index. The index goes to setProp
		/// unchanged, so its allowed range is set by the base list for this id.
		/// </summary>
		[SpecialName]
		public void set_PROPUSER_LAST_USERCODE(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.PROPUSER_LAST_USERCODE, index, pv);
		}

		/// <summary>
		/// Writes the last user code as a whole, with no index, using the same id as the indexed
		/// method above.
		/// </summary>
		public PropertyValue PROPUSER_LAST_USERCODE
		{
			set
			{
				base.setProp(AnyPropertyId.PROPUSER_LAST_USERCODE, value);
			}
		}

		[SpecialName]
		public void set_PROPUSER_LAST_USERNAME(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.PROPUSER_LAST_USERNAME, index, pv);
		}

		public PropertyValue PROPUSER_LAST_USERNAME
		{
			set
			{
				base.setProp(AnyPropertyId.PROPUSER_LAST_USERNAME, value);
			}
		}

		[SpecialName]
		public void set_PROPUSER_LAST_USERPHONE(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.PROPUSER_LAST_USERPHONE, index, pv);
		}

		public PropertyValue PROPUSER_LAST_USERPHONE
		{
			set
			{
				base.setProp(AnyPropertyId.PROPUSER_LAST_USERPHONE, value);
			}
		}

		[SpecialName]
		public void set_PROPUSER_LAST_USEREMAIL(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.PROPUSER_LAST_USEREMAIL, index, pv);
		}

		public PropertyValue PROPUSER_LAST_USEREMAIL
		{
			set
			{
				base.setProp(AnyPropertyId.PROPUSER_LAST_USEREMAIL, value);
			}
		}

		/// <summary>
		/// The same two-form pattern holds for each SYMBLIB property below: the method sets one
		/// indexed entry and the property writes the whole value. Both forms must use the same
		/// AnyPropertyId, or they would write to different properties.
		/// </summary>
		[SpecialName]
		public void set_SYMBLIB_NAME(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_NAME, index, pv);
		}

		public PropertyValue SYMBLIB_NAME
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_NAME, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_DESC(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_DESC, index, pv);
		}

		public PropertyValue SYMBLIB_DESC
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_DESC, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_VERSION(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_VERSION, index, pv);
		}

		public PropertyValue SYMBLIB_VERSION
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_VERSION, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_LOGICGRID(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_LOGICGRID, index, pv);
		}

		public PropertyValue SYMBLIB_LOGICGRID
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_LOGICGRID, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_BASESYMBLIB(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_BASESYMBLIB, index, pv);
		}

		/// <summary>
		/// Callers that use this setter get a compile warning, and editors hide it from completion.
		/// The indexed set_SYMBLIB_BASESYMBLIB method above carries neither attribute, so it stays
		/// visible.
		/// </summary>
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue SYMBLIB_BASESYMBLIB
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_BASESYMBLIB, value);
			}
		}

		/// <summary>
		/// The count properties are written like any other value. Nothing here checks them against
		/// the symbols, locked symbols or variants the library holds, so keeping the counts
		/// consistent is left to the caller or the base list.
		/// </summary>
		[SpecialName]
		public void set_SYMBLIB_SYMBOLCOUNT(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_SYMBOLCOUNT, index, pv);
		}

		public PropertyValue SYMBLIB_SYMBOLCOUNT
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_SYMBOLCOUNT, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_LOCKEDSYMBOLCOUNT(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_LOCKEDSYMBOLCOUNT, index, pv);
		}

		public PropertyValue SYMBLIB_LOCKEDSYMBOLCOUNT
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_LOCKEDSYMBOLCOUNT, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_VARIANTCOUNT(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_VARIANTCOUNT, index, pv);
		}

		public PropertyValue SYMBLIB_VARIANTCOUNT
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_VARIANTCOUNT, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_COMPANY(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_COMPANY, index, pv);
		}

		public PropertyValue SYMBLIB_COMPANY
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_COMPANY, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_CREATOR(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_CREATOR, index, pv);
		}

		public PropertyValue SYMBLIB_CREATOR
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_CREATOR, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_CREATIONDATE(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_CREATIONDATE, index, pv);
		}

		public PropertyValue SYMBLIB_CREATIONDATE
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_CREATIONDATE, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_LASTMODIFICATOR(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_LASTMODIFICATOR, index, pv);
		}

		public PropertyValue SYMBLIB_LASTMODIFICATOR
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_LASTMODIFICATOR, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_LASTMODIFICATIONDATE(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_LASTMODIFICATIONDATE, index, pv);
		}

		public PropertyValue SYMBLIB_LASTMODIFICATIONDATE
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_LASTMODIFICATIONDATE, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_MANUALDATE(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_MANUALDATE, index, pv);
		}

		public PropertyValue SYMBLIB_MANUALDATE
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_MANUALDATE, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_FRAME(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_FRAME, index, pv);
		}

		public PropertyValue SYMBLIB_FRAME
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_FRAME, value);
			}
		}

		/// <summary>
		/// Unlike its neighbours, this id uses the SYMBOLLIBRARY_ prefix. The name is used as it
		/// stands, and the call pattern is unchanged.
		/// </summary>
		[SpecialName]
		public void set_SYMBOLLIBRARY_REMOVED_VARIANT(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBOLLIBRARY_REMOVED_VARIANT, index, pv);
		}

		public PropertyValue SYMBOLLIBRARY_REMOVED_VARIANT
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBOLLIBRARY_REMOVED_VARIANT, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_OLDNAME(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_OLDNAME, index, pv);
		}

		public PropertyValue SYMBLIB_OLDNAME
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_OLDNAME, value);
			}
		}

		/// <summary>
		/// The error properties from here down to SYMBLIB_ERRORSYMBOLED are each set separately.
		/// Writing SYMBLIB_ERRORCOUNT does not touch the individual error entries, and writing an
		/// entry does not touch the count.
		/// </summary>
		[SpecialName]
		public void set_SYMBLIB_ERRORCOUNT(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_ERRORCOUNT, index, pv);
		}

		public PropertyValue SYMBLIB_ERRORCOUNT
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_ERRORCOUNT, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_FUNCDEFERROR(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_FUNCDEFERROR, index, pv);
		}

		public PropertyValue SYMBLIB_FUNCDEFERROR
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_FUNCDEFERROR, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_CONNECTIONERROR(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_CONNECTIONERROR, index, pv);
		}

		public PropertyValue SYMBLIB_CONNECTIONERROR
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_CONNECTIONERROR, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_VARIANTERROR(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_VARIANTERROR, index, pv);
		}

		public PropertyValue SYMBLIB_VARIANTERROR
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_VARIANTERROR, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_FUNCTYPEERROR(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_FUNCTYPEERROR, index, pv);
		}

		public PropertyValue SYMBLIB_FUNCTYPEERROR
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_FUNCTYPEERROR, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_LOGICERROR(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_LOGICERROR, index, pv);
		}

		public PropertyValue SYMBLIB_LOGICERROR
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_LOGICERROR, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_GRAPHICERROR(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_GRAPHICERROR, index, pv);
		}

		public PropertyValue SYMBLIB_GRAPHICERROR
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_GRAPHICERROR, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_PLACEDPROPERROR(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_PLACEDPROPERROR, index, pv);
		}

		public PropertyValue SYMBLIB_PLACEDPROPERROR
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_PLACEDPROPERROR, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_IMPORTERROR(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_IMPORTERROR, index, pv);
		}

		public PropertyValue SYMBLIB_IMPORTERROR
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_IMPORTERROR, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_ERRORSYMBOLED(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_ERRORSYMBOLED, index, pv);
		}

		public PropertyValue SYMBLIB_ERRORSYMBOLED
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_ERRORSYMBOLED, value);
			}
		}

		[SpecialName]
		public void set_SYMBLIB_SUPPLEMENTARYFIELD(int index, PropertyValue pv)
		{
			base.setProp(AnyPropertyId.SYMBLIB_SUPPLEMENTARYFIELD, index, pv);
		}

		public PropertyValue SYMBLIB_SUPPLEMENTARYFIELD
		{
			set
			{
				base.setProp(AnyPropertyId.SYMBLIB_SUPPLEMENTARYFIELD, value);
			}
		}

		/// <summary>
		/// The class indexer is bound to INSTANCE_SIZE, not to the list as a whole. For example,
		/// list[3] = v writes entry 3 of INSTANCE_SIZE, the same as calling
		/// setProp(AnyPropertyId.INSTANCE_SIZE, 3, v).
		/// </summary>
		public PropertyValue this[int index]
		{
			set
			{
				base.setProp(AnyPropertyId.INSTANCE_SIZE, index, value);
			}
		}

		/// <summary>
		/// Writes INSTANCE_SIZE as a whole. There is no named indexed method for it because the
		/// indexer above fills that role.
		/// </summary>
		public PropertyValue INSTANCE_SIZE
		{
			set
			{
				base.setProp(AnyPropertyId.INSTANCE_SIZE, value);
			}
		}

		/// <summary>
		/// As in the standard dispose pattern, disposing is true for an explicit Dispose call and
		/// false from finalization. The bool is marshalled as a one-byte value.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally makes base.Dispose(true) run even if ReleaseManaged throws, so the
				// base list is still released before the exception moves up.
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
				// On the finalizer path, only ReleaseUnmanaged runs before base.Dispose(false),
				// because other managed objects may already have been finalized.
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

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}
	}
}
