/*
 * Represents a symbol as a StorableObject backed by a symbol handle. A symbol is either created
 * empty or initialized from a SymbolLibrary together with a symbol number or name. The
 * initializing constructors call Initialize inside a try block, dispose the base object if it
 * fails, and let the exception continue. setHandle, getStaticTypeId and createStorableObject all
 * go through SymbolHandle, and Properties caches a SymbolPropertyList on first use.
 */
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.MasterData;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.MasterData
{
    public partial class Symbol : StorableObject
    {
        protected internal enum DMClassId
        {
            InternalTypeId = 20
        }

        /// <summary>
        /// Members count up from 0 except where a value is set: StrandDistributorTNode is 14,
        /// TNodeUp is 16, Graphic is 40 and Pipejunction is 42, so 15 and 41 have no name.
        /// Inserting a member in the middle renumbers every implicit member after it, up to the
        /// next explicit value.
        /// </summary>
        public enum SymbolType
        {
            Undefined,
            Function,
            Routing,
            InterruptionPoint,
            DynamicRouting,
            LocationBox,
            ConnectionBreakpoint,
            BoxFunction,
            TextFunction,
            CableDefinitionLine,
            Shielding,
            PotentialDefinition,
            ConnectionDefinition,
            PotentialTerminal,
            StrandDistributorTNode,
            TNodeUp = 16,
            TNodeDown,
            TNodeLeft,
            TNodeRight,
            RoutingCross,
            RoutingBridge,
            StrandConnectorTNode,
            StrandConnectorDoubleJunction,
            StrandConnectorAngle,
            StrandInterconnector,
            StrandConnectorStraightLine,
            PLTPlacement,
            Vessel,
            PLTFunction,
            MacroBox,
            PolygonFunction,
            Placeholder,
            NetDefinition,
            DynamicFunction,
            ContourDefinitionPoint,
            DeletedObjectInfo,
            CablingRoutingFulcrum,
            CablingSegment,
            CablingInterruptionPoint,
            Graphic,
            Pipejunction = 42,
            Cabling_function,
            ProcessDefinition,
            ProcessTerminal,
            PacketDefinitionLine,
            StructureSegment,
            PlanningObject,
            Phasebar,
            DrillPatternBox,
            TubeDefinitionLine,
            HoseDefinitionLine,
            CablingDistribSegment,
            PlaConnectionObject,
            PlaConnectionDirection
        }

        private protected unsafe Symbol(SymbolHandle* handle)
            : base((BaseHandle*)handle)
        {
        }

        /// <summary>
        /// If Initialize throws, the finally block calls base.Dispose(true) directly and the
        /// exception still reaches the caller, so no half-initialized symbol is returned.
        /// </summary>
        public unsafe Symbol(SymbolLibrary symbolLib, int symbolNumber)
            : base((BaseHandle*)null)
        {
            bool succeeded = false;
            try
            {
                Initialize(symbolLib, symbolNumber);
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Handles failure the same way as the number overload, with the symbol chosen by name.
        /// </summary>
        public unsafe Symbol(SymbolLibrary symbolLib, string symbolName)
            : base((BaseHandle*)null)
        {
            bool succeeded = false;
            try
            {
                Initialize(symbolLib, symbolName);
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Passes the disposing flag to StorableObject unchanged.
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

        public unsafe Symbol()
            : base((BaseHandle*)null)
        {
        }

        unsafe internal override void setHandle(BaseHandle* handle)
        {
            // Converts the generic handle with SymbolHandle.getDMObject before adopting it.
            useHandle(SymbolHandle.getDMObject(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return SymbolHandle.getTypeId();
        }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            SymbolHandle.instantiateDefaultUnmanaged(result, nId);
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            properties = new SymbolPropertyList(this);
            return properties;
        }

        /// <summary>
        /// Returns the cached list, or builds and caches one through createPropertyList on first
        /// access.
        /// </summary>
        public SymbolPropertyList Properties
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
                return (SymbolPropertyList)result;
            }
        }
    }
}
