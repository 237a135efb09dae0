/*
 * Write-only property list for connection-point data. Every member forwards to the inherited
 * setProp with a fixed numeric AnyPropertyId cast from an int. Most ids come in pairs: a set_
 * method writes one indexed slot, and a property setter assigns the value with no index. None of
 * the members here has a getter. Disposal keeps the usual split between the managed and finalizer
 * paths, and both local helpers are empty.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
	public class ConnectionPointsInfoPropertyList : StorableObjectPropertyList
	{
		public ConnectionPointsInfoPropertyList(StorableObject obj) : base(obj)
		{
		}

		public ConnectionPointsInfoPropertyList()
		{
		}

		/// <summary>
		/// Whichever branch runs, the base Dispose runs in the finally block with the same flag, so
		/// the base list still cleans up if a local helper throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					disposeManaged();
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
					disposeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void disposeManaged()
		{
		}

		private void disposeUnmanaged()
		{
		}

		/// <summary>
		/// The set_ name with SpecialName gives the indexed form of ARTICLE_PARTTYPE. It writes pv
		/// to slot index of property 22023, while the property below writes the value with no
		/// index.
		/// </summary>
		[SpecialName]
		public void set_ARTICLE_PARTTYPE(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22023, index, pv);
		}

		public PropertyValue ARTICLE_PARTTYPE
		{
			set
			{
				setProp((AnyPropertyId)22023, value);
			}
		}

		[SpecialName]
		public void set_ARTICLE_ATTRIBUTE_VALUE(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22051, index, pv);
		}

		public PropertyValue ARTICLE_ATTRIBUTE_VALUE
		{
			set
			{
				setProp((AnyPropertyId)22051, value);
			}
		}

		[SpecialName]
		public void set_ARTICLE_CUSTOM_DATA_INDEX(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22212, index, pv);
		}

		public PropertyValue ARTICLE_CUSTOM_DATA_INDEX
		{
			set
			{
				setProp((AnyPropertyId)22212, value);
			}
		}

		[SpecialName]
		public void set_ARTICLE_CUSTOM_DATA_VALUE(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22213, index, pv);
		}

		public PropertyValue ARTICLE_CUSTOM_DATA_VALUE
		{
			set
			{
				setProp((AnyPropertyId)22213, value);
			}
		}

		/// <summary>
		/// From here the PART_TERMINAL ids run consecutively from 22942 to 22948, then jump to the
		/// pair 22968 and 22969.
		/// </summary>
		[SpecialName]
		public void set_PART_TERMINAL_ADDITIONALLENGTHDEFAULT(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22942, index, pv);
		}

		public PropertyValue PART_TERMINAL_ADDITIONALLENGTHDEFAULT
		{
			set
			{
				setProp((AnyPropertyId)22942, value);
			}
		}

		[SpecialName]
		public void set_PART_TERMINAL_CREATE(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22943, index, pv);
		}

		public PropertyValue PART_TERMINAL_CREATE
		{
			set
			{
				setProp((AnyPropertyId)22943, value);
			}
		}

		[SpecialName]
		public void set_PART_TERMINAL_LASTCHANGE(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22944, index, pv);
		}

		public PropertyValue PART_TERMINAL_LASTCHANGE
		{
			set
			{
				setProp((AnyPropertyId)22944, value);
			}
		}

		[SpecialName]
		public void set_PART_TERMINAL_NAME(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22945, index, pv);
		}

		public PropertyValue PART_TERMINAL_NAME
		{
			set
			{
				setProp((AnyPropertyId)22945, value);
			}
		}

		[SpecialName]
		public void set_PART_TERMINAL_DESCRIPTION(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22946, index, pv);
		}

		public PropertyValue PART_TERMINAL_DESCRIPTION
		{
			set
			{
				setProp((AnyPropertyId)22946, value);
			}
		}

		[SpecialName]
		public void set_PART_TERMINAL_TYPEDEFAULT(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22947, index, pv);
		}

		public PropertyValue PART_TERMINAL_TYPEDEFAULT
		{
			set
			{
				setProp((AnyPropertyId)22947, value);
			}
		}

		[SpecialName]
		public void set_PART_TERMINAL_DIRECTION(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22948, index, pv);
		}

		public PropertyValue PART_TERMINAL_DIRECTION
		{
			set
			{
				setProp((AnyPropertyId)22948, value);
			}
		}

		[SpecialName]
		public void set_PART_TERMINAL_TYPEOFTERMINAL_DEFAULT(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22968, index, pv);
		}

		public PropertyValue PART_TERMINAL_TYPEOFTERMINAL_DEFAULT
		{
			set
			{
				setProp((AnyPropertyId)22968, value);
			}
		}

		[SpecialName]
		public void set_PART_TERMINAL_TERMINALSIZE_DEFAULT(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22969, index, pv);
		}

		public PropertyValue PART_TERMINAL_TERMINALSIZE_DEFAULT
		{
			set
			{
				setProp((AnyPropertyId)22969, value);
			}
		}

		[SpecialName]
		public void set_PART_LASTCHANGE_USER(int index, PropertyValue pv)
		{
			setProp((AnyPropertyId)22980, index, pv);
		}

		public PropertyValue PART_LASTCHANGE_USER
		{
			set
			{
				setProp((AnyPropertyId)22980, value);
			}
		}

		/// <summary>
		/// The class indexer writes slot index of property 22982, the same id that PART_CREATE_USER
		/// sets without an index, so list[i] = v is the indexed form of PART_CREATE_USER.
		/// </summary>
		public PropertyValue this[int index]
		{
			set
			{
				setProp((AnyPropertyId)22982, index, value);
			}
		}

		public PropertyValue PART_CREATE_USER
		{
			set
			{
				setProp((AnyPropertyId)22982, value);
			}
		}
	}
}
