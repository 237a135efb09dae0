// The core of UniversalPropertyList: binding to the object's native user handle, and the writes
// (setProp) and reads (get_Property) that every XPropertyList goes through. A list bound to an object reads and
// writes the object's stored properties; a list made without an object keeps its values in a list of its own.
using System;

namespace Quadato.DorvaLix.DataModel
{
    public partial class UniversalPropertyList
    {
        public unsafe UniversalPropertyList(StorableObject obj)
        {
            BaseHandle* phObject = obj.getHandle();
            if (phObject != null)
            {
                this.m_pHUser = (PropertyUserHandle*)Module1.CopyHandle(phObject);
            }
        }

        public UniversalPropertyList()
        {
        }

        ~UniversalPropertyList()
        {
            this.Dispose(false);
        }

        private unsafe void FinalizeNative()
        {
            this.clearSeparateWritePropsList();
            this.m_pWritePropsList = null;
            this.m_pRemovedPropsList = null;
            if (this.m_pPropsList != null)
            {
                NativeModule.DeletePropertyList(this.m_pPropsList);
                this.m_pPropsList = null;
            }
            if (this.m_pHUser != null)
            {
                Module1.DeleteHandle((BaseHandle*)this.m_pHUser);
                this.m_pHUser = null;
            }
        }

        /// <summary>The list the values live in: the object's own, else the pending write list, else this list's.</summary>
        private unsafe EPropertyList* targetList()
        {
            if (this.m_pHUser != null)
            {
                return Module1.GetObjectPropertyList((BaseHandle*)this.m_pHUser);
            }
            EPropertyList* list = this.getPropList();
            if (list == null)
            {
                this.m_pPropsList = Module1.NewPropertyList();
                list = this.m_pPropsList;
            }
            return list;
        }

        /// <summary>Writes all values of the property (every index the value holds).</summary>
        public unsafe void setProp(AnyPropertyId id, PropertyValue value)
        {
            this.setValidProp(id.getPropDescr(), value);
        }

        /// <summary>Writes the value at one index of a property that holds several values.</summary>
        public unsafe void setProp(AnyPropertyId id, int index, PropertyValue value)
        {
            Module1.SetPropertyValue(this.targetList(), id.getPropertyId(), index, value.LocalValue());
        }

        private protected unsafe void setValidProp(EPropDescr* propDescr, PropertyValue propVal)
        {
            Module1.SetPropertyValue(this.targetList(), Module1.GetPropDescrId(propDescr), -1, propVal.LocalValue());
        }

        /// <summary>Reads the value at one index of the property.</summary>
        public unsafe PropertyValue get_Property(AnyPropertyId id, int index)
        {
            PropertyValue result = new PropertyValue();
            Module1.GetPropertyValue(this.targetList(), id.getPropertyId(), index, result.LocalValue());
            return result;
        }

        /// <summary>Reads all values of the property.</summary>
        public unsafe PropertyValue this[AnyPropertyId id]
        {
            get
            {
                PropertyValue result = new PropertyValue();
                Module1.GetPropertyValue(this.targetList(), id.getPropertyId(), -1, result.LocalValue());
                return result;
            }
            set
            {
                this.setProp(id, value);
            }
        }

        /// <summary>Whether the property holds a value.</summary>
        public unsafe bool Exists(AnyPropertyId id)
        {
            return Module1.HasPropertyValue(this.targetList(), id.getPropertyId());
        }

        /// <summary>Copies the values into the destination list; with bOverwrite false, values the destination holds stay.</summary>
        public unsafe void CopyTo(UniversalPropertyList destination, bool bOverwrite)
        {
            Module1.CopyPropertyList(this.targetList(), destination.targetList(), bOverwrite);
        }
    }
}
