namespace Quadato.DorvaLix.DataModel
{
    using System.ComponentModel;
	
	/// <summary>
	/// Properties of a project.
	/// </summary>
	public partial class ProjectPropertyList : StorableObjectPropertyList
	{
		/// <summary>
		/// Input: Street and house number (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORSTREET
		{
			// Every property in this class is write-only; there is no get accessor. A value
			// assigned here cannot be read back through this member, and reads must go through
			// whatever other API the list offers. Assigning forwards the PropertyValue and the key
			// straight to setProp with no validation at this level.
			set { setProp(AnyPropertyId.PROJ_CREATORSTREET, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORPOBOX(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			// Indexed form of PROJ_CREATORPOBOX. The index is forwarded untouched to the
			// three-argument setProp overload, so any bounds or negative-index handling belongs to
			// setProp, not to this method.
			setProp(AnyPropertyId.PROJ_CREATORPOBOX, index, pv);
		}
		
		/// <summary>
		/// Input: PO box number (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORPOBOX
		{
			// This writes the same key as set_PROJ_CREATORPOBOX but through the two-argument
			// setProp overload without an index. Which element that affects for a multi-valued
			// property is decided inside setProp.
			set { setProp(AnyPropertyId.PROJ_CREATORPOBOX, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORZIPCODE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			// The index is forwarded unchecked, as with every set_ method in this class.
			setProp(AnyPropertyId.PROJ_CREATORZIPCODE, index, pv);
		}
		
		/// <summary>
		/// Input: ZIP code (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORZIPCODE
		{
			// The ZIP code is stored as given. It is not checked against PROJ_CREATORCITY or
			// PROJ_CREATORCOUNTRY.
			set { setProp(AnyPropertyId.PROJ_CREATORZIPCODE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORCITY(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_CREATORCITY, index, pv);
		}
		
		/// <summary>
		/// Input: Place name (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORCITY
		{
			set { setProp(AnyPropertyId.PROJ_CREATORCITY, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORCOUNTRY(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_CREATORCOUNTRY, index, pv);
		}
		
		/// <summary>
		/// Input: Country (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORCOUNTRY
		{
			set { setProp(AnyPropertyId.PROJ_CREATORCOUNTRY, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORTELEPHONE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_CREATORTELEPHONE, index, pv);
		}
		
		/// <summary>
		/// Input: Phone number (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORTELEPHONE
		{
			set { setProp(AnyPropertyId.PROJ_CREATORTELEPHONE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORFAX(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_CREATORFAX, index, pv);
		}
		
		/// <summary>
		/// Input: Fax number (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORFAX
		{
			set { setProp(AnyPropertyId.PROJ_CREATORFAX, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATOREMAIL(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_CREATOREMAIL, index, pv);
		}
		
		/// <summary>
		/// Input: Email address (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATOREMAIL
		{
			set { setProp(AnyPropertyId.PROJ_CREATOREMAIL, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORZIPCODEPOBOX(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			// The combined ZIP code and PO box value is a separate key from PROJ_CREATORZIPCODE
			// and PROJ_CREATORPOBOX. Setting it does not update those two, and setting them does
			// not update this one.
			setProp(AnyPropertyId.PROJ_CREATORZIPCODEPOBOX, index, pv);
		}
		
		/// <summary>
		/// Input: Combination of ZIP code and PO box (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORZIPCODEPOBOX
		{
			// This setter writes only the combined key; the individual ZIP code and PO box keys
			// stay as they were.
			set { setProp(AnyPropertyId.PROJ_CREATORZIPCODEPOBOX, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORREGION(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_CREATORREGION, index, pv);
		}
		
		/// <summary>
		/// Input: Region (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORREGION
		{
			set { setProp(AnyPropertyId.PROJ_CREATORREGION, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORLONGNAME(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_CREATORLONGNAME, index, pv);
		}
		
		/// <summary>
		/// Input: Language-specific address (creator)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORLONGNAME
		{
			// The value is stored under its own key. Writing it leaves the separate street, city
			// and country keys untouched.
			set { setProp(AnyPropertyId.PROJ_CREATORLONGNAME, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORNUMBER(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_CREATORNUMBER, index, pv);
		}
		
		/// <summary>
		/// Input: Creator identification number of the project
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORNUMBER
		{
			set { setProp(AnyPropertyId.PROJ_CREATORNUMBER, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CREATORNOTE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_CREATORNOTE, index, pv);
		}
		
		/// <summary>
		/// Input: Creator's notes
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CREATORNOTE
		{
			set { setProp(AnyPropertyId.PROJ_CREATORNOTE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_DATEPERPAGETYPE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_DATEPERPAGETYPE, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_DATEPERPAGETYPE
		{
			// This is documented as internal use, but unlike the format properties it carries no
			// Obsolete or EditorBrowsable attribute. It is therefore fully visible and compiles
			// silently; only the summary warns callers off.
			set { setProp(AnyPropertyId.PROJ_DATEPERPAGETYPE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_TIMEPERPAGETYPE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_TIMEPERPAGETYPE, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_TIMEPERPAGETYPE
		{
			// This is internal by summary only and has no attributes, the same as
			// PROJ_DATEPERPAGETYPE.
			set { setProp(AnyPropertyId.PROJ_TIMEPERPAGETYPE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_PAGECOUNT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			// PROJ_PAGECOUNT, PROJ_EDITEDPAGES and PROJ_GENERATEDPAGES are independent keys. This
			// class does not keep the count equal to any sum of the other two.
			setProp(AnyPropertyId.PROJ_PAGECOUNT, index, pv);
		}
		
		/// <summary>
		/// Input: Number of pages
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_PAGECOUNT
		{
			// The page count is written directly. Nothing here checks it against the page counts
			// set below.
			set { setProp(AnyPropertyId.PROJ_PAGECOUNT, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_EDITEDPAGES(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_EDITEDPAGES, index, pv);
		}
		
		/// <summary>
		/// Input: Processed pages
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_EDITEDPAGES
		{
			// This is stored independently of PROJ_PAGECOUNT and can exceed it as far as this
			// class is concerned.
			set { setProp(AnyPropertyId.PROJ_EDITEDPAGES, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_GENERATEDPAGES(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_GENERATEDPAGES, index, pv);
		}
		
		/// <summary>
		/// Input: Generated pages
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_GENERATEDPAGES
		{
			// This is stored independently of PROJ_PAGECOUNT and PROJ_EDITEDPAGES.
			set { setProp(AnyPropertyId.PROJ_GENERATEDPAGES, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_PROJECTSTATUS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_PROJECTSTATUS, index, pv);
		}
		
		/// <summary>
		/// Input: Project status
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_PROJECTSTATUS
		{
			// The status value is passed through without any check of its range.
			set { setProp(AnyPropertyId.PROJ_PROJECTSTATUS, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJECT_INSTALLATIONSPACECOUNT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJECT_INSTALLATIONSPACECOUNT, index, pv);
		}
		
		/// <summary>
		/// Input: Installation space count
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJECT_INSTALLATIONSPACECOUNT
		{
			// The count is not range-checked here, so zero or negative values go to setProp
			// unchanged.
			set { setProp(AnyPropertyId.PROJECT_INSTALLATIONSPACECOUNT, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJECT_POWERDISSIPATION_VOLTAGE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJECT_POWERDISSIPATION_VOLTAGE, index, pv);
		}
		
		/// <summary>
		/// Input: Voltage (for the entire project)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJECT_POWERDISSIPATION_VOLTAGE
		{
			// The PROJECT_POWERDISSIPATION_* keys use the PROJECT_ prefix rather than PROJ_, and
			// they are addressed through the same Properties.ProjectProperties table. Keep the
			// exact prefix when referring to them.
			set { setProp(AnyPropertyId.PROJECT_POWERDISSIPATION_VOLTAGE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJECT_POWERDISSIPATION_FREQUENCY(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJECT_POWERDISSIPATION_FREQUENCY, index, pv);
		}
		
		/// <summary>
		/// Input: Frequency (for the entire project)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJECT_POWERDISSIPATION_FREQUENCY
		{
			// The frequency is stored as given, with no unit conversion in this class.
			set { setProp(AnyPropertyId.PROJECT_POWERDISSIPATION_FREQUENCY, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJECT_POWERDISSIPATION_SIMULTANEITYFACTOR(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJECT_POWERDISSIPATION_SIMULTANEITYFACTOR, index, pv);
		}
		
		/// <summary>
		/// Input: Simultaneity factor (for the entire project)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJECT_POWERDISSIPATION_SIMULTANEITYFACTOR
		{
			// No range check is made here, so values outside zero to one are not rejected at this
			// level.
			set { setProp(AnyPropertyId.PROJECT_POWERDISSIPATION_SIMULTANEITYFACTOR, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJECT_POWERDISSIPATION_POWER_OF_ZONE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJECT_POWERDISSIPATION_POWER_OF_ZONE, index, pv);
		}
		
		/// <summary>
		/// Input: Power of zone (fully aggregated; for the entire project)
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJECT_POWERDISSIPATION_POWER_OF_ZONE
		{
			// This key holds a project-wide aggregated figure. This class does not compute it from
			// the voltage, frequency or simultaneity factor, so callers must keep it consistent
			// themselves.
			set { setProp(AnyPropertyId.PROJECT_POWERDISSIPATION_POWER_OF_ZONE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_CUSTOMER(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_CUSTOMER, index, pv);
		}
		
		/// <summary>
		/// Input: Customer
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_CUSTOMER
		{
			// The customer value is written directly to its key.
			set { setProp(AnyPropertyId.PROJ_CUSTOMER, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_PAGE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			// The indexed setter has neither attribute, so callers can write PROJ_FORMATNAME_PAGE
			// by index without any warning even though the plain property is marked internal. Keep
			// the two in step if either one gains or loses the obsolete marking.
			setProp(AnyPropertyId.PROJ_FORMATNAME_PAGE, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_PAGE
		{
			// This setter carries System.Obsolete without the error flag, so assigning it from
			// caller code compiles but raises a warning. EditorBrowsable(Never) only hides it from
			// IntelliSense in other assemblies. Removing either attribute changes what callers
			// see, not what is stored.
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_PAGE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_INTERRUPTIONPOINT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_INTERRUPTIONPOINT, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_INTERRUPTIONPOINT
		{
			// This is obsolete and hidden like the other PROJ_FORMATNAME_* setters. Assigning it
			// compiles with a warning, and the value goes to the same key the indexed overload
			// above writes.
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_INTERRUPTIONPOINT, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_BUSBAR(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_BUSBAR, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_BUSBAR
		{
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_BUSBAR, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_STANDARDDEVICE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_STANDARDDEVICE, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_STANDARDDEVICE
		{
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_STANDARDDEVICE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_DEVICEBOX(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_DEVICEBOX, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_DEVICEBOX
		{
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_DEVICEBOX, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_PLC(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_PLC, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_PLC
		{
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_PLC, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_TERMINALSTRIP(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_TERMINALSTRIP, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_TERMINALSTRIP
		{
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_TERMINALSTRIP, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_PLUG(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_PLUG, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_PLUG
		{
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_PLUG, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_CABLE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_CABLE, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_CABLE
		{
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_CABLE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_FLUID(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_FLUID, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_FLUID
		{
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_FLUID, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_DISTRIBUTOR(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_DISTRIBUTOR, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_DISTRIBUTOR
		{
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_DISTRIBUTOR, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATNAME_MECHANIC(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATNAME_MECHANIC, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATNAME_MECHANIC
		{
			set { setProp(AnyPropertyId.PROJ_FORMATNAME_MECHANIC, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_PAGE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			// This indexed overload is unmarked while its plain property is obsolete. Code that
			// switches to it to avoid the warning still writes the internal key.
			setProp(AnyPropertyId.PROJ_FORMATDESC_PAGE, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_PAGE
		{
			// The PROJ_FORMATDESC_* setters mirror the PROJ_FORMATNAME_* set one for one, with the
			// same object kinds in the same order. When one group gains or loses a kind, the other
			// should match so every name keeps a description key beside it.
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_PAGE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_INTERRUPTIONPOINT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_INTERRUPTIONPOINT, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_INTERRUPTIONPOINT
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_INTERRUPTIONPOINT, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_BUSBAR(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_BUSBAR, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_BUSBAR
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_BUSBAR, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_STANDARDDEVICE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_STANDARDDEVICE, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_STANDARDDEVICE
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_STANDARDDEVICE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_DEVICEBOX(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_DEVICEBOX, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_DEVICEBOX
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_DEVICEBOX, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_PLC(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_PLC, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_PLC
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_PLC, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_TERMINALSTRIP(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_TERMINALSTRIP, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_TERMINALSTRIP
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_TERMINALSTRIP, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_PLUG(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_PLUG, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_PLUG
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_PLUG, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_CABLE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_CABLE, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_CABLE
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_CABLE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_FLUID(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_FLUID, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_FLUID
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_FLUID, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_DISTRIBUTOR(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_DISTRIBUTOR, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_DISTRIBUTOR
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_DISTRIBUTOR, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_FORMATDESC_MECHANIC(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_FORMATDESC_MECHANIC, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_FORMATDESC_MECHANIC
		{
			set { setProp(AnyPropertyId.PROJ_FORMATDESC_MECHANIC, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_ADDITIONALINFO_DOCUMENTSTRUCTUREINFRONT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_ADDITIONALINFO_DOCUMENTSTRUCTUREINFRONT, index, pv);
		}
		
		/// <summary>
		/// Input: Document structure label in the front
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_ADDITIONALINFO_DOCUMENTSTRUCTUREINFRONT
		{
			// The value is passed through unchanged to setProp.
			set { setProp(AnyPropertyId.PROJ_ADDITIONALINFO_DOCUMENTSTRUCTUREINFRONT, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_SOURCELANGUAGE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_SOURCELANGUAGE, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_SOURCELANGUAGE
		{
			// This is marked internal in the summary but not attributed, so IntelliSense still
			// offers it and assigning it gives no warning.
			set { setProp(AnyPropertyId.PROJ_SOURCELANGUAGE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BACKUP_FULL(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BACKUP_FULL, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BACKUP_FULL
		{
			// The PROJ_BACKUP_* setters are all documented as internal, yet none is attributed, so
			// all of them stay visible and warning-free. Each one writes its own key; this class
			// does not check that the settings are consistent with each other.
			set { setProp(AnyPropertyId.PROJ_BACKUP_FULL, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BACKUP_EXTDOCS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BACKUP_EXTDOCS, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BACKUP_EXTDOCS
		{
			set { setProp(AnyPropertyId.PROJ_BACKUP_EXTDOCS, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BACKUP_IMAGES(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BACKUP_IMAGES, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BACKUP_IMAGES
		{
			set { setProp(AnyPropertyId.PROJ_BACKUP_IMAGES, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BACKUP_COMPRESS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BACKUP_COMPRESS, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BACKUP_COMPRESS
		{
			set { setProp(AnyPropertyId.PROJ_BACKUP_COMPRESS, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BACKUP_METHOD(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BACKUP_METHOD, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BACKUP_METHOD
		{
			set { setProp(AnyPropertyId.PROJ_BACKUP_METHOD, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BACKUP_MEDIUM(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BACKUP_MEDIUM, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BACKUP_MEDIUM
		{
			set { setProp(AnyPropertyId.PROJ_BACKUP_MEDIUM, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BACKUP_SPLITSIZE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BACKUP_SPLITSIZE, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BACKUP_SPLITSIZE
		{
			// The split size is passed through unchanged. No range or unit check happens here, so
			// zero or negative values reach setProp as given.
			set { setProp(AnyPropertyId.PROJ_BACKUP_SPLITSIZE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BACKUP_BACKUPPATH(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BACKUP_BACKUPPATH, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BACKUP_BACKUPPATH
		{
			// The path is handed to setProp as-is. It is not normalised or checked for existence
			// in this class.
			set { setProp(AnyPropertyId.PROJ_BACKUP_BACKUPPATH, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BACKUP_DESCRIPTION(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BACKUP_DESCRIPTION, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BACKUP_DESCRIPTION
		{
			set { setProp(AnyPropertyId.PROJ_BACKUP_DESCRIPTION, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_USESTRUCTUREASSIGNMENT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			// Unlike the plain property, this indexed form carries no Obsolete attribute and
			// raises no warning.
			setProp(AnyPropertyId.PROJ_USESTRUCTUREASSIGNMENT, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_USESTRUCTUREASSIGNMENT
		{
			// This setter is obsolete and hidden, so each use produces a compiler warning.
			// PROJ_STRUCTUREASSIGNMENTHIERARCHY below is marked the same way, and the two keys are
			// set independently here; nothing in this class forces them to agree.
			set { setProp(AnyPropertyId.PROJ_USESTRUCTUREASSIGNMENT, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_STRUCTUREASSIGNMENTHIERARCHY(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_STRUCTUREASSIGNMENTHIERARCHY, index, pv);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("This property is for internal use only.")]
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_STRUCTUREASSIGNMENTHIERARCHY
		{
			// This setter is obsolete and hidden in the same way as PROJ_USESTRUCTUREASSIGNMENT.
			// Setting one does not touch the other.
			set { setProp(AnyPropertyId.PROJ_STRUCTUREASSIGNMENTHIERARCHY, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_FUNCTION(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_FUNCTION, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for function lines and interrupti on points
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_FUNCTION
		{
			// The PROJ_BLOCKFORMAT_* setters each write one format key. The strings are not parsed
			// or validated here.
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_FUNCTION, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_TERMINAL_DEF_TEXT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_TERMINAL_DEF_TEXT, index, pv);
		}
		
		/// <summary>
		/// Input: Default text format for terminal definitions
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_TERMINAL_DEF_TEXT
		{
			// The default text format is stored apart from PROJ_BLOCKFORMAT_TERMINAL. Setting one
			// does not change the other.
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_TERMINAL_DEF_TEXT, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_TERMINAL(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_TERMINAL, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for plugs and sockets
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_TERMINAL
		{
			// This is independent of the terminal default text key above.
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_TERMINAL, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_CONNECTOR_DEF_TEXT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_CONNECTOR_DEF_TEXT, index, pv);
		}
		
		/// <summary>
		/// Input: Default text format for connector definitions
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_CONNECTOR_DEF_TEXT
		{
			// The connector default text is its own key and is not derived from
			// PROJ_BLOCKFORMAT_PLUG.
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_CONNECTOR_DEF_TEXT, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_PLUG(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLUG, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for plugs in the plug area and cor responding sockets in devices
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_PLUG
		{
			// This format is stored independently of PROJ_BLOCKFORMAT_CONNECTOR_DEF_TEXT.
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLUG, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_PLCBOX(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLCBOX, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for X PLC boxes and Y PLC boxes i n Terminal diagrams
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_PLCBOX
		{
			// The value is stored without validation. It is separate from
			// PROJ_BLOCKFORMAT_PLC_TERMINAL.
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLCBOX, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_PLC_TERMINAL(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLC_TERMINAL, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for X PLC and Y PLC terminal strip terminals
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_PLC_TERMINAL
		{
			// This is independent of PROJ_BLOCKFORMAT_PLCBOX.
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLC_TERMINAL, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_CABLE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_CABLE, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for cables and plug positions
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_CABLE
		{
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_CABLE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_CONNECTION(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_CONNECTION, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for jumper lines and leading dashe d lines
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_CONNECTION
		{
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_CONNECTION, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_INTERRUPTION_POINT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_INTERRUPTION_POINT, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for inline interruptor symbols in circuit diagram hoses
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_INTERRUPTION_POINT
		{
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_INTERRUPTION_POINT, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_BLACKBOX(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_BLACKBOX, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for box symbols in fluidics design s
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_BLACKBOX
		{
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_BLACKBOX, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_DEVICE_END_TERMINAL(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_DEVICE_END_TERMINAL, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for terminal symbols at the end of the device in Terminal diagrams
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_DEVICE_END_TERMINAL
		{
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_DEVICE_END_TERMINAL, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_BUSBAR(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_BUSBAR, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for busbars and connections in bus bar diagrams
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_BUSBAR
		{
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_BUSBAR, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_FLUIDDEVICE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_FLUIDDEVICE, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for fluid devices
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_FLUIDDEVICE
		{
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_FLUIDDEVICE, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_DISTRIBUTOR(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_DISTRIBUTOR, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for drilled holes/leakage points i n laying plans
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_DISTRIBUTOR
		{
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_DISTRIBUTOR, value); }
		}
		
		/// <summary>
		/// Sets the value at the given index.
		/// </summary>
		public void set_PROJ_BLOCKFORMAT_PLT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv)
		{
			setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLT, index, pv);
		}
		
		/// <summary>
		/// Input: Format of the block extensions for devices in PLT
		/// </summary>
		public Quadato.DorvaLix.DataModel.PropertyValue PROJ_BLOCKFORMAT_PLT
		{
			// This is the last block format key. Any added format follows the same pair: an
			// indexed set_ method followed by a write-only property, both calling setProp with the
			// same key.
			set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLT, value); }
		}
	}
}
