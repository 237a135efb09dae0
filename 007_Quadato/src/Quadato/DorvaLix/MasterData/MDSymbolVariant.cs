/*
 * Represents a symbol variant as a handle-backed object. Incoming handles go through
 * Module1.ToSymbolVariantHandle, and the typed property list is built on first access, wired to
 * the change handlers and then cached.
 */
#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public class MDSymbolVariant : PropertiesAndHandleObject
    {
        /// <summary>
        /// Converts the handle with Module1.ToSymbolVariantHandle before passing it to useHandle.
        /// </summary>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            this.useHandle((BaseHandle*)Module1.ToSymbolVariantHandle(handle));
        }

        
        /// <summary>
        /// On first read the list is created and its before-set and after-set delegates point at
        /// BeforeChanging and AfterChanging. Later reads skip that setup.
        /// </summary>
        public MDSymbolVariantPropertyList Properties
        {
            get
            {
                if (this.m_propertyList == null)
                {
                    this.createPropertyList();
                    this.m_propertyList.BeforeSetProperty = new PropertySetNotification(this.BeforeChanging);
                    this.m_propertyList.AfterSetProperty = new PropertySetNotification(this.AfterChanging);
                }
                return (MDSymbolVariantPropertyList)this.m_propertyList;
            }
        }

        
        private protected unsafe MDSymbolVariant(SymbolVariantHandle* handle) : base((BaseHandle*)handle)
        {
        }

        
        /// <summary>
        /// Must store the list in m_propertyList, because Properties discards this return value and
        /// reads the field.
        /// </summary>
        private protected override PropertiesAndHandleObjectPropertyList createPropertyList()
        {
            MDSymbolVariantPropertyList mdsymbolVariantPropertyList = new MDSymbolVariantPropertyList(this);
            this.m_propertyList = mdsymbolVariantPropertyList;
            return mdsymbolVariantPropertyList;
        }

        protected internal enum DMClassId
        {
            InternalTypeId = 45
        }
    }
}

#pragma warning restore 1591
