/*
 * Exposes a StorableObject through the Placement3DPropertyList base without adding any properties.
 * The object constructor hands the wrapped object straight to the base, and attached properties
 * are collected only by the base. Disposal runs this class's empty release hook for the given
 * flag, then passes that same flag on to the base.
 */
using Quadato.DorvaLix.Base;
namespace Quadato.DorvaLix.DataModel.E3D
{
    /// <summary>Property list for the object RoutingAccessory.</summary>
    /// \includedoc plplistwrappers_placement3d.txt
    public class RoutingAccessoryPropertyList : Placement3DPropertyList
    {
        public RoutingAccessoryPropertyList(StorableObject obj) : base(obj)
        {
        }

        public RoutingAccessoryPropertyList()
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
                // The finally block makes base.Dispose(true) run even if the release hook throws,
                // so the base's cleanup is never skipped.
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
