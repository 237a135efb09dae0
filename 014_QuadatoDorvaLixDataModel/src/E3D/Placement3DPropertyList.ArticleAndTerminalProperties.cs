/*
 * Stores values on the inherited property list through write-only setters, each tied to one fixed
 * numeric AnyPropertyId. Every entry is a pair that shares a single id. The first half is a
 * two-argument set_ method that forwards an index and a value to the indexed setProp overload. The
 * second half is a property whose setter forwards only the value to the plain setProp overload.
 * Nothing here reads, validates or converts data, so the handling of null values, bad indexes and
 * type mismatches happens inside the inherited setProp. No call order is needed beyond
 * constructing the object first.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3DPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Passes the StorableObject straight to the base constructor. This class declares no
        /// fields, so every later setProp call acts on whatever state the base class keeps for obj.
        /// </summary>
        public Placement3DPropertyList(StorableObject obj) : base(obj)
        {
        }

        /// <summary>
        /// Runs the base class's parameterless constructor implicitly. It differs from the other
        /// constructor only in that no StorableObject is handed to the base, and the setters below
        /// are the same either way.
        /// </summary>
        public Placement3DPropertyList()
        {
        }


        /// <summary>
        /// SpecialName gives this method the same metadata flag that compiler-generated accessors
        /// carry. Its name matches the setter the compiler emits for the property below, but the
        /// extra int parameter gives it a different signature, so C# accepts both declarations side
        /// by side. Every pair in this file follows this layout.
        /// </summary>
        [SpecialName]
        public void set_FUNC_PLCCOMMUNICATIONENTITY_DOMAINPOSTFIX(int index, PropertyValue pv)
        {
            // The index goes to setProp unchecked, so whether negative or too-large values are
            // accepted depends on that overload. For example,
            // set_FUNC_PLCCOMMUNICATIONENTITY_DOMAINPOSTFIX(2, pv) becomes
            // setProp((AnyPropertyId)20181, 2, pv).
            this.setProp((AnyPropertyId) 20181, index, pv);
        }
                
        /// <summary>
        /// There is only a setter, so C# code can assign this property but cannot read it back
        /// through this name. Writing list.FUNC_PLCCOMMUNICATIONENTITY_DOMAINPOSTFIX = pv reaches
        /// the non-indexed setProp overload with the same id, 20181, that the indexed method above
        /// uses.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_DOMAINPOSTFIX
        {
            set
            {
                // value is the setter's implicit argument and is passed on as is, null included,
                // so any defaulting or rejection is left to setProp.
                this.setProp((AnyPropertyId) 20181, value);
            }            
        }
        /// <summary>
        /// Id 20182 follows the previous pair's id. Within this file the ids rise in declaration
        /// order, and each id is used by exactly one pair; giving two names the same id would make
        /// them write the same slot.
        /// </summary>
        [SpecialName]
        public void set_FUNC_PLCCOMMUNICATIONENTITY_USEDHCP(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 20182, index, pv);
        }
                
        /// <summary>
        /// Both halves of a pair must carry the same literal. If the indexed method and the
        /// property disagreed, indexed and whole-value writes under one name would land on
        /// different ids.
        /// </summary>
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_USEDHCP
        {
            set
            {
                this.setProp((AnyPropertyId) 20182, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCAUTOPLUG_AND_CONNPTDESIGNATION(int index, PropertyValue pv)
        {
            // The integer literal is cast to AnyPropertyId at each call site rather than taken
            // from a named constant. A mistyped number still compiles and writes some other id, so
            // when adding or editing a pair, check both of its literals by hand.
            this.setProp((AnyPropertyId) 20183, index, pv);
        }
                
        public PropertyValue FUNC_PLCAUTOPLUG_AND_CONNPTDESIGNATION
        {
            set
            {
                // The property form of id 20183 accepts any PropertyValue. Nothing here restricts
                // what the value holds, so the meaning of the value is settled by setProp and
                // whatever reads id 20184's neighbours later, not by this class.
                this.setProp((AnyPropertyId) 20183, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCISPOWERSUPPLY(int index, PropertyValue pv)
        {
            // The same forwarding with id 20184. Like every indexed method here, it returns
            // nothing, so a caller cannot tell from this call whether the write was accepted.
            this.setProp((AnyPropertyId) 20184, index, pv);
        }
                
        public PropertyValue FUNC_PLCISPOWERSUPPLY
        {
            set
            {
                this.setProp((AnyPropertyId) 20184, value);
            }            
        }
        [SpecialName]
        public void set_FUNCTION_MESSAGETEXT(int index, PropertyValue pv)
        {
            // Names in this file use both FUNC_ and FUNCTION_ prefixes. The prefix has no effect
            // on storage, and only the literal, here 20185, decides which slot is written.
            this.setProp((AnyPropertyId) 20185, index, pv);
        }
                
        public PropertyValue FUNCTION_MESSAGETEXT
        {
            set
            {
                this.setProp((AnyPropertyId) 20185, value);
            }            
        }
        [SpecialName]
        public void set_FUNCTION_PLCIMPORTCOMPARE_MARKEDTOBEDELETED(int index, PropertyValue pv)
        {
            // The indexed write for id 20186 takes its index as a plain int with no default, so
            // callers must always supply a position explicitly when using this form.
            this.setProp((AnyPropertyId) 20186, index, pv);
        }
                
        public PropertyValue FUNCTION_PLCIMPORTCOMPARE_MARKEDTOBEDELETED
        {
            set
            {
                // Assigning the property writes id 20186 through the non-indexed overload. Whether
                // that replaces every indexed entry or only a default one is decided by setProp,
                // not here.
                this.setProp((AnyPropertyId) 20186, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCDIAGRAM_FORM(int index, PropertyValue pv)
        {
            // Forwards index and value for id 20187 without copying or inspecting pv; the same
            // PropertyValue instance is what setProp receives.
            this.setProp((AnyPropertyId) 20187, index, pv);
        }
                
        public PropertyValue FUNC_PLCDIAGRAM_FORM
        {
            set
            {
                this.setProp((AnyPropertyId) 20187, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_CATEGORY_GROUP_ID(int index, PropertyValue pv)
        {
            // Id 20188. The name ends in _ID, but no conversion to a number or identifier happens
            // here; the PropertyValue is forwarded unchanged.
            this.setProp((AnyPropertyId) 20188, index, pv);
        }
                
        public PropertyValue FUNC_CATEGORY_GROUP_ID
        {
            set
            {
                this.setProp((AnyPropertyId) 20188, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCISBUSDISTRIBUTOR(int index, PropertyValue pv)
        {
            // Id 20189, the last id before the first external-document pair.
            this.setProp((AnyPropertyId) 20189, index, pv);
        }
                
        public PropertyValue FUNC_PLCISBUSDISTRIBUTOR
        {
            set
            {
                this.setProp((AnyPropertyId) 20189, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_1(int index, PropertyValue pv)
        {
            // The external-document pairs use two id runs. For suffixes 1 to 3 the id is 20189 +
            // n, so _1 gives 20190 and _3 gives 20192. Suffixes 4 to 20 start their own run
            // further down.
            this.setProp((AnyPropertyId) 20190, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_1
        {
            set
            {
                this.setProp((AnyPropertyId) 20190, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_2(int index, PropertyValue pv)
        {
            // Suffix 2: 20189 + 2 = 20191, matching the formula stated above.
            this.setProp((AnyPropertyId) 20191, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_2
        {
            set
            {
                this.setProp((AnyPropertyId) 20191, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_3(int index, PropertyValue pv)
        {
            // Suffix 3: 20189 + 3 = 20192, the last id of the first external-document run.
            this.setProp((AnyPropertyId) 20192, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_3
        {
            set
            {
                this.setProp((AnyPropertyId) 20192, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_DESCR1(int index, PropertyValue pv)
        {
            // FUNC_ARTICLE_DESCR1 and FUNC_ARTICLE_DESCR2 take the adjacent ids 20193 and 20194,
            // but FUNC_ARTICLE_DESCR3 sits at 20203. The suffix cannot be used to compute the id.
            this.setProp((AnyPropertyId) 20193, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_DESCR1
        {
            set
            {
                this.setProp((AnyPropertyId) 20193, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_DESCR2(int index, PropertyValue pv)
        {
            // Id 20194, the second of the DESCR pair. Writing it leaves id 20193 untouched.
            this.setProp((AnyPropertyId) 20194, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_DESCR2
        {
            set
            {
                this.setProp((AnyPropertyId) 20194, value);
            }            
        }
        [SpecialName]
        public void set_FUNCTION_RELATED_OBJECT(int index, PropertyValue pv)
        {
            // Unlike its property below, this indexed method carries no Obsolete or
            // EditorBrowsable attributes, so calling it compiles without a warning and appears in
            // completion lists.
            this.setProp((AnyPropertyId) 20195, index, pv);
        }
                
        /// <summary>
        /// Obsolete makes C# code that assigns this property compile with a warning showing the
        /// given message. EditorBrowsable Never hides the property from editor completion lists in
        /// referencing projects. Neither attribute changes what the setter does at run time. Seven
        /// properties in this file carry this pair of attributes.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public PropertyValue FUNCTION_RELATED_OBJECT {
            set {
                // The obsolete setter still writes id 20195 exactly like the unmarked ones do.
                this.setProp((AnyPropertyId) 20195, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCNO_TARGETSEARCH_FOR_AUTOSYMBOLICADDRESS(int index, PropertyValue pv)
        {
            // Id 20196. The next pair jumps to 20198, so ids cannot be inferred from the one
            // before; read each literal.
            this.setProp((AnyPropertyId) 20196, index, pv);
        }
                
        public PropertyValue FUNC_PLCNO_TARGETSEARCH_FOR_AUTOSYMBOLICADDRESS
        {
            set
            {
                this.setProp((AnyPropertyId) 20196, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_MAXCROSSREFERENCEBLOCKCOUNT(int index, PropertyValue pv)
        {
            // Id 20198. Even though the name ends in COUNT, no numeric check or range limit is
            // applied before forwarding.
            this.setProp((AnyPropertyId) 20198, index, pv);
        }
                
        public PropertyValue FUNC_MAXCROSSREFERENCEBLOCKCOUNT
        {
            set
            {
                this.setProp((AnyPropertyId) 20198, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_CONTACTIMAGETEXT(int index, PropertyValue pv)
        {
            // Forwards index and value for id 20199 unchanged.
            this.setProp((AnyPropertyId) 20199, index, pv);
        }
                
        public PropertyValue FUNC_CONTACTIMAGETEXT
        {
            set
            {
                this.setProp((AnyPropertyId) 20199, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_TYPENOTATION(int index, PropertyValue pv)
        {
            // Id 20200. This pair and the ones after it keep the same shape, with only the name
            // and literal changing.
            this.setProp((AnyPropertyId) 20200, index, pv);
        }
                
        public PropertyValue FUNC_TYPENOTATION
        {
            set
            {
                this.setProp((AnyPropertyId) 20200, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_BLOCK_VALUE(int index, PropertyValue pv)
        {
            // FUNC_BLOCK_VALUE and FUNC_BLOCK_FORMAT use the adjacent ids 20201 and 20202. They
            // are separate slots, so setting one never changes the other.
            this.setProp((AnyPropertyId) 20201, index, pv);
        }
                
        public PropertyValue FUNC_BLOCK_VALUE
        {
            set
            {
                this.setProp((AnyPropertyId) 20201, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_BLOCK_FORMAT(int index, PropertyValue pv)
        {
            // Id 20202, the FORMAT half of the two adjacent BLOCK ids.
            this.setProp((AnyPropertyId) 20202, index, pv);
        }
                
        public PropertyValue FUNC_BLOCK_FORMAT
        {
            set
            {
                this.setProp((AnyPropertyId) 20202, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_DESCR3(int index, PropertyValue pv)
        {
            // Id 20203, the third DESCR name, which sits apart from ids 20193 and 20194 used by
            // DESCR1 and DESCR2.
            this.setProp((AnyPropertyId) 20203, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_DESCR3
        {
            set
            {
                this.setProp((AnyPropertyId) 20203, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUBSLOT(int index, PropertyValue pv)
        {
            // Id 20204. The index here is the generic position argument of setProp and is
            // unrelated to anything the name describes.
            this.setProp((AnyPropertyId) 20204, index, pv);
        }
                
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUBSLOT
        {
            set
            {
                this.setProp((AnyPropertyId) 20204, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_DTFORMAT(int index, PropertyValue pv)
        {
            // FUNC_DTFORMAT is 20205 and FUNC_FULLDTFORMAT is 20206. No formatting happens in this
            // class; both just store the given PropertyValue.
            this.setProp((AnyPropertyId) 20205, index, pv);
        }
                
        public PropertyValue FUNC_DTFORMAT
        {
            set
            {
                this.setProp((AnyPropertyId) 20205, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_FULLDTFORMAT(int index, PropertyValue pv)
        {
            // Id 20206, the FULL variant, stored independently of 20205.
            this.setProp((AnyPropertyId) 20206, index, pv);
        }
                
        public PropertyValue FUNC_FULLDTFORMAT
        {
            set
            {
                this.setProp((AnyPropertyId) 20206, value);
            }            
        }
        [SpecialName]
        public void set_COIL_REVMARKER_LOCATION(int index, PropertyValue pv)
        {
            // The indexed setter for id 20207 has no attributes, while the property below is
            // marked obsolete.
            this.setProp((AnyPropertyId) 20207, index, pv);
        }
                
        /// <summary>
        /// A second property hidden by the same Obsolete and EditorBrowsable pair. Its setter
        /// writes id 20207 like the others.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public PropertyValue COIL_REVMARKER_LOCATION {
            set {
                this.setProp((AnyPropertyId) 20207, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_X(int index, PropertyValue pv)
        {
            // GRIPPEROFFSET_X and _Y are stored under separate ids, 20208 and 20209. Setting both
            // offsets takes two calls, and nothing ties them together.
            this.setProp((AnyPropertyId) 20208, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_X
        {
            set
            {
                this.setProp((AnyPropertyId) 20208, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_Y(int index, PropertyValue pv)
        {
            // Id 20209 for the Y offset. No unit or coordinate conversion is applied here.
            this.setProp((AnyPropertyId) 20209, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_Y
        {
            set
            {
                this.setProp((AnyPropertyId) 20209, value);
            }            
        }
        [SpecialName]
        public void set_FUNCTION_TEMPLATE_INFO(int index, PropertyValue pv)
        {
            // The indexed method for id 20210 is unmarked; only the property below carries the
            // obsolete marking.
            this.setProp((AnyPropertyId) 20210, index, pv);
        }
                
        /// <summary>
        /// Hidden and obsolete like the earlier marked properties. Assigning it still reaches
        /// setProp with id 20210.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public PropertyValue FUNCTION_TEMPLATE_INFO {
            set {
                this.setProp((AnyPropertyId) 20210, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR(int index, PropertyValue pv)
        {
            // Id 20214. The literal jumps from 20210, consistent with ids increasing but not being
            // contiguous.
            this.setProp((AnyPropertyId) 20214, index, pv);
        }
                
        public PropertyValue FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR
        {
            set
            {
                this.setProp((AnyPropertyId) 20214, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_SAFETYRELEVANT(int index, PropertyValue pv)
        {
            // Id 20216. Forwarded as is, with no boolean conversion, whatever the name suggests.
            this.setProp((AnyPropertyId) 20216, index, pv);
        }
                
        public PropertyValue FUNC_SAFETYRELEVANT
        {
            set
            {
                this.setProp((AnyPropertyId) 20216, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_NETCONNECTING(int index, PropertyValue pv)
        {
            // Id 20217, forwarded unchanged.
            this.setProp((AnyPropertyId) 20217, index, pv);
        }
                
        public PropertyValue FUNC_NETCONNECTING
        {
            set
            {
                this.setProp((AnyPropertyId) 20217, value);
            }            
        }
        [SpecialName]
        public void set_FUNCTION_NETBASEDWIRING_ID(int index, PropertyValue pv)
        {
            // FUNCTION_NETBASEDWIRING_ID uses 20218 and FUNCTION_NETBASEDWIRING_IDS uses 20219.
            // The names differ by one letter but write different slots, so pick the name
            // carefully.
            this.setProp((AnyPropertyId) 20218, index, pv);
        }
                
        public PropertyValue FUNCTION_NETBASEDWIRING_ID
        {
            set
            {
                this.setProp((AnyPropertyId) 20218, value);
            }            
        }
        [SpecialName]
        public void set_FUNCTION_NETBASEDWIRING_IDS(int index, PropertyValue pv)
        {
            // Id 20219, the plural-named one of the two NETBASEDWIRING ids.
            this.setProp((AnyPropertyId) 20219, index, pv);
        }
                
        public PropertyValue FUNCTION_NETBASEDWIRING_IDS
        {
            set
            {
                this.setProp((AnyPropertyId) 20219, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_TERMINAL_MAIN(int index, PropertyValue pv)
        {
            // FUNC_TERMINAL_MAIN is 20220, while FUNC_TERMINAL_SECONDARY is 20228. The pairing in
            // the names is not reflected in adjacent ids.
            this.setProp((AnyPropertyId) 20220, index, pv);
        }
                
        public PropertyValue FUNC_TERMINAL_MAIN
        {
            set
            {
                this.setProp((AnyPropertyId) 20220, value);
            }            
        }
        [SpecialName]
        public void set_RECTANGLE_WIDTH(int index, PropertyValue pv)
        {
            // RECTANGLE_WIDTH and RECTANGLE_HEIGHT have no FUNC_ prefix but follow the same
            // pattern, with ids 20221 and 20222. Width and height are written independently.
            this.setProp((AnyPropertyId) 20221, index, pv);
        }
                
        public PropertyValue RECTANGLE_WIDTH
        {
            set
            {
                this.setProp((AnyPropertyId) 20221, value);
            }            
        }
        [SpecialName]
        public void set_RECTANGLE_HEIGHT(int index, PropertyValue pv)
        {
            // Id 20222 for the height. Assigning it does not touch the width stored under 20221.
            this.setProp((AnyPropertyId) 20222, index, pv);
        }
                
        public PropertyValue RECTANGLE_HEIGHT
        {
            set
            {
                this.setProp((AnyPropertyId) 20222, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_DISTRIBUTED_TERMINALINDEX(int index, PropertyValue pv)
        {
            // FUNC_DISTRIBUTED_TERMINALINDEX is 20223. Its id differs from
            // FUNC_DISTRIBUTED_TERMINAL (20280) and FUNC_DISTRIBUTED_TERMINAL_CROSSREFERENCE
            // (20252), despite the shared stem.
            this.setProp((AnyPropertyId) 20223, index, pv);
        }
                
        public PropertyValue FUNC_DISTRIBUTED_TERMINALINDEX
        {
            set
            {
                this.setProp((AnyPropertyId) 20223, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_AUTO_INSERTNOTPLACED(int index, PropertyValue pv)
        {
            // The indexed method for id 20224 is unmarked, unlike the obsolete property that
            // follows.
            this.setProp((AnyPropertyId) 20224, index, pv);
        }
                
        /// <summary>
        /// Obsolete and hidden from completion lists. The setter forwards to id 20224 regardless.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public PropertyValue FUNC_AUTO_INSERTNOTPLACED {
            set {
                this.setProp((AnyPropertyId) 20224, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PINORTERMINALDESCRIPTION(int index, PropertyValue pv)
        {
            // Id 20225, forwarded unchanged.
            this.setProp((AnyPropertyId) 20225, index, pv);
        }
                
        public PropertyValue FUNC_PINORTERMINALDESCRIPTION
        {
            set
            {
                this.setProp((AnyPropertyId) 20225, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_CONNECTIONDESIGNATION3(int index, PropertyValue pv)
        {
            // FUNC_CONNECTIONDESIGNATION3 and FUNC_CONNECTIONDESIGNATION4 use the adjacent ids
            // 20226 and 20227.
            this.setProp((AnyPropertyId) 20226, index, pv);
        }
                
        public PropertyValue FUNC_CONNECTIONDESIGNATION3
        {
            set
            {
                this.setProp((AnyPropertyId) 20226, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_CONNECTIONDESIGNATION4(int index, PropertyValue pv)
        {
            // Id 20227, the designation numbered 4.
            this.setProp((AnyPropertyId) 20227, index, pv);
        }
                
        public PropertyValue FUNC_CONNECTIONDESIGNATION4
        {
            set
            {
                this.setProp((AnyPropertyId) 20227, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_TERMINAL_SECONDARY(int index, PropertyValue pv)
        {
            // Id 20228, the secondary counterpart to FUNC_TERMINAL_MAIN at 20220.
            this.setProp((AnyPropertyId) 20228, index, pv);
        }
                
        public PropertyValue FUNC_TERMINAL_SECONDARY
        {
            set
            {
                this.setProp((AnyPropertyId) 20228, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_TERMINAL_STRIP_DONT_USE_MAINTERMINAL(int index, PropertyValue pv)
        {
            // Id 20229. The name reads as a negation, but the code stores whatever value it
            // receives with no inversion.
            this.setProp((AnyPropertyId) 20229, index, pv);
        }
                
        public PropertyValue FUNC_TERMINAL_STRIP_DONT_USE_MAINTERMINAL
        {
            set
            {
                this.setProp((AnyPropertyId) 20229, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_TERMINAL_FUNCTION(int index, PropertyValue pv)
        {
            // Id 20230, forwarded unchanged.
            this.setProp((AnyPropertyId) 20230, index, pv);
        }
                
        public PropertyValue FUNC_TERMINAL_FUNCTION
        {
            set
            {
                this.setProp((AnyPropertyId) 20230, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_TERMINAL_HAS_LED(int index, PropertyValue pv)
        {
            // Ids 20231 and 20232 belong to FUNC_TERMINAL_HAS_LED and FUNC_TERMINAL_IS_OPEN, each
            // a separate slot.
            this.setProp((AnyPropertyId) 20231, index, pv);
        }
                
        public PropertyValue FUNC_TERMINAL_HAS_LED
        {
            set
            {
                this.setProp((AnyPropertyId) 20231, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_TERMINAL_IS_OPEN(int index, PropertyValue pv)
        {
            // Id 20232. The value goes to setProp without any boolean conversion.
            this.setProp((AnyPropertyId) 20232, index, pv);
        }
                
        public PropertyValue FUNC_TERMINAL_IS_OPEN
        {
            set
            {
                this.setProp((AnyPropertyId) 20232, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_EXTENSION_IDENTNAME(int index, PropertyValue pv)
        {
            // The indexed method for id 20233 is unmarked, while the property below is obsolete.
            this.setProp((AnyPropertyId) 20233, index, pv);
        }
                
        /// <summary>
        /// Obsolete and hidden from completion lists. It still writes id 20233.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public PropertyValue FUNC_EXTENSION_IDENTNAME {
            set {
                this.setProp((AnyPropertyId) 20233, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_FORM_CONNECTIONDIAGRAM(int index, PropertyValue pv)
        {
            // Id 20234, forwarded unchanged.
            this.setProp((AnyPropertyId) 20234, index, pv);
        }
                
        public PropertyValue FUNC_FORM_CONNECTIONDIAGRAM
        {
            set
            {
                this.setProp((AnyPropertyId) 20234, value);
            }            
        }
        [SpecialName]
        public void set_CABLING_PATH(int index, PropertyValue pv)
        {
            // CABLING_PATH uses 20237 and CABLING_STRUCTURE uses 20245. They share the CABLING_
            // prefix without the FUNC_ prefix but are not adjacent.
            this.setProp((AnyPropertyId) 20237, index, pv);
        }
                
        public PropertyValue CABLING_PATH
        {
            set
            {
                this.setProp((AnyPropertyId) 20237, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_WITH_ARTICLE(int index, PropertyValue pv)
        {
            // The indexed method for id 20239 is unmarked, while the property below is obsolete.
            this.setProp((AnyPropertyId) 20239, index, pv);
        }
                
        /// <summary>
        /// Another obsolete, hidden property, writing id 20239.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public PropertyValue FUNC_WITH_ARTICLE {
            set {
                this.setProp((AnyPropertyId) 20239, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_CABLING_LENGTH(int index, PropertyValue pv)
        {
            // The cabling length ids are 20240, 20241, 20243 and 20246 for FUNC_CABLING_LENGTH,
            // FUNC_CABLING_CP_ADDITIONAL_LENGTH, FUNC_SOURCE_CP_LENGTH and FUNC_DEST_CP_LENGTH.
            // Each is stored separately, and nothing here sums or derives one from another.
            this.setProp((AnyPropertyId) 20240, index, pv);
        }
                
        public PropertyValue FUNC_CABLING_LENGTH
        {
            set
            {
                this.setProp((AnyPropertyId) 20240, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_CABLING_CP_ADDITIONAL_LENGTH(int index, PropertyValue pv)
        {
            // Id 20241. No arithmetic links it to FUNC_CABLING_LENGTH at 20240.
            this.setProp((AnyPropertyId) 20241, index, pv);
        }
                
        public PropertyValue FUNC_CABLING_CP_ADDITIONAL_LENGTH
        {
            set
            {
                this.setProp((AnyPropertyId) 20241, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_SOURCE_CP_LENGTH(int index, PropertyValue pv)
        {
            // Id 20243, the SOURCE length. Its DEST counterpart is 20246.
            this.setProp((AnyPropertyId) 20243, index, pv);
        }
                
        public PropertyValue FUNC_SOURCE_CP_LENGTH
        {
            set
            {
                this.setProp((AnyPropertyId) 20243, value);
            }            
        }
        [SpecialName]
        public void set_CABLING_STRUCTURE(int index, PropertyValue pv)
        {
            // Id 20245, which sits between the SOURCE and DEST length ids.
            this.setProp((AnyPropertyId) 20245, index, pv);
        }
                
        public PropertyValue CABLING_STRUCTURE
        {
            set
            {
                this.setProp((AnyPropertyId) 20245, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_DEST_CP_LENGTH(int index, PropertyValue pv)
        {
            // Id 20246, the DEST length.
            this.setProp((AnyPropertyId) 20246, index, pv);
        }
                
        public PropertyValue FUNC_DEST_CP_LENGTH
        {
            set
            {
                this.setProp((AnyPropertyId) 20246, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_DISTRIBUTED_TERMINAL_CROSSREFERENCE(int index, PropertyValue pv)
        {
            // Id 20252, the cross-reference variant among the DISTRIBUTED_TERMINAL names.
            this.setProp((AnyPropertyId) 20252, index, pv);
        }
                
        public PropertyValue FUNC_DISTRIBUTED_TERMINAL_CROSSREFERENCE
        {
            set
            {
                this.setProp((AnyPropertyId) 20252, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCCPU_NAME(int index, PropertyValue pv)
        {
            // Id 20253, forwarded unchanged.
            this.setProp((AnyPropertyId) 20253, index, pv);
        }
                
        public PropertyValue FUNC_PLCCPU_NAME
        {
            set
            {
                this.setProp((AnyPropertyId) 20253, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCGROUP_STARTADDRESS_2(int index, PropertyValue pv)
        {
            // Id 20255. The _2 suffix names a distinct id; it is not a second index into the same
            // property.
            this.setProp((AnyPropertyId) 20255, index, pv);
        }
                
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_2
        {
            set
            {
                this.setProp((AnyPropertyId) 20255, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_CABLELENGTH_FULL(int index, PropertyValue pv)
        {
            // Id 20257. This full-length name is stored on its own and is not computed from the
            // cabling length ids above.
            this.setProp((AnyPropertyId) 20257, index, pv);
        }
                
        public PropertyValue FUNC_CABLELENGTH_FULL
        {
            set
            {
                this.setProp((AnyPropertyId) 20257, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCMODULE_SORTCODE(int index, PropertyValue pv)
        {
            // Id 20258, forwarded unchanged.
            this.setProp((AnyPropertyId) 20258, index, pv);
        }
                
        public PropertyValue FUNC_PLCMODULE_SORTCODE
        {
            set
            {
                this.setProp((AnyPropertyId) 20258, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCRIGHTRACKSIZE(int index, PropertyValue pv)
        {
            // The right rack size is declared first with 20259, and the left follows with 20260.
            this.setProp((AnyPropertyId) 20259, index, pv);
        }
                
        public PropertyValue FUNC_PLCRIGHTRACKSIZE
        {
            set
            {
                this.setProp((AnyPropertyId) 20259, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_PLCLEFTRACKSIZE(int index, PropertyValue pv)
        {
            // Id 20260, the left rack size, independent of the right rack size at 20259.
            this.setProp((AnyPropertyId) 20260, index, pv);
        }
                
        public PropertyValue FUNC_PLCLEFTRACKSIZE
        {
            set
            {
                this.setProp((AnyPropertyId) 20260, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_TERMINAL_CONVERTED_MAINFUNCTION_TO_TERMINALMAIN(int index, PropertyValue pv)
        {
            // The indexed method for id 20262 is unmarked, while the property below is obsolete.
            this.setProp((AnyPropertyId) 20262, index, pv);
        }
                
        /// <summary>
        /// The last of the seven obsolete, hidden properties. It writes id 20262.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public PropertyValue FUNC_TERMINAL_CONVERTED_MAINFUNCTION_TO_TERMINALMAIN {
            set {
                this.setProp((AnyPropertyId) 20262, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_4(int index, PropertyValue pv)
        {
            // This starts the second external-document run: for suffixes 4 to 20 the id is 20259 +
            // n. For example, _4 gives 20263 and _10 gives 20269.
            this.setProp((AnyPropertyId) 20263, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_4
        {
            set
            {
                this.setProp((AnyPropertyId) 20263, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_5(int index, PropertyValue pv)
        {
            // Suffix 5: 20259 + 5 = 20264.
            this.setProp((AnyPropertyId) 20264, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_5
        {
            set
            {
                this.setProp((AnyPropertyId) 20264, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_6(int index, PropertyValue pv)
        {
            // Suffix 6: 20259 + 6 = 20265.
            this.setProp((AnyPropertyId) 20265, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_6
        {
            set
            {
                this.setProp((AnyPropertyId) 20265, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_7(int index, PropertyValue pv)
        {
            // Suffix 7: 20259 + 7 = 20266.
            this.setProp((AnyPropertyId) 20266, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_7
        {
            set
            {
                this.setProp((AnyPropertyId) 20266, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_8(int index, PropertyValue pv)
        {
            // Suffix 8: 20259 + 8 = 20267.
            this.setProp((AnyPropertyId) 20267, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_8
        {
            set
            {
                this.setProp((AnyPropertyId) 20267, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_9(int index, PropertyValue pv)
        {
            // Suffix 9: 20259 + 9 = 20268.
            this.setProp((AnyPropertyId) 20268, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_9
        {
            set
            {
                this.setProp((AnyPropertyId) 20268, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_10(int index, PropertyValue pv)
        {
            // Suffix 10: 20259 + 10 = 20269.
            this.setProp((AnyPropertyId) 20269, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_10
        {
            set
            {
                this.setProp((AnyPropertyId) 20269, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_11(int index, PropertyValue pv)
        {
            // Suffix 11: 20259 + 11 = 20270.
            this.setProp((AnyPropertyId) 20270, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_11
        {
            set
            {
                this.setProp((AnyPropertyId) 20270, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_12(int index, PropertyValue pv)
        {
            // Suffix 12: 20259 + 12 = 20271.
            this.setProp((AnyPropertyId) 20271, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_12
        {
            set
            {
                this.setProp((AnyPropertyId) 20271, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_13(int index, PropertyValue pv)
        {
            // Suffix 13: 20259 + 13 = 20272.
            this.setProp((AnyPropertyId) 20272, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_13
        {
            set
            {
                this.setProp((AnyPropertyId) 20272, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_14(int index, PropertyValue pv)
        {
            // Suffix 14: 20259 + 14 = 20273.
            this.setProp((AnyPropertyId) 20273, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_14
        {
            set
            {
                this.setProp((AnyPropertyId) 20273, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_15(int index, PropertyValue pv)
        {
            // Suffix 15: 20259 + 15 = 20274.
            this.setProp((AnyPropertyId) 20274, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_15
        {
            set
            {
                this.setProp((AnyPropertyId) 20274, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_16(int index, PropertyValue pv)
        {
            // Suffix 16: 20259 + 16 = 20275.
            this.setProp((AnyPropertyId) 20275, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_16
        {
            set
            {
                this.setProp((AnyPropertyId) 20275, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_17(int index, PropertyValue pv)
        {
            // Suffix 17: 20259 + 17 = 20276.
            this.setProp((AnyPropertyId) 20276, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_17
        {
            set
            {
                this.setProp((AnyPropertyId) 20276, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_18(int index, PropertyValue pv)
        {
            // Suffix 18: 20259 + 18 = 20277.
            this.setProp((AnyPropertyId) 20277, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_18
        {
            set
            {
                this.setProp((AnyPropertyId) 20277, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_19(int index, PropertyValue pv)
        {
            // Suffix 19: 20259 + 19 = 20278.
            this.setProp((AnyPropertyId) 20278, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_19
        {
            set
            {
                this.setProp((AnyPropertyId) 20278, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_20(int index, PropertyValue pv)
        {
            // Suffix 20: 20259 + 20 = 20279, the last external-document id in this file.
            this.setProp((AnyPropertyId) 20279, index, pv);
        }
                
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_20
        {
            set
            {
                this.setProp((AnyPropertyId) 20279, value);
            }            
        }
        [SpecialName]
        public void set_FUNC_DISTRIBUTED_TERMINAL(int index, PropertyValue pv)
        {
            // Id 20280 is the highest id in this file and belongs to FUNC_DISTRIBUTED_TERMINAL. It
            // is separate from the TERMINALINDEX (20223) and CROSSREFERENCE (20252) names that
            // share its stem.
            this.setProp((AnyPropertyId) 20280, index, pv);
        }
                
        public PropertyValue FUNC_DISTRIBUTED_TERMINAL
        {
            set
            {
                // Like every other property here, this one has no getter, so a value written under
                // 20280 must be read back through whatever the base class exposes.
                this.setProp((AnyPropertyId) 20280, value);
            }            
        }
    }
}
