#pragma warning disable CS1591
using Quadato.DorvaLix.Base;
using System;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Quadato.DorvaLix.DataModel
{
	public partial class ProjectPropertyList : StorableObjectPropertyList
	{
		/// <summary>
		/// This property has no getter, like every property in this part, so values can be written
		/// here but not read back through it. Unlike the members that follow, it has no indexed
		/// counterpart in this part, so callers can only set it without an index.
		/// </summary>
		public PropertyValue PROJ_NAMEFORMAT_FLUID
		{
			// The AnyPropertyId member must match the property name. Each setter here pairs
			// exactly one id with one member, and a copied line that keeps the previous id would
			// silently write to the wrong project property.
			set { setProp(AnyPropertyId.PROJ_NAMEFORMAT_FLUID, value); }
		}
		/// <summary>Device tag according to DIN 6779-11:2003 (category Distributors).</summary>
		public void set_PROJ_NAMEFORMAT_DISTRIBUTOR(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_NAMEFORMAT_DISTRIBUTOR, index, pv); }
		/// <summary>Device tag according to DIN 6779-11:2003 (category Distributors).</summary>
		public PropertyValue PROJ_NAMEFORMAT_DISTRIBUTOR
		{
			// The plain setter calls the setProp overload that takes no index, while the set_
			// method passes its index through. Both write the same property id, so they reach the
			// same project property.
			set { setProp(AnyPropertyId.PROJ_NAMEFORMAT_DISTRIBUTOR, value); }
		}
		/// <summary>Hierarchy level 2 (higher-level entity for mechanical engineering).</summary>
		public void set_PROJ_HIERARCHY_MECHANIC(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_HIERARCHY_MECHANIC, index, pv); }
		/// <summary>Hierarchy level 2 (higher-level entity for mechanical engineering).</summary>
		public PropertyValue PROJ_HIERARCHY_MECHANIC
		{
			set { setProp(AnyPropertyId.PROJ_HIERARCHY_MECHANIC, value); }
		}
		/// <summary>Mechanical system</summary>
		public void set_PROJ_NAMEFORMAT_MECHANIC(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_NAMEFORMAT_MECHANIC, index, pv); }
		/// <summary>Mechanical system</summary>
		public PropertyValue PROJ_NAMEFORMAT_MECHANIC
		{
			set { setProp(AnyPropertyId.PROJ_NAMEFORMAT_MECHANIC, value); }
		}
		/// <summary>
		/// The Obsolete and EditorBrowsable attributes below apply only to the property, not to
		/// this method. A caller using this indexed form gets no CS0618 warning, and the method
		/// still appears in IntelliSense.
		/// </summary>
		public void set_PROJ_HIGHESTUSEDBUILDNUMBER(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_HIGHESTUSEDBUILDNUMBER, index, pv); }
		/// <summary>Highest used device number</summary>
		[Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_HIGHESTUSEDBUILDNUMBER
		{
			// Any use of this property raises warning CS0618 because of the Obsolete attribute.
			// EditorBrowsableState.Never hides it from IntelliSense for callers referencing the
			// compiled assembly, but it stays public and callable.
			set { setProp(AnyPropertyId.PROJ_HIGHESTUSEDBUILDNUMBER, value); }
		}
		/// <summary>
		/// The attributes that mark the property as internal-only are not repeated on this indexed
		/// method, so the two members are visible to add-ins in different ways.
		/// </summary>
		public void set_PROJ_HIGHESTUSEDVERSION(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_HIGHESTUSEDVERSION, index, pv); }
		/// <summary>Highest version number</summary>
		[Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_HIGHESTUSEDVERSION
		{
			// The same CS0618 warning and IntelliSense hiding apply here. Writing it still
			// forwards to setProp unchanged.
			set { setProp(AnyPropertyId.PROJ_HIGHESTUSEDVERSION, value); }
		}
		/// <summary>Hierarchy level 4 (structure sequence - pages).</summary>
		public void set_PROJ_STRUCTURESEQUENCE_PAGE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_STRUCTURESEQUENCE_PAGE, index, pv); }
		/// <summary>Hierarchy level 4 (structure sequence - pages).</summary>
		public PropertyValue PROJ_STRUCTURESEQUENCE_PAGE
		{
			// Hierarchy levels are set through separate property ids per level and category.
			// Setting one of them does not touch the others through this class.
			set { setProp(AnyPropertyId.PROJ_STRUCTURESEQUENCE_PAGE, value); }
		}
		/// <summary>Select to use custom device tag format. Deselect to use global device tag format.</summary>
		public void set_PROJ_DEVTAGFORMAT_ENABLECUSTOMFORMAT(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_DEVTAGFORMAT_ENABLECUSTOMFORMAT, index, pv); }
		/// <summary>Select to use custom device tag format. Deselect to use global device tag format.</summary>
		public PropertyValue PROJ_DEVTAGFORMAT_ENABLECUSTOMFORMAT
		{
			// This flag and PROJ_DEVTAGFORMAT_CUSTOMFORMAT are separate properties, and this class
			// does not enforce any order between them. Setting the format alone leaves this flag
			// as it was.
			set { setProp(AnyPropertyId.PROJ_DEVTAGFORMAT_ENABLECUSTOMFORMAT, value); }
		}
		/// <summary>Defines a custom device tag format for this project.</summary>
		public void set_PROJ_DEVTAGFORMAT_CUSTOMFORMAT(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_DEVTAGFORMAT_CUSTOMFORMAT, index, pv); }
		/// <summary>Defines a custom device tag format for this project.</summary>
		public PropertyValue PROJ_DEVTAGFORMAT_CUSTOMFORMAT
		{
			// Nothing here validates the format text. Whatever PropertyValue is passed goes
			// straight to setProp.
			set { setProp(AnyPropertyId.PROJ_DEVTAGFORMAT_CUSTOMFORMAT, value); }
		}
		/// <summary>Page hierarchy</summary>
		public void set_PROJ_PDD_PAGES_HIERARCHY(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_PDD_PAGES_HIERARCHY, index, pv); }
		/// <summary>Page hierarchy</summary>
		public PropertyValue PROJ_PDD_PAGES_HIERARCHY
		{
			// The page settings and the device settings further down use distinct ids even where
			// their summaries read the same. Keep the PAGES and DEVICES ids apart when editing.
			set { setProp(AnyPropertyId.PROJ_PDD_PAGES_HIERARCHY, value); }
		}
		/// <summary>Show higher-level hierarchy levels/descriptions</summary>
		public void set_PROJ_PDD_PAGES_SHOWDESCRSTRUCTURES(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_PDD_PAGES_SHOWDESCRSTRUCTURES, index, pv); }
		/// <summary>Show higher-level hierarchy levels/descriptions</summary>
		public PropertyValue PROJ_PDD_PAGES_SHOWDESCRSTRUCTURES
		{
			// This summary is the same as on the device variant. Only the property id tells the
			// two apart.
			set { setProp(AnyPropertyId.PROJ_PDD_PAGES_SHOWDESCRSTRUCTURES, value); }
		}
		/// <summary>Device hierarchy</summary>
		public void set_PROJ_PDD_DEVICES_HIERARCHY(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_PDD_DEVICES_HIERARCHY, index, pv); }
		/// <summary>Device hierarchy</summary>
		public PropertyValue PROJ_PDD_DEVICES_HIERARCHY
		{
			set { setProp(AnyPropertyId.PROJ_PDD_DEVICES_HIERARCHY, value); }
		}
		/// <summary>Show higher-level hierarchy levels/descriptions</summary>
		public void set_PROJ_PDD_DEVICES_SHOWDESCRSTRUCTURES(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_PDD_DEVICES_SHOWDESCRSTRUCTURES, index, pv); }
		/// <summary>Show higher-level hierarchy levels/descriptions</summary>
		public PropertyValue PROJ_PDD_DEVICES_SHOWDESCRSTRUCTURES
		{
			// This is the device-side twin of PROJ_PDD_PAGES_SHOWDESCRSTRUCTURES.
			set { setProp(AnyPropertyId.PROJ_PDD_DEVICES_SHOWDESCRSTRUCTURES, value); }
		}
		/// <summary>Block formats for potential definition</summary>
		public void set_PROJ_BLOCKFORMAT_POTENTIALDEFINITION(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_POTENTIALDEFINITION, index, pv); }
		/// <summary>Block formats for potential definition</summary>
		public PropertyValue PROJ_BLOCKFORMAT_POTENTIALDEFINITION
		{
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_POTENTIALDEFINITION, value); }
		}
		/// <summary>Block formats for process definition</summary>
		public void set_PROJ_BLOCKFORMAT_PROCESSDEFINITION(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PROCESSDEFINITION, index, pv); }
		/// <summary>Block formats for process definition</summary>
		public PropertyValue PROJ_BLOCKFORMAT_PROCESSDEFINITION
		{
			// The potential and process block formats are independent ids.
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PROCESSDEFINITION, value); }
		}
		/// <summary>Highest revision index</summary>
		public void set_PROJECT_HIGHEST_REVISION_INDEX(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJECT_HIGHEST_REVISION_INDEX, index, pv); }
		/// <summary>Highest revision index</summary>
		public PropertyValue PROJECT_HIGHEST_REVISION_INDEX
		{
			// The name uses the PROJECT_ prefix instead of PROJ_. The id must be spelled the same
			// way in AnyPropertyId.
			set { setProp(AnyPropertyId.PROJECT_HIGHEST_REVISION_INDEX, value); }
		}
		/// <summary>Hierarchy level 2 (higher-level entity for products)</summary>
		public void set_PROJ_HIERARCHY_PRODUCT(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_HIERARCHY_PRODUCT, index, pv); }
		/// <summary>Hierarchy level 2 (higher-level entity for products)</summary>
		public PropertyValue PROJ_HIERARCHY_PRODUCT
		{
			// Both the product and mechanical hierarchy summaries read "Hierarchy level 2". They
			// are still different ids.
			set { setProp(AnyPropertyId.PROJ_HIERARCHY_PRODUCT, value); }
		}
		/// <summary>Customer identification of the project owner.</summary>
		public void set_PROJ_CUSTOMERID(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERID, index, pv); }
		/// <summary>Customer identification of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERID
		{
			// The customer block runs through PROJ_CUSTOMERNOTE and is mirrored by the
			// end-customer block, which uses PROJ_ENDCUSTOMER ids. Keep the two families separate.
			set { setProp(AnyPropertyId.PROJ_CUSTOMERID, value); }
		}
		/// <summary>
		/// This member and the other undocumented members compile without warnings only because
		/// CS1591 is disabled for the file.
		/// </summary>
		public void set_PROJ_CUSTOMERTITLE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERTITLE, index, pv); }
		public PropertyValue PROJ_CUSTOMERTITLE
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERTITLE, value); }
		}
		/// <summary>Name of the project owner.</summary>
		public void set_PROJ_CUSTOMERNAME1(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERNAME1, index, pv); }
		/// <summary>Name of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERNAME1
		{
			// NAME1, NAME2 and NAME3 are three separate properties, and nothing here links them.
			// Setting NAME1 leaves NAME2 and NAME3 unchanged.
			set { setProp(AnyPropertyId.PROJ_CUSTOMERNAME1, value); }
		}
		public void set_PROJ_CUSTOMERNAME2(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERNAME2, index, pv); }
		public PropertyValue PROJ_CUSTOMERNAME2
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERNAME2, value); }
		}
		public void set_PROJ_CUSTOMERNAME3(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERNAME3, index, pv); }
		public PropertyValue PROJ_CUSTOMERNAME3
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERNAME3, value); }
		}
		/// <summary>Street of the project owner.</summary>
		public void set_PROJ_CUSTOMERSTREET(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERSTREET, index, pv); }
		/// <summary>Street of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERSTREET
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERSTREET, value); }
		}
		/// <summary>Post office box of the project owner.</summary>
		public void set_PROJ_CUSTOMERPOBOX(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERPOBOX, index, pv); }
		/// <summary>Post office box of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERPOBOX
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERPOBOX, value); }
		}
		/// <summary>Zip code of the project owner.</summary>
		public void set_PROJ_CUSTOMERZIPCODE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERZIPCODE, index, pv); }
		/// <summary>Zip code of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERZIPCODE
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERZIPCODE, value); }
		}
		/// <summary>City of the project owner.</summary>
		public void set_PROJ_CUSTOMERCITY(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERCITY, index, pv); }
		/// <summary>City of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERCITY
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERCITY, value); }
		}
		/// <summary>Country of the project owner.</summary>
		public void set_PROJ_CUSTOMERCOUNTRY(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERCOUNTRY, index, pv); }
		/// <summary>Country of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERCOUNTRY
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERCOUNTRY, value); }
		}
		/// <summary>Phone of the project owner.</summary>
		public void set_PROJ_CUSTOMERTELEPHONE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERTELEPHONE, index, pv); }
		/// <summary>Phone of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERTELEPHONE
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERTELEPHONE, value); }
		}
		/// <summary>Fax of the project owner.</summary>
		public void set_PROJ_CUSTOMERFAX(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERFAX, index, pv); }
		/// <summary>Fax of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERFAX
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERFAX, value); }
		}
		/// <summary>E-mail of the project owner.</summary>
		public void set_PROJ_CUSTOMEREMAIL(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMEREMAIL, index, pv); }
		/// <summary>E-mail of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMEREMAIL
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMEREMAIL, value); }
		}
		/// <summary>Zip code and post office box of the project owner.</summary>
		public void set_PROJ_CUSTOMERZIPCODEPOBOX(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERZIPCODEPOBOX, index, pv); }
		/// <summary>Zip code and post office box of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERZIPCODEPOBOX
		{
			// This combined zip-and-box property is its own id. Setting it does not write
			// PROJ_CUSTOMERZIPCODE or PROJ_CUSTOMERPOBOX through this class, and the reverse is
			// also true.
			set { setProp(AnyPropertyId.PROJ_CUSTOMERZIPCODEPOBOX, value); }
		}
		/// <summary>Region of the project owner.</summary>
		public void set_PROJ_CUSTOMERREGION(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERREGION, index, pv); }
		/// <summary>Region of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERREGION
		{
			// The customer-side ids have no underscore before REGION, LONGNAME, NUMBER and NOTE,
			// while the end-customer ids do, as in PROJ_ENDCUSTOMER_REGION. Match each name
			// exactly.
			set { setProp(AnyPropertyId.PROJ_CUSTOMERREGION, value); }
		}
		/// <summary>Long name of the project owner.</summary>
		public void set_PROJ_CUSTOMERLONGNAME(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERLONGNAME, index, pv); }
		/// <summary>Long name of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERLONGNAME
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERLONGNAME, value); }
		}
		/// <summary>Number of the project owner.</summary>
		public void set_PROJ_CUSTOMERNUMBER(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERNUMBER, index, pv); }
		/// <summary>Number of the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERNUMBER
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERNUMBER, value); }
		}
		/// <summary>Notes about the project owner.</summary>
		public void set_PROJ_CUSTOMERNOTE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMERNOTE, index, pv); }
		/// <summary>Notes about the project owner.</summary>
		public PropertyValue PROJ_CUSTOMERNOTE
		{
			set { setProp(AnyPropertyId.PROJ_CUSTOMERNOTE, value); }
		}
		/// <summary>Project upgrade information</summary>
		public void set_PROJECT_PROJECTUPGRADEINFO(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJECT_PROJECTUPGRADEINFO, index, pv); }
		/// <summary>Project upgrade information</summary>
		[Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJECT_PROJECTUPGRADEINFO
		{
			// This is marked internal-only like the other Obsolete members, yet its indexed setter
			// just above carries no attribute.
			set { setProp(AnyPropertyId.PROJECT_PROJECTUPGRADEINFO, value); }
		}
		/// <summary>Customer identification of end customer.</summary>
		public void set_PROJ_ENDCUSTOMERID(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERID, index, pv); }
		/// <summary>Customer identification of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMERID
		{
			// End-customer members follow the same order as the customer members. Only the id
			// prefix differs.
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERID, value); }
		}
		public void set_PROJ_ENDCUSTOMERTITLE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERTITLE, index, pv); }
		public PropertyValue PROJ_ENDCUSTOMERTITLE
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERTITLE, value); }
		}
		/// <summary>Name of end customer.</summary>
		public void set_PROJ_ENDCUSTOMERNAME1(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERNAME1, index, pv); }
		/// <summary>Name of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMERNAME1
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERNAME1, value); }
		}
		public void set_PROJ_ENDCUSTOMERNAME2(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERNAME2, index, pv); }
		public PropertyValue PROJ_ENDCUSTOMERNAME2
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERNAME2, value); }
		}
		public void set_PROJ_ENDCUSTOMERNAME3(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERNAME3, index, pv); }
		public PropertyValue PROJ_ENDCUSTOMERNAME3
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERNAME3, value); }
		}
		/// <summary>Street of end customer.</summary>
		public void set_PROJ_ENDCUSTOMERSTREET(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERSTREET, index, pv); }
		/// <summary>Street of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMERSTREET
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERSTREET, value); }
		}
		/// <summary>Post box of end customer.</summary>
		public void set_PROJ_ENDCUSTOMERPOBOX(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERPOBOX, index, pv); }
		/// <summary>Post box of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMERPOBOX
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERPOBOX, value); }
		}
		/// <summary>Zip code of end customer.</summary>
		public void set_PROJ_ENDCUSTOMERZIPCODE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERZIPCODE, index, pv); }
		/// <summary>Zip code of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMERZIPCODE
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERZIPCODE, value); }
		}
		/// <summary>City of end customer.</summary>
		public void set_PROJ_ENDCUSTOMERCITY(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERCITY, index, pv); }
		/// <summary>City of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMERCITY
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERCITY, value); }
		}
		/// <summary>Country of end customer.</summary>
		public void set_PROJ_ENDCUSTOMERCOUNTRY(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERCOUNTRY, index, pv); }
		/// <summary>Country of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMERCOUNTRY
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERCOUNTRY, value); }
		}
		/// <summary>Telephone of end customer.</summary>
		public void set_PROJ_ENDCUSTOMERTELEPHONE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERTELEPHONE, index, pv); }
		/// <summary>Telephone of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMERTELEPHONE
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERTELEPHONE, value); }
		}
		/// <summary>Fax of end customer.</summary>
		public void set_PROJ_ENDCUSTOMERFAX(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERFAX, index, pv); }
		/// <summary>Fax of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMERFAX
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERFAX, value); }
		}
		/// <summary>E-Mail of end customer.</summary>
		public void set_PROJ_ENDCUSTOMEREMAIL(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMEREMAIL, index, pv); }
		/// <summary>E-Mail of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMEREMAIL
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMEREMAIL, value); }
		}
		/// <summary>Zip code and post box of end customer.</summary>
		public void set_PROJ_ENDCUSTOMERZIPCODEPOBOX(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMERZIPCODEPOBOX, index, pv); }
		/// <summary>Zip code and post box of end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMERZIPCODEPOBOX
		{
			// As on the customer side, this combined value is independent of the separate zip and
			// box properties.
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMERZIPCODEPOBOX, value); }
		}
		/// <summary>Region of the end customer.</summary>
		public void set_PROJ_ENDCUSTOMER_REGION(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMER_REGION, index, pv); }
		/// <summary>Region of the end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMER_REGION
		{
			// The underscore in PROJ_ENDCUSTOMER_REGION is part of the id name and starts here for
			// this family.
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMER_REGION, value); }
		}
		/// <summary>Long name of the end customer.</summary>
		public void set_PROJ_ENDCUSTOMER_LONGNAME(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMER_LONGNAME, index, pv); }
		/// <summary>Long name of the end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMER_LONGNAME
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMER_LONGNAME, value); }
		}
		/// <summary>Number of the end customer.</summary>
		public void set_PROJ_ENDCUSTOMER_NUMBER(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMER_NUMBER, index, pv); }
		/// <summary>Number of the end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMER_NUMBER
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMER_NUMBER, value); }
		}
		/// <summary>Note about the end customer.</summary>
		public void set_PROJ_ENDCUSTOMER_NOTE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_ENDCUSTOMER_NOTE, index, pv); }
		/// <summary>Note about the end customer.</summary>
		public PropertyValue PROJ_ENDCUSTOMER_NOTE
		{
			set { setProp(AnyPropertyId.PROJ_ENDCUSTOMER_NOTE, value); }
		}
		/// <summary>Name of the parent project.</summary>
		public void set_PROJ_REVISIONSPARENT_NAME(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISIONSPARENT_NAME, index, pv); }
		/// <summary>Name of the parent project.</summary>
		public PropertyValue PROJ_REVISIONSPARENT_NAME
		{
			// The revision ids below are each set on their own. This class keeps no consistency
			// between the parent name, the parent id and the revision list.
			set { setProp(AnyPropertyId.PROJ_REVISIONSPARENT_NAME, value); }
		}
		/// <summary>Revisions of the project</summary>
		public void set_PROJ_REVISIONS(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISIONS, index, pv); }
		/// <summary>Revisions of the project</summary>
		public PropertyValue PROJ_REVISIONS
		{
			set { setProp(AnyPropertyId.PROJ_REVISIONS, value); }
		}
		/// <summary>ID of the parent revisions</summary>
		public void set_PROJ_REVISIONSPARENT(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISIONSPARENT, index, pv); }
		/// <summary>ID of the parent revisions</summary>
		public PropertyValue PROJ_REVISIONSPARENT
		{
			set { setProp(AnyPropertyId.PROJ_REVISIONSPARENT, value); }
		}
		/// <summary>Revision marker</summary>
		public void set_INSTANCE_REVISIONMARKER(int index, PropertyValue pv) { setProp(AnyPropertyId.INSTANCE_REVISIONMARKER, index, pv); }
		/// <summary>Revision marker</summary>
		public PropertyValue INSTANCE_REVISIONMARKER
		{
			// The INSTANCE_ ids are set through this project list as well, using the same setProp
			// path.
			set { setProp(AnyPropertyId.INSTANCE_REVISIONMARKER, value); }
		}
		/// <summary>Revision reference</summary>
		public void set_INSTANCE_REVISIONID(int index, PropertyValue pv) { setProp(AnyPropertyId.INSTANCE_REVISIONID, index, pv); }
		/// <summary>Revision reference</summary>
		public PropertyValue INSTANCE_REVISIONID
		{
			set { setProp(AnyPropertyId.INSTANCE_REVISIONID, value); }
		}
		/// <summary>Valid from layer</summary>
		public void set_PROJ_REVISION_LOG_START(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_START, index, pv); }
		/// <summary>Valid from layer</summary>
		public PropertyValue PROJ_REVISION_LOG_START
		{
			// The revision log fields from START to TIME are separate properties. Writing a full
			// log entry takes one call for each field.
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_START, value); }
		}
		/// <summary>Name</summary>
		public void set_PROJ_REVISION_LOG_NAME(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_NAME, index, pv); }
		/// <summary>Name</summary>
		public PropertyValue PROJ_REVISION_LOG_NAME
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_NAME, value); }
		}
		/// <summary>Description of revision status</summary>
		public void set_PROJ_REVISION_LOG_DESCRIPTION(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_DESCRIPTION, index, pv); }
		/// <summary>Description of revision status</summary>
		public PropertyValue PROJ_REVISION_LOG_DESCRIPTION
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_DESCRIPTION, value); }
		}
		/// <summary>User</summary>
		public void set_PROJ_REVISION_LOG_USER(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_USER, index, pv); }
		/// <summary>User</summary>
		public PropertyValue PROJ_REVISION_LOG_USER
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_USER, value); }
		}
		/// <summary>Date</summary>
		public void set_PROJ_REVISION_LOG_DATE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_DATE, index, pv); }
		/// <summary>Date</summary>
		public PropertyValue PROJ_REVISION_LOG_DATE
		{
			// The date and time are stored under different ids and are not combined here.
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_DATE, value); }
		}
		/// <summary>Time</summary>
		public void set_PROJ_REVISION_LOG_TIME(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_TIME, index, pv); }
		/// <summary>Time</summary>
		public PropertyValue PROJ_REVISION_LOG_TIME
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_TIME, value); }
		}
		/// <summary>The release was given by</summary>
		public void set_PROJ_REVISION_APPROVEDBY(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_APPROVEDBY, index, pv); }
		/// <summary>The release was given by</summary>
		public PropertyValue PROJ_REVISION_APPROVEDBY
		{
			// The approval and check fields each have a person id and a date id. Setting one does
			// not set its partner.
			set { setProp(AnyPropertyId.PROJ_REVISION_APPROVEDBY, value); }
		}
		/// <summary>The release was given on</summary>
		public void set_PROJ_REVISION_APPROVEDDATE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_APPROVEDDATE, index, pv); }
		/// <summary>The release was given on</summary>
		public PropertyValue PROJ_REVISION_APPROVEDDATE
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_APPROVEDDATE, value); }
		}
		/// <summary>Checked by</summary>
		public void set_PROJ_REVISION_CHECKEDBY(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_CHECKEDBY, index, pv); }
		/// <summary>Checked by</summary>
		public PropertyValue PROJ_REVISION_CHECKEDBY
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_CHECKEDBY, value); }
		}
		/// <summary>Checked on</summary>
		public void set_PROJ_REVISION_CHECKEDDATE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_CHECKEDDATE, index, pv); }
		/// <summary>Checked on</summary>
		public PropertyValue PROJ_REVISION_CHECKEDDATE
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_CHECKEDDATE, value); }
		}
		/// <summary>Temporary revision after opening</summary>
		public void set_PROJ_REVISION_TEMP(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_TEMP, index, pv); }
		/// <summary>Temporary revision after opening</summary>
		public PropertyValue PROJ_REVISION_TEMP
		{
			// Like every other setter, this only forwards the value. Nothing in this class clears
			// or replaces the temporary revision.
			set { setProp(AnyPropertyId.PROJ_REVISION_TEMP, value); }
		}
		/// <summary>
		/// Only the property carries the internal-only attributes. This indexed method is visible
		/// and raises no warning.
		/// </summary>
		public void set_INSTANCE_REVISIONID_NR(int index, PropertyValue pv) { setProp(AnyPropertyId.INSTANCE_REVISIONID_NR, index, pv); }
		/// <summary>Revision reference (number)</summary>
		[Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue INSTANCE_REVISIONID_NR
		{
			// This is the number counterpart of INSTANCE_REVISIONID and is a separate id, so
			// setting one does not update the other.
			set { setProp(AnyPropertyId.INSTANCE_REVISIONID_NR, value); }
		}
		/// <summary>Customer identification of the project.</summary>
		public void set_PROJ_CUSTOMIDENTIFICATION(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CUSTOMIDENTIFICATION, index, pv); }
		/// <summary>Customer identification of the project.</summary>
		public PropertyValue PROJ_CUSTOMIDENTIFICATION
		{
			// PROJ_CUSTOMIDENTIFICATION and PROJ_IDENTIFICATION are distinct ids despite their
			// similar names.
			set { setProp(AnyPropertyId.PROJ_CUSTOMIDENTIFICATION, value); }
		}
		/// <summary>Project ID</summary>
		public void set_PROJ_IDENTIFICATION(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_IDENTIFICATION, index, pv); }
		/// <summary>Project ID</summary>
		public PropertyValue PROJ_IDENTIFICATION
		{
			set { setProp(AnyPropertyId.PROJ_IDENTIFICATION, value); }
		}
		/// <summary>Indicator to determine the currently used station of an QUADATO service cluster.</summary>
		public void set_PROJ_STATION(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_STATION, index, pv); }
		/// <summary>Indicator to determine the currently used station of an QUADATO service cluster.</summary>
		public PropertyValue PROJ_STATION
		{
			// The value is passed through without checks.
			set { setProp(AnyPropertyId.PROJ_STATION, value); }
		}
		/// <summary>The checksum of these property values is used to identify content changes.</summary>
		public void set_PROJ_GUID(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_GUID, index, pv); }
		/// <summary>The checksum of these property values is used to identify content changes.</summary>
		public PropertyValue PROJ_GUID
		{
			// The summary speaks of a checksum, but this setter only stores the given
			// PropertyValue under PROJ_GUID. No value is computed here.
			set { setProp(AnyPropertyId.PROJ_GUID, value); }
		}
		/// <summary>Serial number dongle</summary>
		public void set_PROJ_SERIALNUMBERDONGLE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_SERIALNUMBERDONGLE, index, pv); }
		/// <summary>Serial number dongle</summary>
		public PropertyValue PROJ_SERIALNUMBERDONGLE
		{
			set { setProp(AnyPropertyId.PROJ_SERIALNUMBERDONGLE, value); }
		}
		/// <summary>User code</summary>
		public void set_PROJ_REVISION_LOG_USERCODE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_USERCODE, index, pv); }
		/// <summary>User code</summary>
		public PropertyValue PROJ_REVISION_LOG_USERCODE
		{
			// The revision log user fields from USERCODE to USEREMAIL are separate from
			// PROJ_REVISION_LOG_USER.
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_USERCODE, value); }
		}
		/// <summary>User name</summary>
		public void set_PROJ_REVISION_LOG_USERNAME(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_USERNAME, index, pv); }
		/// <summary>User name</summary>
		public PropertyValue PROJ_REVISION_LOG_USERNAME
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_USERNAME, value); }
		}
		/// <summary>User phone</summary>
		public void set_PROJ_REVISION_LOG_USERPHONE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_USERPHONE, index, pv); }
		/// <summary>User phone</summary>
		public PropertyValue PROJ_REVISION_LOG_USERPHONE
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_USERPHONE, value); }
		}
		/// <summary>User e-mail</summary>
		public void set_PROJ_REVISION_LOG_USEREMAIL(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_USEREMAIL, index, pv); }
		/// <summary>User e-mail</summary>
		public PropertyValue PROJ_REVISION_LOG_USEREMAIL
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_USEREMAIL, value); }
		}
		/// <summary>
		/// There are two working-area ids. This _INTERNAL one is hidden on the property only, and
		/// the public one follows. Writing one leaves the other as it was.
		/// </summary>
		public void set_PROJ_REVISION_LOG_EDITINGAREA_INTERNAL(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_EDITINGAREA_INTERNAL, index, pv); }
		/// <summary>Working area</summary>
		[Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue PROJ_REVISION_LOG_EDITINGAREA_INTERNAL
		{
			// Prefer PROJ_REVISION_LOG_EDITINGAREA for add-in code, because this one raises
			// CS0618.
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_EDITINGAREA_INTERNAL, value); }
		}
		/// <summary>Working area</summary>
		public void set_PROJ_REVISION_LOG_EDITINGAREA(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_REVISION_LOG_EDITINGAREA, index, pv); }
		/// <summary>Working area</summary>
		public PropertyValue PROJ_REVISION_LOG_EDITINGAREA
		{
			set { setProp(AnyPropertyId.PROJ_REVISION_LOG_EDITINGAREA, value); }
		}
		/// <summary>
		/// This member has no summary. It is set like any other property.
		/// </summary>
		public void set_PROJ_COUNTPERPAGETYPE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_COUNTPERPAGETYPE, index, pv); }
		public PropertyValue PROJ_COUNTPERPAGETYPE
		{
			set { setProp(AnyPropertyId.PROJ_COUNTPERPAGETYPE, value); }
		}
		/// <summary>Creator of the project.</summary>
		public void set_PROJ_CREATORID(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CREATORID, index, pv); }
		/// <summary>Creator of the project.</summary>
		public PropertyValue PROJ_CREATORID
		{
			// The creator members repeat the same summary, so the id name is the only guide to
			// which field each one sets.
			set { setProp(AnyPropertyId.PROJ_CREATORID, value); }
		}
		/// <summary>Creator of the project.</summary>
		public void set_PROJ_CREATORTITLE(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CREATORTITLE, index, pv); }
		/// <summary>Creator of the project.</summary>
		public PropertyValue PROJ_CREATORTITLE
		{
			set { setProp(AnyPropertyId.PROJ_CREATORTITLE, value); }
		}
		/// <summary>Creator of the project.</summary>
		public void set_PROJ_CREATORNAME1(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CREATORNAME1, index, pv); }
		/// <summary>Creator of the project.</summary>
		public PropertyValue PROJ_CREATORNAME1
		{
			// NAME1, NAME2 and NAME3 are independent here, as they are for the customer members.
			set { setProp(AnyPropertyId.PROJ_CREATORNAME1, value); }
		}
		/// <summary>Creator of the project.</summary>
		public void set_PROJ_CREATORNAME2(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CREATORNAME2, index, pv); }
		/// <summary>Creator of the project.</summary>
		public PropertyValue PROJ_CREATORNAME2
		{
			set { setProp(AnyPropertyId.PROJ_CREATORNAME2, value); }
		}
		/// <summary>Creator of the project.</summary>
		public void set_PROJ_CREATORNAME3(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CREATORNAME3, index, pv); }
		/// <summary>Creator of the project.</summary>
		public PropertyValue PROJ_CREATORNAME3
		{
			set { setProp(AnyPropertyId.PROJ_CREATORNAME3, value); }
		}
		/// <summary>Creator of the project.</summary>
		public void set_PROJ_CREATORSTREET(int index, PropertyValue pv) { setProp(AnyPropertyId.PROJ_CREATORSTREET, index, pv); }
	}
} // namespace
