// The core of PropertiesAndHandleObjectPropertyList: reading and writing values by property id.
// The list holds the values read from its object and the values changed since (written to the object when the
// parts-database transaction commits); each write is announced to the object before and after.
namespace Quadato.DorvaLix.MasterData
{
    public partial class PropertiesAndHandleObjectPropertyList
    {
        public PropertiesAndHandleObjectPropertyList(PropertiesAndHandleObject obj)
            : this()
        {
            this.m_ParentObject = obj;
        }

        /// <summary>All values of the property.</summary>
        public MDPropertyValue this[MDAnyPropertyId id]
        {
            get
            {
                return this.get_Property(id, -1);
            }
            set
            {
                this.setProp(id, -1, value);
            }
        }

        /// <summary>The value at one index of a property that holds several values.</summary>
        public MDPropertyValue this[MDAnyPropertyId id, int index]
        {
            get
            {
                return this.get_Property(id, index);
            }
            set
            {
                this.setProp(id, index, value);
            }
        }

        /// <summary>Whether the property holds a value.</summary>
        public unsafe bool Exists(MDAnyPropertyId id)
        {
            this.loadParent();
            return NativeMasterData.HasPropertyValue(this.getPropsList(), id.Id);
        }

        private void loadParent()
        {
            if (this.m_ParentObject != null)
            {
                this.m_ParentObject.LoadIfNecessary();
            }
        }

        private unsafe MDPropertyValue get_Property(MDAnyPropertyId id, int index)
        {
            this.loadParent();
            MDPropertyValue result = new MDPropertyValue();
            NativeMasterData.GetPropertyValue(this.getPropsList(), id.Id, index, result.LocalValue());
            return result;
        }

        private unsafe void setProp(MDAnyPropertyId id, int index, MDPropertyValue value)
        {
            if (this.m_BeforeSetProperty != null)
            {
                this.m_BeforeSetProperty();
            }
            this.loadParent();
            NativeMasterData.SetPropertyValue(this.getPropsList(), id.Id, index, value.LocalValue());
            using (MDPropertyValue all = new MDPropertyValue())
            {
                NativeMasterData.GetPropertyValue(this.getPropsList(), id.Id, -1, all.LocalValue());
                NativeMasterData.SetPropertyValue(this.getChangedPropsList(), id.Id, -1, all.LocalValue());
            }
            if (this.m_AfterSetProperty != null)
            {
                this.m_AfterSetProperty();
            }
        }
    }
}
