/*
 * Adds to Placement3DPropertyList a long run of write-only PropertyValue setters and the class's
 * disposal chain. Each identifier normally comes as a pair: a set_X(index, pv) method calls the
 * three-argument setProp with that index, and a property X whose setter calls the two-argument
 * setProp. Both members of a pair pass the same AnyPropertyId constant, and nothing else ties a
 * member name to its id. No member here reads a value back. Dispose runs a reserved hook for the
 * managed or the finalizer path and then always hands on to StorableObjectPropertyList.Dispose.
 */
using Quadato.DorvaLix.Base;
using System;
using System.ComponentModel;
namespace Quadato.DorvaLix.DataModel.E3D
{
	public partial class Placement3DPropertyList : StorableObjectPropertyList
	{
		/// <summary>
		/// FUNC_VISIBLENAME is the one identifier here with neither a set_ method nor the indexer,
		/// so it can only be written without an index.
		/// </summary>
		public PropertyValue FUNC_VISIBLENAME { set { setProp(AnyPropertyId.FUNC_VISIBLENAME, value); } }
		/// <summary>
		/// For example, set_FUNC_DEVICETAG_MAIN(0, pv) passes 0 and pv to setProp unchanged. This
		/// class checks neither the index range nor pv, so what happens with a negative index or an
		/// empty value depends entirely on setProp.
		/// </summary>
		public void set_FUNC_DEVICETAG_MAIN(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_MAIN, index, pv); }
		public PropertyValue FUNC_DEVICETAG_MAIN { set { setProp(AnyPropertyId.FUNC_DEVICETAG_MAIN, value); } }
		public void set_FUNC_DEVICETAG_NESTED(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_NESTED, index, pv); }
		public PropertyValue FUNC_DEVICETAG_NESTED { set { setProp(AnyPropertyId.FUNC_DEVICETAG_NESTED, value); } }
		/// <summary>
		/// Each pair below repeats the same shape with its own id. When adding a pair, write both
		/// members together and use the same id in both, because a mismatched id still compiles and
		/// writes a different property.
		/// </summary>
		public void set_FUNC_IDENTDEVICETAG(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_IDENTDEVICETAG, index, pv); }
		public PropertyValue FUNC_IDENTDEVICETAG { set { setProp(AnyPropertyId.FUNC_IDENTDEVICETAG, value); } }
		public void set_FUNC_FULLDEVICETAG(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_FULLDEVICETAG, index, pv); }
		public PropertyValue FUNC_FULLDEVICETAG { set { setProp(AnyPropertyId.FUNC_FULLDEVICETAG, value); } }
		/// <summary>
		/// The WITHOUT variants are separate ids from FUNC_IDENTDEVICETAG. Setting one of them here
		/// passes only that id to setProp.
		/// </summary>
		public void set_FUNC_IDENTDEVICETAGWITHOUTNESTEDDEVTAG(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_IDENTDEVICETAGWITHOUTNESTEDDEVTAG, index, pv); }
		public PropertyValue FUNC_IDENTDEVICETAGWITHOUTNESTEDDEVTAG { set { setProp(AnyPropertyId.FUNC_IDENTDEVICETAGWITHOUTNESTEDDEVTAG, value); } }
		public void set_FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES, index, pv); }
		public PropertyValue FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES { set { setProp(AnyPropertyId.FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES, value); } }
		public void set_FUNC_DEVICETAG_FULL(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_FULL, index, pv); }
		public PropertyValue FUNC_DEVICETAG_FULL { set { setProp(AnyPropertyId.FUNC_DEVICETAG_FULL, value); } }
		public void set_FUNC_VISIBLEDEVICETAG(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_VISIBLEDEVICETAG, index, pv); }
		public PropertyValue FUNC_VISIBLEDEVICETAG { set { setProp(AnyPropertyId.FUNC_VISIBLEDEVICETAG, value); } }
		/// <summary>
		/// FUNC_PREFIX, FUNC_CODE, FUNC_COUNTER and FUNC_SUFFIX have NESTED counterparts further
		/// down. The counterparts use their own ids, so writing FUNC_CODE passes FUNC_CODE alone
		/// and never FUNC_NESTEDCODE.
		/// </summary>
		public void set_FUNC_PREFIX(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PREFIX, index, pv); }
		public PropertyValue FUNC_PREFIX { set { setProp(AnyPropertyId.FUNC_PREFIX, value); } }
		public void set_FUNC_CODE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CODE, index, pv); }
		public PropertyValue FUNC_CODE { set { setProp(AnyPropertyId.FUNC_CODE, value); } }
		public void set_FUNC_COUNTER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_COUNTER, index, pv); }
		public PropertyValue FUNC_COUNTER { set { setProp(AnyPropertyId.FUNC_COUNTER, value); } }
		public void set_FUNC_SUFFIX(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SUFFIX, index, pv); }
		public PropertyValue FUNC_SUFFIX { set { setProp(AnyPropertyId.FUNC_SUFFIX, value); } }
		/// <summary>
		/// These four NESTED pairs mirror the prefix, code, counter and suffix run above, one id
		/// per member.
		/// </summary>
		public void set_FUNC_NESTEDPREFIX(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_NESTEDPREFIX, index, pv); }
		public PropertyValue FUNC_NESTEDPREFIX { set { setProp(AnyPropertyId.FUNC_NESTEDPREFIX, value); } }
		public void set_FUNC_NESTEDCODE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_NESTEDCODE, index, pv); }
		public PropertyValue FUNC_NESTEDCODE { set { setProp(AnyPropertyId.FUNC_NESTEDCODE, value); } }
		public void set_FUNC_NESTEDCOUNTER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_NESTEDCOUNTER, index, pv); }
		public PropertyValue FUNC_NESTEDCOUNTER { set { setProp(AnyPropertyId.FUNC_NESTEDCOUNTER, value); } }
		public void set_FUNC_NESTEDSUFFIX(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_NESTEDSUFFIX, index, pv); }
		public PropertyValue FUNC_NESTEDSUFFIX { set { setProp(AnyPropertyId.FUNC_NESTEDSUFFIX, value); } }
		/// <summary>
		/// From here to FUNC_IDENTDEVICETAGPARTS, each pair sets one id with the same forwarding
		/// shape. None of these pairs is marked Obsolete, so all of them appear in code completion.
		/// </summary>
		public void set_FUNC_DEVICETAG_ONLYSTRUCTURES(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_ONLYSTRUCTURES, index, pv); }
		public PropertyValue FUNC_DEVICETAG_ONLYSTRUCTURES { set { setProp(AnyPropertyId.FUNC_DEVICETAG_ONLYSTRUCTURES, value); } }
		public void set_FUNC_DISABLENAMEEVALUATION(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DISABLENAMEEVALUATION, index, pv); }
		public PropertyValue FUNC_DISABLENAMEEVALUATION { set { setProp(AnyPropertyId.FUNC_DISABLENAMEEVALUATION, value); } }
		public void set_FUNC_IDENTNAMEPARTS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_IDENTNAMEPARTS, index, pv); }
		public PropertyValue FUNC_IDENTNAMEPARTS { set { setProp(AnyPropertyId.FUNC_IDENTNAMEPARTS, value); } }
		public void set_FUNC_IDENTDEVICETAGPARTS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_IDENTDEVICETAGPARTS, index, pv); }
		public PropertyValue FUNC_IDENTDEVICETAGPARTS { set { setProp(AnyPropertyId.FUNC_IDENTDEVICETAGPARTS, value); } }
		/// <summary>
		/// The symbol-related ids, from library name through description, follow the same paired
		/// form. FUNC_SYMB_NUMBER and FUNC_SYMBOL are declared further down, apart from this run.
		/// </summary>
		public void set_FUNC_SYMBLIB_NAME(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SYMBLIB_NAME, index, pv); }
		public PropertyValue FUNC_SYMBLIB_NAME { set { setProp(AnyPropertyId.FUNC_SYMBLIB_NAME, value); } }
		public void set_FUNC_SYMB_NAME(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SYMB_NAME, index, pv); }
		public PropertyValue FUNC_SYMB_NAME { set { setProp(AnyPropertyId.FUNC_SYMB_NAME, value); } }
		public void set_FUNC_SYMB_VARIANT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SYMB_VARIANT, index, pv); }
		public PropertyValue FUNC_SYMB_VARIANT { set { setProp(AnyPropertyId.FUNC_SYMB_VARIANT, value); } }
		public void set_FUNC_SYMB_DESC(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SYMB_DESC, index, pv); }
		public PropertyValue FUNC_SYMB_DESC { set { setProp(AnyPropertyId.FUNC_SYMB_DESC, value); } }
		/// <summary>
		/// FUNC_TYPE is set like any other pair here. Whatever type rules apply to its
		/// PropertyValue are enforced, if at all, outside this class.
		/// </summary>
		public void set_FUNC_TYPE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TYPE, index, pv); }
		public PropertyValue FUNC_TYPE { set { setProp(AnyPropertyId.FUNC_TYPE, value); } }
		/// <summary>
		/// The FUNC_DT_ run holds page counter, page subcounter, column, row, section, function
		/// code and five supplementary fields. The FUNC_DT2_ run later repeats the same twelve
		/// suffixes under separate ids.
		/// </summary>
		public void set_FUNC_DT_PAGECOUNTER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_PAGECOUNTER, index, pv); }
		public PropertyValue FUNC_DT_PAGECOUNTER { set { setProp(AnyPropertyId.FUNC_DT_PAGECOUNTER, value); } }
		public void set_FUNC_DT_PAGESUBCOUNTER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_PAGESUBCOUNTER, index, pv); }
		public PropertyValue FUNC_DT_PAGESUBCOUNTER { set { setProp(AnyPropertyId.FUNC_DT_PAGESUBCOUNTER, value); } }
		public void set_FUNC_DT_COLUMN(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_COLUMN, index, pv); }
		public PropertyValue FUNC_DT_COLUMN { set { setProp(AnyPropertyId.FUNC_DT_COLUMN, value); } }
		public void set_FUNC_DT_ROW(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_ROW, index, pv); }
		public PropertyValue FUNC_DT_ROW { set { setProp(AnyPropertyId.FUNC_DT_ROW, value); } }
		public void set_FUNC_DT_SECTION(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_SECTION, index, pv); }
		public PropertyValue FUNC_DT_SECTION { set { setProp(AnyPropertyId.FUNC_DT_SECTION, value); } }
		public void set_FUNC_DT_FUNCTIONCODE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_FUNCTIONCODE, index, pv); }
		public PropertyValue FUNC_DT_FUNCTIONCODE { set { setProp(AnyPropertyId.FUNC_DT_FUNCTIONCODE, value); } }
		/// <summary>
		/// The two-digit number belongs to the identifier and is separate from the index argument.
		/// For example, set_FUNC_DT_SUPPLEMENTARYFIELD03(1, pv) passes FUNC_DT_SUPPLEMENTARYFIELD03
		/// with index 1.
		/// </summary>
		public void set_FUNC_DT_SUPPLEMENTARYFIELD01(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD01, index, pv); }
		public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD01 { set { setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD01, value); } }
		public void set_FUNC_DT_SUPPLEMENTARYFIELD02(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD02, index, pv); }
		public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD02 { set { setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD02, value); } }
		public void set_FUNC_DT_SUPPLEMENTARYFIELD03(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD03, index, pv); }
		public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD03 { set { setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD03, value); } }
		public void set_FUNC_DT_SUPPLEMENTARYFIELD04(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD04, index, pv); }
		public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD04 { set { setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD04, value); } }
		public void set_FUNC_DT_SUPPLEMENTARYFIELD05(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD05, index, pv); }
		public PropertyValue FUNC_DT_SUPPLEMENTARYFIELD05 { set { setProp(AnyPropertyId.FUNC_DT_SUPPLEMENTARYFIELD05, value); } }
		/// <summary>
		/// FUNC_SYMB_NUMBER sits between the DT and DT2 runs, but otherwise it is an ordinary pair.
		/// </summary>
		public void set_FUNC_SYMB_NUMBER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SYMB_NUMBER, index, pv); }
		public PropertyValue FUNC_SYMB_NUMBER { set { setProp(AnyPropertyId.FUNC_SYMB_NUMBER, value); } }
		/// <summary>
		/// The DT2 run matches the DT run suffix for suffix. Writing a DT2 member passes only its
		/// DT2 id, so the two runs have to be set separately when both are wanted.
		/// </summary>
		public void set_FUNC_DT2_PAGECOUNTER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_PAGECOUNTER, index, pv); }
		public PropertyValue FUNC_DT2_PAGECOUNTER { set { setProp(AnyPropertyId.FUNC_DT2_PAGECOUNTER, value); } }
		public void set_FUNC_DT2_PAGESUBCOUNTER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_PAGESUBCOUNTER, index, pv); }
		public PropertyValue FUNC_DT2_PAGESUBCOUNTER { set { setProp(AnyPropertyId.FUNC_DT2_PAGESUBCOUNTER, value); } }
		public void set_FUNC_DT2_COLUMN(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_COLUMN, index, pv); }
		public PropertyValue FUNC_DT2_COLUMN { set { setProp(AnyPropertyId.FUNC_DT2_COLUMN, value); } }
		public void set_FUNC_DT2_ROW(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_ROW, index, pv); }
		public PropertyValue FUNC_DT2_ROW { set { setProp(AnyPropertyId.FUNC_DT2_ROW, value); } }
		public void set_FUNC_DT2_SECTION(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_SECTION, index, pv); }
		public PropertyValue FUNC_DT2_SECTION { set { setProp(AnyPropertyId.FUNC_DT2_SECTION, value); } }
		public void set_FUNC_DT2_FUNCTIONCODE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_FUNCTIONCODE, index, pv); }
		public PropertyValue FUNC_DT2_FUNCTIONCODE { set { setProp(AnyPropertyId.FUNC_DT2_FUNCTIONCODE, value); } }
		public void set_FUNC_DT2_SUPPLEMENTARYFIELD01(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD01, index, pv); }
		public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD01 { set { setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD01, value); } }
		public void set_FUNC_DT2_SUPPLEMENTARYFIELD02(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD02, index, pv); }
		public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD02 { set { setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD02, value); } }
		public void set_FUNC_DT2_SUPPLEMENTARYFIELD03(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD03, index, pv); }
		public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD03 { set { setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD03, value); } }
		public void set_FUNC_DT2_SUPPLEMENTARYFIELD04(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD04, index, pv); }
		public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD04 { set { setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD04, value); } }
		public void set_FUNC_DT2_SUPPLEMENTARYFIELD05(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD05, index, pv); }
		public PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD05 { set { setProp(AnyPropertyId.FUNC_DT2_SUPPLEMENTARYFIELD05, value); } }
		/// <summary>
		/// The WITHSEPARATOR ids are distinct from FUNC_DEVICETAG_MAIN, FUNC_DEVICETAG_NESTED,
		/// FUNC_DEVICETAG_FULL and FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES, and each is set on its
		/// own.
		/// </summary>
		public void set_FUNC_DEVICETAG_MAIN_WITHSEPARATOR(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_MAIN_WITHSEPARATOR, index, pv); }
		public PropertyValue FUNC_DEVICETAG_MAIN_WITHSEPARATOR { set { setProp(AnyPropertyId.FUNC_DEVICETAG_MAIN_WITHSEPARATOR, value); } }
		public void set_FUNC_DEVICETAG_NESTED_WITHSEPARATOR(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_NESTED_WITHSEPARATOR, index, pv); }
		public PropertyValue FUNC_DEVICETAG_NESTED_WITHSEPARATOR { set { setProp(AnyPropertyId.FUNC_DEVICETAG_NESTED_WITHSEPARATOR, value); } }
		public void set_FUNC_DEVICETAG_FULL_WITHSEPARATOR(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_FULL_WITHSEPARATOR, index, pv); }
		public PropertyValue FUNC_DEVICETAG_FULL_WITHSEPARATOR { set { setProp(AnyPropertyId.FUNC_DEVICETAG_FULL_WITHSEPARATOR, value); } }
		public void set_FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES_WITHSEPARATOR(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES_WITHSEPARATOR, index, pv); }
		public PropertyValue FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES_WITHSEPARATOR { set { setProp(AnyPropertyId.FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES_WITHSEPARATOR, value); } }
		/// <summary>
		/// This indexed method carries no Obsolete or EditorBrowsable attribute, unlike the
		/// FUNC_DEVICETAG_BYLEVEL property. Callers can therefore write the id with an index
		/// without a warning, or without an index only by accepting one.
		/// </summary>
		public void set_FUNC_DEVICETAG_BYLEVEL(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_BYLEVEL, index, pv); }

		///<summary>Property of type PT.Function.FD.LEVELSTRUCTURE<para></para>The value is calculated.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_DEVICETAG_BYLEVEL { set { setProp(AnyPropertyId.FUNC_DEVICETAG_BYLEVEL, value); } }
		/// <summary>
		/// FUNC_CRAFTCODE, FUNC_CIRCUITNUMBER and FUNC_COMPONENTNUMBER are ordinary, unmarked
		/// pairs. Only their property members carry summaries.
		/// </summary>
		public void set_FUNC_CRAFTCODE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CRAFTCODE, index, pv); }

		/// <summary>Property of type PT.Function.FD.CRAFTCODE<para></para>FUNC function code</summary>
		public PropertyValue FUNC_CRAFTCODE { set { setProp(AnyPropertyId.FUNC_CRAFTCODE, value); } }
		/// <summary>
		/// The indexed setter passes FUNC_CIRCUITNUMBER and the caller's index to the
		/// three-argument setProp.
		/// </summary>
		public void set_FUNC_CIRCUITNUMBER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CIRCUITNUMBER, index, pv); }

		/// <summary>Property of type PT.Function.FD.CIRCUITNUMBER</summary>
		public PropertyValue FUNC_CIRCUITNUMBER { set { setProp(AnyPropertyId.FUNC_CIRCUITNUMBER, value); } }
		/// <summary>
		/// The indexed setter passes FUNC_COMPONENTNUMBER and the caller's index to the
		/// three-argument setProp.
		/// </summary>
		public void set_FUNC_COMPONENTNUMBER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_COMPONENTNUMBER, index, pv); }

		/// <summary>Property of type PT.Function.FD.COMPONENTNUMBER</summary>
		public PropertyValue FUNC_COMPONENTNUMBER { set { setProp(AnyPropertyId.FUNC_COMPONENTNUMBER, value); } }
		/// <summary>
		/// This follows the same split as FUNC_DEVICETAG_BYLEVEL: the set_ method is unmarked, and
		/// only the property below is hidden from code completion and flagged with an obsolete
		/// warning.
		/// </summary>
		public void set_FUNC_DEVICETAG_BYLEVEL_NAME(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_BYLEVEL_NAME, index, pv); }

		///<summary>Property of type PT.Function.FD.LEVELSTRUCTURENAME<para></para>The value is calculated.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_DEVICETAG_BYLEVEL_NAME { set { setProp(AnyPropertyId.FUNC_DEVICETAG_BYLEVEL_NAME, value); } }
		/// <summary>
		/// FUNC_SYMBOL is its own id and is distinct from the FUNC_SYMB_ ids set earlier.
		/// </summary>
		public void set_FUNC_SYMBOL(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SYMBOL, index, pv); }
		public PropertyValue FUNC_SYMBOL { set { setProp(AnyPropertyId.FUNC_SYMBOL, value); } }
		/// <summary>
		/// SUBPROJECT_NUMBER lacks the FUNC_ prefix but uses the same paired forwarding as the
		/// rest.
		/// </summary>
		public void set_SUBPROJECT_NUMBER(int index, PropertyValue pv) { setProp(AnyPropertyId.SUBPROJECT_NUMBER, index, pv); }
		/// <summary> Item of function parameter group,  PropertyID: SUBPROJECT_NUMBER, PropertyType: PT_STRING </summary>
		public PropertyValue SUBPROJECT_NUMBER { set { setProp(AnyPropertyId.SUBPROJECT_NUMBER, value); } }
		/// <summary>
		/// The INSTANCE_REVISION ids from here on are written through the same setProp overloads as
		/// the FUNC_ ids.
		/// </summary>
		public void set_INSTANCE_REVISIONMARKER(int index, PropertyValue pv) { setProp(AnyPropertyId.INSTANCE_REVISIONMARKER, index, pv); }
		public PropertyValue INSTANCE_REVISIONMARKER { set { setProp(AnyPropertyId.INSTANCE_REVISIONMARKER, value); } }
		public void set_INSTANCE_REVISIONID(int index, PropertyValue pv) { setProp(AnyPropertyId.INSTANCE_REVISIONID, index, pv); }
		public PropertyValue INSTANCE_REVISIONID { set { setProp(AnyPropertyId.INSTANCE_REVISIONID, value); } }
		public void set_INSTANCE_REVISIONID_NR(int index, PropertyValue pv) { setProp(AnyPropertyId.INSTANCE_REVISIONID_NR, index, pv); }
		/// <summary>
		/// Obsolete without its error flag produces only a compiler warning, so code that assigns
		/// INSTANCE_REVISIONID_NR still builds. EditorBrowsable Never hides it from code completion
		/// but does not stop the assignment.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue INSTANCE_REVISIONID_NR { set { setProp(AnyPropertyId.INSTANCE_REVISIONID_NR, value); } }
		/// <summary>
		/// The revision log ids are marker, marker format, date, user and time. The first four use
		/// set_ methods. The time id, declared after them, takes its index through the class
		/// indexer.
		/// </summary>
		public void set_INSTANCE_REVISION_LOG_MARKER(int index, PropertyValue pv) { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_MARKER, index, pv); }
		public PropertyValue INSTANCE_REVISION_LOG_MARKER { set { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_MARKER, value); } }
		public void set_INSTANCE_REVISION_LOG_MARKER_FORMAT(int index, PropertyValue pv) { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_MARKER_FORMAT, index, pv); }
		public PropertyValue INSTANCE_REVISION_LOG_MARKER_FORMAT { set { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_MARKER_FORMAT, value); } }
		public void set_INSTANCE_REVISION_LOG_DATE(int index, PropertyValue pv) { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_DATE, index, pv); }
		public PropertyValue INSTANCE_REVISION_LOG_DATE { set { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_DATE, value); } }
		public void set_INSTANCE_REVISION_LOG_USER(int index, PropertyValue pv) { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_USER, index, pv); }
		public PropertyValue INSTANCE_REVISION_LOG_USER { set { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_USER, value); } }

		/// <summary>
		/// set property's value with index. An index must be used when specified by docu of property.
		/// When not specified in the documentation, no index should be used.
		/// <para></para><see cref="Quadato.DorvaLix.DataModel.PropertyValue.PropertyValue()"/> - how to empty property
		/// </summary>
		/// <param name="index"></param>
		public PropertyValue this[int index] { set { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_TIME, index, value); } }
		/// <summary>
		/// The indexer above is the only indexed form of INSTANCE_REVISION_LOG_TIME.
		/// Function3DPropertyList declares its own indexer, which writes DMCABBASE_ANGLE_OUT, so
		/// list[0] = pv on a variable typed Function3DPropertyList never reaches this id. Use a
		/// Placement3DPropertyList-typed reference to write it with an index.
		/// </summary>
		public PropertyValue INSTANCE_REVISION_LOG_TIME { set { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_TIME, value); } }
		/// <summary>
		/// Derived lists call this from their own Dispose through base.Dispose. For example,
		/// Function3DPropertyList.Dispose(true) runs its hook, then this method runs
		/// ReservedHookOne, then StorableObjectPropertyList.Dispose(true). Cleanup therefore runs
		/// from the most derived class toward the base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The hook runs inside try so that the finally block still passes disposal to the
				// base if the hook throws. The exception then continues to propagate once the base
				// has finished.
				try
				{
					ReservedHookOne();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// The finalizer path runs the second reserved hook and then base.Dispose(false),
				// again through finally, so a throwing hook cannot skip the base call.
				try
				{
					ReservedHookTwo();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
