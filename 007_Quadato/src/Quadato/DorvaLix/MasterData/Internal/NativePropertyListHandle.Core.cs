// The core of NativePropertyListHandle: it owns one native property list.
namespace Quadato.DorvaLix.MasterData.Internal
{
    public partial class NativePropertyListHandle
    {
        ~NativePropertyListHandle()
        {
            // Runs only as a finalizer, so false is passed to Dispose.
            this.Dispose(false);
        }

        internal unsafe void createNativeMember()
        {
            // Any existing list is destroyed first, so a second call replaces the list instead of
            // losing it.
            this.DESTROY();
            this.native = NativeMasterData.NewPropertyList();
        }

        private unsafe void DESTROY()
        {
            // Nulling after delete makes a repeated DESTROY a no-op.
            if (this.native != null)
            {
                NativeMasterData.DeletePropertyList(this.native);
                this.native = null;
            }
        }
    }
}
