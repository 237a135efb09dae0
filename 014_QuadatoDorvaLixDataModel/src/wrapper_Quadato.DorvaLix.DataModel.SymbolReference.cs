namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// A symbol reference object.
    /// </summary>
    /// <remarks>
    /// 	<para>%Quadato.DorvaLix.DataModel.SymbolReference provides methods and properties to set and read data
    /// of a symbol references.
    /// You can use this to enter new symbols into a project, or to get information about existing symbol
    /// references.</para>
    /// </remarks>
    public partial class SymbolReference : Quadato.DorvaLix.DataModel.Placement
    {
        /// <summary>
        /// Describes the kinds of property placements of a symbol reference.
        /// </summary>
        public enum PropertyPlacementType
        {
            Component = 0,
            ConnectionPoint = 1,
        }
        /// <summary>
        /// Describes the variants of a connection point.
        /// </summary>
        public enum PointVariant
        {
            NOT_RELVANT = 0,
            NOT_SPECIFIC = 1,
            POINT_WIRING = 2,
            TARGET_WIRING = 3,
        }
        protected internal enum DMClassId
        {
            /// <summary>
            /// Must match SymbolReference = 42 in InternalTypeIds.TypeIds.
            /// </summary>
            InternalTypeId = 42,
        }
        private protected unsafe SymbolReference(Quadato.DorvaLix.DataModel.SymbolReferenceHandle* handle) : 
                base(((Quadato.DorvaLix.DataModel.DmgInstanceHandle*)(handle)))
        {
        }
        /// <summary>
        /// Initializes a data element representing a symbol reference without any detailed information.
        /// You will have to call Quadato::DorvaLix::DataModel::SymbolReference::Create() to completely initialize
        /// the element.
        /// </summary>
        public unsafe SymbolReference() : 
                base(null)
        {
        }
        private void disposeManaged()
        {
        }
        private void disposeUnmanaged()
        {
        }
        /// <summary>
        /// Provides access to all PropertyPlacementsSchemas of this symbol reference.
        /// </summary>
        public unsafe Quadato.DorvaLix.DataModel.SymbolReference.PropertyPlacementsSchemasList PropertyPlacementsSchemas
        {
            get
            {
                // Every read builds a new list wrapper bound to this symbol reference, so no
                // cached list instance is shared.
                return new Quadato.DorvaLix.DataModel.SymbolReference.PropertyPlacementsSchemasList(this);
            }
            /* No setter */
        }
        /// <summary>
        /// Provides access to the properties of this SymbolReference object.
        /// </summary>
        /// <value>
        /// An object of the SymbolReferencePropertyList type provide access to the properties that
        /// belong to this data object.
        /// </value>
        /// <seealso cref="Quadato::DorvaLix::DataModel::SymbolReferencePropertyList"/>
        public new Quadato.DorvaLix.DataModel.SymbolReferencePropertyList Properties
        {
            get
            {
                Quadato.DorvaLix.DataModel.UniversalPropertyList retVal;
                {
                    var pRetVal = this.properties;
                    if ((pRetVal != null))
                    {
                        retVal = pRetVal;
                    }
                    else
                    {
                        retVal = this.createPropertyList();
                    }
                }
                return ((Quadato.DorvaLix.DataModel.SymbolReferencePropertyList)(retVal));
            }
            /* No setter */
        }
        public virtual void SetLogicalArea(Quadato.DorvaLix.Base.PointD p1, Quadato.DorvaLix.Base.PointD p2)
        {
            this.setLogicalArea_internal(p1, p2);
        }
        internal override unsafe void setHandle(Quadato.DorvaLix.DataModel.BaseHandle* handle)
        {
            // Same pattern as the other setHandle overrides, converting the handle through riw.
            this.useHandle(((Quadato.DorvaLix.DataModel.BaseHandle*)(Quadato.DorvaLix.DataModel.Module1.riw(handle, ((System.UInt32)(144))))));
        }
        internal static ushort getStaticTypeId()
        {
            return Quadato.DorvaLix.DataModel.Module1.unq();
        }
        private protected override unsafe void createStorableObject(Quadato.DorvaLix.DataModel.BaseHandle* result, ushort nId)
        {
            // Creates the native symbol reference under database identifier nId, overriding the
            // base method that throws.
            Quadato.DorvaLix.DataModel.Module1.ycf(result, nId);
        }
        private protected override Quadato.DorvaLix.DataModel.UniversalPropertyList createPropertyList()
        {
            var pPropList = new Quadato.DorvaLix.DataModel.SymbolReferencePropertyList(this);
            this.properties = pPropList;
            return pPropList;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.disposeManaged();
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
                    this.disposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        /// <summary>
        /// A concrete property placements schema of a symbol reference.
        /// </summary>
        public class PropertyPlacementsSchema
        {
            private string m_sName;
            private int m_nID;
            private bool m_bIsCustom;
            /// <summary>
            /// Define the Name of the placement schema.
            /// </summary>
            public string Name
            {
                get
                {
                    return this.m_sName;
                }
                /* No setter */
            }
            /// <summary>
            /// Define the ID of the placement schema.
            /// </summary>
            public int ID
            {
                get
                {
                    return this.m_nID;
                }
                /* No setter */
            }
            /// <summary>
            /// Define if the placement schema is custom.
            /// </summary>
            public bool IsCustom
            {
                get
                {
                    return this.m_bIsCustom;
                }
                /* No setter */
            }
            internal PropertyPlacementsSchema(string sName, int nID, bool bCustom)
            {
                this.m_sName = sName;
                this.m_nID = nID;
                this.m_bIsCustom = bCustom;
            }
        }
        /// <summary>
        /// A property placements schemas list of a symbol reference.
        /// </summary>
        public partial class PropertyPlacementsSchemasList
        {
            private Quadato.DorvaLix.DataModel.SymbolReference _symbRef;
            /// <summary>
            /// Adds a new property placement schema to the list.
            /// </summary>
            /// <param name="sConfigurationName">The name of the configuration for which to access the property placements schema.</param>
            public Quadato.DorvaLix.DataModel.SymbolReference.PropertyPlacementsSchema Add(string sConfigurationName)
            {
                // false is passed as the second argument of addInternal.
                return this.addInternal(sConfigurationName, false);
            }
            internal PropertyPlacementsSchemasList(Quadato.DorvaLix.DataModel.SymbolReference symbRef)
            {
                this._symbRef = symbRef;
            }
            /// <summary>
            /// A list made this way has no owning symbol reference.
            /// </summary>
            internal PropertyPlacementsSchemasList()
            {
                this._symbRef = null;
            }
        }
        public class GraphicalConnection
        {
            private int _nStartIdx;
            private int _nEndIdx;
            private Quadato.DorvaLix.DataModel.SymbolReference _symbStart;
            private Quadato.DorvaLix.DataModel.SymbolReference _symbEnd;
            public Quadato.DorvaLix.DataModel.SymbolReference StartSymbolRef
            {
                get
                {
                    return this._symbStart;
                }
                /* No setter */
            }
            public Quadato.DorvaLix.DataModel.SymbolReference EndSymbolRef
            {
                get
                {
                    return this._symbEnd;
                }
                /* No setter */
            }
            public Quadato.DorvaLix.DataModel.PinBase StartConnectionPoint
            {
                get
                {
                    // A new PinBase is built on each read, so instances are not identical; compare
                    // them with == or Equals.
                    return new Quadato.DorvaLix.DataModel.PinBase(this._symbStart, this._nStartIdx);
                }
                /* No setter */
            }
            public Quadato.DorvaLix.DataModel.PinBase EndConnectionPoint
            {
                get
                {
                    return new Quadato.DorvaLix.DataModel.PinBase(this._symbEnd, this._nEndIdx);
                }
                /* No setter */
            }
        }
        public class Segment
        {
            private System.Double m_X1;
            private System.Double m_Y1;
            private System.Double m_X2;
            private System.Double m_Y2;
            internal unsafe Segment(Quadato.DorvaLix.DataModel.EPoint* ptStart, Quadato.DorvaLix.DataModel.EPoint* ptEnd)
            {
                {
                    // The coordinates are copied out of the native points at construction, so
                    // later changes to those points are not seen.
                    var pStartX = Quadato.DorvaLix.DataModel.Module1.stu(ptStart);
                    m_X1 = (*pStartX);
                    var pStartY = Quadato.DorvaLix.DataModel.Module1.stv(ptStart);
                    m_Y1 = (*pStartY);
                    var pEndX = Quadato.DorvaLix.DataModel.Module1.stu(ptEnd);
                    m_X2 = (*pEndX);
                    var pEndY = Quadato.DorvaLix.DataModel.Module1.stv(ptEnd);
                    m_Y2 = (*pEndY);
                }
            }
            /// <summary>
            /// Writes the start point into the buffer a supplied by the caller and returns that
            /// same pointer.
            /// </summary>
            internal unsafe Quadato.DorvaLix.DataModel.EPoint* get_StartPointAsEPoint(Quadato.DorvaLix.DataModel.EPoint* a)
            {
                Quadato.DorvaLix.DataModel.Module1.sba(a, m_X1, m_Y1);
                return a;
            }
            /// <summary>
            /// The indexer is named EndPointAsEPoint; it fills the caller's buffer a with the end
            /// point.
            /// </summary>
            [System.Runtime.CompilerServices.IndexerName("EndPointAsEPoint")]
            internal unsafe Quadato.DorvaLix.DataModel.EPoint* this[Quadato.DorvaLix.DataModel.EPoint* a]
            {
                get
                {
                    Quadato.DorvaLix.DataModel.Module1.sba(a, m_X2, m_Y2);
                    return a;
                }
            }
            public Quadato.DorvaLix.Base.PointD StartPoint
            {
                get
                {
                    return new Quadato.DorvaLix.Base.PointD(this.m_X1, this.m_Y1);
                }
                /* No setter */
            }
            public Quadato.DorvaLix.Base.PointD EndPoint
            {
                get
                {
                    return new Quadato.DorvaLix.Base.PointD(this.m_X2, this.m_Y2);
                }
                /* No setter */
            }
            public System.Double Length
            {
                get
                {
                    // Euclidean length. For example, (0,0) to (3,4) gives 5.
                    return System.Math.Sqrt((System.Math.Pow(this.m_Y2 - this.m_Y1, 2)
                                + System.Math.Pow(this.m_X2 - this.m_X1, 2)));
                }
                /* No setter */
            }
            public System.Double Angle
            {
                get
                {
                    var dX = (this.m_X2 - this.m_X1);
                    // A vertical segment avoids dividing by zero and returns -π/2 or +π/2. A
                    // zero-length segment counts as upward and returns +π/2.
                    if ((dX ==  0))
                    {
                        return (((this.m_Y2 - this.m_Y1) < 0)
                                    ? -System.Math.PI / 2
                                    : System.Math.PI / 2);
                    }
                    else
                    {
                        // Segments pointing left get π added, so the angle covers the whole
                        // circle. For example, (0,0) to (-1,0) gives π. The result range is -π/2
                        // up to 3π/2.
                        if ((dX < 0))
                        {
                            return (System.Math.Atan(((this.m_Y1 - this.m_Y2) / (this.m_X1 - this.m_X2)))
                                        + System.Math.PI);
                        }
                        return System.Math.Atan(((this.m_Y2 - this.m_Y1) / dX));
                    }
                }
                /* No setter */
            }
        }
    }
}
