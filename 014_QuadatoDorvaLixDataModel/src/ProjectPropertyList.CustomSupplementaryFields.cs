using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel
{
	/// <summary>
	/// Class containing properties of type Quadato.DorvaLix.DataModel.Project
	/// </summary>
	/// <version>2.6</version>
	public partial class ProjectPropertyList : StorableObjectPropertyList
	{
		public ProjectPropertyList(StorableObject obj) : base(obj)
		{
		}

		public ProjectPropertyList()
		{
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD16
		{
			// Only a setter is declared, so this property can be assigned but not read; reading
			// PROJ_CUSTOM_SUPPLEMENTARYFIELD16 does not compile.
			set
			{
				// The id is 40000 plus the field number, so field 16 writes id 40016. Every field
				// in this file keeps that rule, from 40016 up to 40071.
				setProp((AnyPropertyId)40016, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD17(int index, PropertyValue pv)
		{
			// Field 17 writes id 40017, the same id the PROJ_CUSTOM_SUPPLEMENTARYFIELD17 property
			// uses. The index and value go to setProp unchanged, with no bounds or null check
			// here.
			setProp((AnyPropertyId)40017, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD17
		{
			set
			{
				// Must stay 40017 to match set_PROJ_CUSTOM_SUPPLEMENTARYFIELD17; if the two ids
				// differ, the plain and the indexed write reach different properties.
				setProp((AnyPropertyId)40017, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD18(int index, PropertyValue pv)
		{
			// Field 18 maps to id 40018 (40000 + 18). The index is forwarded without any range
			// check in this method.
			setProp((AnyPropertyId)40018, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD18
		{
			set
			{
				// Same id 40018 as the indexed setter above, written here without an entry index.
				setProp((AnyPropertyId)40018, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD19(int index, PropertyValue pv)
		{
			// Field 19 maps to id 40019; index and pv are passed straight through to setProp.
			setProp((AnyPropertyId)40019, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD19
		{
			set
			{
				// Keep 40019 in step with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD19 so both forms write
				// the same field.
				setProp((AnyPropertyId)40019, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD20(int index, PropertyValue pv)
		{
			// Field 20 maps to id 40020; nothing here checks the index or the value.
			setProp((AnyPropertyId)40020, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD20
		{
			set
			{
				// The plain write of id 40020; it must match the indexed setter for field 20.
				setProp((AnyPropertyId)40020, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD21(int index, PropertyValue pv)
		{
			// Field 21 maps to id 40021; the index is forwarded unchanged.
			setProp((AnyPropertyId)40021, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD21
		{
			set
			{
				// Same id 40021 as set_PROJ_CUSTOM_SUPPLEMENTARYFIELD21, written without an index.
				setProp((AnyPropertyId)40021, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD22(int index, PropertyValue pv)
		{
			// Field 22 maps to id 40022 (40000 + 22); index and pv go to setProp as given.
			setProp((AnyPropertyId)40022, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD22
		{
			set
			{
				// Keep 40022 equal to the id in the indexed setter for field 22.
				setProp((AnyPropertyId)40022, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD23(int index, PropertyValue pv)
		{
			// Field 23 maps to id 40023; no range check on the index is made here.
			setProp((AnyPropertyId)40023, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD23
		{
			set
			{
				// The plain write of id 40023; it pairs with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD23.
				setProp((AnyPropertyId)40023, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD24(int index, PropertyValue pv)
		{
			// Field 24 maps to id 40024; the index is forwarded unchanged.
			setProp((AnyPropertyId)40024, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD24
		{
			set
			{
				// Same id 40024 as the indexed setter for field 24.
				setProp((AnyPropertyId)40024, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD25(int index, PropertyValue pv)
		{
			// Field 25 maps to id 40025; index and pv are passed straight through.
			setProp((AnyPropertyId)40025, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD25
		{
			set
			{
				// Keep 40025 in step with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD25.
				setProp((AnyPropertyId)40025, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD26(int index, PropertyValue pv)
		{
			// Field 26 maps to id 40026; nothing here checks the index or the value.
			setProp((AnyPropertyId)40026, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD26
		{
			set
			{
				// The plain write of id 40026, matching the indexed setter for field 26.
				setProp((AnyPropertyId)40026, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD27(int index, PropertyValue pv)
		{
			// Field 27 maps to id 40027 (40000 + 27); the index is forwarded unchanged.
			setProp((AnyPropertyId)40027, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD27
		{
			set
			{
				// Same id 40027 as set_PROJ_CUSTOM_SUPPLEMENTARYFIELD27, written without an index.
				setProp((AnyPropertyId)40027, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD28(int index, PropertyValue pv)
		{
			// Field 28 maps to id 40028; index and pv go to setProp as given.
			setProp((AnyPropertyId)40028, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD28
		{
			set
			{
				// Keep 40028 equal to the id in the indexed setter for field 28.
				setProp((AnyPropertyId)40028, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD29(int index, PropertyValue pv)
		{
			// Field 29 maps to id 40029; no range check on the index is made here.
			setProp((AnyPropertyId)40029, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD29
		{
			set
			{
				// The plain write of id 40029; it pairs with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD29.
				setProp((AnyPropertyId)40029, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD30(int index, PropertyValue pv)
		{
			// Field 30 maps to id 40030; the index is forwarded unchanged.
			setProp((AnyPropertyId)40030, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD30
		{
			set
			{
				// Same id 40030 as the indexed setter for field 30.
				setProp((AnyPropertyId)40030, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD31(int index, PropertyValue pv)
		{
			// Field 31 maps to id 40031; index and pv are passed straight through.
			setProp((AnyPropertyId)40031, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD31
		{
			set
			{
				// Keep 40031 in step with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD31.
				setProp((AnyPropertyId)40031, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD32(int index, PropertyValue pv)
		{
			// Field 32 maps to id 40032 (40000 + 32); nothing here checks the index or the value.
			setProp((AnyPropertyId)40032, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD32
		{
			set
			{
				// The plain write of id 40032, matching the indexed setter for field 32.
				setProp((AnyPropertyId)40032, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD33(int index, PropertyValue pv)
		{
			// Field 33 maps to id 40033; the index is forwarded unchanged.
			setProp((AnyPropertyId)40033, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD33
		{
			set
			{
				// Same id 40033 as set_PROJ_CUSTOM_SUPPLEMENTARYFIELD33, written without an index.
				setProp((AnyPropertyId)40033, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD34(int index, PropertyValue pv)
		{
			// Field 34 maps to id 40034; index and pv go to setProp as given.
			setProp((AnyPropertyId)40034, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD34
		{
			set
			{
				// Keep 40034 equal to the id in the indexed setter for field 34.
				setProp((AnyPropertyId)40034, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD35(int index, PropertyValue pv)
		{
			// Field 35 maps to id 40035; no range check on the index is made here.
			setProp((AnyPropertyId)40035, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD35
		{
			set
			{
				// The plain write of id 40035; it pairs with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD35.
				setProp((AnyPropertyId)40035, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD36(int index, PropertyValue pv)
		{
			// Field 36 maps to id 40036 (40000 + 36); the index is forwarded unchanged.
			setProp((AnyPropertyId)40036, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD36
		{
			set
			{
				// Same id 40036 as the indexed setter for field 36.
				setProp((AnyPropertyId)40036, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD37(int index, PropertyValue pv)
		{
			// Field 37 maps to id 40037; index and pv are passed straight through.
			setProp((AnyPropertyId)40037, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD37
		{
			set
			{
				// Keep 40037 in step with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD37.
				setProp((AnyPropertyId)40037, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD38(int index, PropertyValue pv)
		{
			// Field 38 maps to id 40038; nothing here checks the index or the value.
			setProp((AnyPropertyId)40038, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD38
		{
			set
			{
				// The plain write of id 40038, matching the indexed setter for field 38.
				setProp((AnyPropertyId)40038, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD39(int index, PropertyValue pv)
		{
			// Field 39 maps to id 40039; the index is forwarded unchanged.
			setProp((AnyPropertyId)40039, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD39
		{
			set
			{
				// Same id 40039 as set_PROJ_CUSTOM_SUPPLEMENTARYFIELD39, written without an index.
				setProp((AnyPropertyId)40039, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD40(int index, PropertyValue pv)
		{
			// Field 40 maps to id 40040 (40000 + 40); index and pv go to setProp as given.
			setProp((AnyPropertyId)40040, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD40
		{
			set
			{
				// Keep 40040 equal to the id in the indexed setter for field 40.
				setProp((AnyPropertyId)40040, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD41(int index, PropertyValue pv)
		{
			// Field 41 maps to id 40041; no range check on the index is made here.
			setProp((AnyPropertyId)40041, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD41
		{
			set
			{
				// The plain write of id 40041; it pairs with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD41.
				setProp((AnyPropertyId)40041, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD42(int index, PropertyValue pv)
		{
			// Field 42 maps to id 40042; the index is forwarded unchanged.
			setProp((AnyPropertyId)40042, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD42
		{
			set
			{
				// Same id 40042 as the indexed setter for field 42.
				setProp((AnyPropertyId)40042, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD43(int index, PropertyValue pv)
		{
			// Field 43 maps to id 40043; index and pv are passed straight through.
			setProp((AnyPropertyId)40043, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD43
		{
			set
			{
				// Keep 40043 in step with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD43.
				setProp((AnyPropertyId)40043, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD44(int index, PropertyValue pv)
		{
			// Field 44 maps to id 40044 (40000 + 44); nothing here checks the index or the value.
			setProp((AnyPropertyId)40044, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD44
		{
			set
			{
				// The plain write of id 40044, matching the indexed setter for field 44.
				setProp((AnyPropertyId)40044, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD45(int index, PropertyValue pv)
		{
			// Field 45 maps to id 40045; the index is forwarded unchanged.
			setProp((AnyPropertyId)40045, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD45
		{
			set
			{
				// Same id 40045 as set_PROJ_CUSTOM_SUPPLEMENTARYFIELD45, written without an index.
				setProp((AnyPropertyId)40045, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD46(int index, PropertyValue pv)
		{
			// Field 46 maps to id 40046; index and pv go to setProp as given.
			setProp((AnyPropertyId)40046, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD46
		{
			set
			{
				// Keep 40046 equal to the id in the indexed setter for field 46.
				setProp((AnyPropertyId)40046, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD47(int index, PropertyValue pv)
		{
			// Field 47 maps to id 40047; no range check on the index is made here.
			setProp((AnyPropertyId)40047, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD47
		{
			set
			{
				// The plain write of id 40047; it pairs with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD47.
				setProp((AnyPropertyId)40047, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD48(int index, PropertyValue pv)
		{
			// Field 48 maps to id 40048 (40000 + 48); the index is forwarded unchanged.
			setProp((AnyPropertyId)40048, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD48
		{
			set
			{
				// Same id 40048 as the indexed setter for field 48.
				setProp((AnyPropertyId)40048, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD49(int index, PropertyValue pv)
		{
			// Field 49 maps to id 40049; index and pv are passed straight through.
			setProp((AnyPropertyId)40049, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD49
		{
			set
			{
				// Keep 40049 in step with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD49.
				setProp((AnyPropertyId)40049, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD50(int index, PropertyValue pv)
		{
			// Field 50 maps to id 40050; nothing here checks the index or the value.
			setProp((AnyPropertyId)40050, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD50
		{
			set
			{
				// The plain write of id 40050, matching the indexed setter for field 50.
				setProp((AnyPropertyId)40050, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD51(int index, PropertyValue pv)
		{
			// Field 51 maps to id 40051; the index is forwarded unchanged.
			setProp((AnyPropertyId)40051, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD51
		{
			set
			{
				// Same id 40051 as set_PROJ_CUSTOM_SUPPLEMENTARYFIELD51, written without an index.
				setProp((AnyPropertyId)40051, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD52(int index, PropertyValue pv)
		{
			// Field 52 maps to id 40052 (40000 + 52); index and pv go to setProp as given.
			setProp((AnyPropertyId)40052, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD52
		{
			set
			{
				// Keep 40052 equal to the id in the indexed setter for field 52.
				setProp((AnyPropertyId)40052, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD53(int index, PropertyValue pv)
		{
			// Field 53 maps to id 40053; no range check on the index is made here.
			setProp((AnyPropertyId)40053, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD53
		{
			set
			{
				// The plain write of id 40053; it pairs with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD53.
				setProp((AnyPropertyId)40053, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD54(int index, PropertyValue pv)
		{
			// Field 54 maps to id 40054; the index is forwarded unchanged.
			setProp((AnyPropertyId)40054, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD54
		{
			set
			{
				// Same id 40054 as the indexed setter for field 54.
				setProp((AnyPropertyId)40054, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD55(int index, PropertyValue pv)
		{
			// Field 55 maps to id 40055; index and pv are passed straight through.
			setProp((AnyPropertyId)40055, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD55
		{
			set
			{
				// Keep 40055 in step with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD55.
				setProp((AnyPropertyId)40055, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD56(int index, PropertyValue pv)
		{
			// Field 56 maps to id 40056 (40000 + 56); nothing here checks the index or the value.
			setProp((AnyPropertyId)40056, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD56
		{
			set
			{
				// The plain write of id 40056, matching the indexed setter for field 56.
				setProp((AnyPropertyId)40056, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD57(int index, PropertyValue pv)
		{
			// Field 57 maps to id 40057; the index is forwarded unchanged.
			setProp((AnyPropertyId)40057, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD57
		{
			set
			{
				// Same id 40057 as set_PROJ_CUSTOM_SUPPLEMENTARYFIELD57, written without an index.
				setProp((AnyPropertyId)40057, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD58(int index, PropertyValue pv)
		{
			// Field 58 maps to id 40058; index and pv go to setProp as given.
			setProp((AnyPropertyId)40058, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD58
		{
			set
			{
				// Keep 40058 equal to the id in the indexed setter for field 58.
				setProp((AnyPropertyId)40058, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD59(int index, PropertyValue pv)
		{
			// Field 59 maps to id 40059; no range check on the index is made here.
			setProp((AnyPropertyId)40059, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD59
		{
			set
			{
				// The plain write of id 40059; it pairs with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD59.
				setProp((AnyPropertyId)40059, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD60(int index, PropertyValue pv)
		{
			// Field 60 maps to id 40060 (40000 + 60); the index is forwarded unchanged.
			setProp((AnyPropertyId)40060, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD60
		{
			set
			{
				// Same id 40060 as the indexed setter for field 60.
				setProp((AnyPropertyId)40060, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD61(int index, PropertyValue pv)
		{
			// Field 61 maps to id 40061; index and pv are passed straight through.
			setProp((AnyPropertyId)40061, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD61
		{
			set
			{
				// Keep 40061 in step with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD61.
				setProp((AnyPropertyId)40061, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD62(int index, PropertyValue pv)
		{
			// Field 62 maps to id 40062; nothing here checks the index or the value.
			setProp((AnyPropertyId)40062, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD62
		{
			set
			{
				// The plain write of id 40062, matching the indexed setter for field 62.
				setProp((AnyPropertyId)40062, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD63(int index, PropertyValue pv)
		{
			// Field 63 maps to id 40063; the index is forwarded unchanged.
			setProp((AnyPropertyId)40063, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD63
		{
			set
			{
				// Same id 40063 as set_PROJ_CUSTOM_SUPPLEMENTARYFIELD63, written without an index.
				setProp((AnyPropertyId)40063, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD64(int index, PropertyValue pv)
		{
			// Field 64 maps to id 40064 (40000 + 64); index and pv go to setProp as given.
			setProp((AnyPropertyId)40064, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD64
		{
			set
			{
				// Keep 40064 equal to the id in the indexed setter for field 64.
				setProp((AnyPropertyId)40064, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD65(int index, PropertyValue pv)
		{
			// Field 65 maps to id 40065; no range check on the index is made here.
			setProp((AnyPropertyId)40065, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD65
		{
			set
			{
				// The plain write of id 40065; it pairs with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD65.
				setProp((AnyPropertyId)40065, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD66(int index, PropertyValue pv)
		{
			// Field 66 maps to id 40066; the index is forwarded unchanged.
			setProp((AnyPropertyId)40066, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD66
		{
			set
			{
				// Same id 40066 as the indexed setter for field 66.
				setProp((AnyPropertyId)40066, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD67(int index, PropertyValue pv)
		{
			// Field 67 maps to id 40067; index and pv are passed straight through.
			setProp((AnyPropertyId)40067, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD67
		{
			set
			{
				// Keep 40067 in step with set_PROJ_CUSTOM_SUPPLEMENTARYFIELD67.
				setProp((AnyPropertyId)40067, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD68(int index, PropertyValue pv)
		{
			// Field 68 maps to id 40068 (40000 + 68); nothing here checks the index or the value.
			setProp((AnyPropertyId)40068, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD68
		{
			set
			{
				// The plain write of id 40068, matching the indexed setter for field 68.
				setProp((AnyPropertyId)40068, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD69(int index, PropertyValue pv)
		{
			// Field 69 maps to id 40069; the index is forwarded unchanged.
			setProp((AnyPropertyId)40069, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD69
		{
			set
			{
				// Same id 40069 as set_PROJ_CUSTOM_SUPPLEMENTARYFIELD69, written without an index.
				setProp((AnyPropertyId)40069, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD70(int index, PropertyValue pv)
		{
			// Field 70 maps to id 40070; index and pv go to setProp as given.
			setProp((AnyPropertyId)40070, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD70
		{
			set
			{
				// Keep 40070 equal to the id in the indexed setter for field 70.
				setProp((AnyPropertyId)40070, value);
			}
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[SpecialName]
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD71(int index, PropertyValue pv)
		{
			// Field 71 maps to id 40071, the highest id in this file; the index is forwarded with
			// no range check here.
			setProp((AnyPropertyId)40071, index, pv);
		}

		/// <summary>
		/// User-defined file field.
		/// <br/><b>Note:</b> Please access user-defined properties by identifying name.
		/// <code title="Example" description="A sample for writing the user-defined file field.">
		/// AnyPropertyId idx = PropertyList.STANDARDPROPERTIES.GetUserDefinedPropertyId("MyProperty");
		/// projectPropertyList.setProp(idx, "MyValue");
		/// </code>
		/// </summary>
		/// <value>User-defined file field.</value>
		/// <version>2.3</version>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD71
		{
			set
			{
				// The plain write of id 40071; it must match set_PROJ_CUSTOM_SUPPLEMENTARYFIELD71
				// so both forms reach the same field.
				setProp((AnyPropertyId)40071, value);
			}
		}
	}
}
