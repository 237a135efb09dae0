using System;
using System.ComponentModel;
using Quadato.DorvaLix.Base;
namespace Quadato.DorvaLix.DataModel
{
	///<summary>
	///Represents the class PROJECT_PROPERTY_LIST
	///</summary>
	public partial class ProjectPropertyList : StorableObjectPropertyList
	{
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD01
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
		{
			// The indexed form writes into one position of the property and passes the index
			// through unchanged. This method carries no Obsolete attribute, so callers see no
			// compiler warning here, unlike the matching property.
			this.setProp((AnyPropertyId)40001, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD01
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD01
		{
			set
			{
				// The property only has a setter, so it cannot be read back through this class.
				// Assigning to it calls the setProp overload that takes no index.
				this.setProp((AnyPropertyId)40001, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD02
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
		{
			// Project supplementary fields map field number n to id 40000 + n, so field 02 is
			// 40002. Keep each method and its property on the same id.
			this.setProp((AnyPropertyId)40002, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD02
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD02
		{
			set
			{
				// This setter and set_PROJ_CUSTOM_SUPPLEMENTARYFIELD02 must name the same id, or
				// the two ways of writing field 02 would land on different properties.
				this.setProp((AnyPropertyId)40002, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD03
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40003, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD03
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD03
		{
			set
			{
				this.setProp((AnyPropertyId)40003, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD04
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40004, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD04
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD04
		{
			set
			{
				this.setProp((AnyPropertyId)40004, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD05
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40005, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD05
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD05
		{
			set
			{
				this.setProp((AnyPropertyId)40005, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD06
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40006, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD06
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD06
		{
			set
			{
				this.setProp((AnyPropertyId)40006, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD07
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40007, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD07
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD07
		{
			set
			{
				this.setProp((AnyPropertyId)40007, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD08
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40008, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD08
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD08
		{
			set
			{
				this.setProp((AnyPropertyId)40008, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD09
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40009, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD09
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD09
		{
			set
			{
				this.setProp((AnyPropertyId)40009, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD10
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD10(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40010, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD10
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD10
		{
			set
			{
				this.setProp((AnyPropertyId)40010, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD11
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD11(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40011, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD11
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD11
		{
			set
			{
				this.setProp((AnyPropertyId)40011, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD12
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD12(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40012, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD12
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD12
		{
			set
			{
				this.setProp((AnyPropertyId)40012, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD13
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD13(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40013, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD13
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD13
		{
			set
			{
				this.setProp((AnyPropertyId)40013, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD14
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD14(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40014, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD14
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD14
		{
			set
			{
				this.setProp((AnyPropertyId)40014, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD15
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD15(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)40015, index, pv);
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD15
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD15
		{
			set
			{
				this.setProp((AnyPropertyId)40015, value);
			}
		}
		/// <summary>
		///Set the property PROJ_CUSTOM_SUPPLEMENTARYFIELD16
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD16(int index, PropertyValue pv)
		{
			// Field 16 uses id 40016 and follows the same 40000 + n rule as fields 01 to 15.
			this.setProp((AnyPropertyId)40016, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_SPARE
		///</summary>
		public void set_FUNC_ARTICLE_SPARE(int index, PropertyValue pv)
		{
			// The article ids from 20907 to 20924 run without gaps in the order they are declared
			// here. Spare, wear, lifetime, stress, usage and maintenance take 20907 to 20912.
			this.setProp((AnyPropertyId)20907, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_SPARE
		///</summary>
		public PropertyValue FUNC_ARTICLE_SPARE
		{
			set
			{
				// This setter is not marked Obsolete, unlike the supplementary-field properties,
				// so it stays visible in the editor.
				this.setProp((AnyPropertyId)20907, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_WEAR
		///</summary>
		public void set_FUNC_ARTICLE_WEAR(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20908, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_WEAR
		///</summary>
		public PropertyValue FUNC_ARTICLE_WEAR
		{
			set
			{
				this.setProp((AnyPropertyId)20908, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_LIFETIME
		///</summary>
		public void set_FUNC_ARTICLE_LIFETIME(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20909, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_LIFETIME
		///</summary>
		public PropertyValue FUNC_ARTICLE_LIFETIME
		{
			set
			{
				this.setProp((AnyPropertyId)20909, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_STRESS
		///</summary>
		public void set_FUNC_ARTICLE_STRESS(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20910, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_STRESS
		///</summary>
		public PropertyValue FUNC_ARTICLE_STRESS
		{
			set
			{
				this.setProp((AnyPropertyId)20910, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_USAGE
		///</summary>
		public void set_FUNC_ARTICLE_USAGE(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20911, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_USAGE
		///</summary>
		public PropertyValue FUNC_ARTICLE_USAGE
		{
			set
			{
				this.setProp((AnyPropertyId)20911, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_MAINTENANCE
		///</summary>
		public void set_FUNC_ARTICLE_MAINTENANCE(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20912, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_MAINTENANCE
		///</summary>
		public PropertyValue FUNC_ARTICLE_MAINTENANCE
		{
			set
			{
				this.setProp((AnyPropertyId)20912, value);
			}
		}
		/// <summary>
		///Set the property PROJ_ARTICLEREF_CRAFT
		///</summary>
		public void set_PROJ_ARTICLEREF_CRAFT(int index, PropertyValue pv)
		{
			// Craft 20913 and subcraft 20914 come straight after the article number ids.
			this.setProp((AnyPropertyId)20913, index, pv);
		}
		/// <summary>
		///Set the property PROJ_ARTICLEREF_CRAFT
		///</summary>
		public PropertyValue PROJ_ARTICLEREF_CRAFT
		{
			set
			{
				this.setProp((AnyPropertyId)20913, value);
			}
		}
		/// <summary>
		///Set the property PROJ_ARTICLEREF_SUBCRAFT
		///</summary>
		public void set_PROJ_ARTICLEREF_SUBCRAFT(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20914, index, pv);
		}
		/// <summary>
		///Set the property PROJ_ARTICLEREF_SUBCRAFT
		///</summary>
		public PropertyValue PROJ_ARTICLEREF_SUBCRAFT
		{
			set
			{
				this.setProp((AnyPropertyId)20914, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ADDITIONAL_TEXTFIELD
		///</summary>
		public void set_FUNC_ARTICLE_ADDITIONAL_TEXTFIELD(int index, PropertyValue pv)
		{
			// The text field 20915 and bool field 20916 are separate ids. The type a PropertyValue
			// must hold for each one is not checked in this class.
			this.setProp((AnyPropertyId)20915, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ADDITIONAL_TEXTFIELD
		///</summary>
		public PropertyValue FUNC_ARTICLE_ADDITIONAL_TEXTFIELD
		{
			set
			{
				this.setProp((AnyPropertyId)20915, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ADDITIONAL_BOOLFIELD
		///</summary>
		public void set_FUNC_ARTICLE_ADDITIONAL_BOOLFIELD(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20916, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ADDITIONAL_BOOLFIELD
		///</summary>
		public PropertyValue FUNC_ARTICLE_ADDITIONAL_BOOLFIELD
		{
			set
			{
				this.setProp((AnyPropertyId)20916, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_EXTERNAL_PLACEMENT
		///</summary>
		public void set_FUNC_ARTICLE_EXTERNAL_PLACEMENT(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20917, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_EXTERNAL_PLACEMENT
		///</summary>
		public PropertyValue FUNC_ARTICLE_EXTERNAL_PLACEMENT
		{
			set
			{
				this.setProp((AnyPropertyId)20917, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_MOUNTINGSITE
		///</summary>
		public void set_FUNC_ARTICLE_MOUNTINGSITE(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20918, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_MOUNTINGSITE
		///</summary>
		public PropertyValue FUNC_ARTICLE_MOUNTINGSITE
		{
			set
			{
				this.setProp((AnyPropertyId)20918, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_ORDERNR
		///</summary>
		public void set_FUNC_ARTICLE_ORDERNR(int index, PropertyValue pv)
		{
			// The order number 20919, supplier 20920 and manufacturer 20921 keep consecutive ids.
			this.setProp((AnyPropertyId)20919, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_ORDERNR
		///</summary>
		public PropertyValue FUNC_ARTICLE_ORDERNR
		{
			set
			{
				this.setProp((AnyPropertyId)20919, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PROPERTYVALUE_SUPPLIER
		///</summary>
		public void set_FUNC_ARTICLE_SUPPLIER(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20920, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PROPERTYVALUE_SUPPLIER
		///</summary>
		public PropertyValue FUNC_ARTICLE_SUPPLIER
		{
			set
			{
				this.setProp((AnyPropertyId)20920, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_MANUFACTURER
		///</summary>
		public void set_FUNC_ARTICLE_MANUFACTURER(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20921, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_MANUFACTURER
		///</summary>
		public PropertyValue FUNC_ARTICLE_MANUFACTURER
		{
			set
			{
				this.setProp((AnyPropertyId)20921, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ASSEMBLY_STRUCTURE
		///</summary>
		public void set_FUNC_ARTICLE_ASSEMBLY_STRUCTURE(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20922, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ASSEMBLY_STRUCTURE
		///</summary>
		public PropertyValue FUNC_ARTICLE_ASSEMBLY_STRUCTURE
		{
			set
			{
				this.setProp((AnyPropertyId)20922, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ASSEMBLYVARIANT
		///</summary>
		public void set_FUNC_ARTICLE_ASSEMBLYVARIANT(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)20923, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ASSEMBLYVARIANT
		///</summary>
		public PropertyValue FUNC_ARTICLE_ASSEMBLYVARIANT
		{
			set
			{
				this.setProp((AnyPropertyId)20923, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTSLISTGROUP
		///</summary>
		public void set_FUNC_ARTICLEREF_PARTSLISTGROUP(int index, PropertyValue pv)
		{
			// The member name leaves out the ARTICLE_ segment that the summary shows, but it still
			// uses id 20924, the next id after assembly variant 20923.
			this.setProp((AnyPropertyId)20924, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTSLISTGROUP
		///</summary>
		public PropertyValue FUNC_ARTICLEREF_PARTSLISTGROUP
		{
			set
			{
				this.setProp((AnyPropertyId)20924, value);
			}
		}
		/// <summary>
		///Set the property PROJECT_SUBPROJECTORIGIN
		///</summary>
		public void set_PROJECT_SUBPROJECTORIGIN(int index, PropertyValue pv)
		{
			// The subproject origin 25100 and subproject number 25101 form their own id block.
			this.setProp((AnyPropertyId)25100, index, pv);
		}
		/// <summary>
		///Set the property PROJECT_SUBPROJECTORIGIN
		///</summary>
		public PropertyValue PROJECT_SUBPROJECTORIGIN
		{
			set
			{
				this.setProp((AnyPropertyId)25100, value);
			}
		}
		/// <summary>
		///Set the property SUBPROJECT_NUMBER
		///</summary>
		public void set_SUBPROJECT_NUMBER(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)25101, index, pv);
		}
		/// <summary>
		///Set the property SUBPROJECT_NUMBER
		///</summary>
		public PropertyValue SUBPROJECT_NUMBER
		{
			set
			{
				this.setProp((AnyPropertyId)25101, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH
		///</summary>
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH(int index, PropertyValue pv)
		{
			// The partial length ids step by two: 31008, 31010, 31012, and then note 31014. Odd
			// ids between them are not used in this class.
			this.setProp((AnyPropertyId)31008, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH
		///</summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH
		{
			set
			{
				this.setProp((AnyPropertyId)31008, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH_VALUE
		///</summary>
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH_VALUE(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31010, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH_VALUE
		///</summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_VALUE
		{
			set
			{
				this.setProp((AnyPropertyId)31010, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH_UNIT
		///</summary>
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH_UNIT(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31012, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH_UNIT
		///</summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_UNIT
		{
			set
			{
				this.setProp((AnyPropertyId)31012, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_NOTE
		///</summary>
		public void set_FUNC_ARTICLE_NOTE(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31014, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_NOTE
		///</summary>
		public PropertyValue FUNC_ARTICLE_NOTE
		{
			set
			{
				this.setProp((AnyPropertyId)31014, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH_IN_PROJECT_UNIT
		///</summary>
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT(int index, PropertyValue pv)
		{
			// The in-project-unit 31040, with-project-unit 31043 and quantity 31044 ids are not
			// contiguous. Copy each one as written.
			this.setProp((AnyPropertyId)31040, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH_IN_PROJECT_UNIT
		///</summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT
		{
			set
			{
				this.setProp((AnyPropertyId)31040, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH_WITH_PROJECT_UNIT
		///</summary>
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31043, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH_WITH_PROJECT_UNIT
		///</summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT
		{
			set
			{
				this.setProp((AnyPropertyId)31043, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_QUANTITY_IN_PROJECT_UNIT
		///</summary>
		public void set_FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31044, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_QUANTITY_IN_PROJECT_UNIT
		///</summary>
		public PropertyValue FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT
		{
			set
			{
				this.setProp((AnyPropertyId)31044, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD01
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
		{
			// Article supplementary fields 01 to 05 map to 31070 to 31074, so field 01 is 31070
			// and field 05 is 31074.
			this.setProp((AnyPropertyId)31070, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD01
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01
		{
			set
			{
				// The Obsolete and EditorBrowsable(Never) attributes sit only on this property, so
				// code that already assigns it still compiles with a warning. The indexed method
				// above stays unmarked.
				this.setProp((AnyPropertyId)31070, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD02
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31071, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD02
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02
		{
			set
			{
				this.setProp((AnyPropertyId)31071, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD03
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31072, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD03
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03
		{
			set
			{
				this.setProp((AnyPropertyId)31072, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD04
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31073, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD04
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04
		{
			set
			{
				this.setProp((AnyPropertyId)31073, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD05
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31074, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD05
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05
		{
			set
			{
				this.setProp((AnyPropertyId)31074, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD06
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
		{
			// Supplementary fields 06 and 07 jump from id 31074 to 31087 and 31088, so the field
			// number cannot be turned into an id by adding an offset to 31070. Each id must be
			// taken from this mapping as written.
			this.setProp((AnyPropertyId)31087, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD06
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06
		{
			set
			{
				this.setProp((AnyPropertyId)31087, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD07
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31088, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD07
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07
		{
			set
			{
				this.setProp((AnyPropertyId)31088, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH_FULL
		///</summary>
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH_FULL(int index, PropertyValue pv)
		{
			// The full partial length 31091 sits between the supplementary field blocks rather
			// than next to the other partial length ids.
			this.setProp((AnyPropertyId)31091, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_PARTIAL_LENGTH_FULL
		///</summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_FULL
		{
			set
			{
				this.setProp((AnyPropertyId)31091, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_ERPNR
		///</summary>
		public void set_FUNC_ARTICLE_ERPNR(int index, PropertyValue pv)
		{
			// The ERP number 31117 is separate from the article number ids in the 20907 to 20912
			// range.
			this.setProp((AnyPropertyId)31117, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_ARTICLE_NUMBER_ERPNR
		///</summary>
		public PropertyValue FUNC_ARTICLE_ERPNR
		{
			set
			{
				this.setProp((AnyPropertyId)31117, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD08
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
		{
			// Supplementary fields 08 to 20 continue at 31120 to 31132, after ERP number 31117 and
			// partial length full 31091. The numeric order of the ids does not follow the field
			// numbers across the whole range.
			this.setProp((AnyPropertyId)31120, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD08
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08
		{
			set
			{
				this.setProp((AnyPropertyId)31120, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD09
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31121, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD09
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09
		{
			set
			{
				this.setProp((AnyPropertyId)31121, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD10
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31122, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD10
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10
		{
			set
			{
				this.setProp((AnyPropertyId)31122, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD11
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31123, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD11
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11
		{
			set
			{
				this.setProp((AnyPropertyId)31123, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD12
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31124, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD12
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12
		{
			set
			{
				this.setProp((AnyPropertyId)31124, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD13
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31125, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD13
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13
		{
			set
			{
				this.setProp((AnyPropertyId)31125, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD14
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31126, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD14
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14
		{
			set
			{
				this.setProp((AnyPropertyId)31126, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD15
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31127, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD15
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15
		{
			set
			{
				this.setProp((AnyPropertyId)31127, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD16
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16(int index, PropertyValue pv)
		{
			// Field 16 is 31128, which is 31120 + (16 − 8), the same spacing as fields 08 to 20.
			this.setProp((AnyPropertyId)31128, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD16
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16
		{
			set
			{
				this.setProp((AnyPropertyId)31128, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD17
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31129, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD17
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17
		{
			set
			{
				this.setProp((AnyPropertyId)31129, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD18
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31130, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD18
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18
		{
			set
			{
				this.setProp((AnyPropertyId)31130, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD19
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19(int index, PropertyValue pv)
		{
			this.setProp((AnyPropertyId)31131, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD19
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19
		{
			set
			{
				this.setProp((AnyPropertyId)31131, value);
			}
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD20
		///Please access user-defined properties by identifying name.
		///</summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20(int index, PropertyValue pv)
		{
			// Field 20 is 31132, the last id in the 31120 block.
			this.setProp((AnyPropertyId)31132, index, pv);
		}
		/// <summary>
		///Set the property FUNC_ARTICLE_ARTICLEREF_CUSTOM_SUPPLEMENTARYFIELD20
		///Please access user-defined properties by identifying name.
		///</summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20
		{
			set
			{
				this.setProp((AnyPropertyId)31132, value);
			}
		}
	}
}
