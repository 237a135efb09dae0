/*
 * Lets callers write a numbered run of supplementary fields on a function property list, each tied
 * to one property id from 40213 through 40268. Every field number from 13 to 68 gets a method that
 * takes an index and a PropertyValue. Fields 13 through 67 also get a write-only property that
 * stores a value without an index. Both kinds hand the id, the optional index and the value
 * straight to setProp on FunctionBasePropertyList, and this part declares no fields, so storage
 * and any checking happen in that base class. The properties are marked obsolete and hidden from
 * completion, which pushes callers toward reaching user-defined properties by name.
 */
using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel
{
    public partial class FunctionPropertyList : FunctionBasePropertyList
    {
        /// <summary>
        /// Indexed writer for field 13. The id is 40200 plus the field number, and every member
        /// below follows that rule, so field 41 maps to 40241 and field 68 to 40268. This method
        /// can share the name set_FUNC_CUSTOM_SUPPLEMENTARYFIELD13 with the property's
        /// compiler-generated setter only because its parameters (int, PropertyValue) differ from
        /// that setter's single PropertyValue. A one-argument overload with this name would not
        /// compile.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD13(int index, PropertyValue pv)
        {
            // Calling through base binds to FunctionBasePropertyList's setProp even if this class
            // declares its own setProp. An override elsewhere in FunctionPropertyList is therefore
            // skipped for this write.
            base.setProp((AnyPropertyId)40213, index, pv);
        }

        /// <summary>
        /// Obsolete with only a message makes each use of this property compile with a warning that
        /// quotes the text, not an error. EditorBrowsable Never hides the property from completion
        /// lists, but it stays fully callable.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD13
        {
            // There is no get accessor, so an expression that reads
            // FUNC_CUSTOM_SUPPLEMENTARYFIELD13 will not compile. Reading the value back needs some
            // other member of the class.
            set
            {
                // This uses the two-argument setProp overload, with no index. Assigning the
                // property and calling the indexed method therefore reach different overloads
                // under the same id 40213.
                base.setProp((AnyPropertyId)40213, value);
            }
        }
        /// <summary>
        /// Field 14 uses id 40214. The indexed method and the property for a field must carry the
        /// same id. If only one were changed, indexed and unindexed writes for field 14 would land
        /// on different properties.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD14(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40214, index, pv);
        }

        /// <summary>
        /// Because the file imports System, System.Obsolete names the same attribute as Obsolete.
        /// Writing out the full name changes nothing.
        /// </summary>
        [System.Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD14
        {
            set
            {
                // The implicit value parameter is passed on unchanged. Assigning null here sends
                // null to setProp, since this accessor adds no check of its own.
                base.setProp((AnyPropertyId)40214, value);
            }
        }
        /// <summary>
        /// Field 15 uses id 40215. The index is not range-checked here, so a value such as -1
        /// reaches setProp as is, and any rejection has to come from there.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD15(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40215, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD15
        {
            set
            {
                base.setProp((AnyPropertyId)40215, value);
            }
        }
        /// <summary>
        /// Field 16 maps to 40216. The call set_FUNC_CUSTOM_SUPPLEMENTARYFIELD16(0, pv) passes id
        /// 40216, index 0 and pv to setProp, in that order.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD16(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40216, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD16
        {
            set
            {
                base.setProp((AnyPropertyId)40216, value);
            }
        }
        /// <summary>
        /// Field 17 uses id 40217. The method returns nothing, so a failed write can reach the
        /// caller only as an exception thrown from setProp.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD17(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40217, index, pv);
        }

        /// <summary>
        /// These two attributes are listed in the opposite order from some neighbouring members.
        /// Attribute order has no effect, so both behave the same either way.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD17
        {
            set
            {
                base.setProp((AnyPropertyId)40217, value);
            }
        }
        /// <summary>
        /// Field 18 uses id 40218. Nothing in this part locks or synchronises, so two threads
        /// writing the same field rely on whatever setProp itself does.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD18(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40218, index, pv);
        }

        /// <summary>
        /// As with the other properties, only a set accessor exists. The compiler generates
        /// set_FUNC_CUSTOM_SUPPLEMENTARYFIELD18(PropertyValue) for it, next to the two-argument
        /// method above.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD18
        {
            set
            {
                base.setProp((AnyPropertyId)40218, value);
            }
        }
        /// <summary>
        /// Field 19 uses id 40219. An index of 3 with value v becomes the call setProp(40219 as
        /// AnyPropertyId, 3, v).
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD19(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40219, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD19
        {
            set
            {
                base.setProp((AnyPropertyId)40219, value);
            }
        }
        /// <summary>
        /// Field 20 uses id 40220, which is 40200 plus 20. Keeping the suffix and the id in step is
        /// what lets a reader find a field's id from its name alone.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD20(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40220, index, pv);
        }

        /// <summary>
        /// Obsolete members still bind normally at compile time. Existing callers keep working and
        /// only gain the warning.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD20
        {
            set
            {
                base.setProp((AnyPropertyId)40220, value);
            }
        }
        /// <summary>
        /// Field 21 uses id 40221. The integer literal is cast to AnyPropertyId on every call, so
        /// the id exists only in this literal and nowhere else in this part.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD21(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40221, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD21
        {
            set
            {
                base.setProp((AnyPropertyId)40221, value);
            }
        }
        /// <summary>
        /// Field 22 uses id 40222. The method forwards pv as given, so a shared PropertyValue
        /// instance passed here is handed to setProp under this id.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD22(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40222, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD22
        {
            set
            {
                base.setProp((AnyPropertyId)40222, value);
            }
        }
        /// <summary>
        /// Field 23 uses id 40223. Calling this method and then assigning
        /// FUNC_CUSTOM_SUPPLEMENTARYFIELD23 reaches setProp twice with the same id. The effect of
        /// the second write depends on how setProp treats the index-less overload.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD23(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40223, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD23
        {
            set
            {
                base.setProp((AnyPropertyId)40223, value);
            }
        }
        /// <summary>
        /// Field 24 uses id 40224. Like every member here, it is a one-line forward with no
        /// branching, so its only outcome is the setProp call.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD24(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40224, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD24
        {
            set
            {
                base.setProp((AnyPropertyId)40224, value);
            }
        }
        /// <summary>
        /// Field 25 maps to 40225. Two calls with indexes 0 and 1 pass the same id with different
        /// indexes.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD25(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40225, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD25
        {
            set
            {
                base.setProp((AnyPropertyId)40225, value);
            }
        }
        /// <summary>
        /// Field 26 uses id 40226. Renaming this method would break callers that bind to it by
        /// name, because it carries no Obsolete attribute and stays visible in completion.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD26(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40226, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD26
        {
            set
            {
                base.setProp((AnyPropertyId)40226, value);
            }
        }
        /// <summary>
        /// Field 27 uses id 40227. Unlike the property beside it, this indexed method has no
        /// attributes, so using it raises no warning.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD27(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40227, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD27
        {
            set
            {
                base.setProp((AnyPropertyId)40227, value);
            }
        }
        /// <summary>
        /// Field 28 maps to 40228, in the middle of the contiguous run from 40213 to 40268.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD28(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40228, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD28
        {
            set
            {
                base.setProp((AnyPropertyId)40228, value);
            }
        }
        /// <summary>
        /// Field 29 uses id 40229. Any index value, including zero and int.MaxValue, is forwarded
        /// without adjustment.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD29(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40229, index, pv);
        }
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD29
        {
            set
            {
                base.setProp((AnyPropertyId)40229, value);
            }
        }
        /// <summary>
        /// Field 30 uses id 40230. Passing a null pv is not intercepted here.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD30(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40230, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD30
        {
            set
            {
                base.setProp((AnyPropertyId)40230, value);
            }
        }
        /// <summary>
        /// Field 31 maps to 40231. Call order between fields does not matter to this file, because
        /// each call touches only its own id.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD31(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40231, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD31
        {
            set
            {
                base.setProp((AnyPropertyId)40231, value);
            }
        }
        /// <summary>
        /// Field 32 uses id 40232. It follows the same two-step pair, an indexed method and then a
        /// write-only property, used for fields 13 to 67.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD32(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40232, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD32
        {
            set
            {
                base.setProp((AnyPropertyId)40232, value);
            }
        }
        /// <summary>
        /// Field 33 uses id 40233. The trace for a call with index 4 is setProp(40233 as
        /// AnyPropertyId, 4, pv).
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD33(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40233, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD33
        {
            set
            {
                base.setProp((AnyPropertyId)40233, value);
            }
        }
        /// <summary>
        /// Field 34 uses id 40234. The call goes straight to the base class, with no logging or
        /// validation in between.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD34(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40234, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD34
        {
            set
            {
                base.setProp((AnyPropertyId)40234, value);
            }
        }
        /// <summary>
        /// Field 35 uses id 40235. No blank line separates it from the property below, which has no
        /// effect on compilation.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD35(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40235, index, pv);
        }
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD35
        {
            set
            {
                base.setProp((AnyPropertyId)40235, value);
            }
        }
        /// <summary>
        /// Field 36 uses id 40236. Like field 14, its property spells the attribute as
        /// System.Obsolete.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD36(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40236, index, pv);
        }
        [System.Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD36
        {
            set
            {
                base.setProp((AnyPropertyId)40236, value);
            }
        }
        /// <summary>
        /// Field 37 maps to 40237, which is 40200 plus 37.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD37(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40237, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD37
        {
            set
            {
                base.setProp((AnyPropertyId)40237, value);
            }
        }
        /// <summary>
        /// Field 38 uses id 40238. Writes through the indexed method and through the property are
        /// both routed by this same id.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD38(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40238, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD38
        {
            set
            {
                base.setProp((AnyPropertyId)40238, value);
            }
        }
        /// <summary>
        /// Field 39 uses id 40239. A caller that needs an unindexed write would use the property
        /// below, at the cost of an obsolete warning.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD39(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40239, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD39
        {
            set
            {
                base.setProp((AnyPropertyId)40239, value);
            }
        }
        /// <summary>
        /// Field 40 uses id 40240. The base keyword fixes which setProp runs, even if a derived
        /// class declares a method named setProp.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD40(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40240, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD40
        {
            set
            {
                base.setProp((AnyPropertyId)40240, value);
            }
        }
        /// <summary>
        /// Field 41 maps to 40241, matching the example of the 40200-plus-number rule.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD41(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40241, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD41
        {
            set
            {
                base.setProp((AnyPropertyId)40241, value);
            }
        }
        /// <summary>
        /// Field 42 uses id 40242. The index is forwarded as passed.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD42(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40242, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD42
        {
            set
            {
                base.setProp((AnyPropertyId)40242, value);
            }
        }
        /// <summary>
        /// Field 43 uses id 40243, and its property below uses the same id.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD43(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40243, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD43
        {
            set
            {
                base.setProp((AnyPropertyId)40243, value);
            }
        }
        /// <summary>
        /// Field 44 uses id 40244. This method has no return value to check, so the caller cannot
        /// tell from it whether the write changed anything.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD44(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40244, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD44
        {
            set
            {
                base.setProp((AnyPropertyId)40244, value);
            }
        }
        /// <summary>
        /// Field 45 maps to 40245.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD45(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40245, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD45
        {
            set
            {
                base.setProp((AnyPropertyId)40245, value);
            }
        }
        /// <summary>
        /// Field 46 uses id 40246. A call with index 1 and value v reaches setProp as (40246, 1,
        /// v).
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD46(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40246, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD46
        {
            set
            {
                base.setProp((AnyPropertyId)40246, value);
            }
        }
        /// <summary>
        /// Field 47 uses id 40247. The property that follows is write-only like the others.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD47(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40247, index, pv);
        }
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD47
        {
            set
            {
                base.setProp((AnyPropertyId)40247, value);
            }
        }
        /// <summary>
        /// Field 48 uses id 40248. Nothing here caches the value, so every call reaches setProp.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD48(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40248, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD48
        {
            set
            {
                base.setProp((AnyPropertyId)40248, value);
            }
        }
        /// <summary>
        /// Field 49 maps to 40249.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD49(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40249, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD49
        {
            set
            {
                base.setProp((AnyPropertyId)40249, value);
            }
        }
        /// <summary>
        /// Field 50 uses id 40250, which is 40200 plus 50.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD50(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40250, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD50
        {
            set
            {
                base.setProp((AnyPropertyId)40250, value);
            }
        }
        /// <summary>
        /// Field 51 uses id 40251. Its property below, like every property here, calls the
        /// index-less setProp overload.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD51(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40251, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD51
        {
            set
            {
                base.setProp((AnyPropertyId)40251, value);
            }
        }
        /// <summary>
        /// Field 52 uses id 40252.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD52(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40252, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD52
        {
            set
            {
                base.setProp((AnyPropertyId)40252, value);
            }
        }
        /// <summary>
        /// Field 53 maps to 40253. Index and value pass through without conversion.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD53(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40253, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD53
        {
            set
            {
                base.setProp((AnyPropertyId)40253, value);
            }
        }
        /// <summary>
        /// Field 54 uses id 40254.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD54(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40254, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD54
        {
            set
            {
                base.setProp((AnyPropertyId)40254, value);
            }
        }
        /// <summary>
        /// Field 55 uses id 40255. A call with index 0 trace: setProp(40255, 0, pv).
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD55(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40255, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD55
        {
            set
            {
                base.setProp((AnyPropertyId)40255, value);
            }
        }
        /// <summary>
        /// Field 56 uses id 40256.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD56(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40256, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD56
        {
            set
            {
                base.setProp((AnyPropertyId)40256, value);
            }
        }
        /// <summary>
        /// Field 57 maps to 40257.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD57(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40257, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD57
        {
            set
            {
                base.setProp((AnyPropertyId)40257, value);
            }
        }
        /// <summary>
        /// Field 58 uses id 40258. The property below hides from completion, but this method does
        /// not.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD58(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40258, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD58
        {
            set
            {
                base.setProp((AnyPropertyId)40258, value);
            }
        }
        /// <summary>
        /// Field 59 uses id 40259.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD59(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40259, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD59
        {
            set
            {
                base.setProp((AnyPropertyId)40259, value);
            }
        }
        /// <summary>
        /// Field 60 uses id 40260, which is 40200 plus 60.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD60(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40260, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD60
        {
            set
            {
                base.setProp((AnyPropertyId)40260, value);
            }
        }
        /// <summary>
        /// Field 61 maps to 40261.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD61(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40261, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD61
        {
            set
            {
                base.setProp((AnyPropertyId)40261, value);
            }
        }
        /// <summary>
        /// Field 62 uses id 40262.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD62(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40262, index, pv);
        }

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD62
        {
            set
            {
                base.setProp((AnyPropertyId)40262, value);
            }
        }
        /// <summary>
        /// Field 63 uses id 40263. As everywhere in this part, index handling is left to setProp.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD63(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40263, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD63
        {
            set
            {
                base.setProp((AnyPropertyId)40263, value);
            }
        }
        /// <summary>
        /// Field 64 uses id 40264.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD64(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40264, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD64
        {
            set
            {
                base.setProp((AnyPropertyId)40264, value);
            }
        }
        /// <summary>
        /// Field 65 maps to 40265.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD65(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40265, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD65
        {
            set
            {
                base.setProp((AnyPropertyId)40265, value);
            }
        }
        /// <summary>
        /// Field 66 uses id 40266.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD66(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40266, index, pv);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD66
        {
            set
            {
                base.setProp((AnyPropertyId)40266, value);
            }
        }
        /// <summary>
        /// Field 67 uses id 40267. It is the last field that has both an indexed method and a
        /// write-only property.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD67(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40267, index, pv);
        }

        /// <summary>
        /// This is the last write-only property in the run. Assigning it sends id 40267 and the
        /// value to the index-less setProp overload.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD67
        {
            set
            {
                base.setProp((AnyPropertyId)40267, value);
            }
        }
        /// <summary>
        /// Field 68 ends the run at id 40268. It has only this indexed method, so calling it is the
        /// one way this part offers to write field 68.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD68(int index, PropertyValue pv)
        {
            base.setProp((AnyPropertyId)40268, index, pv);
        }
    }
}
