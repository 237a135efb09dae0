/*
 * Creates a placement from a source PlanningSegment on a Page, as a SymbolReference backed by a
 * placement handle. Create and CreateTransient both pass the segment and page to Create_Internal
 * and differ only in the flag they pass. The handle hooks go through SegmentPlacementHandle, and
 * Properties caches a SegmentPlacementPropertyList.
 */
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.MasterData;
using Quadato.DorvaLix.DataModel.Planning;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Planning
{
    public partial class SegmentPlacement : SymbolReference
    {
        protected internal enum DMClassId
        {
            InternalTypeId = 241
        }

        /// <summary>
        /// Reinterprets the placement handle pointer as a SymbolReferenceHandle pointer for the
        /// base constructor.
        /// </summary>
        private protected unsafe SegmentPlacement(DMPlaPlacementHandle* handle)
            : base((SymbolReferenceHandle*)handle)
        {
        }

        public void Create(PlanningSegment pSourceSegment, Page pPage)
        {
            Create_Internal(pSourceSegment, pPage, false);
        }

        /// <summary>
        /// Identical to Create except that Create_Internal receives true instead of false.
        /// </summary>
        public void CreateTransient(PlanningSegment pSourceSegment, Page pPage)
        {
            Create_Internal(pSourceSegment, pPage, true);
        }

        public unsafe SegmentPlacement()
            : base((SymbolReferenceHandle*)null)
        {
        }

        /// <summary>
        /// Passes the disposing flag to SymbolReference unchanged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
                return;
            }
            base.Dispose(false);
        }

        /// <summary>
        /// Converts the generic handle with SegmentPlacementHandle.getDMObject before adopting it.
        /// </summary>
        unsafe internal override void setHandle(BaseHandle* handle)
        {
            useHandle(SegmentPlacementHandle.getDMObject(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return SegmentPlacementHandle.getTypeId();
        }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            SegmentPlacementHandle.instantiateDefaultUnmanaged(result, nId);
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            properties = new SegmentPlacementPropertyList(this);
            return properties;
        }

        /// <summary>
        /// Built through createPropertyList on the first read, then served from the inherited
        /// properties field.
        /// </summary>
        public SegmentPlacementPropertyList Properties
        {
            get
            {
                UniversalPropertyList universalPropertyList = properties;
                UniversalPropertyList result;
                if (universalPropertyList != null)
                {
                    result = universalPropertyList;
                }
                else
                {
                    result = createPropertyList();
                }
                return (SegmentPlacementPropertyList)result;
            }
        }
    }
}
