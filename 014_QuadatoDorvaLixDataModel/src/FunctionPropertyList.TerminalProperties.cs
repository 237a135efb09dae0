/*
 * Adds write-only entry points to FunctionPropertyList that store PropertyValue objects under
 * numeric ids cast to AnyPropertyId. Each member forwards straight to the inherited setProp. A
 * property assignment calls the two-argument overload with the assigned value, and the matching
 * set_ method calls the three-argument overload, which also takes a caller-supplied index. No
 * member here reads, validates or changes its input, so all checking and storage happen inside
 * setProp and the base class. This part holds no state of its own and has no getters, so calls may
 * come in any order and each write concerns only its own id.
 */
using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel
{
    public partial class FunctionPropertyList : FunctionBasePropertyList
    {
        /// <summary>
        /// Hands the given StorableObject to the FunctionBasePropertyList constructor. This part
        /// declares no fields, so whatever the base constructor does with the object is all the
        /// construction work this overload performs.
        /// </summary>
        public FunctionPropertyList(StorableObject obj) : base(obj)
        {
        }

        /// <summary>
        /// Runs the base class's parameterless constructor implicitly and nothing more. No
        /// StorableObject is passed, so an instance built this way gets none from this part of the
        /// class.
        /// </summary>
        public FunctionPropertyList()
        {
        }

        /// <summary>
        /// Indexed write for id 20808. The index and value reach setProp unchanged, with no range
        /// check here, so setProp alone decides how a negative or out-of-range index is handled.
        /// SpecialNameAttribute sets the special-name flag in metadata. The extra int parameter
        /// keeps this signature distinct from set_FUNC_TERMINAL_JUMPERBAR(PropertyValue), which the
        /// compiler generates for the property below, so the two do not collide.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_JUMPERBAR(int index, PropertyValue pv)
        {
            // The cast only reinterprets 20808 as an AnyPropertyId. Whether setProp accepts that
            // id is not checked in this part.
            setProp((AnyPropertyId)20808, index, pv);
        }
        /// <summary>
        /// Write-only, because there is no get accessor, so any code that reads this property fails
        /// to compile. An assignment such as list.FUNC_TERMINAL_JUMPERBAR = pv reaches the
        /// two-argument setProp with id 20808 and no index.
        /// </summary>
        public PropertyValue FUNC_TERMINAL_JUMPERBAR
        {
            set
            {
                setProp((AnyPropertyId)20808, value);
            }
        }
        /// <summary>
        /// Id 20809, one more than the previous pair. From 20808 the ids rise by exactly one per
        /// pair through 20849.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINALSORTCODE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20809, index, pv);
        }
        /// <summary>
        /// Assigning here and calling set_FUNC_TERMINALSORTCODE both target id 20809. They differ
        /// only in whether an index is forwarded to setProp.
        /// </summary>
        public PropertyValue FUNC_TERMINALSORTCODE
        {
            set
            {
                setProp((AnyPropertyId)20809, value);
            }
        }
        /// <summary>
        /// Id 20810 is also the base of the numbered run that follows. Each
        /// FUNC_TERMINAL_CONNECTIONINFO_n uses 20810 + n, so _4 maps to 20814, _20 to 20830 and _39
        /// to 20849.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINALSORTCODE_GRAPHIC(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20810, index, pv);
        }
        public PropertyValue FUNC_TERMINALSORTCODE_GRAPHIC
        {
            set
            {
                setProp((AnyPropertyId)20810, value);
            }
        }
        /// <summary>
        /// Id 20811, with the same forwarding as the other indexed methods: index and value pass
        /// straight through.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CANHAVESAMENAME(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20811, index, pv);
        }
        /// <summary>
        /// Assigning this property calls setProp with id 20811 and no index.
        /// </summary>
        public PropertyValue FUNC_TERMINAL_CANHAVESAMENAME
        {
            set
            {
                setProp((AnyPropertyId)20811, value);
            }
        }
        /// <summary>
        /// Id 20812. This set_ method and the property after it share the id, so a maintainer
        /// renumbering one must renumber the other to keep both paths writing the same entry.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_CHANGEDBYPLCNUM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20812, index, pv);
        }
        public PropertyValue FUNC_CHANGEDBYPLCNUM
        {
            set
            {
                setProp((AnyPropertyId)20812, value);
            }
        }
        /// <summary>
        /// Id 20813. It is the last plain pair before the attributed numbered run starts at 20814.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_CONTINUEPLCNUM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20813, index, pv);
        }
        public PropertyValue FUNC_CONTINUEPLCNUM
        {
            set
            {
                setProp((AnyPropertyId)20813, value);
            }
        }
        /// <summary>
        /// First numbered pair: 20810 + 4 = 20814. The indexed method carries neither Obsolete nor
        /// EditorBrowsable. Calling it therefore raises no compiler warning and it stays visible in
        /// code completion, unlike the property below.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_4(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20814, index, pv);
        }
        /// <summary>
        /// Obsolete without the error flag turns every assignment to this property into a
        /// compile-time warning, not an error. EditorBrowsableState.Never asks editors to leave the
        /// property out of completion lists. Neither attribute has any effect at run time, so the
        /// write still reaches setProp with id 20814.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_4
        {
            set
            {
                setProp((AnyPropertyId)20814, value);
            }
        }
        /// <summary>
        /// Numbered pair _5: 20810 + 5 = 20815. Like every numbered set_ method, it has no
        /// attributes of its own.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_5(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20815, index, pv);
        }
        /// <summary>
        /// Same pair of attributes as on _4. Callers who assign _5 get the obsolete warning, while
        /// callers of set_FUNC_TERMINAL_CONNECTIONINFO_5 do not.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_5
        {
            set
            {
                setProp((AnyPropertyId)20815, value);
            }
        }
        /// <summary>
        /// Numbered pair _6: 20810 + 6 = 20816.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_6(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20816, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_6
        {
            set
            {
                setProp((AnyPropertyId)20816, value);
            }
        }
        /// <summary>
        /// Numbered pair _7: 20810 + 7 = 20817. The index is forwarded without any check, as in
        /// every other set_ method.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_7(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20817, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_7
        {
            set
            {
                setProp((AnyPropertyId)20817, value);
            }
        }
        /// <summary>
        /// Numbered pair _8: 20810 + 8 = 20818.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_8(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20818, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_8
        {
            set
            {
                setProp((AnyPropertyId)20818, value);
            }
        }
        /// <summary>
        /// Numbered pair _9: 20810 + 9 = 20819.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_9(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20819, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_9
        {
            set
            {
                setProp((AnyPropertyId)20819, value);
            }
        }
        /// <summary>
        /// Numbered pair _10: 20810 + 10 = 20820. The suffix and the last two digits of the id line
        /// up through _39. That makes it easy to check a changed number by eye.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_10(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20820, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_10
        {
            set
            {
                setProp((AnyPropertyId)20820, value);
            }
        }
        /// <summary>
        /// Numbered pair _11: 20810 + 11 = 20821.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_11(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20821, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_11
        {
            set
            {
                setProp((AnyPropertyId)20821, value);
            }
        }
        /// <summary>
        /// Numbered pair _12: 20810 + 12 = 20822.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_12(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20822, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_12
        {
            set
            {
                setProp((AnyPropertyId)20822, value);
            }
        }
        /// <summary>
        /// Numbered pair _13: 20810 + 13 = 20823.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_13(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20823, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_13
        {
            set
            {
                setProp((AnyPropertyId)20823, value);
            }
        }
        /// <summary>
        /// Numbered pair _14: 20810 + 14 = 20824.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_14(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20824, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_14
        {
            set
            {
                setProp((AnyPropertyId)20824, value);
            }
        }
        /// <summary>
        /// Numbered pair _15: 20810 + 15 = 20825. The index passes to setProp unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_15(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20825, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_15
        {
            set
            {
                setProp((AnyPropertyId)20825, value);
            }
        }
        /// <summary>
        /// Numbered pair _16: 20810 + 16 = 20826.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_16(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20826, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_16
        {
            set
            {
                setProp((AnyPropertyId)20826, value);
            }
        }
        /// <summary>
        /// Numbered pair _17: 20810 + 17 = 20827.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_17(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20827, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_17
        {
            set
            {
                setProp((AnyPropertyId)20827, value);
            }
        }
        /// <summary>
        /// Numbered pair _18: 20810 + 18 = 20828.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_18(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20828, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_18
        {
            set
            {
                setProp((AnyPropertyId)20828, value);
            }
        }
        /// <summary>
        /// Numbered pair _19: 20810 + 19 = 20829.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_19(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20829, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_19
        {
            set
            {
                setProp((AnyPropertyId)20829, value);
            }
        }
        /// <summary>
        /// Numbered pair _20: 20810 + 20 = 20830, the midpoint of the run's id range.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_20(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20830, index, pv);
        }
        /// <summary>
        /// Assigning this property compiles with an obsolete warning and still writes id 20830
        /// through the two-argument setProp.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_20
        {
            set
            {
                setProp((AnyPropertyId)20830, value);
            }
        }
        /// <summary>
        /// Numbered pair _21: 20810 + 21 = 20831.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_21(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20831, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_21
        {
            set
            {
                setProp((AnyPropertyId)20831, value);
            }
        }
        /// <summary>
        /// Numbered pair _22: 20810 + 22 = 20832.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_22(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20832, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_22
        {
            set
            {
                setProp((AnyPropertyId)20832, value);
            }
        }
        /// <summary>
        /// Numbered pair _23: 20810 + 23 = 20833.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_23(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20833, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_23
        {
            set
            {
                setProp((AnyPropertyId)20833, value);
            }
        }
        /// <summary>
        /// Numbered pair _24: 20810 + 24 = 20834.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_24(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20834, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_24
        {
            set
            {
                setProp((AnyPropertyId)20834, value);
            }
        }
        /// <summary>
        /// Numbered pair _25: 20810 + 25 = 20835.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_25(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20835, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_25
        {
            set
            {
                setProp((AnyPropertyId)20835, value);
            }
        }
        /// <summary>
        /// Numbered pair _26: 20810 + 26 = 20836.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_26(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20836, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_26
        {
            set
            {
                setProp((AnyPropertyId)20836, value);
            }
        }
        /// <summary>
        /// Numbered pair _27: 20810 + 27 = 20837.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_27(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20837, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_27
        {
            set
            {
                setProp((AnyPropertyId)20837, value);
            }
        }
        /// <summary>
        /// Numbered pair _28: 20810 + 28 = 20838.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_28(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20838, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_28
        {
            set
            {
                setProp((AnyPropertyId)20838, value);
            }
        }
        /// <summary>
        /// Numbered pair _29: 20810 + 29 = 20839.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_29(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20839, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_29
        {
            set
            {
                setProp((AnyPropertyId)20839, value);
            }
        }
        /// <summary>
        /// Numbered pair _30: 20810 + 30 = 20840.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_30(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20840, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_30
        {
            set
            {
                setProp((AnyPropertyId)20840, value);
            }
        }
        /// <summary>
        /// Numbered pair _31: 20810 + 31 = 20841.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_31(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20841, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_31
        {
            set
            {
                setProp((AnyPropertyId)20841, value);
            }
        }
        /// <summary>
        /// Numbered pair _32: 20810 + 32 = 20842.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_32(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20842, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_32
        {
            set
            {
                setProp((AnyPropertyId)20842, value);
            }
        }
        /// <summary>
        /// Numbered pair _33: 20810 + 33 = 20843.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_33(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20843, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_33
        {
            set
            {
                setProp((AnyPropertyId)20843, value);
            }
        }
        /// <summary>
        /// Numbered pair _34: 20810 + 34 = 20844.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_34(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20844, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_34
        {
            set
            {
                setProp((AnyPropertyId)20844, value);
            }
        }
        /// <summary>
        /// Numbered pair _35: 20810 + 35 = 20845.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_35(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20845, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_35
        {
            set
            {
                setProp((AnyPropertyId)20845, value);
            }
        }
        /// <summary>
        /// Numbered pair _36: 20810 + 36 = 20846.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_36(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20846, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_36
        {
            set
            {
                setProp((AnyPropertyId)20846, value);
            }
        }
        /// <summary>
        /// Numbered pair _37: 20810 + 37 = 20847.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_37(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20847, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_37
        {
            set
            {
                setProp((AnyPropertyId)20847, value);
            }
        }
        /// <summary>
        /// Numbered pair _38: 20810 + 38 = 20848.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_38(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20848, index, pv);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_38
        {
            set
            {
                setProp((AnyPropertyId)20848, value);
            }
        }
        /// <summary>
        /// Last numbered pair, _39: 20810 + 39 = 20849. The run therefore covers ids 20814 through
        /// 20849.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONINFO_39(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20849, index, pv);
        }
        /// <summary>
        /// These are the last Obsolete and EditorBrowsable attributes in this part. Every member
        /// after this compiles without warnings.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_39
        {
            set
            {
                setProp((AnyPropertyId)20849, value);
            }
        }
        /// <summary>
        /// Id 20851. The ids skip 20850, so no member here writes that id. From here the pairs
        /// carry no attributes again.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_NODIAGRAM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20851, index, pv);
        }
        /// <summary>
        /// An assignment sends id 20851 to the two-argument setProp.
        /// </summary>
        public PropertyValue FUNC_TERMINAL_NODIAGRAM
        {
            set
            {
                setProp((AnyPropertyId)20851, value);
            }
        }
        /// <summary>
        /// Id 20852, with the same index-forwarding rule as the other set_ methods.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_CONNECTIONDIAGRAM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20852, index, pv);
        }
        public PropertyValue FUNC_TERMINAL_CONNECTIONDIAGRAM
        {
            set
            {
                setProp((AnyPropertyId)20852, value);
            }
        }
        /// <summary>
        /// Id 20853. It sits next to 20852, but the two are separate entries. Neither setter here
        /// touches the other's id, so any link between them has to come from setProp or beyond.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_NOCONNECTIONDIAGRAM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20853, index, pv);
        }
        public PropertyValue FUNC_TERMINAL_NOCONNECTIONDIAGRAM
        {
            set
            {
                setProp((AnyPropertyId)20853, value);
            }
        }
        /// <summary>
        /// Id 20854. It has the same separation as the pair above: this setter writes only 20854,
        /// never 20855.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_PLCADDRESS_MANUAL(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20854, index, pv);
        }
        public PropertyValue FUNC_TERMINAL_PLCADDRESS_MANUAL
        {
            set
            {
                setProp((AnyPropertyId)20854, value);
            }
        }
        /// <summary>
        /// Id 20855, adjacent to the previous pair. Setting both means two separate calls, in
        /// whatever order the caller chooses, since this code imposes none.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_PLCADDRESS_AUTOMATIC(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20855, index, pv);
        }
        public PropertyValue FUNC_TERMINAL_PLCADDRESS_AUTOMATIC
        {
            set
            {
                setProp((AnyPropertyId)20855, value);
            }
        }
        /// <summary>
        /// Id 20856.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLUGCODING(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20856, index, pv);
        }
        public PropertyValue FUNC_PLUGCODING
        {
            set
            {
                setProp((AnyPropertyId)20856, value);
            }
        }
        /// <summary>
        /// Id 20857.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_NOOVERVIEW(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20857, index, pv);
        }
        public PropertyValue FUNC_TERMINAL_NOOVERVIEW
        {
            set
            {
                setProp((AnyPropertyId)20857, value);
            }
        }
        /// <summary>
        /// Id 20858.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_REPORT_IDENTIFIER(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20858, index, pv);
        }
        public PropertyValue FUNC_ARTICLE_REPORT_IDENTIFIER
        {
            set
            {
                setProp((AnyPropertyId)20858, value);
            }
        }
        /// <summary>
        /// Id 20859, the last id before the second gap.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_NOLINEUPDIAGRAM(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20859, index, pv);
        }
        public PropertyValue FUNC_TERMINAL_NOLINEUPDIAGRAM
        {
            set
            {
                setProp((AnyPropertyId)20859, value);
            }
        }
        /// <summary>
        /// Id 20861. 20860 is skipped, in the same way as 20850, so no member here writes it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_IS_DEVICEGROUP_MAINFUNCTION(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20861, index, pv);
        }
        public PropertyValue FUNC_IS_DEVICEGROUP_MAINFUNCTION
        {
            set
            {
                setProp((AnyPropertyId)20861, value);
            }
        }
        /// <summary>
        /// Id 20862. The index goes to setProp unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_DEVICEGROUP_MAINFUNCTION_IDENTNAME(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20862, index, pv);
        }
        public PropertyValue FUNC_DEVICEGROUP_MAINFUNCTION_IDENTNAME
        {
            set
            {
                setProp((AnyPropertyId)20862, value);
            }
        }
        /// <summary>
        /// Id 20863. From here through 20870 the ids again rise by exactly one per pair.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PIPECLASS(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20863, index, pv);
        }
        public PropertyValue FUNC_PIPECLASS
        {
            set
            {
                setProp((AnyPropertyId)20863, value);
            }
        }
        /// <summary>
        /// Id 20864.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_MATERIAL(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20864, index, pv);
        }
        public PropertyValue FUNC_MATERIAL
        {
            set
            {
                setProp((AnyPropertyId)20864, value);
            }
        }
        /// <summary>
        /// Id 20865.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PRESSURELEVEL(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20865, index, pv);
        }
        public PropertyValue FUNC_PRESSURELEVEL
        {
            set
            {
                setProp((AnyPropertyId)20865, value);
            }
        }
        /// <summary>
        /// Id 20866. The value type is PropertyValue like every other member, so this code enforces
        /// no numeric range. Any such rule has to come from setProp or PropertyValue.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_HOSE_LENGTH(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20866, index, pv);
        }
        public PropertyValue FUNC_HOSE_LENGTH
        {
            set
            {
                setProp((AnyPropertyId)20866, value);
            }
        }
        /// <summary>
        /// Id 20867.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_HOSE_MARKING(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20867, index, pv);
        }
        public PropertyValue FUNC_HOSE_MARKING
        {
            set
            {
                setProp((AnyPropertyId)20867, value);
            }
        }
        /// <summary>
        /// Id 20868. As with the others, no conversion or validation of the value happens before
        /// setProp.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_HOSE_CREATEDATE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20868, index, pv);
        }
        public PropertyValue FUNC_HOSE_CREATEDATE
        {
            set
            {
                setProp((AnyPropertyId)20868, value);
            }
        }
        /// <summary>
        /// Id 20869. The value is not normalized or bounded here, so it reaches setProp exactly as
        /// given.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ROTATION_ANGLE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20869, index, pv);
        }
        public PropertyValue FUNC_ROTATION_ANGLE
        {
            set
            {
                setProp((AnyPropertyId)20869, value);
            }
        }
        /// <summary>
        /// Id 20870, the last id before the jump to 20901.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PRESSURE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20870, index, pv);
        }
        public PropertyValue FUNC_PRESSURE
        {
            set
            {
                setProp((AnyPropertyId)20870, value);
            }
        }
        /// <summary>
        /// Id 20901. The ids jump from 20870 to 20901 here. From this point they rise by one per
        /// member up to 20910.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_SUPPLEMENTARYFIELD(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20901, index, pv);
        }
        /// <summary>
        /// An assignment writes id 20901 through the two-argument setProp.
        /// </summary>
        public PropertyValue FUNC_SUPPLEMENTARYFIELD
        {
            set
            {
                setProp((AnyPropertyId)20901, value);
            }
        }
        /// <summary>
        /// Id 20902.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_FUNCTIONGROUP(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20902, index, pv);
        }
        public PropertyValue FUNC_ARTICLE_FUNCTIONGROUP
        {
            set
            {
                setProp((AnyPropertyId)20902, value);
            }
        }
        /// <summary>
        /// Id 20903.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_PIECETYPE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20903, index, pv);
        }
        public PropertyValue FUNC_ARTICLE_PIECETYPE
        {
            set
            {
                setProp((AnyPropertyId)20903, value);
            }
        }
        /// <summary>
        /// Id 20904.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_ASSIGNMENT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20904, index, pv);
        }
        public PropertyValue FUNC_ARTICLE_ASSIGNMENT
        {
            set
            {
                setProp((AnyPropertyId)20904, value);
            }
        }
        /// <summary>
        /// Id 20905.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_ASSEMBLY(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20905, index, pv);
        }
        public PropertyValue FUNC_ARTICLE_ASSEMBLY
        {
            set
            {
                setProp((AnyPropertyId)20905, value);
            }
        }
        /// <summary>
        /// Id 20906.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_MODULE_PART(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20906, index, pv);
        }
        public PropertyValue FUNC_ARTICLE_MODULE_PART
        {
            set
            {
                setProp((AnyPropertyId)20906, value);
            }
        }
        /// <summary>
        /// Id 20907.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_SPARE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20907, index, pv);
        }
        public PropertyValue FUNC_ARTICLE_SPARE
        {
            set
            {
                setProp((AnyPropertyId)20907, value);
            }
        }
        /// <summary>
        /// Id 20908.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_WEAR(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20908, index, pv);
        }
        public PropertyValue FUNC_ARTICLE_WEAR
        {
            set
            {
                setProp((AnyPropertyId)20908, value);
            }
        }
        /// <summary>
        /// Id 20909. The index is forwarded with no range check.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_LIFETIME(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20909, index, pv);
        }
        /// <summary>
        /// Assigning here writes id 20909 with no index, the same id the method above uses with
        /// one.
        /// </summary>
        public PropertyValue FUNC_ARTICLE_LIFETIME
        {
            set
            {
                setProp((AnyPropertyId)20909, value);
            }
        }
        /// <summary>
        /// Indexed write for id 20910, the highest id in this part. It follows the same rule as
        /// every set_ method: index and value go to setProp unchanged, and the special-name flag
        /// affects only metadata.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_STRESS(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20910, index, pv);
        }
    }
}
