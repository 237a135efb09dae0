// The core of AnyPropertyId: the id it carries, its native descriptor and the conversions the
// property lists use (a number, written as a cast or as a plain constant).
using System;

namespace Quadato.DorvaLix.DataModel
{
    public sealed partial class AnyPropertyId
    {
        public unsafe AnyPropertyId(ushort id)
        {
            this.m_PropertyDatabaseId = id;
            this.m_pPropDescr = Module1.NewPropDescr(id);
        }

        ~AnyPropertyId()
        {
            this.Dispose(false);
        }

        /// <summary>The raw id: the same number for every kind of object.</summary>
        public ushort getPropertyId()
        {
            return this.m_PropertyDatabaseId;
        }

        internal unsafe EPropDescr* getPropDescr()
        {
            return this.m_pPropDescr;
        }

        private unsafe void FinalizeNative()
        {
            if (this.m_pPropDescr != null)
            {
                Module1.DeletePropDescr(this.m_pPropDescr);
                this.m_pPropDescr = null;
            }
        }

        /// <summary>The lists write an id as a number: setProp(20108, value) or (AnyPropertyId)20235.</summary>
        public static implicit operator AnyPropertyId(int id)
        {
            return new AnyPropertyId((ushort)id);
        }

        public static implicit operator ushort(AnyPropertyId id)
        {
            return id.getPropertyId();
        }

        public override bool Equals(object obj)
        {
            AnyPropertyId other = obj as AnyPropertyId;
            return (object)other != null && other.m_PropertyDatabaseId == this.m_PropertyDatabaseId;
        }

        public override int GetHashCode()
        {
            return this.m_PropertyDatabaseId;
        }

        public override string ToString()
        {
            return this.m_PropertyDatabaseId.ToString();
        }
    }
}
