/*
 * Adds to FunctionPropertyList a long run of write-only members. Each one forwards a PropertyValue
 * to setProp along with one fixed AnyPropertyId, so callers can assign article, project-reference,
 * connection, harness and user-defined field values by member name instead of passing identifiers.
 * Nearly every property has a matching set_X(int, PropertyValue) method, which forwards an extra
 * index to the three-argument setProp overload so that one element of that property can be
 * addressed. None of these members reads a value back or holds state of its own. Validation,
 * storage and null or index handling all happen inside setProp, so the identifier literal is the
 * only thing that tells one member apart from another.
 */
using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Object Function management class (Object Layer).
    /// </summary>
    public partial class FunctionPropertyList : FunctionBasePropertyList
    {
		
		/// <summary>
		/// Article arrangement
		/// </summary>
		public PropertyValue FUNC_ARTICLE_STRESS
		{
			// Assigning forwards the value unchanged to the two-argument setProp. This is the only
			// property in this file without an indexed set_ overload, so from this class only the
			// whole-value form is available for it.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_STRESS, value); }
		}
		
		/// <summary>
		/// Item-specific consumption
		/// </summary>
		public PropertyValue FUNC_ARTICLE_USAGE
		{
			// Whole-value form. The value goes straight to setProp with no null check in this
			// setter, so whatever a null PropertyValue does is decided by setProp alone.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_USAGE, value); }
		}
		
		/// <summary>
		/// The extra int parameter keeps this signature distinct from
		/// set_FUNC_ARTICLE_USAGE(PropertyValue), which C# reserves for the property's own setter.
		/// A method with only a PropertyValue parameter and this name would fail to compile.
		/// </summary>
		public void set_FUNC_ARTICLE_USAGE(int index, PropertyValue pv)
		{
			// The index is passed on as given, with no range check here. For example,
			// set_FUNC_ARTICLE_USAGE(2, pv) hands 2 directly to setProp, which alone decides what
			// a negative or out-of-range index does.
			setProp(AnyPropertyId.FUNC_ARTICLE_USAGE, index, pv);
		}
		
		/// <summary>
		/// Article-specific maintenance
		/// </summary>
		public PropertyValue FUNC_ARTICLE_MAINTENANCE
		{
			// The identifier literal is the only link between this member name and the entry
			// written. Changing the literal redirects every write made through
			// FUNC_ARTICLE_MAINTENANCE.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_MAINTENANCE, value); }
		}
		
		/// <summary>
		/// Indexed counterpart of the property above. It must pass the same identifier, or indexed
		/// and whole-value writes would land on different entries.
		/// </summary>
		public void set_FUNC_ARTICLE_MAINTENANCE(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_MAINTENANCE, index, pv);
		}
		
		/// <summary>
		/// Craft
		/// </summary>
		public PropertyValue PROJ_ARTICLEREF_CRAFT
		{
			// This member uses a PROJ_ARTICLEREF identifier rather than a FUNC_ARTICLE one. The
			// class does no translation between identifier groups; it hands over exactly the
			// identifier the member names.
			set { setProp(AnyPropertyId.PROJ_ARTICLEREF_CRAFT, value); }
		}
		
		/// <summary>
		/// Indexed write of the craft entry; the index and value go through unchanged.
		/// </summary>
		public void set_PROJ_ARTICLEREF_CRAFT(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_ARTICLEREF_CRAFT, index, pv);
		}
		
		/// <summary>
		/// Subcraft
		/// </summary>
		public PropertyValue PROJ_ARTICLEREF_SUBCRAFT
		{
			// Craft and subcraft use separate identifiers, and nothing in this code sets one from
			// the other. A caller that needs both must assign each one.
			set { setProp(AnyPropertyId.PROJ_ARTICLEREF_SUBCRAFT, value); }
		}

        /// <summary>
        /// Same two-parameter pattern, which avoids the reserved single-parameter
        /// set_PROJ_ARTICLEREF_SUBCRAFT signature.
        /// </summary>
        public void set_PROJ_ARTICLEREF_SUBCRAFT(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_ARTICLEREF_SUBCRAFT, index, pv);
		}	
		
		/// <summary>
		/// Article-specific additional textfield
		/// </summary>
		public PropertyValue FUNC_ARTICLE_ADDITIONAL_TEXTFIELD
		{
			// Text field entry. PropertyValue is the only type checked at compile time, so any
			// check on the text content has to happen in setProp or PropertyValue.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_TEXTFIELD, value); }
		}
		
		/// <summary>
		/// Writes one indexed element of the additional text field.
		/// </summary>
		public void set_FUNC_ARTICLE_ADDITIONAL_TEXTFIELD(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_TEXTFIELD, index, pv);
		}
		
		/// <summary>
		/// Item-specific additional bool field
		/// </summary>
		public PropertyValue FUNC_ARTICLE_ADDITIONAL_BOOLFIELD
		{
			// Although the summary says bool field, the member is typed PropertyValue, so the
			// compiler does not stop a non-bool value being assigned here.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_BOOLFIELD, value); }
		}
		
		/// <summary>
		/// Indexed write of the bool field, forwarded without any conversion.
		/// </summary>
		public void set_FUNC_ARTICLE_ADDITIONAL_BOOLFIELD(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_BOOLFIELD, index, pv);
		}
		
		/// <summary>
		/// Point of delivery
		/// </summary>
		public PropertyValue FUNC_ARTICLE_EXTERNAL_PLACEMENT
		{
			// Point-of-delivery entry, written through the same pass-through setter as the rest of
			// the file.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_PLACEMENT, value); }
		}
		
		/// <summary>
		/// The index is not checked in this method; setProp alone decides how an index is handled.
		/// </summary>
		public void set_FUNC_ARTICLE_EXTERNAL_PLACEMENT(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_PLACEMENT, index, pv);
		}
		
		/// <summary>
		/// Installation location
		/// </summary>
		public PropertyValue FUNC_ARTICLE_MOUNTINGSITE
		{
			// This passes FUNC_ARTICLE_MOUNTINGSITE, which is a different identifier from the
			// ARTICLE_MOUNTINGSITE member further down. This file does not link the two.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_MOUNTINGSITE, value); }
		}
		
		/// <summary>
		/// Indexed write of FUNC_ARTICLE_MOUNTINGSITE only; ARTICLE_MOUNTINGSITE is left as it is
		/// by this call.
		/// </summary>
		public void set_FUNC_ARTICLE_MOUNTINGSITE(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_MOUNTINGSITE, index, pv);
		}
		
		/// <summary>
		/// Order number
		/// </summary>
		public PropertyValue FUNC_ARTICLE_ORDERNR
		{
			// Order number entry. The value is forwarded as given, with no format or emptiness
			// check in this setter.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_ORDERNR, value); }
		}
		
		/// <summary>
		/// Indexed order number write. It addresses the element chosen by index and leaves any
		/// other handling to setProp.
		/// </summary>
		public void set_FUNC_ARTICLE_ORDERNR(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_ORDERNR, index, pv);
		}
		
		/// <summary>
		/// Supplier
		/// </summary>
		public PropertyValue FUNC_ARTICLE_SUPPLIER
		{
			// Supplier entry, forwarded unchanged to setProp.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_SUPPLIER, value); }
		}
		
		/// <summary>
		/// Indexed supplier write, which has the same two-parameter shape as its neighbours.
		/// </summary>
		public void set_FUNC_ARTICLE_SUPPLIER(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_SUPPLIER, index, pv);
		}
		
		/// <summary>
		/// Manufacturer
		/// </summary>
		public PropertyValue FUNC_ARTICLE_MANUFACTURER
		{
			// Manufacturer entry. It shares the pass-through pattern, so writing it has no effect
			// on supplier or order number within this code.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_MANUFACTURER, value); }
		}
		/// <summary>
		/// Indexed manufacturer write, passing the index and value straight through.
		/// </summary>
		public void set_FUNC_ARTICLE_MANUFACTURER(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_MANUFACTURER, index, pv);
		}
		
		/// <summary>
		/// Assembly system
		/// </summary>
		public PropertyValue FUNC_ARTICLE_ASSEMBLY_STRUCTURE
		{
			// Assembly system entry, with an identifier separate from the assembly variant below.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY_STRUCTURE, value); }
		}
		
		public void set_FUNC_ARTICLE_ASSEMBLY_STRUCTURE(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY_STRUCTURE, index, pv);
		}
		
		/// <summary>
		/// Assembly system variant
		/// </summary>
		public PropertyValue FUNC_ARTICLE_ASSEMBLYVARIANT
		{
			// The variant uses its own identifier, and this setter does not check the value
			// against the assembly system written above.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLYVARIANT, value); }
		}
		
		public void set_FUNC_ARTICLE_ASSEMBLYVARIANT(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLYVARIANT, index, pv);
		}
		
		/// <summary>
		/// Parts list group
		/// </summary>
		public PropertyValue FUNC_ARTICLEREF_PARTSLISTGROUP
		{
			// This member uses a FUNC_ARTICLEREF prefix rather than FUNC_ARTICLE; the member name
			// mirrors the identifier exactly.
			set { setProp(AnyPropertyId.FUNC_ARTICLEREF_PARTSLISTGROUP, value); }
		}
		
		public void set_FUNC_ARTICLEREF_PARTSLISTGROUP(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLEREF_PARTSLISTGROUP, index, pv);
		}
		
		/// <summary>
		/// This member has no XML summary, so IDE tooltips show no description for it. It otherwise
		/// follows the same write-only forwarding.
		/// </summary>
		public PropertyValue MESSAGEMGMT_MESSAGES
		{
			set { setProp(AnyPropertyId.MESSAGEMGMT_MESSAGES, value); }
		}
		
		/// <summary>
		/// Indexed message write. The index chooses which element setProp receives.
		/// </summary>
		public void set_MESSAGEMGMT_MESSAGES(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.MESSAGEMGMT_MESSAGES, index, pv);
		}
		
		/// <summary>
		/// mounting site of article
		/// </summary>
		public PropertyValue ARTICLE_MOUNTINGSITE
		{
			// A separate identifier from FUNC_ARTICLE_MOUNTINGSITE. Assigning here writes only
			// ARTICLE_MOUNTINGSITE in this code.
			set { setProp(AnyPropertyId.ARTICLE_MOUNTINGSITE, value); }
		}
		
		public void set_ARTICLE_MOUNTINGSITE(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.ARTICLE_MOUNTINGSITE, index, pv);
		}
		
		/// <summary>
		/// Craft name
		/// </summary>
		public PropertyValue EDITINGAREA_CRAFT
		{
			// An editing-area craft identifier, distinct from PROJ_ARTICLEREF_CRAFT above; the two
			// are set independently.
			set { setProp(AnyPropertyId.EDITINGAREA_CRAFT, value); }
		}
		
		public void set_EDITINGAREA_CRAFT(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.EDITINGAREA_CRAFT, index, pv);
		}
		
		/// <summary>
		/// unique ObjectID for AutomationML (Parts list)
		/// </summary>
		public PropertyValue AUTOMATIONML_OBJECTID
		{
			// This setter does nothing about uniqueness; it only forwards the value under
			// AUTOMATIONML_OBJECTID.
			set { setProp(AnyPropertyId.AUTOMATIONML_OBJECTID, value); }
		}
		
		public void set_AUTOMATIONML_OBJECTID(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.AUTOMATIONML_OBJECTID, index, pv);
		}
		
		/// <summary>
		/// unique ObjectID for AutomationML (Parts)
		/// </summary>
		public PropertyValue AUTOMATIONML_OBJECTID_2
		{
			// The _2 identifier is separate from AUTOMATIONML_OBJECTID, so parts-list and part IDs
			// are written as two entries.
			set { setProp(AnyPropertyId.AUTOMATIONML_OBJECTID_2, value); }
		}
		
		public void set_AUTOMATIONML_OBJECTID_2(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.AUTOMATIONML_OBJECTID_2, index, pv);
		}
		
		/// <summary>
		/// External cross reference
		/// </summary>
		public PropertyValue FUNCTION_EXTERNALCROSSREFERENCE
		{
			// External cross-reference entry, forwarded unchanged to setProp.
			set { setProp(AnyPropertyId.FUNCTION_EXTERNALCROSSREFERENCE, value); }
		}
		
		public void set_FUNCTION_EXTERNALCROSSREFERENCE(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNCTION_EXTERNALCROSSREFERENCE, index, pv);
		}
		
		/// <summary>
		/// Partial length
		/// </summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH
		{
			// The partial-length family (plain, value, unit, in project unit, with project unit,
			// full) uses six separate identifiers. No code here derives one from another, so a
			// caller must set each related entry it relies on.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH, value); }
		}
		
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH, index, pv);
		}
		
		/// <summary>
		/// Partial length value
		/// </summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_VALUE
		{
			// For example, a length of 2.5 in metres takes one write here and one on
			// FUNC_ARTICLE_PARTIAL_LENGTH_UNIT. Neither setter converts or combines the values.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_VALUE, value); }
		}
		
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH_VALUE(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_VALUE, index, pv);
		}
		
		/// <summary>
		/// Partial length unit
		/// </summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_UNIT
		{
			// The unit is stored under its own identifier, and assigning it does not rescale the
			// value written above.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_UNIT, value); }
		}
		
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH_UNIT(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_UNIT, index, pv);
		}
		
		/// <summary>
		/// Explanation
		/// </summary>
		public PropertyValue FUNC_ARTICLE_NOTE
		{
			// Note entry, forwarded as given.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_NOTE, value); }
		}
		
		public void set_FUNC_ARTICLE_NOTE(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_NOTE, index, pv);
		}
		
		/// <summary>
		/// Intrinsically safe
		/// </summary>
		public PropertyValue INTRINSICSAFETY
		{
			// Intrinsic safety flag, typed PropertyValue like the rest, so this setter imposes no
			// boolean restriction.
			set { setProp(AnyPropertyId.INTRINSICSAFETY, value); }
		}
		
		public void set_INTRINSICSAFETY(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.INTRINSICSAFETY, index, pv);
		}

		/// <summary>
		/// Partial length in project unit
		/// </summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT
		{
			// "In project unit" and "with project unit" below pass different identifiers and are
			// written independently of each other.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT, value); }
		}
		
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT, index, pv);
		}
		
		/// <summary>
		/// Partial length with project unit
		/// </summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT
		{
			// Another separate partial-length entry. Writing it leaves
			// FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT untouched in this code.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT, value); }
		}
		
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT, index, pv);
		}
		
		/// <summary>
		/// Article quantity in project unit
		/// </summary>
		public PropertyValue FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT
		{
			// Quantity entry, forwarded with no numeric range check in this setter.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT, value); }
		}
		
		public void set_FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT, index, pv);
		}
		
		/// <summary>
		/// Obsolete turns every use of this property into a compiler warning carrying the given
		/// message. EditorBrowsable Never hides it from IntelliSense completion for callers in
		/// other projects, so existing code still builds while new code gets no completion hint for
		/// it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01, value); }
		}
		
		/// <summary>
		/// Both attributes sit only on the property. This indexed method carries neither, so calls
		/// to it are shown and compile without a warning.
		/// </summary>
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01, index, pv);
		}
	
		/// <summary>
		/// User-defined fields 01 to 20 repeat one pattern where only the numeric suffix changes. A
		/// suffix that differs between member name and identifier would write another field with no
		/// error.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02, index, pv);
		}
	
		/// <summary>
		/// The same obsolete, hidden property shape, for field 03.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03, index, pv);
		}
	
		/// <summary>
		/// Field 04 follows the same attribute and forwarding pattern.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06, index, pv);
		}
	
		/// <summary>
		/// Field 07 ends the first run of custom fields; unrelated members come before field 08
		/// continues the numbering.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07, index, pv);
		}
	
		/// <summary>
		/// Full Length of Part
		/// </summary>
		public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_FULL
		{
			// The full length has its own identifier and is not computed here from the partial
			// lengths above.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_FULL, value); }
		}
		
		public void set_FUNC_ARTICLE_PARTIAL_LENGTH_FULL(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_FULL, index, pv);
		}
		
		/// <summary>
		/// Wiring path
		/// </summary>
		public PropertyValue CONNECTION_WIRING_PATH
		{
			// This is a CONNECTION identifier exposed on the function property list, with the same
			// pass-through forwarding.
			set { setProp(AnyPropertyId.CONNECTION_WIRING_PATH, value); }
		}
		
		public void set_CONNECTION_WIRING_PATH(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.CONNECTION_WIRING_PATH, index, pv);
		}
		
		/// <summary>
		/// Protected routing
		/// </summary>
		public PropertyValue CONNECTION_PROTECTED_ROUTING
		{
			// Protected routing is also a CONNECTION identifier, set separately from the wiring
			// path.
			set { setProp(AnyPropertyId.CONNECTION_PROTECTED_ROUTING, value); }
		}
		
		public void set_CONNECTION_PROTECTED_ROUTING(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.CONNECTION_PROTECTED_ROUTING, index, pv);
		}
		
		/// <summary>
		/// ERP item number
		/// </summary>
		public PropertyValue FUNC_ARTICLE_ERPNR
		{
			// ERP item number, stored under its own identifier and independent of
			// FUNC_ARTICLE_ORDERNR.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_ERPNR, value); }
		}
		
		public void set_FUNC_ARTICLE_ERPNR(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_ERPNR, index, pv);
		}
	
		/// <summary>
		/// User-defined field 8
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08
		{
			// Numbering resumes at 08 after the unrelated members. Position in the file has no
			// effect; only the identifier decides which field is written.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14, index, pv);
		}
	
		/// <summary>
		/// User-defined field 15
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15
		{
			// Field 15 keeps the same attributes, so any use of the property still gives the
			// obsolete warning.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19
		{
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20
		{
			// Field 20 is the last of the FUNC_ARTICLE_CUSTOM series in this file.
			set { setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20, value); }
		}
		
		public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20, index, pv);
		}
		
		/// <summary>
		/// Harness name
		/// </summary>
		public PropertyValue HARNESS_NAME
		{
			// Harness name entry, forwarded unchanged.
			set { setProp(AnyPropertyId.HARNESS_NAME, value); }
		}
		
		public void set_HARNESS_NAME(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.HARNESS_NAME, index, pv);
		}
		
		/// <summary>
		/// Count of used wires manual
		/// </summary>
		public PropertyValue CABLE_COUNTOFUSEDWIRES_MANUAL
		{
			// This is PropertyValue-typed, so a count such as 3 must be wrapped by the caller.
			// Nothing here checks that it is non-negative or matches actual wires.
			set { setProp(AnyPropertyId.CABLE_COUNTOFUSEDWIRES_MANUAL, value); }
		}
		
		public void set_CABLE_COUNTOFUSEDWIRES_MANUAL(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.CABLE_COUNTOFUSEDWIRES_MANUAL, index, pv);
		}
		
		/// <summary>
		/// This starts a second series, FUNC_CUSTOM 01 to 12, separate from FUNC_ARTICLE_CUSTOM 01
		/// to 20. FUNC_CUSTOM_SUPPLEMENTARYFIELD01 and FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01
		/// pass different identifiers and so write different entries.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD01
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD01, value); }
		}
		
		/// <summary>
		/// As in the other series, only the property is marked obsolete; this indexed method stays
		/// visible.
		/// </summary>
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD01, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD02
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD02, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD02, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD03
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD03, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD03, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD04
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD04, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD04, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD05
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD05, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD05, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD06
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD06, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD06, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD07
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD07, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD07, index, pv);
		}
	
		/// <summary>
		/// Field 08 of the FUNC_CUSTOM series, following the same forwarding.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD08
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD08, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD08, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD09
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD09, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD09, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD10
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD10, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD10(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD10, index, pv);
		}
	
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD11
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD11, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD11(int index, PropertyValue pv)
		{
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD11, index, pv);
		}
	
		/// <summary>
		/// Field 12 is the last member in this part of the class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please access user-defined properties by identifying name.")]
		public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD12
		{
			set { setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD12, value); }
		}
		
		public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD12(int index, PropertyValue pv)
		{
			// The indexed write of the last custom field, forwarded like all the others.
			setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD12, index, pv);
		}
	}
}
