/*
 * Gives the project property list write-only accessors that send each value to a fixed numeric
 * property id through setProp, plus its dispose step. Each numbered supplementary field has two
 * entry points that must stay on one id: a plain property that writes the whole value and a set_
 * method that writes one index of it. The plain properties are marked obsolete and hidden from
 * code completion, while the indexed methods carry neither attribute. None of the accessors has a
 * getter. Dispose picks one of two cleanup steps from the disposing flag and then always passes
 * that same flag to the base class.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
    public partial class ProjectPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Indexed writes from this indexer go to property 59999, the same id that PROJ_IS_PPE
        /// writes without an index, so project[i] = v sets element i of that property.
        /// </summary>
        public PropertyValue this[int index] { set => setProp((AnyPropertyId)59999, index, value); }

        /// <summary>
        /// Writes property 59999 without an index; the indexer above writes the same id at a given
        /// index.
        /// </summary>
        public PropertyValue PROJ_IS_PPE { set => setProp((AnyPropertyId)59999, value); }

        /// <summary>
        /// The numbered supplementary fields 72 to 100 map to property ids 40072 to 40100, so field
        /// N always uses id 40000 + N; for example field 85 writes id 40085.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD72 { set => setProp((AnyPropertyId)40072, value); }

        /// <summary>
        /// Indexed form of field 72 for multi-valued use; it writes the same id 40072 as the
        /// property above, but only at the given index.
        /// </summary>
        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD72(int index, PropertyValue pv)
        {
            // The index goes straight to setProp with no range check here, so field 72 accepts
            // whatever index setProp accepts.
            setProp((AnyPropertyId)40072, index, pv);
        }

        /// <summary>
        /// Obsolete makes each use of this setter raise a compiler warning, and EditorBrowsable
        /// Never hides it from code completion; the indexed method below has neither attribute.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD73 { set => setProp((AnyPropertyId)40073, value); }

        /// <summary>
        /// Indexed counterpart of field 73, writing id 40073 at the given index.
        /// </summary>
        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD73(int index, PropertyValue pv)
        {
            // Index is forwarded as given; its range is left to setProp.
            setProp((AnyPropertyId)40073, index, pv);
        }

        /// <summary>
        /// Field 74 writes id 40074, the same id set_PROJ_CUSTOM_SUPPLEMENTARYFIELD74 writes at an
        /// index.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD74 { set => setProp((AnyPropertyId)40074, value); }

        /// <summary>
        /// Unlike the property above, this method is neither obsolete nor hidden, so callers get no
        /// warning for using it.
        /// </summary>
        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD74(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40074, index, pv);
        }

        /// <summary>
        /// Field 75 writes id 40075; a whole-value write here and an indexed write below address
        /// one property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD75 { set => setProp((AnyPropertyId)40075, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD75(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40075, index, pv);
        }

        /// <summary>
        /// Field 76 follows the same pairing, with id 40076 shared by the property and the indexed
        /// method.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD76 { set => setProp((AnyPropertyId)40076, value); }

        /// <summary>
        /// Writes id 40076 at the given index; the value object goes to setProp as passed.
        /// </summary>
        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD76(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40076, index, pv);
        }

        /// <summary>
        /// The attributes here are in the reverse order from field 76, which has no effect; both
        /// still apply.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD77 { set => setProp((AnyPropertyId)40077, value); }

        /// <summary>
        /// Field 77, id 40077, written at the given index.
        /// </summary>
        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD77(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40077, index, pv);
        }

        /// <summary>
        /// Field 78 maps to id 40078 under the same rule as the fields before it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD78 { set => setProp((AnyPropertyId)40078, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD78(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40078, index, pv);
        }

        /// <summary>
        /// Field 79 writes id 40079; being write-only, it cannot be used to read the current value.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD79 { set => setProp((AnyPropertyId)40079, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD79(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40079, index, pv);
        }

        /// <summary>
        /// Field 80 maps to id 40080.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD80 { set => setProp((AnyPropertyId)40080, value); }

        /// <summary>
        /// Indexed write of id 40080, with no attributes and so no warning.
        /// </summary>
        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD80(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40080, index, pv);
        }

        /// <summary>
        /// Both the property and this setter must share one id per field; a mismatch would silently
        /// write another field's data.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD81 { set => setProp((AnyPropertyId)40081, value); }

        /// <summary>
        /// Must use 40081, the id of the property above it, to stay paired with field 81.
        /// </summary>
        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD81(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40081, index, pv);
        }

        /// <summary>
        /// Field 82 maps to id 40082.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD82 { set => setProp((AnyPropertyId)40082, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD82(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40082, index, pv);
        }

        /// <summary>
        /// Field 83 maps to id 40083, shared with the indexed method below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD83 { set => setProp((AnyPropertyId)40083, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD83(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40083, index, pv);
        }

        /// <summary>
        /// Field 84 writes id 40084.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD84 { set => setProp((AnyPropertyId)40084, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD84(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40084, index, pv);
        }

        /// <summary>
        /// Field 85 writes id 40085; its indexed method below writes the same id.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD85 { set => setProp((AnyPropertyId)40085, value); }

        /// <summary>
        /// Writes element index of id 40085.
        /// </summary>
        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD85(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40085, index, pv);
        }

        /// <summary>
        /// Field 86 maps to id 40086.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD86 { set => setProp((AnyPropertyId)40086, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD86(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40086, index, pv);
        }

        /// <summary>
        /// Field 87 maps to id 40087.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD87 { set => setProp((AnyPropertyId)40087, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD87(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40087, index, pv);
        }

        /// <summary>
        /// Field 88 maps to id 40088.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD88 { set => setProp((AnyPropertyId)40088, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD88(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40088, index, pv);
        }

        /// <summary>
        /// Field 89 maps to id 40089.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD89 { set => setProp((AnyPropertyId)40089, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD89(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40089, index, pv);
        }

        /// <summary>
        /// Field 90 maps to id 40090.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD90 { set => setProp((AnyPropertyId)40090, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD90(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40090, index, pv);
        }

        /// <summary>
        /// Field 91 maps to id 40091.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD91 { set => setProp((AnyPropertyId)40091, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD91(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40091, index, pv);
        }

        /// <summary>
        /// Field 92 maps to id 40092.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD92 { set => setProp((AnyPropertyId)40092, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD92(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40092, index, pv);
        }

        /// <summary>
        /// Field 93 maps to id 40093.
        /// </summary>
        [Obsolete("Please access user-defined properties by identifying name.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD93 { set => setProp((AnyPropertyId)40093, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD93(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40093, index, pv);
        }

        /// <summary>
        /// Field 94 maps to id 40094.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD94 { set => setProp((AnyPropertyId)40094, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD94(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40094, index, pv);
        }

        /// <summary>
        /// Field 95 maps to id 40095.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD95 { set => setProp((AnyPropertyId)40095, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD95(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40095, index, pv);
        }

        /// <summary>
        /// Field 96 maps to id 40096.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD96 { set => setProp((AnyPropertyId)40096, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD96(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40096, index, pv);
        }

        /// <summary>
        /// Field 97 maps to id 40097.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD97 { set => setProp((AnyPropertyId)40097, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD97(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40097, index, pv);
        }

        /// <summary>
        /// Field 98 maps to id 40098.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD98 { set => setProp((AnyPropertyId)40098, value); }

        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD98(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40098, index, pv);
        }

        /// <summary>
        /// Field 99 maps to id 40099.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD99 { set => setProp((AnyPropertyId)40099, value); }

        /// <summary>
        /// Indexed write of id 40099, the same id as the field 99 property above.
        /// </summary>
        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD99(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)40099, index, pv);
        }

        /// <summary>
        /// Last of the numbered fields; field 100 maps to id 40100 under the same 40000 + N rule.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Please access user-defined properties by identifying name.")]
        public PropertyValue PROJ_CUSTOM_SUPPLEMENTARYFIELD100 { set => setProp((AnyPropertyId)40100, value); }

        /// <summary>
        /// Indexed counterpart of field 100, writing id 40100 at the given index.
        /// </summary>
        public void set_PROJ_CUSTOM_SUPPLEMENTARYFIELD100(int index, PropertyValue pv)
        {
            // Like the other indexed methods, this one is neither obsolete nor hidden.
            setProp((AnyPropertyId)40100, index, pv);
        }

        /// <summary>
        /// Dispose pattern: true means an explicit Dispose call and false means the finalizer path.
        /// The base class is disposed in both cases.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On the explicit path the return inside try still runs the finally, so
            // base.Dispose(true) runs even if the cleanup step throws.
            if (disposing)
            {
                // The return keeps control from reaching the second block, so each call runs only
                // one of EmptyStepOne and EmptyStepTwo.
                try
                {
                    // If EmptyStepOne throws, base.Dispose(true) still runs and the exception then
                    // leaves Dispose.
                    this.EmptyStepOne();
                    return;
                }
                finally
                {
                    // Runs after EmptyStepOne whether or not it throws, so the base resources are
                    // always released on this path.
                    base.Dispose(true);
                }
            }
            // Reached only when disposing is false; this is the finalizer path, which skips the
            // explicit-path cleanup.
            try
            {
                // If EmptyStepTwo throws, base.Dispose(false) still runs before the exception
                // leaves Dispose.
                this.EmptyStepTwo();
            }
            finally
            {
                // Runs even if EmptyStepTwo throws, so base.Dispose(false) is always reached on
                // this path.
                base.Dispose(false);
            }
        }
    }
}
