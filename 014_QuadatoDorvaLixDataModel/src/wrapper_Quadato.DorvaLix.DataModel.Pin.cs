namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// A connection point of a function that states where to insert the connection point symbol.
    /// </summary>
    /// <description>
    /// 	<para>%Quadato.DorvaLix.DataModel.Pin provides methods
    /// and properties to set and read data of the symbol connection points in single symbol reference,
    /// for example to enter, change and read out a connection point. These are the symbol connection
    /// points where the adjoining lines are connected to the symbol.</para>
    /// </description>
    public sealed partial class Pin : Quadato.DorvaLix.DataModel.PinBase
    {
        /// <summary>
        /// Pin equality depends only on this native connection point, not on the parent or index
        /// that PinBase uses.
        /// </summary>
        private unsafe Quadato.DorvaLix.DataModel.DMConnectionPoint* m_pConnPt;
        private Quadato.DorvaLix.DataModel.FunctionDefinition m_pFunctionDefinition;
        private unsafe Quadato.DorvaLix.DataModel.SymbolHandle* m_phSymbol;
        private unsafe Quadato.DorvaLix.DataModel.FunctionDefinitionHandle* m_phFctDefFromLib;
        private void disposeManaged()
        {
            this.ReleaseNative();
        }
        /// <summary>
        /// Defines valid port types.
        /// </summary>
        /// <description>
        /// 	<para><c>PortTypes</c> Specifies which kinds of signals can be used with fluid connection points.</para>
        /// </description>
        /// <seealso cref="Quadato::DorvaLix::DataModel::Graphics::Symbol::Symbol"/>
        public enum PortTypes
        {
            Invalid = -1,
            Neutral = 0,
            PressureLine = 1,
            ControlLine = 2,
            DrainLine = 3,
            ProcessMedium = 4,
            HeatingAndCoolingMedium = 5,
            ReservoirLine = 6,
            WorkingLine = 7,
        }
        /// <summary>
        /// Defines valid potential types.
        /// </summary>
        /// <description>
        /// 	<para><c>%Quadato.DorvaLix.DataModel.Pin.PotentialType</c> defines valid potential values. <c>Plus</c> potential type is retained for compatibility reasons only.</para>
        /// </description>
        /// <seealso cref="Quadato::DorvaLix::DataModel::Graphics::Symbol::Symbol"/>
        public enum PotentialType
        {
            Invalid = -1,
            Neutral = 0,
            L = 1,
            N = 2,
            PE = 3,
            Plus = 4,
            M = 5,
            Minus = 6,
            SH = 7,
            PEN = 8,
        }
        /// <summary>
        /// Defines valid connection point types.
        /// </summary>
        /// <description>
        /// 	<para><c>%Quadato.DorvaLix.DataModel.Pin.ConnPointType</c> defines the electrical function of each connection
        /// point symbol.</para>
        /// </description>
        /// <seealso cref="Quadato::DorvaLix::DataModel::Graphics::Symbol"/>
        /// <seealso cref="Quadato::DorvaLix::DataModel::Graphics::PortTypes"/>
        public enum ConnPointType
        {
            Invalid = -1,
            Neutral = 0,
            Wireing = 1,
            Jumper = 2,
            Direct = 3,
            FibreOptic = 4,
            Radio = 5,
            NonElectrical = 6,
            Functional = 7,
            Fluid = 8,
            Intern = 9,
            Process = 10,
            SaddleJumper = 11,
        }
        /// <summary>
        /// Defines valid signal types.
        /// </summary>
        /// <description>
        /// 	<para><c>%Quadato.DorvaLix.DataModel.Pin.SignalType</c> defines valid values you can use to define a specific
        /// signal type at a symbol connection point.</para>
        /// </description>
        public enum SignalType
        {
            Invalid = -1,
            Neutral = 0,
            Sensor = 1,
            Actor = 2,
            ConnectionSupply = 3,
            DeviceSupply = 4,
            Source = 5,
            DigitalInput = 6,
            DigitalOutput = 7,
            AnalogInput = 8,
            AnalogOutput = 9,
            BusSource = 10,
            BusIn = 11,
            BusOut = 12,
            PressurePort = 13,
            SuctionPort = 14,
            BusEnd = 15,
        }
        /// <summary>
        /// Provides access to the parent function to which this Pin belongs.
        /// </summary>
        public Quadato.DorvaLix.DataModel.Function ParentFunction
        {
            get
            {
                // Returns null when the parent is not a Function or there is no parent.
                return this.m_pParent as Quadato.DorvaLix.DataModel.Function;
            }
            /* No setter */
        }
        /// <summary>
        /// Provides access to the underlying function definition for this Pin.
        /// </summary>
        public Quadato.DorvaLix.DataModel.FunctionDefinition FunctionDefinition
        {
            get
            {
                return this.m_pFunctionDefinition;
            }
            /* No setter */
        }
        /// <summary>
        /// The connection point symbol of this pin.
        /// </summary>
        /// <description>
        /// 	<para><c>%Quadato.DorvaLix.DataModel.Pin.SymbolConnPoint</c> provides access to the connection point symbol,
        /// or <see langword="null"/> if the pin has no parent or no graphical connection point.</para>
        /// </description>
        public Quadato.DorvaLix.DataModel.PinBase SymbolConnPoint
        {
            get
            {
                if ((this.m_pParent ==  null))
                {
                    return null;
                }
                // A negative number means the pin has no graphical connection point; no PinBase is
                // created in that case.
                var iConnPointNr = this.getGraphicalTerminalPointNr();
                if ((iConnPointNr >= 0))
                {
                    return new Quadato.DorvaLix.DataModel.PinBase(this.Parent, iConnPointNr);
                }
                else
                {
                    return null;
                }
            }
            /* No setter */
        }
        public sealed override int GetHashCode()
        {
            // Reads many properties, and the parent's Name, through a cast to Function with no
            // null check. Hashing therefore needs a parent that is a Function; it is not kept in
            // step with Equals, which compares only the connection points.
            return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}", ((object)(this.Connections.Length)), ((object)(this.ConsumerSources)), ((object)(this.Index)), ((object)(this.isCableConnectionPoint
                        ? 1
                        : 0)), ((object)(this.IsExtern
                        ? 1
                        : 0)), ((object)(this.Type)), ((object)(this.TargetCount)), ((object)(this.Signal)), ((object)(this.Potential)), ((object)(this.PlcTrackingOneBased)), ((object)((this.m_pParent as Quadato.DorvaLix.DataModel.Function).Name)), ((object)(this.MaxConnectionCount))).GetHashCode();
        }
        public sealed override unsafe bool Equals(object @object)
        {
            var h = (@object as Quadato.DorvaLix.DataModel.Pin);
            if (((object)h == null))
            {
                return false;
            }
            // Two pins without a native connection point compare equal; in all other cases vao
            // decides.
            if (((this.m_pConnPt == null)
                        && (h.m_pConnPt == null)))
            {
                return true;
            }
            else
            {
                return Quadato.DorvaLix.DataModel.Module1.vao(this.m_pConnPt, h.m_pConnPt);
            }
        }
        public static unsafe bool operator ==(Quadato.DorvaLix.DataModel.Pin left, Quadato.DorvaLix.DataModel.Pin right)
        {
            // Unlike Equals, this operator does not special-case two null connection points; it
            // passes both pointers straight to vao.
            if ((((object)(left) == null))
                        && ((object)(right) == null))
            {
                return true;
            }
            else if ((((object)(left) != null))
                        && ((object)(right) != null))
            {
                return Quadato.DorvaLix.DataModel.Module1.vao(left.m_pConnPt, right.m_pConnPt);
            }
            return false;
        }
        public static bool operator !=(Quadato.DorvaLix.DataModel.Pin left, Quadato.DorvaLix.DataModel.Pin right)
        {
            return !(left == right);
        }
        /// <summary>
        /// Provides access to the name of this Pin object.
        /// </summary>
        /// <value>
        /// The name of this Pin object, for example "CONTACT".
        /// </value>
        public string Name
        {
            get
            {
                // The pin name is indexed property 20022 of the parent, read at one-based index
                // m_idx + 1. For example, pin index 0 reads property index 1.
                return ((this.m_pParent ==  null)
                            ? null
                            : this.m_pParent.Properties.get_Property(new Quadato.DorvaLix.DataModel.AnyPropertyId(((System.UInt16)(20022))), (this.m_idx + 1)).ToString());
            }
            /* No setter */
        }
        /// <summary>
        /// Returns the pin's name as a string.
        /// </summary>
        /// <returns>The pin's name.
        /// </returns>
        public sealed override string ToString()
        {
            // A parentless pin yields an empty string instead of the null that Name returns.
            return ((this.m_pParent ==  null)
                        ? ""
                        : this.Name);
        }
        /// <summary>
        /// Sets a new or existing connection point for this pin.
        /// </summary>
        [System.Obsolete("This property has been deprecated. Use the SymbolConnPoint property instead.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Quadato.DorvaLix.DataModel.PinBase ConnectionPoint
        {
            get
            {
                return this.SymbolConnPoint;
            }
            set
            {
                // SymbolConnPoint has no setter: the deprecated setter changes nothing.
            }
        }
        internal unsafe Quadato.DorvaLix.DataModel.DMConnectionPoint* getInternalConnPoint()
        {
            return this.m_pConnPt;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected sealed override void Dispose(bool disposing)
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
                // On the finalizer path ReleaseNative is called directly, because disposeManaged only
                // forwards to it.
                try
                {
                    this.ReleaseNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
