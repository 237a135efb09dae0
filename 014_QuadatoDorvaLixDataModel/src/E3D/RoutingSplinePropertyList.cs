/*
 * Wraps a StorableObject as a RoutingSegmentPropertyList that adds nothing of its own:
 * construction, attached-property collection and disposal all defer to the base, and this class
 * supplies only empty managed and unmanaged release hooks.
 */
using Quadato.DorvaLix.Base;
namespace Quadato.DorvaLix.DataModel.E3D
{
    /// <summary>Property list for the object RoutingSpline.</summary>
    public class RoutingSplinePropertyList : RoutingSegmentPropertyList
    {
        public RoutingSplinePropertyList(StorableObject obj) : base(obj)
        {
        }

        public RoutingSplinePropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

		private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
		{
			base.addAttachedProperties(array);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // When disposing is false, only the unmanaged hook runs, and the finally block
                // still passes false to the base so its cleanup happens either way.
                try
                {
                    ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
} // end for namespace Quadato.DorvaLix.DataModel.E3D
