// The core of PropertiesAndHandleObject: the native handle it wraps (a copy, released with the
// object), the loading of the stored values into its property list, the writing of changed values and the parsing of
// data-model identifiers.
namespace Quadato.DorvaLix.MasterData
{
    public partial class PropertiesAndHandleObject
    {
        private bool m_bLoaded;

        private protected unsafe PropertiesAndHandleObject(BaseHandle* handle)
            : this()
        {
            this.useHandle(handle);
        }

        ~PropertiesAndHandleObject()
        {
            this.Dispose(false);
        }

        internal unsafe BaseHandle* getHandle()
        {
            return this.m_phObject;
        }

        /// <summary>Makes the object wrap the native object of the handle (a copy of it).</summary>
        internal virtual unsafe void setHandle(BaseHandle* handle)
        {
            this.useHandle(handle);
        }

        private protected unsafe void useHandle(void* handle)
        {
            this.releaseHandle();
            if (handle != null)
            {
                this.m_phObject = Module1.CopyHandle((BaseHandle*)handle);
            }
            this.m_bLoaded = false;
        }

        private unsafe void releaseHandle()
        {
            if (this.m_phObject != null)
            {
                Module1.DeleteHandle(this.m_phObject);
                this.m_phObject = null;
            }
        }

        private void edzUnmanagedCoreApiFinalizing()
        {
            if (this.m_propertyList != null)
            {
                this.m_propertyList.Dispose();
                this.m_propertyList = null;
            }
            this.releaseHandle();
        }

        /// <summary>Reads the stored values of the native object into the property list, once.</summary>
        internal unsafe void LoadIfNecessary()
        {
            if (!this.m_bLoaded && this.m_phObject != null)
            {
                NativeMasterData.LoadItemProperties(this.m_phObject, this.Properties.getPropsList());
                this.m_bLoaded = true;
            }
        }

        /// <summary>Stores the values changed since the last store in the native object.</summary>
        internal unsafe void storeChanges()
        {
            if (this.m_propertyList != null && this.m_phObject != null)
            {
                NativeMasterData.StoreItemProperties(this.m_phObject, this.m_propertyList.getChangedPropsList());
                NativeMasterData.ClearPropertyList(this.m_propertyList.getChangedPropsList());
            }
        }

        /// <summary>Forgets the values changed and read: the next access reads the stored values again.</summary>
        internal unsafe void discardChanges()
        {
            if (this.m_propertyList != null)
            {
                NativeMasterData.ClearPropertyList(this.m_propertyList.getChangedPropsList());
                NativeMasterData.ClearPropertyList(this.m_propertyList.getPropsList());
            }
            this.m_bLoaded = false;
        }

        /// <summary>
        /// The object a data-model identifier names, wrapped in the class of its type; obj stays as it is when the
        /// identifier names none (nType 65535: an object of any type).
        /// </summary>
        internal static unsafe void parseObjInternal<T>(string strObject, ref T obj, bool bWrap, ushort nType) where T : PropertiesAndHandleObject
        {
            BaseHandle* handle = NativeMasterData.ParseItemIdentifier(strObject, nType);
            if (handle != null)
            {
                try
                {
                    T found = MDPartsDatabase.wrapItem(null, handle) as T;
                    if (found != null && bWrap)
                    {
                        obj = found;
                    }
                }
                finally
                {
                    Module1.DeleteHandle(handle);
                }
            }
        }
    }
}
