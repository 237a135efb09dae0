/*
 * Maps a run of upper-case names onto fixed numeric property ids of a Placement3DPropertyList.
 * Each name turns its id into an AnyPropertyId and hands it, with the caller's PropertyValue, to
 * the inherited setProp. Every name comes in two forms: a property whose setter passes just the
 * value, and a set_ method that adds an int index and calls the three-argument setProp with the
 * same id. Nothing here keeps its own state or reads a value back, and no call order is imposed.
 * The ids rise from 20070 to 20169 in declaration order, with several jumps.
 */
namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3DPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// The property has a set accessor and no get accessor, so it can only be assigned. For
        /// example, `list.FUNC_CABLE_AUTO_CROSSSECTION_UNIT = pv` runs
        /// setProp((AnyPropertyId)20070, pv), and reading the property does not compile.
        /// </summary>
        public PropertyValue FUNC_CABLE_AUTO_CROSSSECTION_UNIT
        {
            set
            {
                // The literal 20070 is the only link between this name and its slot. The indexed
                // method below repeats the same literal, so changing the id in one place and not
                // the other sends the two forms of one name to different slots.
                setProp((AnyPropertyId)20070, value);
            }
        }
        
        /// <summary>
        /// C# already reserves the name set_FUNC_CABLE_AUTO_CROSSSECTION_UNIT for the property's
        /// setter with a single PropertyValue parameter. This method compiles only because its
        /// leading int makes the signature differ, so a one-argument method with this name would be
        /// rejected.
        /// </summary>
        public void set_FUNC_CABLE_AUTO_CROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            // The index goes through untouched. Nothing here checks it for negative, zero or
            // out-of-range values, so whatever limits apply come from the three-argument setProp.
            setProp((AnyPropertyId)20070, index, pv);
        }
        
        /// <summary>
        /// This id is 20071, one above the previous name. The FUNC_CABLE_AUTO_* unit names fill
        /// 20070 to 20074 as one consecutive block, in the order they are declared.
        /// </summary>
        public PropertyValue FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT
        {
            set
            {
                setProp((AnyPropertyId)20071, value);
            }
        }
        
        /// <summary>
        /// set_FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT(3, pv) becomes
        /// setProp((AnyPropertyId)20071, 3, pv), with the same id as the property above and only
        /// the index added.
        /// </summary>
        public void set_FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20071, index, pv);
        }
        
        /// <summary>
        /// Adding the _LENGTH_UNIT suffix gives a separate id, 20072, instead of 20071. Assigning
        /// one of these two names does not go through the other's id.
        /// </summary>
        public PropertyValue FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT
        {
            set
            {
                setProp((AnyPropertyId)20072, value);
            }
        }
        
        public void set_FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20072, index, pv);
        }
        
        /// <summary>
        /// The TYPE_ names repeat the pairing of 20071 and 20072. The name without the _LENGTH_UNIT
        /// suffix takes 20073 and the name with it takes 20074.
        /// </summary>
        public PropertyValue FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT
        {
            set
            {
                setProp((AnyPropertyId)20073, value);
            }
        }
        
        public void set_FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20073, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT
        {
            set
            {
                setProp((AnyPropertyId)20074, value);
            }
        }
        
        public void set_FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20074, index, pv);
        }
        
        /// <summary>
        /// The trailing digit maps as 1 to 20075 and 2 to 20076, and the destination name follows
        /// at 20077. The three are separate slots, and nothing here copies a value from one to
        /// another.
        /// </summary>
        public PropertyValue FUNC_CONNECTIONDESIGNATION1
        {
            set
            {
                setProp((AnyPropertyId)20075, value);
            }
        }
        
        public void set_FUNC_CONNECTIONDESIGNATION1(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20075, index, pv);
        }
        
        /// <summary>
        /// A third designation would not get 20077 by counting, because
        /// FUNC_CONNECTIONDESTINATIONNAME already uses that id.
        /// </summary>
        public PropertyValue FUNC_CONNECTIONDESIGNATION2
        {
            set
            {
                setProp((AnyPropertyId)20076, value);
            }
        }
        
        public void set_FUNC_CONNECTIONDESIGNATION2(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20076, index, pv);
        }
        
        public PropertyValue FUNC_CONNECTIONDESTINATIONNAME
        {
            set
            {
                setProp((AnyPropertyId)20077, value);
            }
        }
        
        public void set_FUNC_CONNECTIONDESTINATIONNAME(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20077, index, pv);
        }
        
        /// <summary>
        /// The length takes 20078 and its unit takes 20079 as two independent writes. Nothing here
        /// keeps a value and its unit in step, so a caller who changes one leaves the other as it
        /// was.
        /// </summary>
        public PropertyValue FUNC_CABLE_AUTO_LENGTH
        {
            set
            {
                setProp((AnyPropertyId)20078, value);
            }
        }
        
        public void set_FUNC_CABLE_AUTO_LENGTH(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20078, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_AUTO_LENGTH_UNIT
        {
            set
            {
                setProp((AnyPropertyId)20079, value);
            }
        }
        
        public void set_FUNC_CABLE_AUTO_LENGTH_UNIT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20079, index, pv);
        }
        
        /// <summary>
        /// From 20080 to 20087 each member takes the next integer, with no jumps, in declared
        /// order.
        /// </summary>
        public PropertyValue FUNC_CABLE_SCREWCONNECTIONSIZE
        {
            set
            {
                setProp((AnyPropertyId)20080, value);
            }
        }
        
        public void set_FUNC_CABLE_SCREWCONNECTIONSIZE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20080, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_STRIPPINGLENGTHSOURCE
        {
            set
            {
                setProp((AnyPropertyId)20081, value);
            }
        }
        
        public void set_FUNC_CABLE_STRIPPINGLENGTHSOURCE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20081, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_STRIPPINGLENGTHDESTINATION
        {
            set
            {
                setProp((AnyPropertyId)20082, value);
            }
        }
        
        public void set_FUNC_CABLE_STRIPPINGLENGTHDESTINATION(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20082, index, pv);
        }
        
        /// <summary>
        /// FUNC_CABLE_FORM (20083), FUNC_CABLE_CONNECTIONDIAGRAM_FORM (20084) and
        /// FUNC_CABLE_LAYOUT_FORM (20092) share the _FORM suffix. They still write three unrelated
        /// ids.
        /// </summary>
        public PropertyValue FUNC_CABLE_FORM
        {
            set
            {
                setProp((AnyPropertyId)20083, value);
            }
        }
        
        public void set_FUNC_CABLE_FORM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20083, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_CONNECTIONDIAGRAM_FORM
        {
            set
            {
                setProp((AnyPropertyId)20084, value);
            }
        }
        
        public void set_FUNC_CABLE_CONNECTIONDIAGRAM_FORM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20084, index, pv);
        }
        
        /// <summary>
        /// The three FUNC_CABLE_NO* names take 20085, 20086 and 20087. Setting one does not touch
        /// the other two, because each setter and each indexed method uses only its own literal.
        /// </summary>
        public PropertyValue FUNC_CABLE_NODIAGRAM
        {
            set
            {
                setProp((AnyPropertyId)20085, value);
            }
        }
        
        public void set_FUNC_CABLE_NODIAGRAM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20085, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_NOOVERVIEW
        {
            set
            {
                setProp((AnyPropertyId)20086, value);
            }
        }
        
        public void set_FUNC_CABLE_NOOVERVIEW(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20086, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_NOCONNECTIONDIAGRAM
        {
            set
            {
                setProp((AnyPropertyId)20087, value);
            }
        }
        
        public void set_FUNC_CABLE_NOCONNECTIONDIAGRAM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20087, index, pv);
        }
        
        /// <summary>
        /// FUNC_CATEGORY_REGION uses 20088, which is not connected to FUNC_CATEGORY at 20115
        /// further down. The shared prefix links no ids.
        /// </summary>
        public PropertyValue FUNC_CATEGORY_REGION
        {
            set
            {
                setProp((AnyPropertyId)20088, value);
            }
        }
        
        public void set_FUNC_CATEGORY_REGION(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20088, index, pv);
        }
        
        public PropertyValue FUNC_EVALUATION_GRAPHICCODE
        {
            set
            {
                setProp((AnyPropertyId)20089, value);
            }
        }
        
        public void set_FUNC_EVALUATION_GRAPHICCODE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20089, index, pv);
        }
        
        public PropertyValue FUNC_EXTERNAL_CLIPPROJECT
        {
            set
            {
                setProp((AnyPropertyId)20090, value);
            }
        }
        
        public void set_FUNC_EXTERNAL_CLIPPROJECT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20090, index, pv);
        }
        
        /// <summary>
        /// FUNC_CABLEAUTONAMED has no underscore between CABLE and AUTO, unlike the
        /// FUNC_CABLE_AUTO_* block. Its id 20091 simply continues the run started at 20088.
        /// </summary>
        public PropertyValue FUNC_CABLEAUTONAMED
        {
            set
            {
                setProp((AnyPropertyId)20091, value);
            }
        }
        
        public void set_FUNC_CABLEAUTONAMED(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20091, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_LAYOUT_FORM
        {
            set
            {
                setProp((AnyPropertyId)20092, value);
            }
        }
        
        public void set_FUNC_CABLE_LAYOUT_FORM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20092, index, pv);
        }
        
        public PropertyValue FUNC_SUPPRESSINDEVICELIST
        {
            set
            {
                setProp((AnyPropertyId)20093, value);
            }
        }
        
        public void set_FUNC_SUPPRESSINDEVICELIST(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20093, index, pv);
        }
        
        /// <summary>
        /// FUNC_INSERTNOTPLACED at 20094 is followed directly by FUNC_PLCPROCESSDATA at 20097. A
        /// member inserted between them cannot take its id by adding one to its neighbour's.
        /// </summary>
        public PropertyValue FUNC_INSERTNOTPLACED
        {
            set
            {
                setProp((AnyPropertyId)20094, value);
            }
        }
        
        public void set_FUNC_INSERTNOTPLACED(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20094, index, pv);
        }
        
        /// <summary>
        /// The run starts again at 20097 and continues one per member through 20110.
        /// </summary>
        public PropertyValue FUNC_PLCPROCESSDATA
        {
            set
            {
                setProp((AnyPropertyId)20097, value);
            }
        }
        
        public void set_FUNC_PLCPROCESSDATA(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20097, index, pv);
        }
        
        /// <summary>
        /// FUNC_PLCCOMMUNICATIONENTITY_OBJECTID (20098), FUNC_PLCCOMMUNICATIONENTITY_PLCOBJECTID
        /// (20139) and FUNC_PLCOBJECTID (20162) have similar names. They are three distinct ids,
        /// and a write to one reaches only that id.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_OBJECTID
        {
            set
            {
                setProp((AnyPropertyId)20098, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_OBJECTID(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20098, index, pv);
        }
        
        public PropertyValue FUNC_DEFINITIONSEPARATOR
        {
            set
            {
                setProp((AnyPropertyId)20099, value);
            }
        }
        
        public void set_FUNC_DEFINITIONSEPARATOR(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20099, index, pv);
        }
        
        /// <summary>
        /// The FUNC_ARTICLE_* names fill 20100 to 20105 consecutively: PARTNR 20100, VARIANT 20101,
        /// COUNT 20102, PARTTYPE 20103, TERMINALSORTCODE 20104, SUPPRESSINPARTSLIST 20105.
        /// </summary>
        public PropertyValue FUNC_ARTICLE_PARTNR
        {
            set
            {
                setProp((AnyPropertyId)20100, value);
            }
        }
        
        public void set_FUNC_ARTICLE_PARTNR(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20100, index, pv);
        }
        
        public PropertyValue FUNC_ARTICLE_VARIANT
        {
            set
            {
                setProp((AnyPropertyId)20101, value);
            }
        }
        
        public void set_FUNC_ARTICLE_VARIANT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20101, index, pv);
        }
        
        /// <summary>
        /// Despite the name, the setter's type is PropertyValue like its neighbours. The count
        /// travels inside that value.
        /// </summary>
        public PropertyValue FUNC_ARTICLE_COUNT
        {
            set
            {
                setProp((AnyPropertyId)20102, value);
            }
        }
        
        /// <summary>
        /// The int here is the index forwarded to setProp, not the article count.
        /// set_FUNC_ARTICLE_COUNT(0, pv) becomes setProp((AnyPropertyId)20102, 0, pv).
        /// </summary>
        public void set_FUNC_ARTICLE_COUNT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20102, index, pv);
        }
        
        public PropertyValue FUNC_ARTICLE_PARTTYPE
        {
            set
            {
                setProp((AnyPropertyId)20103, value);
            }
        }
        
        public void set_FUNC_ARTICLE_PARTTYPE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20103, index, pv);
        }
        
        public PropertyValue FUNC_ARTICLE_TERMINALSORTCODE
        {
            set
            {
                setProp((AnyPropertyId)20104, value);
            }
        }
        
        public void set_FUNC_ARTICLE_TERMINALSORTCODE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20104, index, pv);
        }
        
        public PropertyValue FUNC_ARTICLE_SUPPRESSINPARTSLIST
        {
            set
            {
                setProp((AnyPropertyId)20105, value);
            }
        }
        
        public void set_FUNC_ARTICLE_SUPPRESSINPARTSLIST(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20105, index, pv);
        }
        
        /// <summary>
        /// FUNC_PLCCOMMUNICATIONENTITY_NAME at 20106 and FUNC_PLCBUSTERMCOMMENTITY_NAME at 20163
        /// differ in spelling and id. A value written through one is not written through the other.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_NAME
        {
            set
            {
                setProp((AnyPropertyId)20106, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_NAME(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20106, index, pv);
        }
        
        /// <summary>
        /// Three names end in CONFIGURATIONPROJECT and use 20107, 20108 and 20161. Each setter
        /// writes only its own id, so setting the entity's project does not fill in the _INDIRECT
        /// slot or the plain one.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_CONFIGURATIONPROJECT
        {
            set
            {
                setProp((AnyPropertyId)20107, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_CONFIGURATIONPROJECT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20107, index, pv);
        }
        
        public PropertyValue FUNC_PLCCONFIGURATIONPROJECT_INDIRECT
        {
            set
            {
                setProp((AnyPropertyId)20108, value);
            }
        }
        
        public void set_FUNC_PLCCONFIGURATIONPROJECT_INDIRECT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20108, index, pv);
        }
        
        /// <summary>
        /// FUNC_PLCCOMMUNICATIONENTITY_BUSSYSTEM takes 20109. The later
        /// FUNC_PLCCOMMUNICATIONENTITY_DP_SYSTEM at 20133 is a separate slot.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_BUSSYSTEM
        {
            set
            {
                setProp((AnyPropertyId)20109, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_BUSSYSTEM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20109, index, pv);
        }
        
        /// <summary>
        /// FUNC_SINGLE_LINE_FUNCTION_COUNT ends the run at 20110. The next member, FUNC_CATEGORY,
        /// jumps to 20115.
        /// </summary>
        public PropertyValue FUNC_SINGLE_LINE_FUNCTION_COUNT
        {
            set
            {
                setProp((AnyPropertyId)20110, value);
            }
        }
        
        public void set_FUNC_SINGLE_LINE_FUNCTION_COUNT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20110, index, pv);
        }
        
        /// <summary>
        /// FUNC_CATEGORY, FUNC_GROUP and FUNC_DESC take 20115, 20116 and 20117, one each in
        /// declared order.
        /// </summary>
        public PropertyValue FUNC_CATEGORY
        {
            set
            {
                setProp((AnyPropertyId)20115, value);
            }
        }
        
        public void set_FUNC_CATEGORY(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20115, index, pv);
        }
        
        public PropertyValue FUNC_GROUP
        {
            set
            {
                setProp((AnyPropertyId)20116, value);
            }
        }
        
        public void set_FUNC_GROUP(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20116, index, pv);
        }
        
        public PropertyValue FUNC_DESC
        {
            set
            {
                setProp((AnyPropertyId)20117, value);
            }
        }
        
        public void set_FUNC_DESC(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20117, index, pv);
        }
        
        /// <summary>
        /// The subnet mask (20118) and standard gateway (20119) go in as separate PropertyValue
        /// writes. Nothing here parses them or checks them against each other or against the
        /// address values.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUBNETMASK
        {
            set
            {
                setProp((AnyPropertyId)20118, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUBNETMASK(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20118, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_STANDARDGATEWAY
        {
            set
            {
                setProp((AnyPropertyId)20119, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_STANDARDGATEWAY(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20119, index, pv);
        }
        
        /// <summary>
        /// FUNC_TEXT_COMMON at 20120 is followed by FUNC_MAINFUNCTION at 20122, so 20121 belongs to
        /// no name in this list.
        /// </summary>
        public PropertyValue FUNC_TEXT_COMMON
        {
            set
            {
                setProp((AnyPropertyId)20120, value);
            }
        }
        
        public void set_FUNC_TEXT_COMMON(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20120, index, pv);
        }
        
        public PropertyValue FUNC_MAINFUNCTION
        {
            set
            {
                setProp((AnyPropertyId)20122, value);
            }
        }
        
        public void set_FUNC_MAINFUNCTION(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20122, index, pv);
        }
        
        /// <summary>
        /// FUNC_POTENTIALSEPARATED (20123) and FUNC_POTENTIALTYPE_TERMINALPOINTS (20166) share a
        /// stem but no id.
        /// </summary>
        public PropertyValue FUNC_POTENTIALSEPARATED
        {
            set
            {
                setProp((AnyPropertyId)20123, value);
            }
        }
        
        public void set_FUNC_POTENTIALSEPARATED(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20123, index, pv);
        }
        
        /// <summary>
        /// The words AUTO and CROSSSECTION appear here in the reverse order from
        /// FUNC_CABLE_AUTO_CROSSSECTION_UNIT. This name writes 20124, not 20070, so the two names
        /// cannot be swapped.
        /// </summary>
        public PropertyValue FUNC_CABLE_CROSSSECTION_AUTO_UNIT
        {
            set
            {
                setProp((AnyPropertyId)20124, value);
            }
        }
        
        public void set_FUNC_CABLE_CROSSSECTION_AUTO_UNIT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20124, index, pv);
        }
        
        /// <summary>
        /// FUNC_CABLE_ALTERNATE_WIRECROSSSECTION (20125) stores the cross-section value, and its
        /// unit has its own slot at 20126. As with the length at 20078 and its unit at 20079,
        /// nothing here ties the two together.
        /// </summary>
        public PropertyValue FUNC_CABLE_ALTERNATE_WIRECROSSSECTION
        {
            set
            {
                setProp((AnyPropertyId)20125, value);
            }
        }
        
        public void set_FUNC_CABLE_ALTERNATE_WIRECROSSSECTION(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20125, index, pv);
        }
        
        /// <summary>
        /// The ALTERNATE unit (20126) and the AUTO_ALTERNATE unit (20127) differ only by AUTO_.
        /// Each is written on its own.
        /// </summary>
        public PropertyValue FUNC_CABLE_ALTERNATE_CROSSSECTION_UNIT
        {
            set
            {
                setProp((AnyPropertyId)20126, value);
            }
        }
        
        public void set_FUNC_CABLE_ALTERNATE_CROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20126, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_AUTO_ALTERNATE_CROSSSECTION_UNIT
        {
            set
            {
                setProp((AnyPropertyId)20127, value);
            }
        }
        
        public void set_FUNC_CABLE_AUTO_ALTERNATE_CROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20127, index, pv);
        }
        
        /// <summary>
        /// From 20128 the FUNC_PLCCOMMUNICATIONENTITY_* names run without a jump to 20149, one id
        /// per member in declared order.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_MACADDRESS
        {
            set
            {
                setProp((AnyPropertyId)20128, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_MACADDRESS(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20128, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_DNS
        {
            set
            {
                setProp((AnyPropertyId)20129, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_DNS(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20129, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_PARTICIPANTGROUP
        {
            set
            {
                setProp((AnyPropertyId)20130, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_PARTICIPANTGROUP(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20130, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_ALTERNATIVE
        {
            set
            {
                setProp((AnyPropertyId)20131, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_ALTERNATIVE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20131, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SERVICEINFO
        {
            set
            {
                setProp((AnyPropertyId)20132, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SERVICEINFO(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20132, index, pv);
        }
        
        /// <summary>
        /// set_FUNC_PLCCOMMUNICATIONENTITY_DP_SYSTEM(1, pv) becomes setProp((AnyPropertyId)20133,
        /// 1, pv). Only the id differs from the neighbouring indexed methods.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_DP_SYSTEM
        {
            set
            {
                setProp((AnyPropertyId)20133, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_DP_SYSTEM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20133, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_ADDRESSRANGE
        {
            set
            {
                setProp((AnyPropertyId)20134, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_ADDRESSRANGE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20134, index, pv);
        }
        
        /// <summary>
        /// FUNC_PLCCOMMUNICATIONENTITY_ADDRESSRANGE (20134) and
        /// FUNC_PLCCOMMUNICATIONENTITY_GROUP_STARTADDRESS (20135) are set independently. No range
        /// is worked out from the start address here.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_GROUP_STARTADDRESS
        {
            set
            {
                setProp((AnyPropertyId)20135, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_GROUP_STARTADDRESS(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20135, index, pv);
        }
        
        /// <summary>
        /// THISMASTER (20136) and MASTER (20137) are separate ids. Setting one leaves the other's
        /// slot untouched, and nothing here makes them agree.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_THISMASTER
        {
            set
            {
                setProp((AnyPropertyId)20136, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_THISMASTER(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20136, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_MASTER
        {
            set
            {
                setProp((AnyPropertyId)20137, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_MASTER(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20137, index, pv);
        }
        
        /// <summary>
        /// The bus address at 20138 is passed through as a PropertyValue with no numeric check.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_BUS_ADDRESS
        {
            set
            {
                setProp((AnyPropertyId)20138, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_BUS_ADDRESS(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20138, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_PLCOBJECTID
        {
            set
            {
                setProp((AnyPropertyId)20139, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_PLCOBJECTID(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20139, index, pv);
        }
        
        /// <summary>
        /// Supplementary field NN maps to 20139 + NN. For example, 01 gives 20140, 07 gives 20146
        /// and 10 gives 20149, so set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD07(2, pv)
        /// becomes setProp((AnyPropertyId)20146, 2, pv).
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD01
        {
            set
            {
                setProp((AnyPropertyId)20140, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20140, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD02
        {
            set
            {
                setProp((AnyPropertyId)20141, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20141, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD03
        {
            set
            {
                setProp((AnyPropertyId)20142, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20142, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD04
        {
            set
            {
                setProp((AnyPropertyId)20143, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20143, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD05
        {
            set
            {
                setProp((AnyPropertyId)20144, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20144, index, pv);
        }
        
        /// <summary>
        /// Field 06 at 20145 still matches 20139 + 6. Any field added after 10 cannot follow that
        /// rule, because 20150 and above lead into the next block's range.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD06
        {
            set
            {
                setProp((AnyPropertyId)20145, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20145, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD07
        {
            set
            {
                setProp((AnyPropertyId)20146, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20146, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD08
        {
            set
            {
                setProp((AnyPropertyId)20147, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20147, index, pv);
        }
        
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD09
        {
            set
            {
                setProp((AnyPropertyId)20148, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20148, index, pv);
        }
        
        /// <summary>
        /// Field 10 is the last consecutive id, 20149. The next member,
        /// FUNC_PLCCONFIGURATIONPROJECT, jumps to 20161.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD10
        {
            set
            {
                setProp((AnyPropertyId)20149, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD10(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20149, index, pv);
        }
        
        /// <summary>
        /// FUNC_PLCCONFIGURATIONPROJECT (20161) and FUNC_PLCOBJECTID (20162) drop the
        /// COMMUNICATIONENTITY part of their longer-named counterparts at 20107 and 20139, and they
        /// write different ids.
        /// </summary>
        public PropertyValue FUNC_PLCCONFIGURATIONPROJECT
        {
            set
            {
                setProp((AnyPropertyId)20161, value);
            }
        }
        
        public void set_FUNC_PLCCONFIGURATIONPROJECT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20161, index, pv);
        }
        
        public PropertyValue FUNC_PLCOBJECTID
        {
            set
            {
                setProp((AnyPropertyId)20162, value);
            }
        }
        
        public void set_FUNC_PLCOBJECTID(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20162, index, pv);
        }
        
        public PropertyValue FUNC_PLCBUSTERMCOMMENTITY_NAME
        {
            set
            {
                setProp((AnyPropertyId)20163, value);
            }
        }
        
        public void set_FUNC_PLCBUSTERMCOMMENTITY_NAME(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20163, index, pv);
        }
        
        /// <summary>
        /// FUNC_PLCISBUSCOUPLER (20164) and FUNC_PLCISCPU (20167) are written separately. Setting
        /// one here does not clear or change the other.
        /// </summary>
        public PropertyValue FUNC_PLCISBUSCOUPLER
        {
            set
            {
                setProp((AnyPropertyId)20164, value);
            }
        }
        
        public void set_FUNC_PLCISBUSCOUPLER(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20164, index, pv);
        }
        
        /// <summary>
        /// The start address goes to 20165 and the end address to 20169. Nothing in these setters
        /// compares the two or requires one to be set before the other.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_STARTIPADDRESS
        {
            set
            {
                setProp((AnyPropertyId)20165, value);
            }
        }
        
        public void set_FUNC_PLCCOMMUNICATIONENTITY_STARTIPADDRESS(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20165, index, pv);
        }
        
        /// <summary>
        /// This name sits at 20166, between the start address at 20165 and FUNC_PLCISCPU at 20167,
        /// so ids in this stretch do not follow related names.
        /// </summary>
        public PropertyValue FUNC_POTENTIALTYPE_TERMINALPOINTS
        {
            set
            {
                setProp((AnyPropertyId)20166, value);
            }
        }
        
        public void set_FUNC_POTENTIALTYPE_TERMINALPOINTS(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20166, index, pv);
        }
        
        public PropertyValue FUNC_PLCISCPU
        {
            set
            {
                setProp((AnyPropertyId)20167, value);
            }
        }
        
        public void set_FUNC_PLCISCPU(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20167, index, pv);
        }
        
        /// <summary>
        /// FUNC_PLCCOMMUNICATIONENTITY_ENDIPADDRESS takes 20169, skipping 20168. It is the highest
        /// id in this list.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_ENDIPADDRESS
        {
            set
            {
                setProp((AnyPropertyId)20169, value);
            }
        }
        
        /// <summary>
        /// The last indexed form works like the rest.
        /// set_FUNC_PLCCOMMUNICATIONENTITY_ENDIPADDRESS(4, pv) becomes
        /// setProp((AnyPropertyId)20169, 4, pv), and its id must stay equal to the property's
        /// literal above.
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_ENDIPADDRESS(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20169, index, pv);
        }
    }
}
