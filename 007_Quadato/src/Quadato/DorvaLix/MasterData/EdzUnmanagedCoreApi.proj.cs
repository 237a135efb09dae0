/*
 * Wraps a pointer to an unmanaged BaseHandle together with a lazily built property list, and sends
 * disposal through one cleanup routine. The Properties getter builds the list on first read and
 * wires its before-set and after-set notifications to overridable methods, so subclasses can react
 * to property changes. Dispose(true) and Dispose(false) both end in edzUnmanagedCoreApiFinalizing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.ComponentModel;

namespace Quadato.DorvaLix.MasterData
{
    public partial class PropertiesAndHandleObject : IDisposable
    {
        /// <summary>
        /// The constructor sets this to a null pointer.
        /// </summary>
        private protected unsafe BaseHandle* m_phObject;

        /// <summary>
        /// Stays null until Properties is first read.
        /// </summary>
        private protected PropertiesAndHandleObjectPropertyList m_propertyList;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe PropertiesAndHandleObject()
        {
            this.m_phObject = (BaseHandle*)0;
            this.m_propertyList = null;
        }

        private void edzUnmanagedCoreApiDisposing()
        {
            // The managed-dispose path runs the same cleanup as the finalizing path.
            this.edzUnmanagedCoreApiFinalizing();
        }

        /// <summary>
        /// The property list of the QUADATO operation object instance.
        /// </summary>
        public PropertiesAndHandleObjectPropertyList Properties
        {
            get
            {
                if (this.m_propertyList == null)
                {
                    // createPropertyList stores the new list in m_propertyList, so the next two
                    // lines can use the field; an override that skips that assignment makes them
                    // throw a NullReferenceException.
                    this.createPropertyList();
                    this.m_propertyList.BeforeSetProperty = new PropertySetNotification(this.BeforeChanging);
                    this.m_propertyList.AfterSetProperty = new PropertySetNotification(this.AfterChanging);
                }

                return this.m_propertyList;
            }
        }

        /// <summary>
        /// Empty by default; subclasses override this and AfterChanging to run code around each
        /// property set.
        /// </summary>
        internal virtual void BeforeChanging()
        {
        }

        internal virtual void AfterChanging()
        {
        }

        private protected virtual PropertiesAndHandleObjectPropertyList createPropertyList()
        {
            PropertiesAndHandleObjectPropertyList objectPropertyList = new PropertiesAndHandleObjectPropertyList(this);
            this.m_propertyList = objectPropertyList;
            return objectPropertyList;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.edzUnmanagedCoreApiDisposing();
            }
            else
            {
                this.edzUnmanagedCoreApiFinalizing();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Called after the explicit cleanup so the garbage collector does not finalize this
            // object later.
            GC.SuppressFinalize(this);
        }
    }
}
