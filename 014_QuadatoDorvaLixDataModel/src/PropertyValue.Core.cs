// The core of PropertyValue: a value keeps its entries by index in its native value (index 0
// holds a plain value, 1..n the values of a property that holds several), and converts from and to the plain types.
using System;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel
{
    public sealed partial class PropertyValue
    {
        /// <summary>The value at one index of the parent value.</summary>
        private unsafe PropertyValue(PropertyValue parent, int index)
            : this()
        {
            // Copies only the parent's entry at index into this value's slot 0, which is the slot
            // Get, Set and the conversions use.
            Module1.CopyPropertyValueEntry(parent.m_pPropValue, index, this.m_pPropValue, 0);
            this.m_pPropsList = parent.m_pPropsList;
        }

        public PropertyValue(string value)
            : this()
        {
            this.Set(value);
        }

        public PropertyValue(int value)
            : this()
        {
            this.Set(value);
        }

        public PropertyValue(double value)
            : this()
        {
            this.Set(value);
        }

        public PropertyValue(bool value)
            : this()
        {
            this.Set(value);
        }

        /// <summary>
        /// Dispose(false) marks the finalizer path of the dispose pattern.
        /// </summary>
        ~PropertyValue()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Writes slot 0 only; other indexes keep their entries.
        /// </summary>
        private unsafe void Set(object value)
        {
            Module1.SetPropertyValueEntry(this.m_pPropValue, 0, value);
        }

        private unsafe object Get()
        {
            return Module1.GetPropertyValueEntry(this.m_pPropValue, 0);
        }

        /// <summary>
        /// Every implicit conversion from a plain type allocates a new PropertyValue.
        /// </summary>
        public static implicit operator PropertyValue(string value)
        {
            return new PropertyValue(value);
        }

        public static implicit operator PropertyValue(int value)
        {
            return new PropertyValue(value);
        }

        public static implicit operator PropertyValue(double value)
        {
            return new PropertyValue(value);
        }

        public static implicit operator PropertyValue(bool value)
        {
            return new PropertyValue(value);
        }

        /// <summary>
        /// A null PropertyValue throws NullReferenceException here, because ToInt is called on it.
        /// </summary>
        public static implicit operator int(PropertyValue p)
        {
            return p.ToInt();
        }

        public static implicit operator double(PropertyValue p)
        {
            return p.ToDouble();
        }

        public static implicit operator bool(PropertyValue p)
        {
            return p.ToBool();
        }

        /// <summary>Whether the value holds nothing at any index.</summary>
        public unsafe bool IsEmpty
        {
            get
            {
                // Counts entries at every index, so an empty slot 0 alone does not make the value
                // empty.
                return Module1.GetPropertyValueCount(this.m_pPropValue) == 0;
            }
        }

        public int ToInt()
        {
            object value = this.Get();
            // Doubles round to even: 2.5 gives 2 and 3.5 gives 4, while the string "4.2" throws
            // FormatException.
            return value == null ? 0 : Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public double ToDouble()
        {
            object value = this.Get();
            return value == null ? 0.0 : Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public bool ToBool()
        {
            object value = this.Get();
            // Numbers are true when not zero; strings must read "True" or "False", in any case, or
            // FormatException is thrown.
            return value != null && Convert.ToBoolean(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            object value = this.Get();
            // Invariant formatting: the double 1.5 gives "1.5", true gives "True", and a null
            // entry gives an empty string.
            return value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The text of the value; values in several languages are not kept apart here.</summary>
        public string ToString(ISOCode.Language language, string strFormat)
        {
            // Both arguments are ignored; the result equals ToString().
            return this.ToString();
        }

        public bool Equals(PropertyValue other)
        {
            // Compares text, not type: the int 1, the double 1.0 and the string "1" all format as
            // "1", so they are equal when their highest indexes match.
            return (object)other != null && this.ToString() == other.ToString() && this.highestIndex() == other.highestIndex();
        }

        private unsafe int highestIndex()
        {
            return Module1.GetPropertyValueHighestIndex(this.m_pPropValue);
        }

        internal unsafe void getEPropertyValue(EPropertyValue* value, bool bAll)
        {
            Module1.CopyPropertyValue(this.m_pPropValue, value, bAll);
        }

        internal unsafe EPropertyValue* LocalValue()
        {
            // Returns the held pointer itself; ReleasePropertyValue frees it, so it must not be
            // kept past this value's release.
            return this.m_pPropValue;
        }

        private unsafe void ReleasePropertyValue()
        {
            // Setting the pointer to null after freeing it makes a second release do nothing.
            if (this.m_pPropValue != null)
            {
                Module1.DestroyPropertyValue(this.m_pPropValue);
                Module1.delete(this.m_pPropValue, 40uL);
                this.m_pPropValue = null;
            }
        }
    }
}
