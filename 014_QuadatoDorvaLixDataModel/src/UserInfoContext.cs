// Members of UserInfo and StorableObjectContext: the mode the user has the
// project open in (the native user handle holds it), and the object an action's calling context hands over.
namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>The user's session on the project database (the user handle itself here).</summary>
        internal static UserHandle* vsk(UserHandle* userHandle) => userHandle;

        /// <summary>The mode the session has the database open in (Standard when not set).</summary>
        internal static DbPtOpenMode vse(UserHandle* session)
        {
            object mode = NativeHandle.Get<object>(session);
            return mode is DbPtOpenMode ? (DbPtOpenMode)mode : DbPtOpenMode.Standard;
        }

        /// <summary>Puts the object of the handle into the calling context.</summary>
        internal static void wii(AfActionCallingContext* pCtx, BaseHandle* hObject) => global::Module1.SetCallingContextObject(pCtx, hObject);
    }

    public partial class UserInfo
    {
        private unsafe void ReleaseOnDispose()
        {
            this.ReleaseUserHandle();
        }

        /// <summary>Releases the native user handle.</summary>
        private unsafe void ReleaseUserHandle()
        {
            if (this.m_userHandle != null)
            {
                NativeHandle.Detach(this.m_userHandle);
                Module1.delete(this.m_userHandle);
                this.m_userHandle = null;
            }
        }
    }

    public partial class StorableObjectContext
    {
        /// <summary>The native calling context, which holds the object handed to the action.</summary>
        private unsafe AfActionCallingContext* GetDMBaseHandleContext() => this.GetInternalContext();
    }
}
