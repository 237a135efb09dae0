/*
 * Managed handle to a native property value. It holds the value pointer plus an optional
 * descriptor, user handle and owning property list, which Parent uses to find the list the value
 * belongs to. Values convert implicitly to string, compare through a typed Equals with null-aware
 * operators and hash by their string form. Indexing builds a new PropertyValue for a slot, and
 * disposal releases the native value on either path.
 */
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.Base.Internal;
using static Quadato.DorvaLix.Base.ISOCode;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
	public sealed partial class PropertyValue : IDisposable
	{
		private unsafe EPropertyValue* m_pPropValue;

		private unsafe EPropDescr* m_pPropDescr;

		private unsafe PropertyUserHandle* m_pPUH;

		private UniversalPropertyList m_pPropsList;

		public int LastUsedIndex => highestIndex();

		/// <summary>
		/// Wraps an existing native value without allocating; no list, descriptor or user handle is
		/// attached.
		/// </summary>
		private unsafe PropertyValue(EPropertyValue* pv)
		{
			m_pPropValue = pv;
			m_pPropDescr = null;
			m_pPUH = null;
			m_pPropsList = null;
		}

		public unsafe PropertyValue()
		{
			m_pPropValue = null;
			m_pPropDescr = null;
			m_pPUH = null;
			m_pPropsList = null;
			// Reserves 40 bytes for the native value and lets ruo initialise it in place; the
			// pointer ruo returns becomes m_pPropValue.
			EPropertyValue* ptr = (EPropertyValue*)Module1.@new(40uL);
			bool constructed = false;
			try
			{
				EPropertyValue* pvRef;
				if (ptr != null)
				{
					pvRef = Module1.ruo(ptr);
					constructed = true;
				}
				else
				{
					// If the allocation returned null, the wrapper stays without a native value
					// but still counts as constructed, so nothing is freed.
					pvRef = null;
					constructed = true;
				}
				m_pPropValue = pvRef;
			}
			finally
			{
				// If the native initialisation throws before constructed is set, the raw allocation is
				// freed so it does not leak.
				if (!constructed)
				{
					Module1.delete(ptr, 40uL);
				}
			}
		}

		public static implicit operator string(PropertyValue p)
		{
			// p is dereferenced directly, so converting a null reference throws
			// NullReferenceException.
			return p.ToString();
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				disposeManaged();
			}
			else
			{
				ReleasePropertyValue();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void disposeManaged()
		{
			ReleasePropertyValue();
		}

		public string ToString(Language language)
		{
			return ToString(language, null);
		}

		/// <summary>
		/// Each access creates a new PropertyValue for the slot, so two reads of the same index
		/// give distinct objects.
		/// </summary>
		public PropertyValue this[int index] => new PropertyValue(this, index);

		public unsafe UniversalPropertyList Parent
		{
			get
			{
				// An attached list wins. Otherwise the list comes from a storable object built
				// from the user handle, and with neither the result is null.
				UniversalPropertyList pPropsList = m_pPropsList;
				if (pPropsList != null)
				{
					return pPropsList;
				}
				PropertyUserHandle* ptr = m_pPUH;
				if (ptr != null)
				{
					return InternalObjectFactory.CreateStorableObject((BaseHandle*)ptr).Properties;
				}
				return null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			// Anything that is not a PropertyValue reaches the typed Equals as null.
			return Equals(obj as PropertyValue);
		}

		public sealed override int GetHashCode()
		{
			// Hashing the string form keeps values with the same text in the same bucket.
			return ToString().GetHashCode();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(PropertyValue lhs, PropertyValue rhs)
		{
			// The object casts compare references, so the operator does not call itself. Two nulls
			// are equal; one null and one value are not.
			if ((object)lhs == null)
			{
				return (object)rhs == null;
			}
			if ((object)rhs == null)
			{
				return false;
			}
			return lhs.Equals(rhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(PropertyValue lhs, PropertyValue rhs)
		{
			if ((object)lhs == null)
			{
				return (object)rhs != null;
			}
			if ((object)rhs == null)
			{
				return true;
			}
			return !lhs.Equals(rhs);
		}

		internal unsafe void getEPropertyValue(EPropertyValue* value)
		{
			getEPropertyValue(value, true);
		}

		private unsafe EPropertyValue* UnsafeLocalValue()
		{
			// Returns the stored pointer itself rather than a copy.
			return m_pPropValue;
		}
	}
}
