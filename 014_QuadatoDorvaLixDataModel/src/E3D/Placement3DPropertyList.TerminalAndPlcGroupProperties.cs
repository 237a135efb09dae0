/*
 * Write-only PropertyValue entries of Placement3DPropertyList for PLC group data (type
 * identifiers, indices in file, data lengths, start addresses, symbolic address) and terminal data
 * (connection-info slots, form, jumper bar, sort codes, numbering flags). Every member is a
 * one-line forward to the inherited setProp with a fixed AnyPropertyId. The values therefore live
 * wherever setProp stores them, and no member keeps state of its own. Most ids have two writers: a
 * set_ method that also passes an int index, and a property setter that passes none. No call order
 * between members is required, and System and System.ComponentModel supply the Obsolete and
 * EditorBrowsable attributes on the connection-info properties.
 */
using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel.E3D
{
	public partial class Placement3DPropertyList: StorableObjectPropertyList
	{
		/// <summary>
		/// Every member of this partial class only writes: there are no getters, so values set here
		/// cannot be read back through this type. This first property has only the plain form, with
		/// no indexed setter beside it.
		/// </summary>
		public PropertyValue FUNC_PLCCONFIGURATIONPROJECT_AUTOMATIC { set { setProp(AnyPropertyId.FUNC_PLCCONFIGURATIONPROJECT_AUTOMATIC, value); } }
		/// <summary>
		/// Each setter pair follows one pattern. The int overload forwards the caller's index to
		/// setProp and the property forwards only the value, both under the same
		/// PropertiesGenerated id cast to AnyPropertyId. No range check on index happens here, so
		/// any limits come from setProp.
		/// </summary>
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_2(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_2, index, pv); }
		/// <summary>
		/// A write-only property, so assignment is the only use. A read of
		/// FUNC_PLCGROUP_TYPEIDENTIFIER_2 does not compile.
		/// </summary>
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_2 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_2, value); } }
		/// <summary>
		/// A C# property X reserves the accessor name set_X with a PropertyValue parameter. These
		/// explicit methods can share the name only because they take the extra int. Adding a
		/// one-argument set_FUNC_PLCGROUP_TYPEIDENTIFIER_3(PropertyValue) method would clash with
		/// the property's own accessor and would not compile.
		/// </summary>
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_3(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_3, index, pv); }
		/// <summary>
		/// Assigning list.FUNC_PLCGROUP_TYPEIDENTIFIER_3 = pv calls
		/// setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_3, pv). Calling
		/// list.set_FUNC_PLCGROUP_TYPEIDENTIFIER_3(2, pv) calls the three-argument overload with
		/// the same id and 2. What the index selects is decided in setProp.
		/// </summary>
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_3 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_3, value); } }
		/// <summary>
		/// The digit in each member name must match the digit in its AnyPropertyId. Pairing
		/// set_FUNC_PLCGROUP_TYPEIDENTIFIER_4 with the _5 id would still compile and would write
		/// the wrong entry without any error.
		/// </summary>
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_4(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_4, index, pv); }
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_4 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_4, value); } }
		/// <summary>
		/// Setting _5 touches only the _5 id, because the numbered type identifiers are independent
		/// entries. Filling entries 1 through 5 takes five separate assignments, and this code
		/// writes nothing for an entry that is left out.
		/// </summary>
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_5(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_5, index, pv); }
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_5 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_5, value); } }
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_6(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_6, index, pv); }
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_6 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_6, value); } }
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_7(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_7, index, pv); }
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_7 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_7, value); } }
		/// <summary>
		/// Both writers of _8 pass the same id. A value set through the property and one set with
		/// an index both reach setProp under that id, and setProp decides whether one replaces the
		/// other or both are kept.
		/// </summary>
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_8(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_8, index, pv); }
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_8 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_8, value); } }
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_9(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_9, index, pv); }
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_9 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_9, value); } }
		/// <summary>
		/// The numbers in the names are not zero-padded. In an ordinal name sort, _10 therefore
		/// comes before _2, even though the declarations here run in numeric order.
		/// </summary>
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_10(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_10, index, pv); }
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_10 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_10, value); } }
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_11(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_11, index, pv); }
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_11 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_11, value); } }
		/// <summary>
		/// The type identifier series stops at 12, and no _13 member exists. Writing a thirteenth
		/// entry needs a new method and property pair that names its own AnyPropertyId member.
		/// </summary>
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_12(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_12, index, pv); }
		/// <summary>
		/// Like every writer in this file, this setter returns nothing and catches nothing. Any
		/// exception raised by setProp reaches the caller unchanged.
		/// </summary>
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_12 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_12, value); } }
		/// <summary>
		/// The INDEXINFILE series runs 2 to 12 here, and its first member sits further down with
		/// the other "_1" properties. The ids stay distinct whatever the member order.
		/// </summary>
		public void set_FUNC_PLCGROUP_INDEXINFILE_2(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_2, index, pv); }
		/// <summary>
		/// A null value is passed straight on, because neither writer tests pv or value before
		/// calling setProp.
		/// </summary>
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_2 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_2, value); } }
		/// <summary>
		/// INDEXINFILE repeats the TYPEIDENTIFIER layout. set_FUNC_PLCGROUP_INDEXINFILE_3 must name
		/// the INDEXINFILE_3 id, not the TYPEIDENTIFIER id with the same number, even though the
		/// two lines differ only in that word.
		/// </summary>
		public void set_FUNC_PLCGROUP_INDEXINFILE_3(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_3, index, pv); }
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_3 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_3, value); } }
		public void set_FUNC_PLCGROUP_INDEXINFILE_4(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_4, index, pv); }
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_4 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_4, value); } }
		public void set_FUNC_PLCGROUP_INDEXINFILE_5(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_5, index, pv); }
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_5 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_5, value); } }
		public void set_FUNC_PLCGROUP_INDEXINFILE_6(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_6, index, pv); }
		/// <summary>
		/// The plain writer calls the two-argument setProp and the indexed writer calls the
		/// three-argument overload. Because they are separate overloads on the base, changing how
		/// one is called leaves the other as it is.
		/// </summary>
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_6 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_6, value); } }
		public void set_FUNC_PLCGROUP_INDEXINFILE_7(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_7, index, pv); }
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_7 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_7, value); } }
		public void set_FUNC_PLCGROUP_INDEXINFILE_8(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_8, index, pv); }
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_8 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_8, value); } }
		public void set_FUNC_PLCGROUP_INDEXINFILE_9(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_9, index, pv); }
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_9 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_9, value); } }
		public void set_FUNC_PLCGROUP_INDEXINFILE_10(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_10, index, pv); }
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_10 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_10, value); } }
		public void set_FUNC_PLCGROUP_INDEXINFILE_11(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_11, index, pv); }
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_11 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_11, value); } }
		/// <summary>
		/// INDEXINFILE also ends at 12. With the _1 member declared further down, both PLC group
		/// series cover the same numbers, 1 to 12.
		/// </summary>
		public void set_FUNC_PLCGROUP_INDEXINFILE_12(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_12, index, pv); }
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_12 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_12, value); } }
		/// <summary>
		/// From here the "_1" variants of data length, index in file, type identifier and start
		/// address follow. Each keeps the same indexed and plain pair as the numbered series above.
		/// </summary>
		public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_1(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_DATALENGTH_OUTPUTS_1, index, pv); }
		/// <summary>
		/// DATALENGTH appears here only with the _1 suffix, and the direction comes before the
		/// number (DATALENGTH_OUTPUTS_1). The start address names below put the number first
		/// (STARTADDRESS_1_OUTPUTS), so callers must use each name exactly as spelled.
		/// </summary>
		public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_1 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_DATALENGTH_OUTPUTS_1, value); } }
		/// <summary>
		/// Input and output data lengths use separate ids. A group with both lengths needs two
		/// assignments, and setting one writes nothing to the other.
		/// </summary>
		public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_1(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_DATALENGTH_INPUTS_1, index, pv); }
		public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_1 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_DATALENGTH_INPUTS_1, value); } }
		public void set_FUNC_PLCGROUP_INDEXINFILE_1(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_1, index, pv); }
		public PropertyValue FUNC_PLCGROUP_INDEXINFILE_1 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_INDEXINFILE_1, value); } }
		public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_1(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_1, index, pv); }
		public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_1 { set { setProp(AnyPropertyId.FUNC_PLCGROUP_TYPEIDENTIFIER_1, value); } }
		/// <summary>
		/// OUTPUTS and INPUTS start addresses use separate ids, so setting one never writes the
		/// other.
		/// </summary>
		public void set_FUNC_PLCGROUP_STARTADDRESS_1_OUTPUTS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_1_OUTPUTS, index, pv); }
		public PropertyValue FUNC_PLCGROUP_STARTADDRESS_1_OUTPUTS { set { setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_1_OUTPUTS, value); } }
		/// <summary>
		/// Outputs are declared before inputs, as with the data lengths above. Declaration order is
		/// not a call order, so either address can be written first.
		/// </summary>
		public void set_FUNC_PLCGROUP_STARTADDRESS_1_INPUTS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_1_INPUTS, index, pv); }
		public PropertyValue FUNC_PLCGROUP_STARTADDRESS_1_INPUTS { set { setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_1_INPUTS, value); } }
		/// <summary>
		/// This id has no number and appears once, with a single indexed method and a single
		/// property writing it. It has no _1 form like the grouped entries above.
		/// </summary>
		public void set_FUNC_PLCSYMBOLICADDRESS_GROUP(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCSYMBOLICADDRESS_GROUP, index, pv); }
		public PropertyValue FUNC_PLCSYMBOLICADDRESS_GROUP { set { setProp(AnyPropertyId.FUNC_PLCSYMBOLICADDRESS_GROUP, value); } }
		/// <summary>
		/// The value arrives as a PropertyValue like every other entry, and nothing here checks
		/// that it holds a flag. Any typing of the value is left to PropertyValue and setProp.
		/// </summary>
		public void set_FUNC_CANHAVEARTICLEDATA(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CANHAVEARTICLEDATA, index, pv); }
		public PropertyValue FUNC_CANHAVEARTICLEDATA { set { setProp(AnyPropertyId.FUNC_CANHAVEARTICLEDATA, value); } }
		/// <summary>
		/// The indexed and plain writers for each connection-info slot take the same property id
		/// and differ only in whether an index is passed. A change to one slot's id has to be made
		/// in both members.
		/// </summary>
		public void set_FUNC_TERMINAL_CONNECTIONINFO_0(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_0, index, pv); }
		/// <summary>
		/// Assigning this property raises an Obsolete compiler warning, and EditorBrowsable.Never
		/// hides it from IntelliSense in other assemblies. The indexed setter above carries neither
		/// attribute, so it compiles without a warning. The same attribute pair recurs on every
		/// later CONNECTIONINFO property in either order, which does not change its effect.
		/// </summary>
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_0 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_0, value); } }
		/// <summary>
		/// The connection-info ids run from 0 to 32, thirty-three slots in all. In every member,
		/// the slot number in the name matches the number in the id it passes.
		/// </summary>
		public void set_FUNC_TERMINAL_CONNECTIONINFO_1(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_1, index, pv); }
		/// <summary>
		/// Obsolete carries a message but no error flag, so using the property gives warning
		/// CS0618, not a build error, unless warnings are treated as errors.
		/// </summary>
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_1 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_1, value); } }
		/// <summary>
		/// EditorBrowsable(Never) only keeps the member out of completion lists. The property is
		/// still public, and code that names it compiles and runs.
		/// </summary>
		public void set_FUNC_TERMINAL_CONNECTIONINFO_2(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_2, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_2 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_2, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_3(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_3, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_3 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_3, value); } }
		/// <summary>
		/// These terminal properties are not marked Obsolete, unlike the connection-info slots
		/// around them, and stay visible in the editor.
		/// </summary>
		public void set_FUNC_TERMINAL_FORM(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_FORM, index, pv); }
		public PropertyValue FUNC_TERMINAL_FORM { set { setProp(AnyPropertyId.FUNC_TERMINAL_FORM, value); } }
		public void set_FUNC_TERMINAL_JUMPERBAR(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_JUMPERBAR, index, pv); }
		public PropertyValue FUNC_TERMINAL_JUMPERBAR { set { setProp(AnyPropertyId.FUNC_TERMINAL_JUMPERBAR, value); } }
		/// <summary>
		/// FUNC_TERMINALSORTCODE and FUNC_TERMINALSORTCODE_GRAPHIC are separate ids, so setting the
		/// sort code leaves the graphic entry untouched. These names have no underscore after
		/// TERMINAL, unlike FUNC_TERMINAL_FORM.
		/// </summary>
		public void set_FUNC_TERMINALSORTCODE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINALSORTCODE, index, pv); }
		public PropertyValue FUNC_TERMINALSORTCODE { set { setProp(AnyPropertyId.FUNC_TERMINALSORTCODE, value); } }
		public void set_FUNC_TERMINALSORTCODE_GRAPHIC(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINALSORTCODE_GRAPHIC, index, pv); }
		public PropertyValue FUNC_TERMINALSORTCODE_GRAPHIC { set { setProp(AnyPropertyId.FUNC_TERMINALSORTCODE_GRAPHIC, value); } }
		/// <summary>
		/// The same-name entry follows the same pattern as the sort codes: one id, with an indexed
		/// method and a property both forwarding to it.
		/// </summary>
		public void set_FUNC_TERMINAL_CANHAVESAMENAME(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CANHAVESAMENAME, index, pv); }
		public PropertyValue FUNC_TERMINAL_CANHAVESAMENAME { set { setProp(AnyPropertyId.FUNC_TERMINAL_CANHAVESAMENAME, value); } }
		/// <summary>
		/// CHANGEDBYPLCNUM and CONTINUEPLCNUM are separate ids with no PLCGROUP_ or TERMINAL_ part
		/// in their names. Each is written the same way as the entries around it.
		/// </summary>
		public void set_FUNC_CHANGEDBYPLCNUM(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CHANGEDBYPLCNUM, index, pv); }
		public PropertyValue FUNC_CHANGEDBYPLCNUM { set { setProp(AnyPropertyId.FUNC_CHANGEDBYPLCNUM, value); } }
		public void set_FUNC_CONTINUEPLCNUM(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CONTINUEPLCNUM, index, pv); }
		public PropertyValue FUNC_CONTINUEPLCNUM { set { setProp(AnyPropertyId.FUNC_CONTINUEPLCNUM, value); } }
		/// <summary>
		/// The connection-info slots continue from 4 here after the unmarked terminal and numbering
		/// properties. Each slot still pairs an indexed setter with a hidden, Obsolete plain
		/// property.
		/// </summary>
		public void set_FUNC_TERMINAL_CONNECTIONINFO_4(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_4, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_4 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_4, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_5(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_5, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_5 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_5, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_6(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_6, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_6 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_6, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_7(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_7, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_7 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_7, value); } }
		/// <summary>
		/// Every slot is a separate member, so slots cannot be addressed by a runtime number here.
		/// Writing slots 0 to 31 through the properties takes thirty-two explicit assignments, or
		/// reflection over the member names.
		/// </summary>
		public void set_FUNC_TERMINAL_CONNECTIONINFO_8(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_8, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_8 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_8, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_9(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_9, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_9 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_9, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_10(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_10, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_10 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_10, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_11(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_11, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_11 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_11, value); } }
		/// <summary>
		/// The connection-info numbers continue past 12, where the PLC group series stop. The two
		/// numbering schemes use separate ids and are not tied to each other.
		/// </summary>
		public void set_FUNC_TERMINAL_CONNECTIONINFO_12(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_12, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_12 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_12, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_13(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_13, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_13 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_13, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_14(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_14, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_14 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_14, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_15(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_15, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_15 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_15, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_16(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_16, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_16 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_16, value); } }
		/// <summary>
		/// Obsolete and EditorBrowsable act only at compile time and in the editor. Setting this
		/// property through reflection produces no warning and still calls setProp.
		/// </summary>
		public void set_FUNC_TERMINAL_CONNECTIONINFO_17(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_17, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_17 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_17, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_18(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_18, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_18 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_18, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_19(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_19, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_19 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_19, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_20(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_20, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_20 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_20, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_21(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_21, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_21 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_21, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_22(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_22, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_22 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_22, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_23(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_23, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_23 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_23, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_24(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_24, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_24 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_24, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_25(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_25, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_25 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_25, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_26(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_26, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_26 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_26, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_27(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_27, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_27 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_27, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_28(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_28, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_28 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_28, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_29(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_29, index, pv); }
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_29 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_29, value); } }
		public void set_FUNC_TERMINAL_CONNECTIONINFO_30(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_30, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_30 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_30, value); } }
		/// <summary>
		/// Slot 31 is the highest slot with a plain property. Slots 0 to 31 therefore give
		/// thirty-two plain properties against thirty-three indexed methods, one for each slot from
		/// 0 to 32.
		/// </summary>
		public void set_FUNC_TERMINAL_CONNECTIONINFO_31(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_31, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_31 { set { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_31, value); } }
		/// <summary>
		/// Slot 32 is written only through this indexed setter; the class declares no plain
		/// FUNC_TERMINAL_CONNECTIONINFO_32 property.
		/// </summary>
		public void set_FUNC_TERMINAL_CONNECTIONINFO_32(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_CONNECTIONINFO_32, index, pv); }
	}
}
