/*
 * Provides write-only entry points for the numbered custom supplementary fields 43 through 98 of
 * Placement3DPropertyList. Each member hands a fixed AnyPropertyId member and the caller's value
 * to setProp, and keeps no state of its own. There are two forms. A property setter passes a whole
 * PropertyValue to the two-argument setProp. For fields 44 to 98 only, a set_ method also passes
 * an int index unchanged to the three-argument setProp. The properties are marked Obsolete and
 * EditorBrowsable(Never), which steers callers toward name-based access while existing assignments
 * still compile.
 */
using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3DPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Obsolete given only a message produces warning CS0618 at each use rather than an error,
        /// so code that still assigns these numbered properties keeps compiling while being pointed
        /// toward name-based access.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD43
        {
            // There is no get accessor, so reading this property, or using a compound form such as
            // += on it, fails to compile; a value written here cannot be read back through this
            // member.
            set
            {
                // The AnyPropertyId member is the only thing telling setProp which field is meant,
                // so its number must match the property name; if this line named field 44, the
                // value would land on field 44 with no compile error, since every id has the same
                // type.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD43, value);
            }
        }

        /// <summary>
        /// Passes index and pv straight to the three-argument setProp with no range or null check,
        /// so bounds handling is entirely setProp's; for example,
        /// set_FUNC_CUSTOM_SUPPLEMENTARYFIELD44(3, v) becomes
        /// setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD44, 3, v).
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD44(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD44, index, pv);

        /// <summary>
        /// EditorBrowsable(Never) hides the member from IntelliSense in code that references this
        /// assembly, but the member stays public and visible to reflection; the attribute order,
        /// which alternates through this class part, has no effect.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD44
        {
            set
            {
                // The value, null included, is forwarded as given; any checking or conversion
                // happens inside the two-argument setProp, not here.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD44, value);
            }
        }

        /// <summary>
        /// The indexed set_ methods carry neither Obsolete nor EditorBrowsable, so calls to them
        /// raise no deprecation warning and they stay listed in IntelliSense while their property
        /// counterparts are hidden.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD45(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD45, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD45
        {
            set
            {
                // The setter has one statement and no guard, so any failure of the write reaches
                // the assigning caller only as an exception thrown by setProp.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD45, value);
            }
        }

        /// <summary>
        /// The void return tells the caller nothing about the previous state of the indexed entry;
        /// what set_FUNC_CUSTOM_SUPPLEMENTARYFIELD46(0, v) does to an existing entry at index 0 is
        /// decided by setProp alone.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD46(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD46, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD46
        {
            set
            {
                // Property writes and indexed writes to field 46 reach setProp through different
                // overloads, so how a whole-value write relates to earlier indexed writes depends
                // on setProp, not on this code.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD46, value);
            }
        }

        /// <summary>
        /// The expression-bodied form (=&gt;) is only shorthand for a block that calls setProp;
        /// writing it as a block body would behave the same.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD47(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD47, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD47
        {
            set
            {
                // Nothing is cached or compared in this class part, so repeated assignments to
                // field 47 each make a fresh setProp call, even with an identical value.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD47, value);
            }
        }

        /// <summary>
        /// Each member names its AnyPropertyId constant directly, so adding a new numbered field
        /// needs the matching AnyPropertyId member first, or the new member will not compile.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD48(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD48, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD48
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD48, value);
            }
        }

        /// <summary>
        /// For example, set_FUNC_CUSTOM_SUPPLEMENTARYFIELD49(5, pv) sends id
        /// FUNC_CUSTOM_SUPPLEMENTARYFIELD49, index 5 and pv; no offset is added to the index and it
        /// is never mapped to another field.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD49(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD49, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD49
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD49, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD50(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD50, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD50
        {
            set
            {
                // Callers that still assign this property compile only with a warning today;
                // removing the property would turn each of those assignments into a compile error.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD50, value);
            }
        }

        /// <summary>
        /// Nothing here checks that pv is non-null or that index is non-negative:
        /// set_FUNC_CUSTOM_SUPPLEMENTARYFIELD51(-1, null) reaches setProp exactly as written.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD51(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD51, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD51
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD51, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD52(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD52, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD52
        {
            set
            {
                // Writing field 52 through the property uses the two-argument setProp, which
                // receives no index at all, so this form cannot target a single entry.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD52, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD53(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD53, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD53
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD53, value);
            }
        }

        /// <summary>
        /// A set_ method taking only a PropertyValue would collide with the property's own setter
        /// name; the leading int parameter keeps the two signatures distinct.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD54(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD54, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD54
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD54, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD55(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD55, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD55
        {
            set
            {
                // C# has no named indexed properties, so the indexed write for each field is a
                // separately named method rather than a second setter on the property.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD55, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD56(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD56, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD56
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD56, value);
            }
        }

        /// <summary>
        /// Picking field 57 requires naming this exact method, because no member here takes the
        /// field number as an argument.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD57(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD57, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD57
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD57, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD58(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD58, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD58
        {
            set
            {
                // Obsolete is checked only at compile time, so assemblies already built against
                // these properties still bind to them at run time without any warning.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD58, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD59(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD59, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD59
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD59, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD60(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD60, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD60
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD60, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD61(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD61, index, pv);

        /// <summary>
        /// The Obsolete text is repeated verbatim on every property, with no shared constant, so
        /// changing the advice means editing each attribute.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD61
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD61, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD62(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD62, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD62
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD62, value);
            }
        }

        /// <summary>
        /// Both setProp overloads used here take the AnyPropertyId first; the indexed overload
        /// places the int between the id and the value, matching the parameter order of these
        /// methods.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD63(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD63, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD63
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD63, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD64(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD64, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD64
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD64, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD65(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD65, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD65
        {
            set
            {
                // For example, list.FUNC_CUSTOM_SUPPLEMENTARYFIELD65 = pv becomes
                // setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD65, pv) and also raises
                // CS0618 at that line.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD65, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD66(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD66, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD66
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD66, value);
            }
        }

        /// <summary>
        /// Any int index takes the same path, whether 0 or int.MaxValue; no arithmetic is done on
        /// it here, so no overflow can arise before setProp.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD67(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD67, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD67
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD67, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD68(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD68, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD68
        {
            set
            {
                // Assigning the same PropertyValue instance to fields 68 and 69 makes one setProp
                // call for each field; whether the fields then share that instance is decided by
                // setProp, not here.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD68, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD69(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD69, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD69
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD69, value);
            }
        }

        /// <summary>
        /// Fields 44 through 98 have one indexed method each, 55 in all, while the properties run
        /// from 43 to 98, 56 in all.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD70(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD70, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD70
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD70, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD71(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD71, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD71
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD71, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD72(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD72, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD72
        {
            set
            {
                // Hidden members still compile when typed by hand and are only left out of
                // completion lists, so searching for the name is how to find callers of field 72
                // that remain.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD72, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD73(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD73, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD73
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD73, value);
            }
        }

        /// <summary>
        /// Calling set_FUNC_CUSTOM_SUPPLEMENTARYFIELD74(1, a) and then
        /// set_FUNC_CUSTOM_SUPPLEMENTARYFIELD74(1, b) makes two setProp calls in that order; which
        /// value remains is for setProp to decide.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD74(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD74, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD74
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD74, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD75(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD75, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD75
        {
            set
            {
                // No locking is done here, so concurrent writes to field 75 are handled only by
                // whatever setProp itself does.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD75, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD76(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD76, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD76
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD76, value);
            }
        }

        /// <summary>
        /// Every indexed method uses the parameter names index and pv, so named arguments such as
        /// (pv: v, index: 2) work the same for each field.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD77(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD77, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD77
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD77, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD78(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD78, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD78
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD78, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD79(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD79, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD79
        {
            set
            {
                // value is the setter's implicit parameter and is typed PropertyValue, so only a
                // PropertyValue, or something implicitly convertible to it, can be assigned.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD79, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD80(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD80, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD80
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD80, value);
            }
        }

        /// <summary>
        /// As an ordinary public method, this can be used as a method group, for example
        /// Action&lt;int, PropertyValue&gt; w = list.set_FUNC_CUSTOM_SUPPLEMENTARYFIELD81; the
        /// setter-only properties cannot be used as method groups.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD81(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD81, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD81
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD81, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD82(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD82, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD82
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD82, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD83(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD83, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD83
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD83, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD84(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD84, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD84
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD84, value);
            }
        }

        /// <summary>
        /// No member here takes a string name, so the name-based access recommended by the Obsolete
        /// message is not available through these members.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD85(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD85, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD85
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD85, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD86(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD86, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD86
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD86, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD87(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD87, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD87
        {
            set
            {
                // A setter-only property can still be assigned in an object initializer, and that
                // use raises the same CS0618 warning.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD87, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD88(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD88, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD88
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD88, value);
            }
        }

        /// <summary>
        /// set_FUNC_CUSTOM_SUPPLEMENTARYFIELD89(0, pv) and the assignment
        /// FUNC_CUSTOM_SUPPLEMENTARYFIELD89 = pv differ only in the setProp overload they reach:
        /// three arguments with index 0, versus two with no index.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD89(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD89, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD89
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD89, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD90(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD90, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD90
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD90, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD91(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD91, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD91
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD91, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD92(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD92, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD92
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD92, value);
            }
        }

        /// <summary>
        /// Unlike the properties, these methods carry no marker of being transitional, so renaming
        /// or removing one breaks its callers with no prior warning.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD93(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD93, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD93
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD93, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD94(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD94, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD94
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD94, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD95(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD95, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD95
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD95, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD96(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD96, index, pv);

        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD96
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD96, value);
            }
        }

        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD97(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD97, index, pv);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD97
        {
            set
            {
                // Setting field 97 through the property and then calling
                // set_FUNC_CUSTOM_SUPPLEMENTARYFIELD97 makes two separate setProp calls in that
                // order; this code links them in no other way.
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD97, value);
            }
        }

        /// <summary>
        /// Field 98 is the highest numbered field here, and its indexed method passes the index
        /// through untouched, the same as every other indexed method.
        /// </summary>
        public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD98(int index, PropertyValue pv)
            => setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD98, index, pv);

        /// <summary>
        /// Because this property is deprecated and set_FUNC_CUSTOM_SUPPLEMENTARYFIELD98 above is
        /// not, the indexed method is the only non-deprecated way to write field 98 among these
        /// members.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD98
        {
            set
            {
                setProp(AnyPropertyId.FUNC_CUSTOM_SUPPLEMENTARYFIELD98, value);
            }
        }
    }
}
