namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// This is a special data context class.
    /// </summary>
    /// <remarks>
    /// The data context of this class for a storable object is set as a context argument to any action
    /// call if your call context extends this context.
    /// 	<para>
    /// For further details, please refer to the class description of
    /// Quadato::DorvaLix::ApplicationFramework::CallContextArgument.
    /// </para>
    /// </remarks>
    /// <seealso cref="Quadato::DorvaLix::ApplicationFramework::CallContextArgument::CallContextArgument"/>
    /// <seealso cref="Quadato::DorvaLix::ApplicationFramework::ActionCallingContext"/>
    /// <seealso cref="Quadato::DorvaLix::ApplicationFramework::IAction"/>
    /// <seealso cref="Quadato::DorvaLix::ApplicationFramework::CallContextArgument::getDMBaseHandleContext"/>
    public partial class StorableObjectContext : Quadato.DorvaLix.ApplicationFramework.ActionCallingContext
    {
        /// <summary>
        /// All release work lives in disposeUnmanaged, so both dispose paths do the same thing.
        /// </summary>
        private void disposeManaged()
        {
            this.disposeUnmanaged();
        }
        private void disposeUnmanaged()
        {
        }
        /// <summary>
        /// Specifies the storable object instance that is set for this object.
        /// </summary>
        /// <exception cref="System::ArgumentNullException">The <c>handle</c> argument is <see langword="null"/>.</exception>
        /// <seealso cref="Quadato.DorvaLix.DataModel.StorableObject"/>
        public unsafe Quadato.DorvaLix.DataModel.StorableObject StorableObject
        {
            // This property has a setter only; it writes the object's handle into the base handle
            // context.
            set
            {
                if ((object)(value) == null)
                {
                    // The exception names the parameter "handle" and not "value", matching the
                    // documented exception.
                    throw new System.ArgumentNullException("handle", string.Format(Quadato.DorvaLix.DataModel.Module1.off(((System.UInt32)(112))), (object)("handle")));
                }
                {
                    var pCtx = this.GetDMBaseHandleContext();
                    // When the calling context has no base handle context, the assignment is
                    // silently ignored.
                    if ((pCtx != null))
                    {
                        Quadato.DorvaLix.DataModel.Module1.wii(pCtx, value.getHandle());
                    }
                }
            }
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes sure the base context is always disposed, even when local
            // cleanup throws.
            if (disposing)
            {
                try
                {
                    this.disposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.disposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
