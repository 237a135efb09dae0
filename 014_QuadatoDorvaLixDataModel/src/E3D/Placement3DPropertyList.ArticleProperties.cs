/*
 * Writes values into the placement property list under fixed numeric property ids, and each member
 * forwards its argument straight to setProp with an integer literal cast to AnyPropertyId. Members
 * come in pairs that share one id: a method set_NAME(index, pv) hands an index to the
 * three-argument setProp, and a write-only property NAME passes the whole value to the
 * two-argument setProp. These members hold no state and need no call order; any effect on the
 * stored list, including handling of odd values or indexes, comes from setProp. Pairs are laid out
 * in rising id order down the file.
 */
using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel.E3D
{
  public partial class Placement3DPropertyList : StorableObjectPropertyList
  {
    /// <summary>
    /// EditorBrowsable Never keeps this property out of IntelliSense listings, and Obsolete makes
    /// every compiled use of it raise a warning carrying the quoted message. Neither attribute
    /// stops the setter from running, so existing callers still write id 20842.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_32
    {
      // Whole-value form: only the id and the value reach setProp, so this uses a different
      // setProp overload than the indexed methods, even where both forms target the same id.
      set { this.setProp((AnyPropertyId) 20842, value); }
    }

    /// <summary>
    /// C# reserves the signature set_NAME(PropertyValue) for the setter of a property called NAME.
    /// This two-parameter method can therefore sit beside the property of the same name, but a
    /// one-parameter method called set_FUNC_TERMINAL_CONNECTIONINFO_33 would not compile.
    /// </summary>
    public void set_FUNC_TERMINAL_CONNECTIONINFO_33(int index, PropertyValue pv)
    {
      // The index is forwarded exactly as given, with no check in this method, so a negative or
      // oversized value reaches setProp unchanged.
      this.setProp((AnyPropertyId) 20843, index, pv);
    }

    /// <summary>
    /// Shares id 20843 with the indexed method just above. If the id is changed, both members must
    /// be edited together, or the two forms will write to different properties.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_33
    {
      set { this.setProp((AnyPropertyId) 20843, value); }
    }

    /// <summary>
    /// Within this run, suffix 34 uses 20844, one more than suffix 33. The suffix is still never
    /// used to compute the id; each literal stands on its own line and must be kept correct by
    /// itself.
    /// </summary>
    public void set_FUNC_TERMINAL_CONNECTIONINFO_34(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20844, index, pv);
    }

    /// <summary>
    /// Only the property half of each CONNECTIONINFO pair is marked obsolete. The indexed method
    /// for the same id carries no attribute, so a call to set_FUNC_TERMINAL_CONNECTIONINFO_34
    /// compiles without a warning.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_34
    {
      set { this.setProp((AnyPropertyId) 20844, value); }
    }

    public void set_FUNC_TERMINAL_CONNECTIONINFO_35(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20845, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_35
    {
      set { this.setProp((AnyPropertyId) 20845, value); }
    }

    public void set_FUNC_TERMINAL_CONNECTIONINFO_36(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20846, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_36
    {
      set { this.setProp((AnyPropertyId) 20846, value); }
    }

    public void set_FUNC_TERMINAL_CONNECTIONINFO_37(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20847, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_37
    {
      set { this.setProp((AnyPropertyId) 20847, value); }
    }

    public void set_FUNC_TERMINAL_CONNECTIONINFO_38(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20848, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_38
    {
      set { this.setProp((AnyPropertyId) 20848, value); }
    }

    /// <summary>
    /// Last of the CONNECTIONINFO run: suffix 39 uses 20849, and the next id in the file is 20851,
    /// so no member here writes 20850.
    /// </summary>
    public void set_FUNC_TERMINAL_CONNECTIONINFO_39(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20849, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_39
    {
      set { this.setProp((AnyPropertyId) 20849, value); }
    }

    /// <summary>
    /// From here on the hidden and obsolete attributes are absent, so both members of each pair
    /// appear in editors and compile without warnings. Example: set_FUNC_TERMINAL_NODIAGRAM(2, pv)
    /// becomes setProp(20851, 2, pv), while FUNC_TERMINAL_NODIAGRAM = pv becomes setProp(20851,
    /// pv).
    /// </summary>
    public void set_FUNC_TERMINAL_NODIAGRAM(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20851, index, pv);
    }

    public PropertyValue FUNC_TERMINAL_NODIAGRAM
    {
      // With no get accessor, an expression that reads FUNC_TERMINAL_NODIAGRAM does not compile. A
      // caller cannot read back through these members what it wrote.
      set { this.setProp((AnyPropertyId) 20851, value); }
    }

    public void set_FUNC_TERMINAL_CONNECTIONDIAGRAM(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20852, index, pv);
    }

    public PropertyValue FUNC_TERMINAL_CONNECTIONDIAGRAM
    {
      set { this.setProp((AnyPropertyId) 20852, value); }
    }

    public void set_FUNC_TERMINAL_NOCONNECTIONDIAGRAM(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20853, index, pv);
    }

    public PropertyValue FUNC_TERMINAL_NOCONNECTIONDIAGRAM
    {
      set { this.setProp((AnyPropertyId) 20853, value); }
    }

    /// <summary>
    /// The MANUAL and AUTOMATIC members write separate ids, 20854 and 20855. Setting one here
    /// leaves the other's id untouched.
    /// </summary>
    public void set_FUNC_TERMINAL_PLCADDRESS_MANUAL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20854, index, pv);
    }

    public PropertyValue FUNC_TERMINAL_PLCADDRESS_MANUAL
    {
      set { this.setProp((AnyPropertyId) 20854, value); }
    }

    public void set_FUNC_TERMINAL_PLCADDRESS_AUTOMATIC(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20855, index, pv);
    }

    public PropertyValue FUNC_TERMINAL_PLCADDRESS_AUTOMATIC
    {
      set { this.setProp((AnyPropertyId) 20855, value); }
    }

    public void set_FUNC_PLUGCODING(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20856, index, pv);
    }

    public PropertyValue FUNC_PLUGCODING
    {
      set { this.setProp((AnyPropertyId) 20856, value); }
    }

    public void set_FUNC_TERMINAL_NOOVERVIEW(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20857, index, pv);
    }

    public PropertyValue FUNC_TERMINAL_NOOVERVIEW
    {
      set { this.setProp((AnyPropertyId) 20857, value); }
    }

    public void set_FUNC_ARTICLE_REPORT_IDENTIFIER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20858, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_REPORT_IDENTIFIER
    {
      set { this.setProp((AnyPropertyId) 20858, value); }
    }

    public void set_FUNC_TERMINAL_NOLINEUPDIAGRAM(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20859, index, pv);
    }

    public PropertyValue FUNC_TERMINAL_NOLINEUPDIAGRAM
    {
      set { this.setProp((AnyPropertyId) 20859, value); }
    }

    /// <summary>
    /// The ids jump from 20859 to 20861 here. Ids cannot be derived from position in the file, so a
    /// new pair's id cannot be inferred from its neighbours.
    /// </summary>
    public void set_FUNC_IS_DEVICEGROUP_MAINFUNCTION(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20861, index, pv);
    }

    public PropertyValue FUNC_IS_DEVICEGROUP_MAINFUNCTION
    {
      set { this.setProp((AnyPropertyId) 20861, value); }
    }

    public void set_FUNC_DEVICEGROUP_MAINFUNCTION_IDENTNAME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20862, index, pv);
    }

    public PropertyValue FUNC_DEVICEGROUP_MAINFUNCTION_IDENTNAME
    {
      set { this.setProp((AnyPropertyId) 20862, value); }
    }

    public void set_FUNC_PIPECLASS(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20863, index, pv);
    }

    public PropertyValue FUNC_PIPECLASS
    {
      set { this.setProp((AnyPropertyId) 20863, value); }
    }

    public void set_FUNC_MATERIAL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20864, index, pv);
    }

    public PropertyValue FUNC_MATERIAL
    {
      set { this.setProp((AnyPropertyId) 20864, value); }
    }

    public void set_FUNC_PRESSURELEVEL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20865, index, pv);
    }

    public PropertyValue FUNC_PRESSURELEVEL
    {
      set { this.setProp((AnyPropertyId) 20865, value); }
    }

    public void set_FUNC_HOSE_LENGTH(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20866, index, pv);
    }

    public PropertyValue FUNC_HOSE_LENGTH
    {
      set { this.setProp((AnyPropertyId) 20866, value); }
    }

    public void set_FUNC_HOSE_MARKING(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20867, index, pv);
    }

    public PropertyValue FUNC_HOSE_MARKING
    {
      set { this.setProp((AnyPropertyId) 20867, value); }
    }

    /// <summary>
    /// These setters take a PropertyValue for every id alike and do no check of their own that the
    /// value suits the id, whether the name suggests a date, a length or a marking.
    /// </summary>
    public void set_FUNC_HOSE_CREATEDATE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20868, index, pv);
    }

    public PropertyValue FUNC_HOSE_CREATEDATE
    {
      set { this.setProp((AnyPropertyId) 20868, value); }
    }

    public void set_FUNC_ROTATION_ANGLE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20869, index, pv);
    }

    public PropertyValue FUNC_ROTATION_ANGLE
    {
      set { this.setProp((AnyPropertyId) 20869, value); }
    }

    public void set_FUNC_PRESSURE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20870, index, pv);
    }

    public PropertyValue FUNC_PRESSURE
    {
      set { this.setProp((AnyPropertyId) 20870, value); }
    }

    /// <summary>
    /// The ids jump from 20870 to 20901 at this pair. The members that follow then run without gaps
    /// from 20902 to 20924.
    /// </summary>
    public void set_FUNC_SUPPLEMENTARYFIELD(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20901, index, pv);
    }

    public PropertyValue FUNC_SUPPLEMENTARYFIELD
    {
      set { this.setProp((AnyPropertyId) 20901, value); }
    }

    public void set_FUNC_ARTICLE_FUNCTIONGROUP(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20902, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_FUNCTIONGROUP
    {
      set { this.setProp((AnyPropertyId) 20902, value); }
    }

    public void set_FUNC_ARTICLE_PIECETYPE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20903, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_PIECETYPE
    {
      set { this.setProp((AnyPropertyId) 20903, value); }
    }

    public void set_FUNC_ARTICLE_ASSIGNMENT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20904, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_ASSIGNMENT
    {
      set { this.setProp((AnyPropertyId) 20904, value); }
    }

    public void set_FUNC_ARTICLE_ASSEMBLY(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20905, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_ASSEMBLY
    {
      set { this.setProp((AnyPropertyId) 20905, value); }
    }

    public void set_FUNC_ARTICLE_MODULE_PART(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20906, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_MODULE_PART
    {
      set { this.setProp((AnyPropertyId) 20906, value); }
    }

    public void set_FUNC_ARTICLE_SPARE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20907, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_SPARE
    {
      set { this.setProp((AnyPropertyId) 20907, value); }
    }

    public void set_FUNC_ARTICLE_WEAR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20908, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_WEAR
    {
      set { this.setProp((AnyPropertyId) 20908, value); }
    }

    public void set_FUNC_ARTICLE_LIFETIME(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20909, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_LIFETIME
    {
      set { this.setProp((AnyPropertyId) 20909, value); }
    }

    public void set_FUNC_ARTICLE_STRESS(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20910, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_STRESS
    {
      set { this.setProp((AnyPropertyId) 20910, value); }
    }

    public void set_FUNC_ARTICLE_USAGE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20911, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_USAGE
    {
      set { this.setProp((AnyPropertyId) 20911, value); }
    }

    public void set_FUNC_ARTICLE_MAINTENANCE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20912, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_MAINTENANCE
    {
      set { this.setProp((AnyPropertyId) 20912, value); }
    }

    /// <summary>
    /// The PROJ_ prefix differs from the surrounding FUNC_ members, yet this pair follows the same
    /// pattern and sits inside the same unbroken id run, at 20913.
    /// </summary>
    public void set_PROJ_ARTICLEREF_CRAFT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20913, index, pv);
    }

    public PropertyValue PROJ_ARTICLEREF_CRAFT
    {
      set { this.setProp((AnyPropertyId) 20913, value); }
    }

    public void set_PROJ_ARTICLEREF_SUBCRAFT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20914, index, pv);
    }

    public PropertyValue PROJ_ARTICLEREF_SUBCRAFT
    {
      set { this.setProp((AnyPropertyId) 20914, value); }
    }

    public void set_FUNC_ARTICLE_ADDITIONAL_TEXTFIELD(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20915, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_ADDITIONAL_TEXTFIELD
    {
      set { this.setProp((AnyPropertyId) 20915, value); }
    }

    public void set_FUNC_ARTICLE_ADDITIONAL_BOOLFIELD(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20916, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_ADDITIONAL_BOOLFIELD
    {
      set { this.setProp((AnyPropertyId) 20916, value); }
    }

    public void set_FUNC_ARTICLE_EXTERNAL_PLACEMENT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20917, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_EXTERNAL_PLACEMENT
    {
      set { this.setProp((AnyPropertyId) 20917, value); }
    }

    /// <summary>
    /// FUNC_ARTICLE_MOUNTINGSITE writes 20918, while ARTICLE_MOUNTINGSITE further down writes
    /// 22022. The two similar names address different ids, and nothing in this file links them.
    /// </summary>
    public void set_FUNC_ARTICLE_MOUNTINGSITE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20918, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_MOUNTINGSITE
    {
      set { this.setProp((AnyPropertyId) 20918, value); }
    }

    public void set_FUNC_ARTICLE_ORDERNR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20919, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_ORDERNR
    {
      set { this.setProp((AnyPropertyId) 20919, value); }
    }

    public void set_FUNC_ARTICLE_SUPPLIER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20920, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_SUPPLIER
    {
      set { this.setProp((AnyPropertyId) 20920, value); }
    }

    public void set_FUNC_ARTICLE_MANUFACTURER(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20921, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_MANUFACTURER
    {
      set { this.setProp((AnyPropertyId) 20921, value); }
    }

    public void set_FUNC_ARTICLE_ASSEMBLY_STRUCTURE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20922, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_ASSEMBLY_STRUCTURE
    {
      set { this.setProp((AnyPropertyId) 20922, value); }
    }

    public void set_FUNC_ARTICLE_ASSEMBLYVARIANT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20923, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_ASSEMBLYVARIANT
    {
      set { this.setProp((AnyPropertyId) 20923, value); }
    }

    public void set_FUNC_ARTICLEREF_PARTSLISTGROUP(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20924, index, pv);
    }

    public PropertyValue FUNC_ARTICLEREF_PARTSLISTGROUP
    {
      set { this.setProp((AnyPropertyId) 20924, value); }
    }

    /// <summary>
    /// MESSAGEMGMT_MESSAGES follows the same paired pattern at id 20930, after a gap from 20924.
    /// </summary>
    public void set_MESSAGEMGMT_MESSAGES(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 20930, index, pv);
    }

    public PropertyValue MESSAGEMGMT_MESSAGES
    {
      set { this.setProp((AnyPropertyId) 20930, value); }
    }

    public void set_ARTICLE_MOUNTINGSITE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 22022, index, pv);
    }

    public PropertyValue ARTICLE_MOUNTINGSITE
    {
      set { this.setProp((AnyPropertyId) 22022, value); }
    }

    public void set_EDITINGAREA_CRAFT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 25000, index, pv);
    }

    public PropertyValue EDITINGAREA_CRAFT
    {
      set { this.setProp((AnyPropertyId) 25000, value); }
    }

    /// <summary>
    /// The two AUTOMATIONML_OBJECTID pairs use neighbouring ids, 25030 and 25031. The _2 suffix
    /// matches the second id only by coming next, not by any arithmetic in the code.
    /// </summary>
    public void set_AUTOMATIONML_OBJECTID(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 25030, index, pv);
    }

    public PropertyValue AUTOMATIONML_OBJECTID
    {
      set { this.setProp((AnyPropertyId) 25030, value); }
    }

    public void set_AUTOMATIONML_OBJECTID_2(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 25031, index, pv);
    }

    public PropertyValue AUTOMATIONML_OBJECTID_2
    {
      set { this.setProp((AnyPropertyId) 25031, value); }
    }

    /// <summary>
    /// The FUNCTION_ prefix here differs from FUNC_ elsewhere and is kept as it stands. setProp
    /// receives 25102 from both forms.
    /// </summary>
    public void set_FUNCTION_EXTERNALCROSSREFERENCE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 25102, index, pv);
    }

    public PropertyValue FUNCTION_EXTERNALCROSSREFERENCE
    {
      set { this.setProp((AnyPropertyId) 25102, value); }
    }

    /// <summary>
    /// PARTIAL_LENGTH, its _VALUE and its _UNIT each have their own id: 31008, 31010 and 31012.
    /// Writing the length here does not split it into value and unit or update the others, because
    /// each setter calls setProp once with its own id only.
    /// </summary>
    public void set_FUNC_ARTICLE_PARTIAL_LENGTH(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31008, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH
    {
      set { this.setProp((AnyPropertyId) 31008, value); }
    }

    public void set_FUNC_ARTICLE_PARTIAL_LENGTH_VALUE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31010, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_VALUE
    {
      set { this.setProp((AnyPropertyId) 31010, value); }
    }

    public void set_FUNC_ARTICLE_PARTIAL_LENGTH_UNIT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31012, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_UNIT
    {
      set { this.setProp((AnyPropertyId) 31012, value); }
    }

    /// <summary>
    /// FUNC_ARTICLE_NOTE (31014) and INTRINSICSAFETY (31030) are plain pairs with no attributes.
    /// They are written the same way as every other member.
    /// </summary>
    public void set_FUNC_ARTICLE_NOTE(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31014, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_NOTE
    {
      set { this.setProp((AnyPropertyId) 31014, value); }
    }

    public void set_INTRINSICSAFETY(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31030, index, pv);
    }

    public PropertyValue INTRINSICSAFETY
    {
      set { this.setProp((AnyPropertyId) 31030, value); }
    }

    /// <summary>
    /// The project-unit variants at 31040, 31043 and 31044 are written independently of the plain
    /// length members. No unit conversion happens in these setters; the value passes to setProp
    /// exactly as given.
    /// </summary>
    public void set_FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31040, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT
    {
      set { this.setProp((AnyPropertyId) 31040, value); }
    }

    public void set_FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31043, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT
    {
      set { this.setProp((AnyPropertyId) 31043, value); }
    }

    public void set_FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31044, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT
    {
      set { this.setProp((AnyPropertyId) 31044, value); }
    }

    /// <summary>
    /// The indexed method for each custom supplementary field is left unmarked. The property of the
    /// same name below is obsolete, with a message pointing to access by identifying name, so only
    /// the property form warns its callers.
    /// </summary>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31070, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01
    {
      set { this.setProp((AnyPropertyId) 31070, value); }
    }

    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31071, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02
    {
      set { this.setProp((AnyPropertyId) 31071, value); }
    }

    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31072, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03
    {
      set { this.setProp((AnyPropertyId) 31072, value); }
    }

    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31073, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04
    {
      set { this.setProp((AnyPropertyId) 31073, value); }
    }

    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31074, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05
    {
      set { this.setProp((AnyPropertyId) 31074, value); }
    }

    /// <summary>
    /// Custom supplementary field suffixes do not map to ids by a fixed offset. Fields 01 to 05 use
    /// 31070 to 31074, 06 and 07 use 31087 and 31088, and 08 and 09 use 31120 and 31121, so the id
    /// for a new suffix cannot be computed from the previous one.
    /// </summary>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31087, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06
    {
      set { this.setProp((AnyPropertyId) 31087, value); }
    }

    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31088, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07
    {
      set { this.setProp((AnyPropertyId) 31088, value); }
    }

    /// <summary>
    /// FUNC_ARTICLE_PARTIAL_LENGTH_FULL sits among the custom fields at 31091 but has no
    /// attributes, so it stays visible and compiles without a warning.
    /// </summary>
    public void set_FUNC_ARTICLE_PARTIAL_LENGTH_FULL(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31091, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_FULL
    {
      set { this.setProp((AnyPropertyId) 31091, value); }
    }

    /// <summary>
    /// CONNECTION_WIRING_PATH (31095) and CONNECTION_PROTECTED_ROUTING (31113) follow the same
    /// pattern. The setter passes on whatever it is given, with no check of a path or routing value
    /// before setProp.
    /// </summary>
    public void set_CONNECTION_WIRING_PATH(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31095, index, pv);
    }

    public PropertyValue CONNECTION_WIRING_PATH
    {
      set { this.setProp((AnyPropertyId) 31095, value); }
    }

    public void set_CONNECTION_PROTECTED_ROUTING(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31113, index, pv);
    }

    public PropertyValue CONNECTION_PROTECTED_ROUTING
    {
      set { this.setProp((AnyPropertyId) 31113, value); }
    }

    /// <summary>
    /// Id 31117 lies between the routing member and the eighth custom field, keeping the file in
    /// rising id order. A new pair placed by id keeps that order intact.
    /// </summary>
    public void set_FUNC_ARTICLE_ERPNR(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31117, index, pv);
    }

    public PropertyValue FUNC_ARTICLE_ERPNR
    {
      set { this.setProp((AnyPropertyId) 31117, value); }
    }

    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31120, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08
    {
      set { this.setProp((AnyPropertyId) 31120, value); }
    }

    /// <summary>
    /// This is the final pair, at id 31121. As with every custom field property, the setter still
    /// writes through setProp despite the Obsolete attribute, so existing callers keep working and
    /// only see a warning.
    /// </summary>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
    {
      this.setProp((AnyPropertyId) 31121, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Please access user-defined properties by identifying name.")]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09
    {
      set { this.setProp((AnyPropertyId) 31121, value); }
    }

  }
}
