/*
 * Gives FunctionPropertyList write access to custom supplementary fields 68 through 100 and
 * supplies its disposal override. Each field has a write-only property that passes the whole
 * PropertyValue to setProp with that field's AnyPropertyId. From field 69 on, each field also has
 * a set_ method that passes an int index before the value. None of these members stores anything
 * itself, so every write lands wherever setProp keeps it. Dispose runs one class-level step chosen
 * by the disposing flag, then hands off to the base Dispose with the same flag inside a finally
 * block.
 */
using Quadato.DorvaLix.Base;
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    public partial class FunctionPropertyList : FunctionBasePropertyList
    {
		/// <summary>
		/// Write-only setter for field 68, the first field here, which is reachable only as a whole
		/// value because no indexed overload is declared beside it. Obsolete has no error flag, so
		/// callers get a compiler warning pointing them to name-based access. EditorBrowsable Never
		/// hides the member from IntelliSense listings without changing whether it compiles.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD68 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD68, value); } }

		/// <summary>
		/// Indexed write for field 69: index and pv go to setProp unchanged, so
		/// set_FUNC_CUSTOM_SUPPLEMENTARYFIELD69(3, v) becomes
		/// setProp(FUNC_CUSTOM_SUPPLEMENTARYFIELD69, 3, v). No range or null check happens here, so
		/// any bounds on index are enforced, if at all, inside setProp.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD69(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD69, index, pv);
		}

		/// <summary>
		/// The compiler names this property's accessor set_FUNC_CUSTOM_SUPPLEMENTARYFIELD69 and
		/// gives it a single PropertyValue argument. The method above can share that name only
		/// because its (int, PropertyValue) signature differs, so adding a one-argument method of
		/// that name would not compile.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD69 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD69, value); } }

		/// <summary>
		/// Some members list Obsolete before EditorBrowsable and others after it, which has no
		/// effect because both attributes apply the same way in either order.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD70(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD70, index, pv);
		}

		/// <summary>
		/// Write-only: the property has no getter, so reading FUNC_CUSTOM_SUPPLEMENTARYFIELD70
		/// through this name is a compile error rather than a runtime one.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD70 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD70, value); } }

		/// <summary>
		/// The indexed setter and the whole-value setter for a field name the same AnyPropertyId
		/// member. When a pair is copied to add a field, the id must change in both places, or the
		/// two forms will write different fields.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD71(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD71, index, pv);
		}

		/// <summary>
		/// Whole-value form: setProp receives only the id and the value, so setProp, not this
		/// property, decides how a non-indexed write relates to entries set through
		/// set_FUNC_CUSTOM_SUPPLEMENTARYFIELD71.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD71 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD71, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD72(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD72, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD72 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD72, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD73(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD73, index, pv);
		}

		/// <summary>
		/// Assigning this property is the only way to write field 73 here without supplying an
		/// index.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD73 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD73, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD74(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD74, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD74 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD74, value); } }

		/// <summary>
		/// A null pv is forwarded as it is, because this method neither rejects nor replaces it, so
		/// null handling is entirely up to setProp.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD75(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD75, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD75 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD75, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD76(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD76, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD76 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD76, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD77(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD77, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD77 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD77, value); } }

		/// <summary>
		/// Example: set_FUNC_CUSTOM_SUPPLEMENTARYFIELD78(0, pv) and
		/// FUNC_CUSTOM_SUPPLEMENTARYFIELD78 = pv both reach setProp with the same id. They differ
		/// only in whether the index argument is supplied.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD78(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD78, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD78 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD78, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD79(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD79, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD79 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD79, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD80(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD80, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD80 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD80, value); } }

		/// <summary>
		/// From field 69 to field 100, every field follows the same two-member shape, and the
		/// number in each member name matches the AnyPropertyId member it passes. Here field 81
		/// maps to FUNC_CUSTOM_SUPPLEMENTARYFIELD81.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD81(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD81, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD81 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD81, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD82(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD82, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD82 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD82, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD83(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD83, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD83 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD83, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD84(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD84, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD84 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD84, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD85(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD85, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD85 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD85, value); } }

		/// <summary>
		/// Negative or very large index values pass through without adjustment, so
		/// set_FUNC_CUSTOM_SUPPLEMENTARYFIELD86(-1, v) reaches setProp with -1.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD86(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD86, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD86 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD86, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD87(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD87, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD87 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD87, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD88(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD88, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD88 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD88, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD89(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD89, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD89 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD89, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD90(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD90, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD90 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD90, value); } }

		/// <summary>
		/// Nothing from setProp is returned here, so a failure inside setProp reaches the caller
		/// only as an exception thrown through this method.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD91(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD91, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD91 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD91, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD92(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD92, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD92 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD92, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD93(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD93, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD93 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD93, value); } }

		/// <summary>
		/// Because these members only forward, calling the indexed form and then the whole-value
		/// form for field 94 makes two separate setProp calls in that order. Any interplay between
		/// the two writes is decided by setProp.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD94(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD94, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD94 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD94, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD95(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD95, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD95 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD95, value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD96(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD96, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD96 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD96, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD97(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD97, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD97 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD97, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD98(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD98, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD98 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD98, value); } }

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD99(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD99, index, pv);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD99 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD99, value); } }

		/// <summary>
		/// Field 100 is the last field here, and its indexed setter works like the others,
		/// forwarding FUNC_CUSTOM_SUPPLEMENTARYFIELD100 with index and pv.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD100(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD100, index, pv);
		}

		/// <summary>
		/// Last whole-value setter, and the Dispose override is the only member that follows it.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD100 { set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD100, value); } }

		/// <summary>
		/// In the standard Dispose(bool) pattern, disposing is true for an explicit Dispose call
		/// and false on the finalizer path. HandleProcessCorruptedStateExceptions is honoured only
		/// by .NET Framework, where it lets corrupted-state exceptions reach this method's
		/// exception handling, and newer runtimes ignore it. MarshalAs U1 marks the flag as a
		/// one-byte value for interop and changes nothing for managed callers.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The flag decides which reserved step runs: true runs ReservedStepOne and false runs
			// ReservedStepTwo, and exactly one of them runs per call.
			if (disposing)
			{
				try
				{
					// The class's own step runs before the base class cleans up, so it can still
					// rely on anything the base later releases.
					ReservedStepOne();
				}
				finally
				{
					// This call sits in a finally block, so base cleanup runs even when
					// ReservedStepOne throws, and the exception still reaches the caller
					// afterward. The literal true keeps the base in the same mode as this call.
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					// On the false path only ReservedStepTwo runs and ReservedStepOne never does,
					// so a change that needs work on both paths must touch both branches.
					ReservedStepTwo();
				}
				finally
				{
					// Also in a finally block, so base.Dispose(false) runs even if ReservedStepTwo
					// throws, and the exception still leaves this method once the base has cleaned
					// up.
					base.Dispose(false);
				}
			}
		}
	}
}
