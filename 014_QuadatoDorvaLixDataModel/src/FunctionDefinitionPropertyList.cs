/*
 * Function definition property list built directly on StorableObjectPropertyList with nothing
 * added. Constructors bind or default through the base, attached properties come only from the
 * base, and Dispose forwards the disposing flag to the base after an empty step.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
    public class FunctionDefinitionPropertyList : StorableObjectPropertyList
    {
        public FunctionDefinitionPropertyList(StorableObject obj) : base(obj)
        {
        }

        public FunctionDefinitionPropertyList()
        {
        }

        private void EmptyStepOne()
        {
        }

        private void EmptyStepTwo()
        {
        }

        /// <summary>
        /// Leaves the set exactly as the StorableObjectPropertyList override fills it.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }

        /// <summary>
        /// finally runs the base disposal even on an exception from a step. The return ends the
        /// disposing path before the finalizer path could also call the base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.EmptyStepOne();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.EmptyStepTwo();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
