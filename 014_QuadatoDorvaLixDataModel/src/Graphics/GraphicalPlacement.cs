using Quadato.DorvaLix.Base;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Graphics
{
    /// <summary>Class local instances of graphical objects placement.</summary>
    public partial class GraphicalPlacement : Placement
    {
        /// <summary>
        /// Created on demand elsewhere; disposed with this placement when disposing is true, so a
        /// layer handed out here must not outlive it.
        /// </summary>
        private GraphicalLayer m_pLayer;

        /// <summary>
        /// Protected constructors pass the native handle up the chain as its base handle type;
        /// subclasses such as ContactImage pass null.
        /// </summary>
        private protected unsafe GraphicalPlacement(DmgVisibleInstanceHandle* handle)
          : base((DmgInstanceHandle*) handle)
        {
        }

        /// <summary>
        /// Default constructor for internal use only. Instantiation of GraphicalPlacement from developers code
        /// is being actively discouraged!
        /// </summary>
        public GraphicalPlacement()
        {
        }

        /// <summary>Gets layer ID of the graphical placement object.</summary>
        public unsafe short LayerId
        {
            get
            {
                // Reads the layer id from the native object behind this handle; the result is a
                // short, not a GraphicalLayer object.
                return Module1.vcp(Module1.sct(this.getHandle()));
            }
        }

        /// <summary>Gets access to properties of the object placement of the graphic element.</summary>
        public GraphicalPlacementPropertyList Properties
        {
            get
            {
                // Lazily creates the property list on first access and caches it in the base
                // field, so later calls return the same instance.
                UniversalPropertyList universalPropertyList = this.properties;
                if (universalPropertyList != null);
                else
                    universalPropertyList = this.createPropertyList();
                UniversalPropertyList objB = universalPropertyList;
                // The cast relies on createPropertyList below storing a
                // GraphicalPlacementPropertyList; a subclass override storing another type would
                // make this throw.
                return (GraphicalPlacementPropertyList) objB;
            }
        }

        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // Converts the incoming handle to this class's handle type before storing it; 144u is
            // passed through unchanged as in the sibling classes.
            this.useHandle(Module1.rdt(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return Module1.umd();
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            GraphicalPlacementPropertyList placementPropertyList = new GraphicalPlacementPropertyList(this);
            this.properties = placementPropertyList;
            return placementPropertyList;
        }

        /// <summary>
        /// Both branches reach base.Dispose through finally, so a failure in this class's cleanup
        /// still releases the base handle.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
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
                    this.DisposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        private void DisposeManaged()
        {
            // Null check covers placements whose layer was never fetched.
            GraphicalLayer graphicalLayer = this.m_pLayer;
            if (graphicalLayer == null)
                return;
            ((IDisposable)graphicalLayer).Dispose();
        }

        private void DisposeUnmanaged()
        {
        }

        /// <summary>Description of the display Mask for use in OBS.</summary>
        protected internal enum DMClassId
        {
            /// <summary>
            /// Per-class internal type id; each class in this hierarchy declares its own value, so
            /// they must not collide.
            /// </summary>
            InternalTypeId = 25,
        }

        /// <summary>Background filling of objects.</summary>
        public enum FillPatternType
        {
            /// <summary>The object is not filled.</summary>
            NotFilled,
            /// <summary>The object is positively filled.</summary>
            Solid,
            /// <summary>System background filling.</summary>
            System,
            /// <summary>QUADATO background filling.</summary>
            Quadato,
            /// <summary>Use a bitmap as the fill.</summary>
            Bitmap,
            /// <summary>A cloud-style fill.</summary>
            CommonCloud,
        }
    }
}
