/*
 * Gives FunctionPropertyList one pair of write paths per AnyPropertyId constant named below. One
 * is a method set_NAME(index, pv) and the other is a set-only property NAME. Both forms pass the
 * constant straight to the setProp overloads reachable through this: the method adds its index and
 * the property sends none. Any storage, indexing or checking therefore happens inside setProp. The
 * class declares no fields and no member reads anything back, so these calls share no state in
 * this code and may come in any order. A new entry needs both members naming the same constant, or
 * its two forms would write to different ids.
 */
namespace Quadato.DorvaLix.DataModel
{
    using Quadato.DorvaLix.Base;

    public partial class FunctionPropertyList : FunctionBasePropertyList
    {
        /// <summary>
        /// Calls the three-argument setProp overload and passes index and pv on unchanged. For
        /// example, set_WRITEPROTECTED(3, pv) becomes setProp(AnyPropertyId.WRITEPROTECTED, 3, pv).
        /// This method checks neither the range of index nor whether pv is null.
        /// </summary>
        public void set_WRITEPROTECTED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.WRITEPROTECTED, index, pv);
        }

        /// <summary>
        /// The property has no get accessor, so reading list.WRITEPROTECTED does not compile. C#
        /// reserves set_WRITEPROTECTED with a single PropertyValue parameter for this accessor, and
        /// the method above takes two parameters, so the two can share the name.
        /// </summary>
        public PropertyValue WRITEPROTECTED
        {
            set
            {
                // Uses the two-argument setProp overload, which takes no index; C# picks that
                // overload because two arguments are given. Which entry an unindexed write targets
                // is settled inside that overload, not here.
                this.setProp(AnyPropertyId.WRITEPROTECTED, value);
            }
        }

        /// <summary>
        /// Differs from the indexed setter above only in its AnyPropertyId constant. Tracing
        /// set_FUNC_TEXT(0, pv) gives setProp(AnyPropertyId.FUNC_TEXT, 0, pv).
        /// </summary>
        public void set_FUNC_TEXT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_TEXT, index, pv);
        }

        /// <summary>
        /// list.FUNC_TEXT = pv runs this setter with value bound to pv. Keep FUNC_TEXT as the
        /// constant in both members of this pair so the indexed and unindexed writes reach the same
        /// id.
        /// </summary>
        public PropertyValue FUNC_TEXT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_TEXT, value);
            }
        }

        /// <summary>
        /// A negative or oversized index is not rejected here: set_FUNC_SUPPRESSCROSSREFERENCE(-1,
        /// pv) passes -1 to setProp as is. Any bounds rule must live in that overload.
        /// </summary>
        public void set_FUNC_SUPPRESSCROSSREFERENCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_SUPPRESSCROSSREFERENCE, index, pv);
        }

        /// <summary>
        /// Without a getter, compound forms such as list.FUNC_SUPPRESSCROSSREFERENCE ??= pv do not
        /// compile, because they must read the property first.
        /// </summary>
        public PropertyValue FUNC_SUPPRESSCROSSREFERENCE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_SUPPRESSCROSSREFERENCE, value);
            }
        }

        /// <summary>
        /// A null pv is passed on as null. This method makes no decision about null values.
        /// </summary>
        public void set_FUNC_CONNECTIONDESIGNATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CONNECTIONDESIGNATION, index, pv);
        }

        /// <summary>
        /// The implicit setter parameter value is handed over exactly as received, with no
        /// conversion or copy made in this class.
        /// </summary>
        public PropertyValue FUNC_CONNECTIONDESIGNATION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CONNECTIONDESIGNATION, value);
            }
        }

        /// <summary>
        /// The method can serve as an Action&lt;int, PropertyValue&gt;, for example when a caller
        /// picks the setter for an id from a table. It still forwards only
        /// FUNC_CONNECTIONDESCRIPTION.
        /// </summary>
        public void set_FUNC_CONNECTIONDESCRIPTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CONNECTIONDESCRIPTION, index, pv);
        }

        /// <summary>
        /// The unindexed write forwards value together with the FUNC_CONNECTIONDESCRIPTION constant
        /// and nothing else.
        /// </summary>
        public PropertyValue FUNC_CONNECTIONDESCRIPTION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CONNECTIONDESCRIPTION, value);
            }
        }

        /// <summary>
        /// Two calls with the same index make two separate setProp calls. This class keeps nothing
        /// between them, so what a repeated write does is decided by setProp.
        /// </summary>
        public void set_FUNC_MOUNTINGLOCATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_MOUNTINGLOCATION, index, pv);
        }

        /// <summary>
        /// Trace: list.FUNC_MOUNTINGLOCATION = v becomes
        /// setProp(AnyPropertyId.FUNC_MOUNTINGLOCATION, v). No other id is written by this
        /// assignment.
        /// </summary>
        public PropertyValue FUNC_MOUNTINGLOCATION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_MOUNTINGLOCATION, value);
            }
        }

        /// <summary>
        /// Forwards the index and the value with the FUNC_GRAVINGTEXT constant. The index is an
        /// int, so callers working with a long must convert it before calling.
        /// </summary>
        public void set_FUNC_GRAVINGTEXT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_GRAVINGTEXT, index, pv);
        }

        /// <summary>
        /// Returns nothing and raises nothing of its own. Any exception comes from setProp and
        /// reaches the caller unchanged.
        /// </summary>
        public PropertyValue FUNC_GRAVINGTEXT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_GRAVINGTEXT, value);
            }
        }

        /// <summary>
        /// If a pair is copied to add a new id, both this line's constant and the property's must
        /// be edited, or the two write paths diverge.
        /// </summary>
        public void set_FUNC_COMPONENTTYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_COMPONENTTYPE, index, pv);
        }

        /// <summary>
        /// Reads of FUNC_COMPONENTTYPE cannot go through this member, which only assigns.
        /// </summary>
        public PropertyValue FUNC_COMPONENTTYPE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_COMPONENTTYPE, value);
            }
        }

        /// <summary>
        /// Forwards the FUNC_TECHNICAL_CHARACTERISTIC constant. The underscore inside the name is
        /// part of the constant and is used exactly as declared.
        /// </summary>
        public void set_FUNC_TECHNICAL_CHARACTERISTIC(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_TECHNICAL_CHARACTERISTIC, index, pv);
        }

        /// <summary>
        /// The unindexed write leaves the choice of slot to the two-argument setProp overload.
        /// </summary>
        public PropertyValue FUNC_TECHNICAL_CHARACTERISTIC
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_TECHNICAL_CHARACTERISTIC, value);
            }
        }

        /// <summary>
        /// Trace: set_FUNC_TERMINALDESIGNATION(5, pv) gives
        /// setProp(AnyPropertyId.FUNC_TERMINALDESIGNATION, 5, pv), with index 5 passed unchanged.
        /// </summary>
        public void set_FUNC_TERMINALDESIGNATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_TERMINALDESIGNATION, index, pv);
        }

        /// <summary>
        /// Assigning this property and calling the method above with some index are separate calls
        /// to different setProp overloads; this code does not link them.
        /// </summary>
        public PropertyValue FUNC_TERMINALDESIGNATION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_TERMINALDESIGNATION, value);
            }
        }

        /// <summary>
        /// No state is read before forwarding, so concurrent calls add no shared data in this class
        /// beyond whatever setProp touches.
        /// </summary>
        public void set_FUNC_TERMINALDESCRIPTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_TERMINALDESCRIPTION, index, pv);
        }

        /// <summary>
        /// Forwards value with FUNC_TERMINALDESCRIPTION. The id is fixed at compile time, so the
        /// entry written is chosen only by which member is called.
        /// </summary>
        public PropertyValue FUNC_TERMINALDESCRIPTION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_TERMINALDESCRIPTION, value);
            }
        }

        /// <summary>
        /// The index parameter is passed through even when it is zero, for example
        /// set_FUNC_PINORTERMINALNUMBER(0, pv).
        /// </summary>
        public void set_FUNC_PINORTERMINALNUMBER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_PINORTERMINALNUMBER, index, pv);
        }

        /// <summary>
        /// Set-only, like every property in this class, so object-initializer syntax can assign it
        /// but no expression can read it.
        /// </summary>
        public PropertyValue FUNC_PINORTERMINALNUMBER
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_PINORTERMINALNUMBER, value);
            }
        }

        /// <summary>
        /// FUNC_TEXT_AUTOMATIC is its own constant, separate from FUNC_TEXT above. Writing one of
        /// them in this code does not write the other.
        /// </summary>
        public void set_FUNC_TEXT_AUTOMATIC(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_TEXT_AUTOMATIC, index, pv);
        }

        /// <summary>
        /// Forwards value unchanged with FUNC_TEXT_AUTOMATIC. Nothing here derives it from
        /// FUNC_TEXT.
        /// </summary>
        public PropertyValue FUNC_TEXT_AUTOMATIC
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_TEXT_AUTOMATIC, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_ADDITIONALIDENTIFYINGNAMEPART with the given index. No check or
        /// transformation happens before the call.
        /// </summary>
        public void set_FUNC_ADDITIONALIDENTIFYINGNAMEPART(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_ADDITIONALIDENTIFYINGNAMEPART, index, pv);
        }

        /// <summary>
        /// Assigning null here passes null to setProp. What a null write means depends on that
        /// overload.
        /// </summary>
        public PropertyValue FUNC_ADDITIONALIDENTIFYINGNAMEPART
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_ADDITIONALIDENTIFYINGNAMEPART, value);
            }
        }

        /// <summary>
        /// Uses the indexed overload. Callers needing several slots call this method once per
        /// index, for example with 0, then 1, then 2, which makes three independent forwards.
        /// </summary>
        public void set_FUNC_OUTPUTASSEMBLY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_OUTPUTASSEMBLY, index, pv);
        }

        /// <summary>
        /// One assignment gives one setProp call carrying the FUNC_OUTPUTASSEMBLY constant.
        /// </summary>
        public PropertyValue FUNC_OUTPUTASSEMBLY
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_OUTPUTASSEMBLY, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_TERMINALLEVEL. The index is not compared with any count held here, because
        /// this class holds none.
        /// </summary>
        public void set_FUNC_TERMINALLEVEL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_TERMINALLEVEL, index, pv);
        }

        /// <summary>
        /// No getter exists, so the current terminal-level value cannot be read through this
        /// property.
        /// </summary>
        public PropertyValue FUNC_TERMINALLEVEL
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_TERMINALLEVEL, value);
            }
        }

        /// <summary>
        /// Passes index and pv through together with FUNC_DEVICETAGSEARCHDIRECTION, in the same
        /// order as every other indexed setter.
        /// </summary>
        public void set_FUNC_DEVICETAGSEARCHDIRECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_DEVICETAGSEARCHDIRECTION, index, pv);
        }

        /// <summary>
        /// The unindexed form forwards only value with the constant.
        /// </summary>
        public PropertyValue FUNC_DEVICETAGSEARCHDIRECTION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_DEVICETAGSEARCHDIRECTION, value);
            }
        }

        /// <summary>
        /// Forwards the FUNC_GEDNAMEWITHCONNECTIONDESIGNATION constant exactly as declared. Only
        /// the name of the constant is used here.
        /// </summary>
        public void set_FUNC_GEDNAMEWITHCONNECTIONDESIGNATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_GEDNAMEWITHCONNECTIONDESIGNATION, index, pv);
        }

        /// <summary>
        /// Keeps the same constant as the indexed method above, so both forms of this pair target
        /// one id.
        /// </summary>
        public PropertyValue FUNC_GEDNAMEWITHCONNECTIONDESIGNATION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_GEDNAMEWITHCONNECTIONDESIGNATION, value);
            }
        }

        /// <summary>
        /// The constant is spelled FUNC_GEDNAMEWITHPLCADRESS. Any rename must change the enum
        /// member and both members of this pair together, or the code will not compile.
        /// </summary>
        public void set_FUNC_GEDNAMEWITHPLCADRESS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_GEDNAMEWITHPLCADRESS, index, pv);
        }

        /// <summary>
        /// Forwards value to the two-argument setProp with that same constant.
        /// </summary>
        public PropertyValue FUNC_GEDNAMEWITHPLCADRESS
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_GEDNAMEWITHPLCADRESS, value);
            }
        }

        /// <summary>
        /// FUNC_ALLCONNECTIONDESIGNATIONS is a separate id from FUNC_CONNECTIONDESIGNATION. Writing
        /// one of them in this code leaves the other untouched.
        /// </summary>
        public void set_FUNC_ALLCONNECTIONDESIGNATIONS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_ALLCONNECTIONDESIGNATIONS, index, pv);
        }

        /// <summary>
        /// Passes value on unchanged; nothing here combines or joins designations.
        /// </summary>
        public PropertyValue FUNC_ALLCONNECTIONDESIGNATIONS
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_ALLCONNECTIONDESIGNATIONS, value);
            }
        }

        /// <summary>
        /// Forwards the index and pv for FUNC_ALLCONNECTIONDESCRIPTIONS without looking at pv's
        /// content.
        /// </summary>
        public void set_FUNC_ALLCONNECTIONDESCRIPTIONS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_ALLCONNECTIONDESCRIPTIONS, index, pv);
        }

        /// <summary>
        /// Unindexed write for the same id; the slot is chosen by setProp.
        /// </summary>
        public PropertyValue FUNC_ALLCONNECTIONDESCRIPTIONS
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_ALLCONNECTIONDESCRIPTIONS, value);
            }
        }

        /// <summary>
        /// Starts a run of members whose constants begin with FUNC_CABLE. The prefix gets no
        /// special handling in this class, and each member forwards like the rest.
        /// </summary>
        public void set_FUNC_CABLETYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLETYPE, index, pv);
        }

        /// <summary>
        /// Forwards FUNC_CABLETYPE with value and no index.
        /// </summary>
        public PropertyValue FUNC_CABLETYPE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLETYPE, value);
            }
        }

        /// <summary>
        /// FUNC_CABLELENGTH, FUNC_CABLELENGTH_VALUE and FUNC_CABLELENGTH_UNIT are three distinct
        /// constants. Setting one here does not update the others.
        /// </summary>
        public void set_FUNC_CABLELENGTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLELENGTH, index, pv);
        }

        /// <summary>
        /// Passes value through as is. No unit conversion or numeric parsing happens in this
        /// setter.
        /// </summary>
        public PropertyValue FUNC_CABLELENGTH
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLELENGTH, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLEWIRECOUNT. A PropertyValue holding any count is passed without a
        /// range check, including zero or a negative number.
        /// </summary>
        public void set_FUNC_CABLEWIRECOUNT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLEWIRECOUNT, index, pv);
        }

        /// <summary>
        /// Unindexed form: one call with two arguments.
        /// </summary>
        public PropertyValue FUNC_CABLEWIRECOUNT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLEWIRECOUNT, value);
            }
        }

        /// <summary>
        /// Forwards the cross-section value unchanged with FUNC_CABLEWIRECROSSSECTION. Nothing here
        /// relates it to FUNC_CABLEWIRECOUNTANDCROSSSECTION further down.
        /// </summary>
        public void set_FUNC_CABLEWIRECROSSSECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLEWIRECROSSSECTION, index, pv);
        }

        public PropertyValue FUNC_CABLEWIRECROSSSECTION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLEWIRECROSSSECTION, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLEVOLTAGE with the caller's index.
        /// </summary>
        public void set_FUNC_CABLEVOLTAGE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLEVOLTAGE, index, pv);
        }

        public PropertyValue FUNC_CABLEVOLTAGE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLEVOLTAGE, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_COMMENT. pv may hold text of any length, since this method does not
        /// inspect it.
        /// </summary>
        public void set_FUNC_COMMENT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_COMMENT, index, pv);
        }

        /// <summary>
        /// A set-only entry point for FUNC_COMMENT; assigning it twice makes two forwards.
        /// </summary>
        public PropertyValue FUNC_COMMENT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_COMMENT, value);
            }
        }

        /// <summary>
        /// A separate id from FUNC_CABLELENGTH. Trace: set_FUNC_CABLELENGTH_VALUE(1, pv) gives
        /// setProp(AnyPropertyId.FUNC_CABLELENGTH_VALUE, 1, pv).
        /// </summary>
        public void set_FUNC_CABLELENGTH_VALUE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLELENGTH_VALUE, index, pv);
        }

        public PropertyValue FUNC_CABLELENGTH_VALUE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLELENGTH_VALUE, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_COILINDEX. The method's own index parameter is a separate argument from
        /// whatever value pv carries.
        /// </summary>
        public void set_FUNC_COILINDEX(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_COILINDEX, index, pv);
        }

        public PropertyValue FUNC_COILINDEX
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_COILINDEX, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_FULLCONNECTIONDESTINATIONNAME, which is distinct from
        /// FUNC_CONNECTIONDESTINATIONNAME defined later.
        /// </summary>
        public void set_FUNC_FULLCONNECTIONDESTINATIONNAME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_FULLCONNECTIONDESTINATIONNAME, index, pv);
        }

        public PropertyValue FUNC_FULLCONNECTIONDESTINATIONNAME
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_FULLCONNECTIONDESTINATIONNAME, value);
            }
        }

        /// <summary>
        /// Passes the index through for FUNC_SHOWCROSSREFERENCEBLOCK. Any flag value inside pv is
        /// not evaluated here.
        /// </summary>
        public void set_FUNC_SHOWCROSSREFERENCEBLOCK(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_SHOWCROSSREFERENCEBLOCK, index, pv);
        }

        public PropertyValue FUNC_SHOWCROSSREFERENCEBLOCK
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_SHOWCROSSREFERENCEBLOCK, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_NOOFCROSSREFERENCESINBLOCK. Whatever number pv holds is not bounded in
        /// this class.
        /// </summary>
        public void set_FUNC_NOOFCROSSREFERENCESINBLOCK(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_NOOFCROSSREFERENCESINBLOCK, index, pv);
        }

        public PropertyValue FUNC_NOOFCROSSREFERENCESINBLOCK
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_NOOFCROSSREFERENCESINBLOCK, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_PINANDJACK_PLUGSIDE with index and pv in the usual order.
        /// </summary>
        public void set_FUNC_PINANDJACK_PLUGSIDE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_PINANDJACK_PLUGSIDE, index, pv);
        }

        public PropertyValue FUNC_PINANDJACK_PLUGSIDE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_PINANDJACK_PLUGSIDE, value);
            }
        }

        /// <summary>
        /// Forwards the combined constant FUNC_CABLEWIRECOUNTANDCROSSSECTION. This class does not
        /// build it from the separate count and cross-section entries.
        /// </summary>
        public void set_FUNC_CABLEWIRECOUNTANDCROSSSECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLEWIRECOUNTANDCROSSSECTION, index, pv);
        }

        public PropertyValue FUNC_CABLEWIRECOUNTANDCROSSSECTION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLEWIRECOUNTANDCROSSSECTION, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_COILVOLTAGE, a separate id from FUNC_CABLEVOLTAGE above.
        /// </summary>
        public void set_FUNC_COILVOLTAGE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_COILVOLTAGE, index, pv);
        }

        public PropertyValue FUNC_COILVOLTAGE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_COILVOLTAGE, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CONTACTORPOWER. No member here reads it back or validates it.
        /// </summary>
        public void set_FUNC_CONTACTORPOWER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CONTACTORPOWER, index, pv);
        }

        public PropertyValue FUNC_CONTACTORPOWER
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CONTACTORPOWER, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_PINCOUNT. Its value and the method's index are independent arguments.
        /// </summary>
        public void set_FUNC_PINCOUNT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_PINCOUNT, index, pv);
        }

        public PropertyValue FUNC_PINCOUNT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_PINCOUNT, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CONNECTIONCROSSSECTION, which is distinct from the FUNC_CABLE
        /// cross-section constants.
        /// </summary>
        public void set_FUNC_CONNECTIONCROSSSECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CONNECTIONCROSSSECTION, index, pv);
        }

        public PropertyValue FUNC_CONNECTIONCROSSSECTION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CONNECTIONCROSSSECTION, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_DEVICETAG_FULLNAME with the caller's index unchanged.
        /// </summary>
        public void set_FUNC_DEVICETAG_FULLNAME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_DEVICETAG_FULLNAME, index, pv);
        }

        public PropertyValue FUNC_DEVICETAG_FULLNAME
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_DEVICETAG_FULLNAME, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLEAUTOCREATED, one of several separate constants with AUTO in their
        /// names; each is written only by its own pair.
        /// </summary>
        public void set_FUNC_CABLEAUTOCREATED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLEAUTOCREATED, index, pv);
        }

        public PropertyValue FUNC_CABLEAUTOCREATED
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLEAUTOCREATED, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_DONT_COUNT_CABLE. The constant name is used exactly as the enum
        /// declares it.
        /// </summary>
        public void set_FUNC_CABLE_DONT_COUNT_CABLE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_DONT_COUNT_CABLE, index, pv);
        }

        public PropertyValue FUNC_CABLE_DONT_COUNT_CABLE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_DONT_COUNT_CABLE, value);
            }
        }

        /// <summary>
        /// The constant FUNC_CABLE_ALLOW_ONLY_MANUEL_CABLE_SELECTION is spelled this way in the
        /// enum, so renaming it must change every use together.
        /// </summary>
        public void set_FUNC_CABLE_ALLOW_ONLY_MANUEL_CABLE_SELECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_ALLOW_ONLY_MANUEL_CABLE_SELECTION, index, pv);
        }

        public PropertyValue FUNC_CABLE_ALLOW_ONLY_MANUEL_CABLE_SELECTION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_ALLOW_ONLY_MANUEL_CABLE_SELECTION, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_ALLOW_TWO_PE_WIRES. pv is passed on whatever value it holds.
        /// </summary>
        public void set_FUNC_CABLE_ALLOW_TWO_PE_WIRES(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_ALLOW_TWO_PE_WIRES, index, pv);
        }

        public PropertyValue FUNC_CABLE_ALLOW_TWO_PE_WIRES
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_ALLOW_TWO_PE_WIRES, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_ALLOW_TWO_SIDED_SHIELDINGS with index and pv.
        /// </summary>
        public void set_FUNC_CABLE_ALLOW_TWO_SIDED_SHIELDINGS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_ALLOW_TWO_SIDED_SHIELDINGS, index, pv);
        }

        public PropertyValue FUNC_CABLE_ALLOW_TWO_SIDED_SHIELDINGS
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_ALLOW_TWO_SIDED_SHIELDINGS, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_CHANGE_SOURCE_TARGET. Nothing in this class swaps or reorders any
        /// other entry when it is set.
        /// </summary>
        public void set_FUNC_CABLE_CHANGE_SOURCE_TARGET(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_CHANGE_SOURCE_TARGET, index, pv);
        }

        public PropertyValue FUNC_CABLE_CHANGE_SOURCE_TARGET
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_CHANGE_SOURCE_TARGET, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLELENGTH_UNIT separately from the length value. Setting the unit here
        /// leaves FUNC_CABLELENGTH unchanged.
        /// </summary>
        public void set_FUNC_CABLELENGTH_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLELENGTH_UNIT, index, pv);
        }

        public PropertyValue FUNC_CABLELENGTH_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLELENGTH_UNIT, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_SPECIALCABLE with the given index.
        /// </summary>
        public void set_FUNC_CABLE_SPECIALCABLE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_SPECIALCABLE, index, pv);
        }

        public PropertyValue FUNC_CABLE_SPECIALCABLE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_SPECIALCABLE, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_DESIGNATION, which is distinct from FUNC_CONNECTIONDESIGNATION and
        /// its numbered variants.
        /// </summary>
        public void set_FUNC_CABLE_DESIGNATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_DESIGNATION, index, pv);
        }

        public PropertyValue FUNC_CABLE_DESIGNATION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_DESIGNATION, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_CROSSSECTION_UNIT. The AUTO variants below are separate constants.
        /// </summary>
        public void set_FUNC_CABLE_CROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_CROSSSECTION_UNIT, index, pv);
        }

        public PropertyValue FUNC_CABLE_CROSSSECTION_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_CROSSSECTION_UNIT, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_DEVTAGINCLUDESSOURCEORDESTINATION unchanged.
        /// </summary>
        public void set_FUNC_CABLE_DEVTAGINCLUDESSOURCEORDESTINATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_DEVTAGINCLUDESSOURCEORDESTINATION, index, pv);
        }

        public PropertyValue FUNC_CABLE_DEVTAGINCLUDESSOURCEORDESTINATION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_DEVTAGINCLUDESSOURCEORDESTINATION, value);
            }
        }

        /// <summary>
        /// The next five constants share the FUNC_CABLE_AUTO prefix but are separate ids. Each is
        /// written only by its own pair of members.
        /// </summary>
        public void set_FUNC_CABLE_AUTO_CROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_CROSSSECTION_UNIT, index, pv);
        }

        public PropertyValue FUNC_CABLE_AUTO_CROSSSECTION_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_CROSSSECTION_UNIT, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT. The constant one entry below adds
        /// _LENGTH_UNIT and is a different id.
        /// </summary>
        public void set_FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT, index, pv);
        }

        public PropertyValue FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT, value);
            }
        }

        /// <summary>
        /// Forwards the _LENGTH_UNIT variant. Mixing it up with the constant above would write to
        /// the wrong id without any compile error.
        /// </summary>
        public void set_FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT, index, pv);
        }

        public PropertyValue FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT, which differs from the
        /// earlier constant by TYPE.
        /// </summary>
        public void set_FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT, index, pv);
        }

        public PropertyValue FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT, value);
            }
        }

        /// <summary>
        /// Longest constant in this run. Keep it identical in this method and in the property
        /// below.
        /// </summary>
        public void set_FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT, index, pv);
        }

        public PropertyValue FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_TYPE_WIRECOUNT_CROSSSECTION_UNIT_LENGTH_UNIT, value);
            }
        }

        /// <summary>
        /// The trailing digit is part of the constant, not an index.
        /// set_FUNC_CONNECTIONDESIGNATION1(2, pv) writes id FUNC_CONNECTIONDESIGNATION1 with index
        /// 2.
        /// </summary>
        public void set_FUNC_CONNECTIONDESIGNATION1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CONNECTIONDESIGNATION1, index, pv);
        }

        public PropertyValue FUNC_CONNECTIONDESIGNATION1
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CONNECTIONDESIGNATION1, value);
            }
        }

        /// <summary>
        /// Likewise, FUNC_CONNECTIONDESIGNATION2 is its own id. Index 0 here does not address
        /// FUNC_CONNECTIONDESIGNATION1.
        /// </summary>
        public void set_FUNC_CONNECTIONDESIGNATION2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CONNECTIONDESIGNATION2, index, pv);
        }

        public PropertyValue FUNC_CONNECTIONDESIGNATION2
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CONNECTIONDESIGNATION2, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CONNECTIONDESTINATIONNAME, which is distinct from the FULL variant above.
        /// </summary>
        public void set_FUNC_CONNECTIONDESTINATIONNAME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CONNECTIONDESTINATIONNAME, index, pv);
        }

        public PropertyValue FUNC_CONNECTIONDESTINATIONNAME
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CONNECTIONDESTINATIONNAME, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_AUTO_LENGTH, which is separate from FUNC_CABLELENGTH and
        /// FUNC_CABLELENGTH_VALUE.
        /// </summary>
        public void set_FUNC_CABLE_AUTO_LENGTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_LENGTH, index, pv);
        }

        public PropertyValue FUNC_CABLE_AUTO_LENGTH
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_LENGTH, value);
            }
        }

        /// <summary>
        /// Forwards the unit for the AUTO length as its own id.
        /// </summary>
        public void set_FUNC_CABLE_AUTO_LENGTH_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_LENGTH_UNIT, index, pv);
        }

        public PropertyValue FUNC_CABLE_AUTO_LENGTH_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_AUTO_LENGTH_UNIT, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_SCREWCONNECTIONSIZE with the caller's index.
        /// </summary>
        public void set_FUNC_CABLE_SCREWCONNECTIONSIZE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_SCREWCONNECTIONSIZE, index, pv);
        }

        public PropertyValue FUNC_CABLE_SCREWCONNECTIONSIZE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_SCREWCONNECTIONSIZE, value);
            }
        }

        /// <summary>
        /// The SOURCE and DESTINATION stripping lengths are two constants. Each pair writes only
        /// its own.
        /// </summary>
        public void set_FUNC_CABLE_STRIPPINGLENGTHSOURCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_STRIPPINGLENGTHSOURCE, index, pv);
        }

        public PropertyValue FUNC_CABLE_STRIPPINGLENGTHSOURCE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_STRIPPINGLENGTHSOURCE, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CABLE_STRIPPINGLENGTHDESTINATION. Nothing here copies it from the source
        /// entry.
        /// </summary>
        public void set_FUNC_CABLE_STRIPPINGLENGTHDESTINATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_STRIPPINGLENGTHDESTINATION, index, pv);
        }

        public PropertyValue FUNC_CABLE_STRIPPINGLENGTHDESTINATION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_STRIPPINGLENGTHDESTINATION, value);
            }
        }

        /// <summary>
        /// FUNC_CABLE_FORM, FUNC_CABLE_CONNECTIONDIAGRAM_FORM and FUNC_CABLE_LAYOUT_FORM are three
        /// separate ids.
        /// </summary>
        public void set_FUNC_CABLE_FORM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_FORM, index, pv);
        }

        public PropertyValue FUNC_CABLE_FORM
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_FORM, value);
            }
        }

        public void set_FUNC_CABLE_CONNECTIONDIAGRAM_FORM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_CONNECTIONDIAGRAM_FORM, index, pv);
        }

        public PropertyValue FUNC_CABLE_CONNECTIONDIAGRAM_FORM
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_CONNECTIONDIAGRAM_FORM, value);
            }
        }

        /// <summary>
        /// The three NO constants that begin here (NODIAGRAM, NOOVERVIEW, NOCONNECTIONDIAGRAM) are
        /// independent. Setting one here does not set the others.
        /// </summary>
        public void set_FUNC_CABLE_NODIAGRAM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_NODIAGRAM, index, pv);
        }

        public PropertyValue FUNC_CABLE_NODIAGRAM
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_NODIAGRAM, value);
            }
        }

        public void set_FUNC_CABLE_NOOVERVIEW(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_NOOVERVIEW, index, pv);
        }

        public PropertyValue FUNC_CABLE_NOOVERVIEW
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_NOOVERVIEW, value);
            }
        }

        public void set_FUNC_CABLE_NOCONNECTIONDIAGRAM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_NOCONNECTIONDIAGRAM, index, pv);
        }

        public PropertyValue FUNC_CABLE_NOCONNECTIONDIAGRAM
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_NOCONNECTIONDIAGRAM, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_CATEGORY_REGION with index and pv.
        /// </summary>
        public void set_FUNC_CATEGORY_REGION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CATEGORY_REGION, index, pv);
        }

        public PropertyValue FUNC_CATEGORY_REGION
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CATEGORY_REGION, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_EVALUATION_GRAPHICCODE. pv is not inspected here.
        /// </summary>
        public void set_FUNC_EVALUATION_GRAPHICCODE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_EVALUATION_GRAPHICCODE, index, pv);
        }

        public PropertyValue FUNC_EVALUATION_GRAPHICCODE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_EVALUATION_GRAPHICCODE, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_EXTERNAL_CLIPPROJECT unchanged.
        /// </summary>
        public void set_FUNC_EXTERNAL_CLIPPROJECT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_EXTERNAL_CLIPPROJECT, index, pv);
        }

        public PropertyValue FUNC_EXTERNAL_CLIPPROJECT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_EXTERNAL_CLIPPROJECT, value);
            }
        }

        /// <summary>
        /// FUNC_CABLEAUTONAMED is distinct from FUNC_CABLEAUTOCREATED. Each pair forwards only its
        /// own constant.
        /// </summary>
        public void set_FUNC_CABLEAUTONAMED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLEAUTONAMED, index, pv);
        }

        public PropertyValue FUNC_CABLEAUTONAMED
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLEAUTONAMED, value);
            }
        }

        public void set_FUNC_CABLE_LAYOUT_FORM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_CABLE_LAYOUT_FORM, index, pv);
        }

        public PropertyValue FUNC_CABLE_LAYOUT_FORM
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_CABLE_LAYOUT_FORM, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_SUPPRESSINDEVICELIST. This class neither filters nor reads any list
        /// entries.
        /// </summary>
        public void set_FUNC_SUPPRESSINDEVICELIST(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_SUPPRESSINDEVICELIST, index, pv);
        }

        public PropertyValue FUNC_SUPPRESSINDEVICELIST
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_SUPPRESSINDEVICELIST, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_INSERTNOTPLACED with the given index.
        /// </summary>
        public void set_FUNC_INSERTNOTPLACED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_INSERTNOTPLACED, index, pv);
        }

        public PropertyValue FUNC_INSERTNOTPLACED
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_INSERTNOTPLACED, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_PLCPROCESSDATA. The two PLCCOMMUNICATIONENTITY constants below are
        /// separate ids.
        /// </summary>
        public void set_FUNC_PLCPROCESSDATA(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_PLCPROCESSDATA, index, pv);
        }

        public PropertyValue FUNC_PLCPROCESSDATA
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_PLCPROCESSDATA, value);
            }
        }

        /// <summary>
        /// Forwards the OBJECTID constant. pv is handed over without conversion.
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_OBJECTID(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_PLCCOMMUNICATIONENTITY_OBJECTID, index, pv);
        }

        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_OBJECTID
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_PLCCOMMUNICATIONENTITY_OBJECTID, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_DEFINITIONSEPARATOR. No separator is applied or parsed in this class.
        /// </summary>
        public void set_FUNC_DEFINITIONSEPARATOR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_DEFINITIONSEPARATOR, index, pv);
        }

        public PropertyValue FUNC_DEFINITIONSEPARATOR
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_DEFINITIONSEPARATOR, value);
            }
        }

        /// <summary>
        /// Starts the FUNC_ARTICLE constants; each of the six pairs forwards only its own id.
        /// </summary>
        public void set_FUNC_ARTICLE_PARTNR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTNR, index, pv);
        }

        public PropertyValue FUNC_ARTICLE_PARTNR
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTNR, value);
            }
        }

        public void set_FUNC_ARTICLE_VARIANT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_ARTICLE_VARIANT, index, pv);
        }

        public PropertyValue FUNC_ARTICLE_VARIANT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_ARTICLE_VARIANT, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_ARTICLE_COUNT. The count in pv and the index parameter are unrelated here;
        /// for example, index 0 with a count of 4 passes both unchanged.
        /// </summary>
        public void set_FUNC_ARTICLE_COUNT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_ARTICLE_COUNT, index, pv);
        }

        public PropertyValue FUNC_ARTICLE_COUNT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_ARTICLE_COUNT, value);
            }
        }

        public void set_FUNC_ARTICLE_PARTTYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTTYPE, index, pv);
        }

        public PropertyValue FUNC_ARTICLE_PARTTYPE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTTYPE, value);
            }
        }

        public void set_FUNC_ARTICLE_TERMINALSORTCODE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_ARTICLE_TERMINALSORTCODE, index, pv);
        }

        public PropertyValue FUNC_ARTICLE_TERMINALSORTCODE
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_ARTICLE_TERMINALSORTCODE, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_ARTICLE_SUPPRESSINPARTSLIST with index and pv.
        /// </summary>
        public void set_FUNC_ARTICLE_SUPPRESSINPARTSLIST(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_ARTICLE_SUPPRESSINPARTSLIST, index, pv);
        }

        public PropertyValue FUNC_ARTICLE_SUPPRESSINPARTSLIST
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_ARTICLE_SUPPRESSINPARTSLIST, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_PLCCOMMUNICATIONENTITY_NAME, one of three PLCCOMMUNICATIONENTITY
        /// constants, each with its own pair.
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_NAME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_PLCCOMMUNICATIONENTITY_NAME, index, pv);
        }

        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_NAME
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_PLCCOMMUNICATIONENTITY_NAME, value);
            }
        }

        /// <summary>
        /// Forwards the CONFIGURATIONPROJECT variant. It is separate from
        /// FUNC_PLCCONFIGURATIONPROJECT_INDIRECT below.
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_CONFIGURATIONPROJECT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_PLCCOMMUNICATIONENTITY_CONFIGURATIONPROJECT, index, pv);
        }

        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_CONFIGURATIONPROJECT
        {
            set
            {
                this.setProp(AnyPropertyId.FUNC_PLCCOMMUNICATIONENTITY_CONFIGURATIONPROJECT, value);
            }
        }

        /// <summary>
        /// Forwards FUNC_PLCCONFIGURATIONPROJECT_INDIRECT with the caller's index unchanged,
        /// through the same three-argument setProp overload as the other indexed setters.
        /// </summary>
        public void set_FUNC_PLCCONFIGURATIONPROJECT_INDIRECT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.FUNC_PLCCONFIGURATIONPROJECT_INDIRECT, index, pv);
        }

    }
}
