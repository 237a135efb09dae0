/*
 * Wraps a StorableObject through the GraphicalPlacementPropertyList base and adds write-only
 * access to property id 19017, either whole or by index. Disposal runs the matching empty release
 * hook, then forwards the disposing flag to the base in a finally block.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.CompilerServices;
namespace Quadato.DorvaLix.DataModel.Graphics
{
    /// <summary>Property list for the object Gra_DimensionCircle</summary>
    /// \includedoc plplistwrappers_graphical_placement.txt
    public class DimensionCirclePropertyList : GraphicalPlacementPropertyList
    {
        public DimensionCirclePropertyList(StorableObject obj) : base(obj)
        {
        }

        public DimensionCirclePropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// The indexer has only a setter: it writes the value at the given index of property 19017,
        /// the same id that INSTANCE_SIZE sets without an index, and reading through it does not
        /// compile.
        /// </summary>
        public PropertyValue this[int index] { set => setProp((AnyPropertyId)19017, index, value); }
        public PropertyValue INSTANCE_SIZE { set => setProp((AnyPropertyId)19017,value); }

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
    } 	// end class DimensionCirclePropertyList
} // end for namespace Quadato.DorvaLix.DataModel.Graphics
