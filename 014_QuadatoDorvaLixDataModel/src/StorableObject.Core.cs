// The core of StorableObject: the native handle it wraps (a copy, released with the object),
// identity by native object, and the write lock.
namespace Quadato.DorvaLix.DataModel
{
    public partial class StorableObject
    {
        private protected unsafe StorableObject(BaseHandle* handle)
        {
            if (handle != null)
            {
                this.m_phObject = Module1.CopyHandle(handle);
            }
        }

        public StorableObject()
        {
        }

        ~StorableObject()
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
            this.setHandleInternal(handle);
        }

        /// <summary>Makes the object wrap the native object of the handle (a handle of any data-model class).</summary>
        private protected unsafe void useHandle(void* handle)
        {
            this.setHandleInternal((BaseHandle*)handle);
        }

        private unsafe void setHandleInternal(BaseHandle* handle)
        {
            this.ReleaseObjectHandle();
            if (handle != null)
            {
                this.m_phObject = Module1.CopyHandle(handle);
            }
        }

        /// <summary>Creates the native object of this class (createStorableObject) in the project of the id and wraps it.</summary>
        private protected unsafe void createInternal(ushort nId)
        {
            BaseHandle* result = (BaseHandle*)Module1.@new(NativeDataModel.HandleSize);
            try
            {
                this.createStorableObject(result, nId);
                this.setHandle(result);
            }
            finally
            {
                Module1.DeleteHandle(result);
            }
        }

        private unsafe void ReleaseObjectHandle()
        {
            if (this.m_phObject != null)
            {
                Module1.DeleteHandle(this.m_phObject);
                this.m_phObject = null;
            }
        }

        private unsafe void LockObject(BaseHandle* handle)
        {
            Module1.LockObject(handle);
        }

        /// <summary>Two wrappers are equal when they wrap the same native object.</summary>
        public static unsafe bool operator ==(StorableObject left, StorableObject right)
        {
            if ((object)left == null || (object)right == null)
            {
                return (object)left == (object)right;
            }
            return (object)left == (object)right || (left.m_phObject != null && right.m_phObject != null && Module1.SameObject(left.m_phObject, right.m_phObject));
        }

        public override int GetHashCode()
        {
            return this.ObjectIdentifier.GetHashCode();
        }
    }
}
