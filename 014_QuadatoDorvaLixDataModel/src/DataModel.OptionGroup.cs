using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Container for properties of an option group. It extends the base class <see cref="T:Quadato.DorvaLix.DataModel.OptionBasePropertyList" />.
    /// </summary>
    public class OptionGroupPropertyList : OptionBasePropertyList
    {
        public OptionGroupPropertyList(StorableObject obj) : base(obj)
        {
        }

        public OptionGroupPropertyList()
        {
        }

        /// <summary>
        /// Left empty, so all release work falls to OptionBasePropertyList.
        /// </summary>
        private void ReleaseManaged()
        {
        }

        /// <summary>
        /// Left empty, so the finalizer path frees nothing of this class's own before the base
        /// class runs.
        /// </summary>
        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// Identifier 23100 is the name; the class indexer writes to 23104, the description, and
        /// not to this property.
        /// </summary>
        [SpecialName]
        public void set_OPTIONGROUP_NAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)23100, index, pv); }

        /// <summary>
        /// [OPTIONGROUP/NAME] - Name of the option group. Default value: "".
        /// </summary>
        public PropertyValue OPTIONGROUP_NAME { set { this.setProp((AnyPropertyId)23100, value); } }

        /// <summary>
        /// Indexed value of [OPTIONGROUP/DESCR].
        /// </summary>
        public PropertyValue this[int index] { set { this.setProp((AnyPropertyId)23104, index, value); } }

        /// <summary>
        /// [OPTIONGROUP/DESCR] - Description of the option group. Default value: "".
        /// </summary>
        public PropertyValue OPTIONGROUP_DESCR { set { this.setProp((AnyPropertyId)23104, value); } }

        /// <summary>
        /// Dispose method
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // True means an explicit Dispose call; false means the finalizer path.
            if (disposing)
            {
                try
                {
                    // If this throws, the finally block still disposes the base class.
                    this.ReleaseManaged();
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
                    // Runs on the finalizer path, so only unmanaged state may be touched here.
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
