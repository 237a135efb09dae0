/*
 * Stores values into a project's property list, where each name has a fixed numeric id. Each name
 * has two routes into the inherited setProp. A method taking an index and a PropertyValue forwards
 * all three to the indexed overload. A set-only property sends the assigned value to the
 * two-argument overload. Nothing here reads, checks or transforms the value, so the hard-coded id
 * in each member alone decides which entry is written. Ids run 3010 to 3013 and then 10000 to
 * 10083, no id is repeated, and the last one has only the indexed method.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;


namespace Quadato.DorvaLix.DataModel
{
  public partial class ProjectPropertyList : StorableObjectPropertyList
  {
    /// <summary>
    /// Indexed write for id 3010. Both arguments reach the three-argument setProp unchanged, so
    /// setProp, not this method, decides what happens on an out-of-range index or a null pv. For
    /// example, index 1 results in setProp(3010, 1, pv).
    /// </summary>
    [SpecialName]
    public void set_PROPUSER_LAST_USERCODE(int index, PropertyValue pv)
    {
      // This id must stay equal to the one in the matching property below. If only one of them is
      // edited, the indexed write and the whole-value write for this name land on different
      // entries.
      setProp((AnyPropertyId) 3010, index, pv);
    }

    /// <summary>
    /// Declared with a set accessor only, so this member cannot be used to read the value.
    /// Assigning to it is the non-indexed counterpart of the method above and takes no index.
    /// </summary>
    public PropertyValue PROPUSER_LAST_USERCODE
    {
      set
      {
        // Uses the two-argument setProp overload, so list.PROPUSER_LAST_USERCODE = pv becomes
        // setProp(3010, pv). This code does not decide how that overload treats entries written
        // earlier with an index.
        setProp((AnyPropertyId) 3010, value);
      }
    }

    /// <summary>
    /// Same pattern as the pair above, with the next id, 3011. Each name in this class owns exactly
    /// one id, and no two names share one.
    /// </summary>
    [SpecialName]
    public void set_PROPUSER_LAST_USERNAME(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 3011, index, pv);
    }

    public PropertyValue PROPUSER_LAST_USERNAME
    {
      set
      {
        // Passes only 3011 to setProp, so nothing in this property refers to the neighbouring 3010
        // or 3012 entries.
        setProp((AnyPropertyId) 3011, value);
      }
    }

    /// <summary>
    /// Id 3012 follows 3011 by one. The PROPUSER_ names use the four consecutive ids 3010 to 3013.
    /// </summary>
    [SpecialName]
    public void set_PROPUSER_LAST_USERPHONE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 3012, index, pv);
    }

    public PropertyValue PROPUSER_LAST_USERPHONE
    {
      set
      {
        setProp((AnyPropertyId) 3012, value);
      }
    }

    /// <summary>
    /// Last id of the 3010 to 3013 group. The next member jumps to 10000, so the ids in this class
    /// do not form one continuous range.
    /// </summary>
    [SpecialName]
    public void set_PROPUSER_LAST_USEREMAIL(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 3013, index, pv);
    }

    public PropertyValue PROPUSER_LAST_USEREMAIL
    {
      set
      {
        setProp((AnyPropertyId) 3013, value);
      }
    }

    /// <summary>
    /// First of the 10000 series. From here each pair takes the next id in order up to 10083, with
    /// none skipped or reused.
    /// </summary>
    [SpecialName]
    public void set_PROJ_NAME(int index, PropertyValue pv)
    {
      // Example: set_PROJ_NAME(0, pv) forwards as setProp(10000, 0, pv). The index is neither
      // bounded nor adjusted before the call.
      setProp((AnyPropertyId) 10000, index, pv);
    }

    public PropertyValue PROJ_NAME
    {
      set
      {
        setProp((AnyPropertyId) 10000, value);
      }
    }

    /// <summary>
    /// PROJ_HIERARCHY_ names start here and run from 10001 to 10007. Later members with the same
    /// prefix take scattered ids such as 10012, 10018 and 10050, so an id range cannot tell you
    /// which names carry the prefix.
    /// </summary>
    [SpecialName]
    public void set_PROJ_HIERARCHY_FUNCTIONALASSIGNMENT(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10001, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_FUNCTIONALASSIGNMENT
    {
      set
      {
        setProp((AnyPropertyId) 10001, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_PLANT(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10002, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_PLANT
    {
      set
      {
        setProp((AnyPropertyId) 10002, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_PLACEOFINSTALLATION(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10003, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_PLACEOFINSTALLATION
    {
      set
      {
        setProp((AnyPropertyId) 10003, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_LOCATION(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10004, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_LOCATION
    {
      set
      {
        setProp((AnyPropertyId) 10004, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_INSTALLATIONNUMBER(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10005, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_INSTALLATIONNUMBER
    {
      set
      {
        setProp((AnyPropertyId) 10005, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_DOCUMENTSTRUCTURE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10006, index, pv);
    }

    /// <summary>
    /// Id 10006 is the second to last of the first HIERARCHY_ block. 10007 closes that block, and
    /// the numbering then moves on to other names.
    /// </summary>
    public PropertyValue PROJ_HIERARCHY_DOCUMENTSTRUCTURE
    {
      set
      {
        setProp((AnyPropertyId) 10006, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_USERDEFINED(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10007, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_USERDEFINED
    {
      set
      {
        setProp((AnyPropertyId) 10007, value);
      }
    }

    /// <summary>
    /// Members appear in ascending id order throughout the class, so any entry's id can be checked
    /// against its neighbours: here 10007 comes before and 10009 after.
    /// </summary>
    [SpecialName]
    public void set_PROJ_SHOWDTSTRUCTURETAB(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10008, index, pv);
    }

    public PropertyValue PROJ_SHOWDTSTRUCTURETAB
    {
      set
      {
        setProp((AnyPropertyId) 10008, value);
      }
    }

    [SpecialName]
    public void set_PROJ_FULL_PROJECTNAME(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10009, index, pv);
    }

    public PropertyValue PROJ_FULL_PROJECTNAME
    {
      set
      {
        setProp((AnyPropertyId) 10009, value);
      }
    }

    /// <summary>
    /// Ids 10009, 10010 and, further down, 10045 are separate entries. Each setter passes only its
    /// own id, so setting one of these values does not name the others.
    /// </summary>
    [SpecialName]
    public void set_PROJ_PROJECTPATH(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10010, index, pv);
    }

    public PropertyValue PROJ_PROJECTPATH
    {
      set
      {
        setProp((AnyPropertyId) 10010, value);
      }
    }

    [SpecialName]
    public void set_PROJ_INSTALLATIONNAME(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10011, index, pv);
    }

    public PropertyValue PROJ_INSTALLATIONNAME
    {
      set
      {
        setProp((AnyPropertyId) 10011, value);
      }
    }

    /// <summary>
    /// Id 10012 carries the HIERARCHY_ prefix again after three other names, another place where
    /// prefix grouping and id order differ.
    /// </summary>
    [SpecialName]
    public void set_PROJ_HIERARCHY_TAKEOVERPAGENUMBER(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10012, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_TAKEOVERPAGENUMBER
    {
      set
      {
        setProp((AnyPropertyId) 10012, value);
      }
    }

    [SpecialName]
    public void set_PROJ_DRAWINGNUMBER(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10013, index, pv);
    }

    public PropertyValue PROJ_DRAWINGNUMBER
    {
      set
      {
        setProp((AnyPropertyId) 10013, value);
      }
    }

    /// <summary>
    /// Example: set_PROJ_COMMISSION(3, pv) becomes setProp(10014, 3, pv). The index is not compared
    /// with any count before it is forwarded.
    /// </summary>
    [SpecialName]
    public void set_PROJ_COMMISSION(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10014, index, pv);
    }

    public PropertyValue PROJ_COMMISSION
    {
      set
      {
        setProp((AnyPropertyId) 10014, value);
      }
    }

    [SpecialName]
    public void set_PROJ_COMPANYNAME(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10015, index, pv);
    }

    public PropertyValue PROJ_COMPANYNAME
    {
      set
      {
        setProp((AnyPropertyId) 10015, value);
      }
    }

    /// <summary>
    /// The two numbered address names use the adjacent ids 10016 and 10017. Each is written on its
    /// own, and setting one does not fill the other.
    /// </summary>
    [SpecialName]
    public void set_PROJ_COMPANYADDRESS1(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10016, index, pv);
    }

    public PropertyValue PROJ_COMPANYADDRESS1
    {
      set
      {
        setProp((AnyPropertyId) 10016, value);
      }
    }

    [SpecialName]
    public void set_PROJ_COMPANYADDRESS2(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10017, index, pv);
    }

    public PropertyValue PROJ_COMPANYADDRESS2
    {
      set
      {
        setProp((AnyPropertyId) 10017, value);
      }
    }

    /// <summary>
    /// Ids 10018 and 10019 are the next two HIERARCHY_ entries. Like every member here, they accept
    /// any PropertyValue the caller supplies, because no type check happens before setProp.
    /// </summary>
    [SpecialName]
    public void set_PROJ_HIERARCHY_CODEDSEPARATORS(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10018, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_CODEDSEPARATORS
    {
      set
      {
        setProp((AnyPropertyId) 10018, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_CODEDNESTINGSETTINGS(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10019, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_CODEDNESTINGSETTINGS
    {
      set
      {
        setProp((AnyPropertyId) 10019, value);
      }
    }

    /// <summary>
    /// Ids 10020 through 10028 continue in file order with no gap. Each is a separate entry, so a
    /// caller who wants several of them set must assign each one.
    /// </summary>
    [SpecialName]
    public void set_PROJ_CREATOR(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10020, index, pv);
    }

    public PropertyValue PROJ_CREATOR
    {
      set
      {
        setProp((AnyPropertyId) 10020, value);
      }
    }

    /// <summary>
    /// Id 10021 is a date entry whose time counterpart by name, PROJ_CREATIONTIME, uses 10046. They
    /// are separate entries, and nothing in this class keeps them in step.
    /// </summary>
    [SpecialName]
    public void set_PROJ_CREATIONDATE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10021, index, pv);
    }

    public PropertyValue PROJ_CREATIONDATE
    {
      set
      {
        setProp((AnyPropertyId) 10021, value);
      }
    }

    [SpecialName]
    public void set_PROJ_LASTMODIFICATOR(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10022, index, pv);
    }

    public PropertyValue PROJ_LASTMODIFICATOR
    {
      set
      {
        setProp((AnyPropertyId) 10022, value);
      }
    }

    /// <summary>
    /// Date id 10023 matches PROJ_LASTMODIFICATIONTIME at 10047 by name. Writing the date through
    /// either route here passes only 10023.
    /// </summary>
    [SpecialName]
    public void set_PROJ_LASTMODIFICATIONDATE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10023, index, pv);
    }

    public PropertyValue PROJ_LASTMODIFICATIONDATE
    {
      set
      {
        setProp((AnyPropertyId) 10023, value);
      }
    }

    /// <summary>
    /// Date id 10024 matches PROJ_LASTTRANSLATIONTIME at 10048 by name, again as an independent
    /// entry.
    /// </summary>
    [SpecialName]
    public void set_PROJ_LASTTRANSLATIONDATE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10024, index, pv);
    }

    public PropertyValue PROJ_LASTTRANSLATIONDATE
    {
      set
      {
        setProp((AnyPropertyId) 10024, value);
      }
    }

    [SpecialName]
    public void set_PROJ_RESPONSIBLEFORPROJECT(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10025, index, pv);
    }

    public PropertyValue PROJ_RESPONSIBLEFORPROJECT
    {
      set
      {
        setProp((AnyPropertyId) 10025, value);
      }
    }

    [SpecialName]
    public void set_PROJ_PROJECTEND(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10026, index, pv);
    }

    public PropertyValue PROJ_PROJECTEND
    {
      set
      {
        setProp((AnyPropertyId) 10026, value);
      }
    }

    /// <summary>
    /// Id 10027 is another date, and its name-matched time entry, PROJ_ACTUALTIME, is 10058.
    /// </summary>
    [SpecialName]
    public void set_PROJ_ACTUALDATE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10027, index, pv);
    }

    public PropertyValue PROJ_ACTUALDATE
    {
      set
      {
        setProp((AnyPropertyId) 10027, value);
      }
    }

    [SpecialName]
    public void set_PROJ_PROJECTBEGIN(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10028, index, pv);
    }

    public PropertyValue PROJ_PROJECTBEGIN
    {
      set
      {
        setProp((AnyPropertyId) 10028, value);
      }
    }

    /// <summary>
    /// Id 10029 is a HIERARCHY_ name placed between the non-hierarchy entries 10028 and 10030.
    /// Finding every name with that prefix therefore means scanning the whole class, not one id
    /// range.
    /// </summary>
    [SpecialName]
    public void set_PROJ_HIERARCHY_SPECIALDINMODE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10029, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_SPECIALDINMODE
    {
      set
      {
        setProp((AnyPropertyId) 10029, value);
      }
    }

    [SpecialName]
    public void set_PROJ_MAKE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10030, index, pv);
    }

    public PropertyValue PROJ_MAKE
    {
      set
      {
        setProp((AnyPropertyId) 10030, value);
      }
    }

    [SpecialName]
    public void set_PROJ_TYPE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10031, index, pv);
    }

    public PropertyValue PROJ_TYPE
    {
      set
      {
        setProp((AnyPropertyId) 10031, value);
      }
    }

    [SpecialName]
    public void set_PROJ_LOCATIONOFINSTALLATION(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10032, index, pv);
    }

    public PropertyValue PROJ_LOCATIONOFINSTALLATION
    {
      set
      {
        setProp((AnyPropertyId) 10032, value);
      }
    }

    [SpecialName]
    public void set_PROJ_PARTFEATURES(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10033, index, pv);
    }

    public PropertyValue PROJ_PARTFEATURES
    {
      set
      {
        setProp((AnyPropertyId) 10033, value);
      }
    }

    [SpecialName]
    public void set_PROJ_ENVIRONMENTALCONSIDERATION(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10034, index, pv);
    }

    public PropertyValue PROJ_ENVIRONMENTALCONSIDERATION
    {
      set
      {
        setProp((AnyPropertyId) 10034, value);
      }
    }

    [SpecialName]
    public void set_PROJ_LOCATION(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10035, index, pv);
    }

    public PropertyValue PROJ_LOCATION
    {
      set
      {
        setProp((AnyPropertyId) 10035, value);
      }
    }

    [SpecialName]
    public void set_PROJ_REGULATION(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10036, index, pv);
    }

    public PropertyValue PROJ_REGULATION
    {
      set
      {
        setProp((AnyPropertyId) 10036, value);
      }
    }

    [SpecialName]
    public void set_PROJ_DEGOFPROTECTION(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10037, index, pv);
    }

    public PropertyValue PROJ_DEGOFPROTECTION
    {
      set
      {
        setProp((AnyPropertyId) 10037, value);
      }
    }

    [SpecialName]
    public void set_PROJ_ENCLOSURES(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10038, index, pv);
    }

    public PropertyValue PROJ_ENCLOSURES
    {
      set
      {
        setProp((AnyPropertyId) 10038, value);
      }
    }

    /// <summary>
    /// Example: set_PROJ_POWERINPUT(2, pv) becomes setProp(10039, 2, pv). The value's type is not
    /// checked here, so setProp decides what counts as valid for this id.
    /// </summary>
    [SpecialName]
    public void set_PROJ_POWERINPUT(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10039, index, pv);
    }

    public PropertyValue PROJ_POWERINPUT
    {
      set
      {
        setProp((AnyPropertyId) 10039, value);
      }
    }

    [SpecialName]
    public void set_PROJ_LEADIN(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10040, index, pv);
    }

    public PropertyValue PROJ_LEADIN
    {
      set
      {
        setProp((AnyPropertyId) 10040, value);
      }
    }

    [SpecialName]
    public void set_PROJ_CONTROLVOLTAGE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10041, index, pv);
    }

    public PropertyValue PROJ_CONTROLVOLTAGE
    {
      set
      {
        setProp((AnyPropertyId) 10041, value);
      }
    }

    [SpecialName]
    public void set_PROJ_MANUFACTURINGDATE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10042, index, pv);
    }

    public PropertyValue PROJ_MANUFACTURINGDATE
    {
      set
      {
        setProp((AnyPropertyId) 10042, value);
      }
    }

    /// <summary>
    /// Ids 10043 and 10044 are adjacent but separate, and each setter passes only its own id.
    /// </summary>
    [SpecialName]
    public void set_PROJ_LASTUSEDVERSION(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10043, index, pv);
    }

    public PropertyValue PROJ_LASTUSEDVERSION
    {
      set
      {
        setProp((AnyPropertyId) 10043, value);
      }
    }

    [SpecialName]
    public void set_PROJ_LASTUSEDBUILDNUMBER(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10044, index, pv);
    }

    public PropertyValue PROJ_LASTUSEDBUILDNUMBER
    {
      set
      {
        setProp((AnyPropertyId) 10044, value);
      }
    }

    [SpecialName]
    public void set_PROJ_FULL_PROJECTPATH(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10045, index, pv);
    }

    public PropertyValue PROJ_FULL_PROJECTPATH
    {
      set
      {
        setProp((AnyPropertyId) 10045, value);
      }
    }

    [SpecialName]
    public void set_PROJ_CREATIONTIME(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10046, index, pv);
    }

    public PropertyValue PROJ_CREATIONTIME
    {
      set
      {
        setProp((AnyPropertyId) 10046, value);
      }
    }

    [SpecialName]
    public void set_PROJ_LASTMODIFICATIONTIME(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10047, index, pv);
    }

    public PropertyValue PROJ_LASTMODIFICATIONTIME
    {
      set
      {
        setProp((AnyPropertyId) 10047, value);
      }
    }

    /// <summary>
    /// Id 10048 ends the unbroken run from 10000 in which no member carries an attribute other than
    /// SpecialName. The next id, 10049, is the first property marked internal-only.
    /// </summary>
    [SpecialName]
    public void set_PROJ_LASTTRANSLATIONTIME(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10048, index, pv);
    }

    public PropertyValue PROJ_LASTTRANSLATIONTIME
    {
      set
      {
        setProp((AnyPropertyId) 10048, value);
      }
    }

    /// <summary>
    /// The indexed method for id 10049 carries neither Obsolete nor EditorBrowsable, so calling it
    /// raises no obsolete warning, while assigning the property for the same id does.
    /// </summary>
    [SpecialName]
    public void set_PROJECT_POTENTIAL_KNOTLIST(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10049, index, pv);
    }

    /// <summary>
    /// Obsolete is given a message but no error flag, so assigning this property from C# compiles
    /// with a warning. EditorBrowsable Never asks editors to leave it out of completion lists.
    /// Seven properties in this class carry this pair of attributes.
    /// </summary>
    [Obsolete("This property is for internal use only.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue PROJECT_POTENTIAL_KNOTLIST
    {
      set
      {
        setProp((AnyPropertyId) 10049, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_PAGE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10050, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_PAGE
    {
      set
      {
        setProp((AnyPropertyId) 10050, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_INTERRUPTIONPOINT(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10051, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_INTERRUPTIONPOINT
    {
      set
      {
        setProp((AnyPropertyId) 10051, value);
      }
    }

    /// <summary>
    /// Id 10052 is the second property marked internal-only. Here the attribute pair is listed in
    /// the opposite order from the one above, which has no effect on behaviour.
    /// </summary>
    [SpecialName]
    public void set_PROJECT_SIGNAL_KNOTLIST(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10052, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue PROJECT_SIGNAL_KNOTLIST
    {
      set
      {
        setProp((AnyPropertyId) 10052, value);
      }
    }

    /// <summary>
    /// HIERARCHY_ ids resume at 10053 and run to 10057. They then continue from 10059 to 10064,
    /// after 10058, which belongs to a different name.
    /// </summary>
    [SpecialName]
    public void set_PROJ_HIERARCHY_BUSBAR(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10053, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_BUSBAR
    {
      set
      {
        setProp((AnyPropertyId) 10053, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_MASTERDEVICES(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10054, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_MASTERDEVICES
    {
      set
      {
        setProp((AnyPropertyId) 10054, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_STANDARDDEVICE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10055, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_STANDARDDEVICE
    {
      set
      {
        setProp((AnyPropertyId) 10055, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_DEVICEBOX(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10056, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_DEVICEBOX
    {
      set
      {
        setProp((AnyPropertyId) 10056, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_PLC(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10057, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_PLC
    {
      set
      {
        setProp((AnyPropertyId) 10057, value);
      }
    }

    /// <summary>
    /// Id 10058 is the time entry whose date counterpart, PROJ_ACTUALDATE, uses 10027. This
    /// property passes only 10058.
    /// </summary>
    [SpecialName]
    public void set_PROJ_ACTUALTIME(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10058, index, pv);
    }

    public PropertyValue PROJ_ACTUALTIME
    {
      set
      {
        setProp((AnyPropertyId) 10058, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_TERMINALSTRIP(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10059, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_TERMINALSTRIP
    {
      set
      {
        setProp((AnyPropertyId) 10059, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_PLUG(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10060, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_PLUG
    {
      set
      {
        setProp((AnyPropertyId) 10060, value);
      }
    }

    /// <summary>
    /// Example: list.PROJ_HIERARCHY_CABLE = pv becomes setProp(10061, pv), while the NAMEFORMAT_
    /// name with the same suffix writes 10081.
    /// </summary>
    [SpecialName]
    public void set_PROJ_HIERARCHY_CABLE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10061, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_CABLE
    {
      set
      {
        setProp((AnyPropertyId) 10061, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_LOCATIONBOX(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10062, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_LOCATIONBOX
    {
      set
      {
        setProp((AnyPropertyId) 10062, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_FLUID(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10063, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_FLUID
    {
      set
      {
        setProp((AnyPropertyId) 10063, value);
      }
    }

    [SpecialName]
    public void set_PROJ_HIERARCHY_DISTRIBUTOR(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10064, index, pv);
    }

    public PropertyValue PROJ_HIERARCHY_DISTRIBUTOR
    {
      set
      {
        setProp((AnyPropertyId) 10064, value);
      }
    }

    /// <summary>
    /// Id 10065 carries no attributes. The next three ids, 10066 to 10068, all belong to
    /// internal-only properties.
    /// </summary>
    [SpecialName]
    public void set_PROJ_FROZENPERPAGETYPE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10065, index, pv);
    }

    public PropertyValue PROJ_FROZENPERPAGETYPE
    {
      set
      {
        setProp((AnyPropertyId) 10065, value);
      }
    }

    [SpecialName]
    public void set_PROJECT_POTENTIAL_NET(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10066, index, pv);
    }

    /// <summary>
    /// Ids 10066 and 10067 are internal-only, as are 10049 and 10052 earlier. Their indexed methods
    /// stay unmarked and can be called without warnings.
    /// </summary>
    [Obsolete("This property is for internal use only.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue PROJECT_POTENTIAL_NET
    {
      set
      {
        setProp((AnyPropertyId) 10066, value);
      }
    }

    [SpecialName]
    public void set_PROJECT_SIGNAL_NET(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10067, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue PROJECT_SIGNAL_NET
    {
      set
      {
        setProp((AnyPropertyId) 10067, value);
      }
    }

    [SpecialName]
    public void set_PROJ_SOURCE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10068, index, pv);
    }

    [Obsolete("This property is for internal use only.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue PROJ_SOURCE
    {
      set
      {
        setProp((AnyPropertyId) 10068, value);
      }
    }

    /// <summary>
    /// Id 10069 is a visible property again, sitting between the internal-only 10068 and the first
    /// NAMEFORMAT_ id, 10070.
    /// </summary>
    [SpecialName]
    public void set_PROJ_ORIGIN(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10069, index, pv);
    }

    public PropertyValue PROJ_ORIGIN
    {
      set
      {
        setProp((AnyPropertyId) 10069, value);
      }
    }

    /// <summary>
    /// PROJ_NAMEFORMAT_ names start at 10070. Most of their suffixes echo HIERARCHY_ names, but the
    /// ids are unrelated: PAGE is 10050 in one group and 10070 in the other, and nothing here links
    /// the two.
    /// </summary>
    [SpecialName]
    public void set_PROJ_NAMEFORMAT_PAGE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10070, index, pv);
    }

    public PropertyValue PROJ_NAMEFORMAT_PAGE
    {
      set
      {
        setProp((AnyPropertyId) 10070, value);
      }
    }

    [SpecialName]
    public void set_PROJ_NAMEFORMAT_INTERRUPTIONPOINT(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10071, index, pv);
    }

    public PropertyValue PROJ_NAMEFORMAT_INTERRUPTIONPOINT
    {
      set
      {
        setProp((AnyPropertyId) 10071, value);
      }
    }

    /// <summary>
    /// Id 10072 interrupts the NAMEFORMAT_ run with an internal-only property. The NAMEFORMAT_ ids
    /// are therefore 10070, 10071, 10073 to 10077 and 10079 to 10083.
    /// </summary>
    [SpecialName]
    public void set_PROJ_LAST_UPGRADE_DATA_BUILD(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10072, index, pv);
    }

    [Obsolete("This property is for internal use only.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PropertyValue PROJ_LAST_UPGRADE_DATA_BUILD
    {
      set
      {
        setProp((AnyPropertyId) 10072, value);
      }
    }

    /// <summary>
    /// Example: list.PROJ_NAMEFORMAT_BUSBAR = pv becomes setProp(10073, pv), while the HIERARCHY_
    /// name with the same suffix writes 10053.
    /// </summary>
    [SpecialName]
    public void set_PROJ_NAMEFORMAT_BUSBAR(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10073, index, pv);
    }

    public PropertyValue PROJ_NAMEFORMAT_BUSBAR
    {
      set
      {
        setProp((AnyPropertyId) 10073, value);
      }
    }

    [SpecialName]
    public void set_PROJ_NAMEFORMAT_MASTERDEVICES(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10074, index, pv);
    }

    public PropertyValue PROJ_NAMEFORMAT_MASTERDEVICES
    {
      set
      {
        setProp((AnyPropertyId) 10074, value);
      }
    }

    [SpecialName]
    public void set_PROJ_NAMEFORMAT_DEVICE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10075, index, pv);
    }

    public PropertyValue PROJ_NAMEFORMAT_DEVICE
    {
      set
      {
        setProp((AnyPropertyId) 10075, value);
      }
    }

    [SpecialName]
    public void set_PROJ_NAMEFORMAT_DEVICEBOX(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10076, index, pv);
    }

    public PropertyValue PROJ_NAMEFORMAT_DEVICEBOX
    {
      set
      {
        setProp((AnyPropertyId) 10076, value);
      }
    }

    [SpecialName]
    public void set_PROJ_NAMEFORMAT_PLC(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10077, index, pv);
    }

    /// <summary>
    /// Id 10077 is the last NAMEFORMAT_ id before the internal-only 10078. The NAMEFORMAT_ run
    /// continues after that.
    /// </summary>
    public PropertyValue PROJ_NAMEFORMAT_PLC
    {
      set
      {
        setProp((AnyPropertyId) 10077, value);
      }
    }

    /// <summary>
    /// Id 10078 is the last internal-only entry. As with the others, only the property below is
    /// marked, not this indexed method.
    /// </summary>
    [SpecialName]
    public void set_PROJECT_COPY_SNAPSHOT(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10078, index, pv);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue PROJECT_COPY_SNAPSHOT
    {
      set
      {
        setProp((AnyPropertyId) 10078, value);
      }
    }

    /// <summary>
    /// NAMEFORMAT_ ids resume at 10079 and continue without gaps to the end of the class.
    /// </summary>
    [SpecialName]
    public void set_PROJ_NAMEFORMAT_TERMINALSTRIP(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10079, index, pv);
    }

    public PropertyValue PROJ_NAMEFORMAT_TERMINALSTRIP
    {
      set
      {
        setProp((AnyPropertyId) 10079, value);
      }
    }

    [SpecialName]
    public void set_PROJ_NAMEFORMAT_PLUG(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10080, index, pv);
    }

    public PropertyValue PROJ_NAMEFORMAT_PLUG
    {
      set
      {
        setProp((AnyPropertyId) 10080, value);
      }
    }

    [SpecialName]
    public void set_PROJ_NAMEFORMAT_CABLE(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10081, index, pv);
    }

    public PropertyValue PROJ_NAMEFORMAT_CABLE
    {
      set
      {
        setProp((AnyPropertyId) 10081, value);
      }
    }

    [SpecialName]
    public void set_PROJ_NAMEFORMAT_LOCATIONBOX(int index, PropertyValue pv)
    {
      setProp((AnyPropertyId) 10082, index, pv);
    }

    public PropertyValue PROJ_NAMEFORMAT_LOCATIONBOX
    {
      set
      {
        setProp((AnyPropertyId) 10082, value);
      }
    }

    /// <summary>
    /// Id 10083 is the highest in the class. Unlike every other id, it has only this indexed
    /// method, with no set-only property beside it.
    /// </summary>
    [SpecialName]
    public void set_PROJ_NAMEFORMAT_FLUID(int index, PropertyValue pv)
    {
      // Writes index and pv under 10083 through the same three-argument setProp that every indexed
      // method above uses.
      setProp((AnyPropertyId) 10083, index, pv);
    }
  }
}
