// The core of MDPropertyValue: a value keeps its entries by index in its native value (index 0
// holds a plain value, 1..n the values of a property that holds several), and converts from and to the plain types.
using System;
using System.Globalization;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.MasterData
{
    public sealed partial class MDPropertyValue
    {
        /// <summary>The value at one index of the parent value.</summary>
        private unsafe MDPropertyValue(MDPropertyValue parent, int index)
            : this()
        {
            // Entry index of the parent is copied into index 0 of this value. Index 0 is where Get
            // reads a plain value.
            NativeMasterData.SetPropertyValueEntry(this.m_pPropValue, 0, NativeMasterData.GetPropertyValueEntry(parent.m_pPropValue, index));
            // The property list pointer is shared with the parent, not copied.
            this.m_pPropsList = parent.m_pPropsList;
        }

        private unsafe MDPropertyValue(object value)
            : this()
        {
            // Stores the boxed value at index 0. For example, MDPropertyValue v = 5 goes through
            // here with value 5.
            NativeMasterData.SetPropertyValueEntry(this.m_pPropValue, 0, value);
        }

        ~MDPropertyValue()
        {
            this.Dispose(false);
        }

        public static implicit operator MDPropertyValue(string value)
        {
            return new MDPropertyValue(value);
        }

        public static implicit operator MDPropertyValue(int value)
        {
            return new MDPropertyValue(value);
        }

        public static implicit operator MDPropertyValue(double value)
        {
            return new MDPropertyValue(value);
        }

        public static implicit operator MDPropertyValue(bool value)
        {
            return new MDPropertyValue(value);
        }

        internal unsafe EPropertyValue* LocalValue()
        {
            return this.m_pPropValue;
        }

        private unsafe object Get()
        {
            // Every To conversion reads through this method, so all of them look only at index 0,
            // never at indexes 1 and up.
            return NativeMasterData.GetPropertyValueEntry(this.m_pPropValue, 0);
        }

        private unsafe int highestIndex()
        {
            return NativeMasterData.GetPropertyValueHighestIndex(this.m_pPropValue);
        }

        public int ToInt()
        {
            object value = this.Get();
            // A missing value gives 0. Otherwise Convert.ToInt32 is used with the invariant
            // culture: the string "12" gives 12, a double 2.5 rounds to 2, and a string like "abc"
            // throws FormatException.
            return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public double ToDouble()
        {
            object value = this.Get();
            return value == null ? 0.0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public bool ToBool()
        {
            object value = this.Get();
            // A missing value gives false. The string "True" or "true" gives true, and "1" throws
            // FormatException.
            return value != null && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        public DateTime ToTime()
        {
            object value = this.Get();
            // A missing value gives DateTime.MinValue. Strings are parsed with the invariant
            // culture.
            return value == null ? DateTime.MinValue : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The value in several languages; a value set as a plain text is none.</summary>
        public MultiLangString ToMultiLangString()
        {
            return this.Get() as MultiLangString ?? new MultiLangString();
        }

        public PointD ToPointD()
        {
            object value = this.Get();
            // Any value that is not a PointD, including null, gives the point (0, 0).
            return value is PointD ? (PointD)value : new PointD(0.0, 0.0);
        }

        public override string ToString()
        {
            object value = this.Get();
            // A missing value gives "". A double like 1.5 formats as "1.5" in any thread culture,
            // because the invariant culture is used.
            return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The text of the value; values in several languages are not kept apart here.</summary>
        public string ToString(ISOCode.Language language, string strFormat)
        {
            return this.ToString();
        }

        private unsafe void ReleaseNative()
        {
            // The content is destroyed before the block is freed, and the pointer is nulled so a
            // second release does nothing.
            if (this.m_pPropValue != null)
            {
                NativeMasterData.DestroyPropertyValue(this.m_pPropValue);
                NativeMethods.delete(this.m_pPropValue, 40uL);
                this.m_pPropValue = null;
            }
        }
    }

    public sealed partial class MDAnyPropertyId
    {
        private unsafe MDAnyPropertyId(ushort id)
        {
            // Each id object creates its own native descriptor, which ReleaseNative later deletes.
            this.m_pPropDescr = NativeMasterData.NewPropDescr(id);
        }

        ~MDAnyPropertyId()
        {
            this.Dispose(false);
        }

        /// <summary>The property id.</summary>
        public unsafe ushort Id
        {
            get
            {
                // The id is read back from the native descriptor on every access, not kept in a
                // field.
                return NativeMasterData.GetPropDescrId(this.m_pPropDescr);
            }
        }

        private unsafe void ReleaseNative()
        {
            if (this.m_pPropDescr != null)
            {
                NativeMasterData.DeletePropDescr(this.m_pPropDescr);
                this.m_pPropDescr = null;
            }
        }
    }

    public partial class MDPropertyDefinition
    {
        private unsafe void ReleaseNative()
        {
            if (this.m_pDefinition != null)
            {
                // The definition's state is released before its block is freed. The field is then
                // nulled so a later release is skipped.
                NativeMasterData.ReleaseState(this.m_pDefinition);
                NativeMethods.delete(this.m_pDefinition, 8uL);
                this.m_pDefinition = null;
            }
        }
    }
}
