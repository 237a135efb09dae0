/*
 * Routing segment property list that relies wholly on Function3DPropertyList. Construction binds
 * or defaults through the base, and the attached property set is whatever the base adds. Dispose
 * performs an empty step and then hands the disposing flag to the base.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.E3D;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public class RoutingSegmentPropertyList : Function3DPropertyList
    {
        public RoutingSegmentPropertyList(StorableObject obj) : base(obj)
        {
        }

        public RoutingSegmentPropertyList()
        {
        }

        private void EmptyStepOne()
        {
        }

        private void EmptyStepTwo()
        {
        }

        /// <summary>
        /// Delegates straight to the base, so the set is filled the same way as for any
        /// Function3DPropertyList.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }

        /// <summary>
        /// base.Dispose sits in finally so it still runs if a step throws. The return after the
        /// first step prevents a second base call with false.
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
