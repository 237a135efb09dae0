/*
 * Represents a symbol as a handle-backed object with a property list. setHandle converts any
 * incoming base handle with Module1.ToSymbolHandle before storing it. The Properties getter builds
 * the typed property list on first use through createPropertyList and wires its before-set and
 * after-set notifications to the object's change handlers. Nested types describe symbol kinds and
 * placement schemas, and PropertyPlacementsSchemas wraps this symbol in a new list object on every
 * read.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public class MDSymbol : PropertiesAndHandleObject
    {
        private MDSymbolLibrary m_SymbolLibrary;

        /// <summary>
        /// Builds a new wrapper on each access, so two reads give two distinct objects that refer
        /// to the same symbol.
        /// </summary>
        public MDSymbol.MDPropertyPlacementsSchemasList PropertyPlacementsSchemas
        {
            get
            {
                return new MDSymbol.MDPropertyPlacementsSchemasList(this);
            }
        }

        /// <summary>
        /// Both try blocks are empty, so the effective behaviour is base.Dispose(disposing), run
        /// from the finally clauses.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
            }
            finally
            {
                base.Dispose(false);
            }
        }

        
        /// <summary>
        /// The handle is passed through Module1.ToSymbolHandle, and the result of that call, not
        /// the original handle, is what useHandle receives.
        /// </summary>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            this.useHandle((BaseHandle*)Module1.ToSymbolHandle(handle));
        }

        
        /// <summary>
        /// Lazy creation: the first read creates the list and hooks BeforeChanging and
        /// AfterChanging, and later reads return the cached list with no second hookup.
        /// </summary>
        public MDSymbolPropertyList Properties
        {
            get
            {
                if (this.m_propertyList == null)
                {
                    // The return value is ignored. The next lines depend on createPropertyList
                    // having stored the new list in m_propertyList, or they would dereference
                    // null.
                    this.createPropertyList();
                    this.m_propertyList.BeforeSetProperty = new PropertySetNotification(this.BeforeChanging);
                    this.m_propertyList.AfterSetProperty = new PropertySetNotification(this.AfterChanging);
                }
                // The cast holds because createPropertyList stores an MDSymbolPropertyList. A
                // different type stored in m_propertyList would make it throw
                // InvalidCastException.
                return (MDSymbolPropertyList)this.m_propertyList;
            }
        }

        
        /// <summary>
        /// Passes the symbol handle on as a base handle. It is private protected, so only derived
        /// types in this assembly can call it.
        /// </summary>
        private protected unsafe MDSymbol(SymbolHandle* handle) : base((BaseHandle*)handle)
        {
        }

        
        /// <summary>
        /// Stores the new list in m_propertyList and also returns it. The Properties getter depends
        /// on the stored copy.
        /// </summary>
        private protected override PropertiesAndHandleObjectPropertyList createPropertyList()
        {
            MDSymbolPropertyList mdsymbolPropertyList = new MDSymbolPropertyList(this);
            this.m_propertyList = mdsymbolPropertyList;
            return mdsymbolPropertyList;
        }

        /// <summary>
        /// Holds one fixed type id for this class. MDSymbolLibrary and MDSymbolVariant each declare
        /// their own with a different value.
        /// </summary>
        protected internal enum DMClassId
        {
            InternalTypeId = 20
        }

        public class Enums
        {
            public Enums()
            {
                
            }

            /// <summary>
            /// Values are implicit except at three points. Terminalinstance is 14 and the next
            /// member is fixed at 16, so 15 has no name. Graphic falls on 40 and Pipejunction is
            /// fixed at 42, so 41 has no name either. Casting 15 or 41 to this enum gives an
            /// unnamed value.
            /// </summary>
            public enum SymbolType
            {
                Undefined,
                Function,
                Routing,
                InterruptionPoint,
                DynamicRouting,
                Locationbox,
                Connectionbreakpoint,
                Boxfunction,
                Textfunction,
                Cabledefinitionline,
                Shielding,
                Potentialdefinition,
                Connectiondefinition,
                Potentialterminal,
                Terminalinstance,
                /// <summary>
                /// Restarts the count at 16. Members after this run 17, 18 and so on up to Graphic
                /// at 40.
                /// </summary>
                Routing_t_top = 16,
                Routing_t_bottom,
                Routing_t_left,
                Routing_t_right,
                Routing_cross,
                Routing_bridge,
                Strandconnector_tsn,
                Strandconnector_crsn,
                Strandconnector_cosn,
                Strandinterconnector,
                Strandconnector_slst,
                Plt_placement,
                Vessel,
                Plt_function,
                Macrobox,
                Polygonfunction,
                Placeholder,
                Netdefinition,
                Dynamicfunction,
                Contourdefinitionpoint,
                Dmdeletedobjectinfo,
                Cabling_routingfulcrum,
                Cabling_segment,
                Cabling_interruptionpoint,
                Graphic,
                /// <summary>
                /// Pinned to 42, and Cabling_function is pinned to 43. Counting then resumes,
                /// ending with PlaConnectionDirection at 55.
                /// </summary>
                Pipejunction = 42,
                Cabling_function = 43,
                Processdefinition,
                Processterminal,
                Packetdefinitionline,
                Structuresegment,
                Planningobject,
                Phasebar,
                Drillpatternbox,
                Tubedefinitionline,
                Hosedefinitionline,
                Cabling_distribsegment,
                PlaConnectionObject,
                PlaConnectionDirection
            }
        }

        /// <summary>
        /// An immutable pair of name and id. Its constructor is internal, so callers outside the
        /// assembly can read instances but not create them.
        /// </summary>
        public class MDPropertyPlacementsSchema
        {
            
            internal MDPropertyPlacementsSchema(Quadato.DorvaLix.Base.MultiLangString sName, ushort nId)
            {
                this.m_sName = sName;
                this.m_nID = nId;
            }
            
            public Quadato.DorvaLix.Base.MultiLangString Name
            {
                get
                {
                    return this.m_sName;
                }
            }

            
            public ushort Id
            {
                get
                {
                    return this.m_nID;
                }
            }

            
            private Quadato.DorvaLix.Base.MultiLangString m_sName;

            
            private ushort m_nID;
        }

        /// <summary>
        /// Keeps only a reference to the symbol it was created for. No copy of the symbol's data is
        /// taken here.
        /// </summary>
        public class MDPropertyPlacementsSchemasList
        {
            public MDPropertyPlacementsSchemasList(MDSymbol symbol)
            {
                this._symbol = symbol;
            }

            private MDSymbol _symbol;
        }
    }
}

#pragma warning restore 1591
