/*
 * Gives property identifiers as integers, grouped in nested enums of Properties by the kind of
 * object they belong to, such as rectangles, cabling segments, segment templates, symbols, symbol
 * libraries, terminal strips and texts. There is no behaviour here: each member only pairs a name
 * with a number, and a caller picks the enum that fits the object it addresses. A name can recur
 * in several enums with the same number; FUNC_BLOCK_FORMAT, for example, is 20202 in
 * SegmentDefinition, SegmentTemplate and Symbol, but the language does not link these copies. A
 * member with no explicit value takes the previous value plus one, so member order is part of each
 * number.
 */
using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel
{
	public partial class Properties
	{
		/// <summary>
		/// Start X, start Y and angle take 19340 to 19342 by implicit numbering; width restarts at
		/// 20221, so height becomes 20222.
		/// </summary>
		public enum Rectangle
		{
			RECTANGLE_START_X = 19340,
			RECTANGLE_START_Y,
			RECTANGLE_ANGLE,
			RECTANGLE_WIDTH = 20221,
			RECTANGLE_HEIGHT
		}

		/// <summary>
		/// Holds one identifier, 20343.
		/// </summary>
		public enum RoutedConnection
		{
			CONNECTIONCABLING_SINGLELINE_CREATED = 20343
		}

		/// <summary>
		/// Values are sparse and all explicit except CABLINGSEGMENT_CROSSSECTION, which becomes
		/// 20248, one above CONNECTIONFILTER. DIRECTION_OF_HEIGHT_DIFF, 20348, also appears under
		/// Symbol with the same number.
		/// </summary>
		public enum Segment
		{
			CABLINGSEGMENT_SOURCE = 20197,
			CABLINGSEGMENT_AUTO_CREATED = 20242,
			CABLINGSEGMENT_CONNECTIONFILTER = 20247,
			CABLINGSEGMENT_CROSSSECTION,
			CABLINGSEGMENT_LENGTH_AUTO = 20250,
			CABLINGSEGMENT_DESTINATION = 20256,
			CABLINGSEGMENT_FILLING = 20332,
			CABLINGSEGMENT_DUCT_TYPE = 20345,
			CABLINGSEGMENT_HEIGHT_DIFF = 20347,
			CABLINGSEGMENT_DIRECTION_OF_HEIGHT_DIFF = 20348
		}

		/// <summary>
		/// WRITEPROTECTED_AUTOMATIC becomes 3015 and DMPLAOBJECTDEFINITION_BEGINWITHPREFIX becomes
		/// 44046. The 44002, 44003, 44033, 44045 and 44046 values used here are exactly the gaps
		/// that SegmentTemplate leaves in its DMPLAOBJECT range.
		/// </summary>
		public enum SegmentDefinition
		{
			WRITEPROTECTED = 3014,
			WRITEPROTECTED_AUTOMATIC,
			FUNC_BLOCK_FORMAT = 20202,
			FUNC_CRAFT = 20466,
			DMPLAOBJECTDEFINITION_DISPLAYNAME_FORMAT = 44002,
			DMPLAOBJECTDEFINITION_NAME = 44003,
			DMPLAOBJECTDEFINITION_NO_STRUCTUREDELIMITER = 44033,
			DMPLAOBJECTDEFINITION_PREFIX = 44045,
			DMPLAOBJECTDEFINITION_BEGINWITHPREFIX
		}

		public enum SegmentPlacement
		{
			FUNC_CROSSREFERENCE = 20300
		}

		/// <summary>
		/// The largest group here, with several runs of implicit numbering. Inserting a member in
		/// the middle of a run renumbers every member after it, up to the next explicit value. For
		/// example, adding a name after FUNC_ARTICLE_EXTERNAL_DOCUMENT_4 (20263) would move _20
		/// from 20279 to 20280.
		/// </summary>
		public enum SegmentTemplate
		{
			/// <summary>
			/// Designation part ids step by 100 for each kind and end in 28. TerminalStrip uses the
			/// same hundreds ending in 20 for its full designations, e.g. 1128 here against 1120
			/// there.
			/// </summary>
			DESIGNATION_PLANT_PART = 1128,
			DESIGNATION_LOCATION_PART = 1228,
			DESIGNATION_FUNCTIONALASSIGNMENT_PART = 1328,
			DESIGNATION_PLACEOFINSTALLATION_PART = 1428,
			DESIGNATION_DOCTYPE_PART = 1528,
			DESIGNATION_USERDEFINED_PART = 1628,
			DESIGNATION_INSTALLATIONNUMBER_PART = 1728,
			DESIGNATION_PRODUCT_PART = 1828,
			/// <summary>
			/// Same values as in SegmentDefinition: 3014, and 3015 for the automatic variant.
			/// </summary>
			WRITEPROTECTED = 3014,
			WRITEPROTECTED_AUTOMATIC,
			SYMB_PLTTYPE = 16016,
			FUNC_OUTPUTASSEMBLY = 20033,
			FUNC_COMMENT = 20045,
			/// <summary>
			/// PARTNR through PARTTYPE are 20100 to 20103; 20104 is skipped before
			/// SUPPRESSINPARTSLIST.
			/// </summary>
			FUNC_ARTICLE_PARTNR = 20100,
			FUNC_ARTICLE_VARIANT,
			FUNC_ARTICLE_COUNT,
			FUNC_ARTICLE_PARTTYPE,
			FUNC_ARTICLE_SUPPRESSINPARTSLIST = 20105,
			/// <summary>
			/// The first three external documents are 20190 to 20192, and DESCR1 and DESCR2 follow
			/// as 20193 and 20194. FUNC_BLOCK_FORMAT then jumps to 20202, so DESCR3 is 20203.
			/// Documents 4 to 20 continue separately, from 20263 to 20279.
			/// </summary>
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_1 = 20190,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_2,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_3,
			FUNC_ARTICLE_DESCR1,
			FUNC_ARTICLE_DESCR2,
			FUNC_BLOCK_FORMAT = 20202,
			FUNC_ARTICLE_DESCR3,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_4 = 20263,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_5,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_6,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_7,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_8,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_9,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_10,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_11,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_12,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_13,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_14,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_15,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_16,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_17,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_18,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_19,
			FUNC_ARTICLE_EXTERNAL_DOCUMENT_20,
			FUNC_ARTICLE_CONSTRUCTION = 20284,
			FUNC_ARTICLE_USED_SAFETYRELATEDVALUE = 20307,
			FUNC_ARTICLE_POSNR = 20464,
			FUNC_CRAFT = 20466,
			FUNC_SUBCRAFT,
			/// <summary>
			/// Implicit numbering gives 20902 to 20905, 20907 to 20912 and 20915 to 20923.
			/// FUNC_ARTICLEREF_PARTSLISTGROUP states 20924 explicitly, which is also the value
			/// implicit numbering would give it.
			/// </summary>
			FUNC_ARTICLE_FUNCTIONGROUP = 20902,
			FUNC_ARTICLE_PIECETYPE,
			FUNC_ARTICLE_ASSIGNMENT,
			FUNC_ARTICLE_ASSEMBLY,
			FUNC_ARTICLE_SPARE = 20907,
			FUNC_ARTICLE_WEAR,
			FUNC_ARTICLE_LIFETIME,
			FUNC_ARTICLE_STRESS,
			FUNC_ARTICLE_USAGE,
			FUNC_ARTICLE_MAINTENANCE,
			FUNC_ARTICLE_ADDITIONAL_TEXTFIELD = 20915,
			FUNC_ARTICLE_ADDITIONAL_BOOLFIELD,
			FUNC_ARTICLE_EXTERNAL_PLACEMENT,
			FUNC_ARTICLE_MOUNTINGSITE,
			FUNC_ARTICLE_ORDERNR,
			FUNC_ARTICLE_SUPPLIER,
			FUNC_ARTICLE_MANUFACTURER,
			FUNC_ARTICLE_ASSEMBLY_STRUCTURE,
			FUNC_ARTICLE_ASSEMBLYVARIANT,
			FUNC_ARTICLEREF_PARTSLISTGROUP = 20924,
			FUNC_ARTICLE_PARTIAL_LENGTH = 31008,
			FUNC_ARTICLE_PARTIAL_LENGTH_VALUE = 31010,
			FUNC_ARTICLE_PARTIAL_LENGTH_UNIT = 31012,
			FUNC_ARTICLE_NOTE = 31014,
			FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT = 31040,
			FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT = 31043,
			FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT = 31044,
			/// <summary>
			/// The custom supplementary fields carry Obsolete, so any use produces a compiler
			/// warning, and EditorBrowsable Never hides them from editor completion lists; their
			/// numbers still count. Fields 01 to 05 are 31070 to 31074, 06 and 07 are 31087 and
			/// 31088, and 08 to 20 are 31120 to 31132.
			/// </summary>
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01 = 31070,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06 = 31087,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07,
			FUNC_ARTICLE_PARTIAL_LENGTH_FULL = 31091,
			FUNC_ARTICLE_ERPNR = 31117,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08 = 31120,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19,
			[Obsolete("Please access user-defined properties by identifying name.")][EditorBrowsable(EditorBrowsableState.Never)] FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20,
			/// <summary>
			/// DISPLAYNAME (44000) and DEFINITIONNAME (44001) open the DMPLAOBJECT range. The
			/// attributes on the first member do not change the implicit value of the second.
			/// </summary>
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] DMPLAOBJECT_DISPLAYNAME = 44000,
			DMPLAOBJECT_DEFINITIONNAME,
			DMPLAOBJECT_DESIGNATION = 44004,
			DMPLAOBJECT_DESCRIPTION,
			DMPLAOBJECT_TECHNICAL_DESCRIPTION,
			DMPLAOBJECT_DOCUMENTS,
			DMPLAOBJECT_MACRO,
			DMPLAOBJECT_FULLDESIGNATION,
			DMPLAOBJECT_POWER_REQUIREMENT,
			DMPLAOBJECT_PLANNINGTIME = 44012,
			DMPLAOBJECT_BUILDINGTIME = 44014,
			DMPLAOBJECT_PROGRAMMINGTIME = 44016,
			DMPLAOBJECT_PRICE = 44018,
			/// <summary>
			/// PLC address members run from 44020 to 44025; the PCT and definition-name members
			/// that follow run from 44035 to 44044.
			/// </summary>
			DMPLAOBJECT_PLCADDRESS_DIRECTION = 44020,
			DMPLAOBJECT_PLCADDRESS_DATATYPE,
			DMPLAOBJECT_PLCADDRESS_CPU,
			DMPLAOBJECT_PLCADDRESS_ADDRESS,
			DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS,
			DMPLAOBJECT_PLCADDRESS_FUNCTIONTEXT,
			DMPLAOBJECT_PCT_IDENTIFIER = 44035,
			DMPLAOBJECT_PCT_MEASURAND,
			DMPLAOBJECT_PCT_FUNCTION,
			DMPLAOBJECT_PCT_NUMBER,
			DMPLAOBJECT_BASEDEFINITIONNAME,
			DMPLAOBJECT_PLANNING_COMPLETE,
			DMPLAOBJECT_DEFINITIONDISPLAYNAME,
			DMPLAOBJECT_BASEDEFINITIONDISPLAYNAME,
			DMPLAOBJECT_PCT_IMPLEMENTATION,
			DMPLAOBJECT_PCT_LOCATION,
			/// <summary>
			/// STATION through DMPLASPECIFICATION_NAME are 44047 to 44050. The symbolic-address
			/// part, user-property, hookup and count members are 44052 to 44057, followed by the
			/// hidden PPE id at 44058.
			/// </summary>
			DMPLAOBJECT_PLCADDRESS_STATION = 44047,
			DMPLAOBJECT_PLCADDRESS_CONFIGURATIONPROJECT,
			DMPLASPECIFICATION_DESCRIPTION,
			DMPLASPECIFICATION_NAME,
			DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_PART = 44052,
			DMPLAOBJECT_SYMBOLICADDRESS_PART,
			DMPLAOBJECT_USERPROPERTY_NAME,
			DMPLAOBJECT_USERPROPERTY_VALUE,
			DMPLAOBJECT_HOOKUP,
			DMPLASPECIFICATION_OBJECT_COUNT,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] DMPLAOBJECT_PPE_ID = 44058,
			DMPLAOBJECT_SAFETY_RELEVANT = 44060,
			DMPLAOBJECT_GMP_RELEVANT,
			DMPLAOBJECT_QUALITY_RELEVANT,
			DMPLAOBJECT_PLCADDRESS_COUNTER = 44064,
			DMPLAOBJECT_DOCUMENTS_URL = 44068,
			DMPLAOBJECT_DOCUMENTS_DESIGNATION = 44069,
			DMPLAOBJECT_PIPECLASS = 44072,
			DMPLAOBJECT_PLAMACRO = 44084,
			DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_GROUP = 44087
		}

		/// <summary>
		/// The database object id is 2000, and the two hidden members follow as 2001 and 2002.
		/// </summary>
		public enum StorableObject
		{
			PROPUSER_DBOBJECTID = 2000,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] PROPUSER_TEST,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] PROPUSER_LASTAUTOMODIFICATIONTIME
		}

		/// <summary>
		/// Designation, description and automatic data are 19070, 19071 and 19072.
		/// </summary>
		public enum StrandConnector
		{
			STRANDCONNECTOR_DESIGNATION = 19070,
			STRANDCONNECTOR_DESCRIPTION,
			STRANDCONNECTOR_DATA_AUTOMATIC
		}

		/// <summary>
		/// The SYMB_ run from 16000 is implicit all the way to SYMBOL_TRANSFORMATION_POINT at
		/// 16045, so its order fixes every value. SYMB_PLTTYPE lands on 16016, the number
		/// SegmentTemplate writes out explicitly. The 3010 to 3013 user members and SYMBLIB_NAME
		/// repeat the values in SymbolLibrary.
		/// </summary>
		public enum Symbol
		{
			PROPUSER_LAST_USERCODE = 3010,
			PROPUSER_LAST_USERNAME,
			PROPUSER_LAST_USERPHONE,
			PROPUSER_LAST_USEREMAIL,
			SYMBLIB_NAME = 15000,
			SYMB_NAME = 16000,
			SYMB_CONNECTIONNUMBER,
			SYMB_NR,
			SYMB_DEFAULT_VARIANT,
			SYMB_DEFAULT_PROPERTYSET_A,
			SYMB_DEFAULT_PROPERTYSET_B,
			SYMB_DEFAULT_PROPERTYSET_C,
			SYMB_DEFAULT_PROPERTYSET_D,
			SYMB_DEFAULT_PROPERTYSET_E,
			SYMB_DEFAULT_PROPERTYSET_F,
			SYMB_LOGICMODEL,
			SYMB_DESC,
			SYMB_PREVENTPLACEMENT,
			SYMB_SUPPLEMENTARYFIELD,
			SYMB_DEFAULT_PROPERTYSET_G,
			SYMB_DEFAULT_PROPERTYSET_H,
			SYMB_PLTTYPE,
			SYMB_CRAFT,
			SYMB_MAINFUNCTION,
			SYMB_INTRINSICALLYSAFE,
			SYMB_CREATOR,
			SYMB_CREATIONDATE,
			SYMB_LASTMODIFICATOR,
			SYMB_LASTAUTOMODIFICATIONDATE,
			SYMB_MODIFICATIONCOMMENT,
			SYMB_LASTMANUMODIFICATIONDATE,
			SYMB_VERSION,
			SYMB_SYBMOLFUNCTIONTYPE,
			SYMB_SYBMOLFUNCTIONTYPE_NAME,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] SYMB_CABLE_RELATED_VDP_SYMBOL_ID,
			SYMB_CABLE_RELATED_VDP_SYMBOL_ID_USE_1ST_VARIANT_ONLY,
			SYMB_IMPORTEDVARIANTMAPPING,
			SYMB_MOTOR_CONTACT_IMAGE,
			SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_A,
			SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_B,
			SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_C,
			SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_D,
			SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_E,
			SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_F,
			SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_G,
			SYMB_DXF_BLOCKNAME,
			SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_H,
			SYMB_POTENTIALSEPARATED,
			SYMB_NETCONNECTING,
			SYMB_SAFETYRELEVANT,
			SYMBOL_TRANSFORMATION_POINT,
			/// <summary>
			/// The explicit 16050 leaves 16046 to 16049 free. If more than four members are added
			/// to the run above, the last would share 16050 with this one, which C# accepts without
			/// error.
			/// </summary>
			SYMB_PROPERTYINSTANCESET = 16050,
			FUNC_COMPONENTTYPE = 20026,
			FUNC_CATEGORY_REGION = 20088,
			FUNC_CATEGORY = 20115,
			FUNC_GROUP,
			FUNC_DESC = 20117,
			FUNC_CATEGORY_GROUP_ID = 20188,
			FUNC_BLOCK_FORMAT = 20202,
			CABLINGSEGMENT_DIRECTION_OF_HEIGHT_DIFF = 20348,
			/// <summary>
			/// WIDTH, LAYER and FACTOR follow STYLE as 31016 to 31018.
			/// </summary>
			CONNECTION_ACL_COLOR = 31005,
			CONNECTION_DESIGNATION = 31011,
			CONNECTION_ACL_STYLE = 31015,
			CONNECTION_ACL_WIDTH,
			CONNECTION_ACL_LAYER,
			CONNECTION_ACL_FACTOR
		}

		/// <summary>
		/// DESC to VARIANTCOUNT are 15011 to 15017, COMPANY to MANUALDATE are 15019 to 15024, and
		/// the error members are 15098 to 15106. INSTANCE_SIZE is written as 19017, which TextBase
		/// reaches implicitly.
		/// </summary>
		public enum SymbolLibrary
		{
			PROPUSER_LAST_USERCODE = 3010,
			PROPUSER_LAST_USERNAME,
			PROPUSER_LAST_USERPHONE,
			PROPUSER_LAST_USEREMAIL,
			SYMBLIB_NAME = 15000,
			SYMBLIB_DESC = 15011,
			SYMBLIB_VERSION,
			SYMBLIB_LOGICGRID,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] SYMBLIB_BASESYMBLIB,
			SYMBLIB_SYMBOLCOUNT,
			SYMBLIB_LOCKEDSYMBOLCOUNT,
			SYMBLIB_VARIANTCOUNT,
			SYMBLIB_COMPANY = 15019,
			SYMBLIB_CREATOR,
			SYMBLIB_CREATIONDATE,
			SYMBLIB_LASTMODIFICATOR,
			SYMBLIB_LASTMODIFICATIONDATE,
			SYMBLIB_MANUALDATE,
			SYMBLIB_FRAME = 15030,
			SYMBOLLIBRARY_REMOVED_VARIANT,
			SYMBLIB_OLDNAME = 15098,
			SYMBLIB_ERRORCOUNT,
			SYMBLIB_FUNCDEFERROR,
			SYMBLIB_CONNECTIONERROR,
			SYMBLIB_VARIANTERROR,
			SYMBLIB_FUNCTYPEERROR,
			SYMBLIB_LOGICERROR,
			SYMBLIB_GRAPHICERROR,
			SYMBLIB_PLACEDPROPERROR,
			SYMBLIB_IMPORTERROR = 15200,
			SYMBLIB_ERRORSYMBOLED,
			SYMBLIB_SUPPLEMENTARYFIELD = 15901,
			INSTANCE_SIZE = 19017
		}

		/// <summary>
		/// The coordinates are 19002 and 19003, and PATHID through the hidden property-set-changed
		/// member are 19005 to 19009. This makes INSTANCE_FULLPLACEMENTLOCATION 19007, the value
		/// TerminalStrip spells out explicitly. The page members are 19020 to 19023.
		/// </summary>
		public enum SymbolReference
		{
			INSTANCE_XCOORD = 19002,
			INSTANCE_YCOORD,
			INSTANCE_PATHID = 19005,
			INSTANCE_POSID,
			INSTANCE_FULLPLACEMENTLOCATION,
			INSTANCE_USER_DEFINED_PROPERTYSET,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] INSTANCE_USER_DEFINED_PROPERTYSET_CHANGED,
			INSTANCE_PAGETYPE = 19020,
			INSTANCE_TYPE,
			INSTANCE_PAGENAME,
			INSTANCE_PAGEFULLNAME,
			INSTANCE_ACTIVE_PROPERTYSET = 19307,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] INSTANCE_USE_3D_PROPERTYSET = 19309
		}

		/// <summary>
		/// Name is 16901 and connection point count is 16902.
		/// </summary>
		public enum SymbolVariant
		{
			SYMBVAR_NAME = 16901,
			SYMBVAR_CONPOINTSCOUNT
		}

		/// <summary>
		/// Mixes designation, device-tag and terminal-strip ids. The count run starting at 35000 is
		/// implicit, so COUNTOFTERMINALMAINS becomes 35012, and moving any member in that run
		/// renumbers the ones after it.
		/// </summary>
		public enum TerminalStrip
		{
			DESIGNATION_FULLPLANT = 1120,
			DESIGNATION_FULLLOCATION = 1220,
			DESIGNATION_FULLFUNCTIONALASSIGNMENT = 1320,
			DESIGNATION_FULLPLACEOFINSTALLATION = 1420,
			DESIGNATION_FULLUSERDEFINED = 1620,
			DESIGNATION_FULLINSTALLATIONNUMBER = 1720,
			DESIGNATION_FULLSUBINSTALLATIONNUMBER = 1721,
			DESIGNATION_FULLPRODUCT = 1820,
			INSTANCE_FULLPLACEMENTLOCATION = 19007,
			FUNC_IDENTDEVICETAG = 20005,
			FUNC_FULLDEVICETAG,
			FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES = 20008,
			FUNC_TEXT = 20011,
			FUNC_CODE = 20013,
			FUNC_MOUNTINGLOCATION = 20024,
			FUNC_GRAVINGTEXT,
			FUNC_TECHNICAL_CHARACTERISTIC = 20027,
			FUNC_TEXT_AUTOMATIC = 20031,
			FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES_WITHSEPARATOR = 20215,
			FUNC_MANUALCROSSREFERENCE = 20302,
			FUNC_CRAFTCODE = 20316,
			FUNC_SUPPLEMENTARYFIELD = 20901,
			TERMINALSTRIP_COUNTOFSH = 35000,
			TERMINAL_COUNTOFINTERNALOBJECTS,
			TERMINALSTRIP_COUNTOFCOMMON,
			TERMINALSTRIP_COUNTOFN,
			TERMINALSTRIP_COUNTOFPE,
			TERMINALSTRIP_ITEMCOUNT,
			TERMINALSTRIP_COUNTOFTERMINALS,
			TERMINALSTRIP_FIRSTTERMINAL,
			TERMINALSTRIP_LASTTERMINAL,
			TERMINALSTRIP_DIAGRAMPAGE,
			TERMINALSTRIP_CONNECTIONDIAGRAMPAGE,
			TERMINALSTRIP_TERMINALLINEUPDIAGRAMPAGE,
			TERMINALSTRIP_COUNTOFTERMINALMAINS
		}

		/// <summary>
		/// Only TEXT_CONTENTS (19201) stays visible. The other five members, at 19200 and 19202 to
		/// 19205, are marked Obsolete and hidden.
		/// </summary>
		public enum Text
		{
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] TEXT_LANGUAGE = 19200,
			TEXT_CONTENTS,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] DMG_TEXT_MOVEMENT,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] DMG_TEXT_PARTREF_PROPID,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] DMG_TEXT_PARTREF_PROPINDEX,
			[Obsolete("This property is for internal use only.")][EditorBrowsable(EditorBrowsableState.Never)] DMG_TEXT_PARTREF_REFPOINT
		}

		/// <summary>
		/// Font is 19015, direction 19016 and size 19017. The size value equals SymbolLibrary's
		/// explicit INSTANCE_SIZE only because of this order.
		/// </summary>
		public enum TextBase
		{
			INSTANCE_FONT = 19015,
			INSTANCE_DIRECTION,
			INSTANCE_SIZE
		}
	}
}
