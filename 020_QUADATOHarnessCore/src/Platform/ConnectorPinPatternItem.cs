namespace QUADATO.Harness.Core.Platform
{
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.MathLib;

    /// <summary>
    /// This class represent item of connector pin pattern item list.
    /// </summary>
    [SerializedClass("Cppi")]
    public class ConnectorPinPatternItem
    {
        ///<summary>Id of ConnectorPinPatternItem. Id of wire connection. Available for ConnectorPinPatternItem defined in connector meta data Level = 1.
        /// At least one item with ID value set has to be in pin pattern list (Level=1). For some kind of <see cref="ConnectionCategory"/>, like <see cref="ConnectionCategory.SpliceTerminalConnection"/>
        /// ,<see cref="ConnectionCategory.TerminationProtectionPosition"/> ,<see cref="ConnectionCategory.GroundingPosition"/>, there is no need to set Id value.
        /// </summary>
        [SerializedAttribute("id")]
        protected int _id;

        ///<summary>Connector connection point designation (some kind of pin name). Available for ConnectorPinPatternItem defined in connector meta data Level = 1 or Level = 2.
        /// For Level=1 it has to be same as Id (according to plugsystem) on connection link
        ///</summary>
        [SerializedAttribute("cpd")]
        protected string _connectionPointDesignation;

        ///<summary>PlugDesignation is always set, it never EMPTY or NULL. For
        /// for Level 1:
        /// For ConnectionType.NotSet:
        ///     PlugDesignation=[ConnectionPoint.ConnectionPointDesignation]   where ConnectionPoint is in the Quadato3dMacro.csv file
        /// For ConnectionType!=NotSet
        ///     PlugDesignation = [ConnectionType.ConnectionCategory][0-9][a-z%] (zero plug ends with '%' sign, it has level=1)
        /// For level 2:
        ///     PlugDesignation=FullDeviceTag[ConnectionType.ConnectionCategory][0-9][a-z%]
        /// </summary>
        [SerializedAttribute("plugDT")]
        protected string _plugDesignation;

        ///<summary>Level of ConnectorPinPatternItem in connector pin pattern list.</summary>
        [SerializedAttribute("level")]
        protected int _level;

        ///<summary>Connector connection type, which is combination of ConnectionCategory and ConnectionDimmension.</summary>
        [SerializedAttribute("connType")]
        protected ConnectionType _connectionType;

        ///<summary>Connection point position in lower left back corner coordinate system.</summary>
        [SerializedAttribute("pos")]
        protected Point3 _position;

        ///<summary>
        /// Considered connection interface position offset in relation to connector origin point position in Quadato3dMacro.csv.
        /// Connection Interface position in relation to connector origin point position is used only if Offset property value is NULL.
        /// </summary>
        [SerializedAttribute("offset")]
        protected Point3 _offset;

        ///<summary>Connection point routing direction in relation to lower left back corner coordinate system.</summary>
        [SerializedAttribute("routingDir")]
        protected RoutingDirection _routingDirection;

        ///<summary>Connection point routing direction in relation to lower left back corner coordinate system.
        /// Direction can be NULL. In this case, direction is calculated from cable routing (entrance or leaving cable). This should be used only for ConnectionCategory.TerminalScrewConnection.
        /// In other cases Direction can be defined as same as RoutingDirection.</summary>
        [SerializedAttribute("dir")]
        protected Vector3 _direction;

        ///<summary>Length of additional trimming applied to all cores connected to this pin/plug.</summary>
        [SerializedAttribute("addLngth")]
        protected float _additionalLength;

        ///<summary>Connection category of terminal plug.</summary>
        [SerializedAttribute("connCat")]
        protected ConnectionCategory _connectionCategory;

        ///<summary>Connection dimension of terminal plug.</summary>
        [SerializedAttribute("connDim")]
        protected string _connectionDimension;

        ///<summary>Minmimal crossection connection terminal, considering ConnectionTechnology value (if exists) related to crossection.</summary>
        [SerializedAttribute("mincrs")]
        protected float _minCrossSection;

        ///<summary>Limiting Crossection of terminal plug.</summary>
        [SerializedAttribute("maxcrs")]
        protected float _maxCrossSection;

        ///<summary>The maximum number of connections for a given terminal plug.</summary>
        [SerializedAttribute("mnconn")]
        protected int _maxNumberOfConnections;

        ///<summary>Defines whether terminal plug can have connection with two non spliced non spliceable sleeves (DualSleeveConnector = TRUE) or not (DualSleeveConnector = FALSE).</summary>
        [SerializedAttribute("dspresc")]
        protected bool _dualSleevePrescribed;

        ///<summary>Smallest wire AWG number, value suitable for round wire.</summary>
        [SerializedAttribute("minawg")]
        protected string _minAwg;

        ///<summary>Greatest wire AWG number, value suitable for round wire.</summary>
        [SerializedAttribute("maxawg")]
        protected string _maxAwg;

        ///<summary>Hexagon socket size, for example 'M3'.</summary>
        [SerializedAttribute("scktsize")]
        protected string _socketSize;

        ///<summary>Minimal tightening torque of socket in mm, availabe if SocketSize has value.</summary>
        [SerializedAttribute("mintrq")]
        protected float _minTighteningTorque;

        ///<summary>Maximal tightening torque of socket in mm, availabe if SocketSize has value.</summary>
        [SerializedAttribute("maxtrq")]
        protected float _maxTighteningTorque;

        ///<summary>The length of the insulation on the wire end that is stripped before or during assembly.</summary>
        [SerializedAttribute("strLngth")]
        protected float _strippingLength;

        ///<summary>Bus interface name, available in Bus interface connectors.</summary>
        [SerializedAttribute("biname")]
        protected string _busInterfaceName;

        #region Properties

        ///<summary>
        /// Id of ConnectorPinPatternItem. Id of wire connection. Available for ConnectorPinPatternItem defined in connector meta data Level = 1. ///
        /// At least one item with ID value set has to be in pin pattern list (Level=1). For some kind of <see cref="ConnectionCategory"/>, like <see cref="ConnectionCategory.SpliceTerminalConnection"/>
        /// ,<see cref="ConnectionCategory.TerminationProtectionPosition"/> ,<see cref="ConnectionCategory.GroundingPosition"/>, there is no need to set Id value.
        /// </summary>
        public int Id
        {
            // Zero is the default when no Id was set, which the summary allows for splice,
            // protection and grounding categories.
            get { return _id; }
            set { _id = value; }
        }

        ///<summary>Connector connection point designation (some kind of pin name). Available for ConnectorPinPatternItem defined in connector meta data Level = 1 or Level = 2.
        /// For level 1 it has to be same as Id (according to plugsystem) on connection link .
        /// For example on ECAD project CSV file exist column 'ConnectionPoints.ConnectionPointDesignation', which describe pin name.
        ///</summary>
        public string ConnectionPointDesignation
        {
            get { return _connectionPointDesignation; }
            set { _connectionPointDesignation = value; }
        }

        ///<summary>
        /// PlugDesignation is always set, it never EMPTY or NULL. For
        /// for Level 1:
        /// For ConnectionType.NotSet:
        ///     PlugDesignation=[ConnectionPoint.ConnectionPointDesignation]   where ConnectionPoint is in the Quadato3dMacro.csv file
        /// For ConnectionType!=NotSet
        ///     PlugDesignation = [ConnectionType.ConnectionCategory][0-9][a-z%] (zero plug ends with '%' sign, it has level=1)
        /// For level 2:
        ///     PlugDesignation=FullDeviceTag[ConnectionType.ConnectionCategory][0-9][a-z%]
        /// </summary>
        public string PlugDesignation
        {
            get { return _plugDesignation; }
            set { _plugDesignation = value; }
        }

        ///<summary>Level of ConnectorPinPatternItem in connector pin pattern list.</summary>
        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        ///<summary>Connector connection type, which is combination of ConnectionCategory and ConnectionDimmension.</summary>
        public ConnectionType ConnectionType
        {
            get { return _connectionType; }
            set { _connectionType = value; }
        }

        ///<summary>Connection point position in lower left back corner coordinate system.</summary>
        public Point3 Position
        {
            // Position and Offset are added in PositionWithOffset, so both must be in the same
            // coordinate system and unit.
            get { return _position; }
            set { _position = value; }
        }

        ///<summary>
        /// Considered connection interface position offset in relation to connector origin point position in Quadato3dMacro.csv.
        /// Connection Interface position in relation to connector origin point position is used only if Offset property value is NULL.
        /// </summary>
        public Point3 Offset
        {
            // Point3 addition in PositionWithOffset uses this value directly, so an unset offset
            // contributes its default value rather than being skipped.
            get { return _offset; }
            set { _offset = value; }
        }

        ///<summary>Connection point position taking into account the offset, used only if NOT offset in = NULL.</summary>
        public Point3 PositionWithOffset { get { return Position + Offset; } }

        ///<summary>Connection point routing direction in relation to lower left back corner coordinate system.</summary>
        public RoutingDirection RoutingDirection
        {
            get { return _routingDirection; }
            set { _routingDirection = value; }
        }

        ///<summary>Connection point routing direction in relation to lower left back corner coordinate system.
        /// Direction can be NULL. In this case, direction is calculated from cable routing (entrance or leaving cable). This should be used only for ConnectionCategory.TerminalScrewConnection.
        /// In other cases Direction can be defined as same as RoutingDirection.</summary>
        public Vector3 Direction
        {
            // The summary allows a null direction; consumers decide whether to derive it from
            // cable routing.
            get { return _direction; }
            set { _direction = value; }
        }

        ///<summary>Length of additional trimming applied to all cores connected to this pin/plug.</summary>
        public float AdditionalLength
        {
            // Feeds AdditionalLengthVH, where it is read as millimetres.
            get { return _additionalLength; }
            set { _additionalLength = value; }
        }

        ///<summary>Connection category of terminal plug.</summary>
        public ConnectionCategory ConnectionCategory
        {
            get { return _connectionCategory; }
            set { _connectionCategory = value; }
        }

        ///<summary>Connection dimension of terminal plug.</summary>
        public string ConnectionDimension
        {
            get { return _connectionDimension; }
            set { _connectionDimension = value; }
        }

        ///<summary>Minmimal crossection connection terminal, considering ConnectionTechnology value (if exists) related to crossection.</summary>
        public float MinCrossSection
        {
            // Expected not to exceed MaxCrossSection; nothing here checks the pair.
            get { return _minCrossSection; }
            set { _minCrossSection = value; }
        }

        ///<summary>Limiting Crossection of terminal plug.</summary>
        public float MaxCrossSection
        {
            get { return _maxCrossSection; }
            set { _maxCrossSection = value; }
        }

        ///<summary>The maximum number of connections for a given terminal plug.</summary>
        public int MaxNumberOfConnections
        {
            get { return _maxNumberOfConnections; }
            set { _maxNumberOfConnections = value; }
        }

        ///<summary>Defines whether terminal plug can have connection with two non spliced non spliceable sleeves (DualSleeveConnector = TRUE) or not (DualSleeveConnector = FALSE).</summary>
        public bool DualSleevePrescribed
        {
            get { return _dualSleevePrescribed; }
            set { _dualSleevePrescribed = value; }
        }

        ///<summary>Smallest wire AWG number, value suitable for round wire.</summary>
        public string MinAWG
        {
            // Kept as text, so AWG values are not compared numerically here.
            get { return _minAwg; }
            set { _minAwg = value; }
        }

        ///<summary>Greatest wire AWG number, value suitable for round wire.</summary>
        public string MaxAWG
        {
            get { return _maxAwg; }
            set { _maxAwg = value; }
        }

        ///<summary>Hexagon socket size, for example 'M3'.</summary>
        public string SocketSize
        {
            get { return _socketSize; }
            set { _socketSize = value; }
        }

        ///<summary>Minimal tightening torque of socket in mm, availabe if SocketSize has value.</summary>
        public float MinTighteningTorque
        {
            // Paired with MaxTighteningTorque; no ordering between the two is enforced here.
            get { return _minTighteningTorque; }
            set { _minTighteningTorque = value; }
        }

        ///<summary>Maximal tightening torque of socket in mm, availabe if SocketSize has value.</summary>
        public float MaxTighteningTorque
        {
            get { return _maxTighteningTorque; }
            set { _maxTighteningTorque = value; }
        }

        ///<summary>The length of the insulation on the wire end that is stripped before or during assembly.</summary>
        public float StrippingLength
        {
            // Feeds StrippingLengthVH, where it is read as millimetres.
            get { return _strippingLength; }
            set { _strippingLength = value; }
        }

        ///<summary>Bus interface name, available in Bus interface connectors.</summary>
        public string BusInterfaceName
        {
            get { return _busInterfaceName; }
            set { _busInterfaceName = value; }
        }

        /// Shadow Properties

        ///<summary>Additional length of conductors, wires added to pins, terminals or splices properties values in milimeters for <see cref="ConnectionCategory.TerminalScrewConnection"/>,
        /// <see cref="ConnectionCategory.SpliceTerminalConnection"/>, <see cref="ConnectionCategory.PushInSpringConnector"/>.</summary>
        public ValueHolder AdditionalLengthVH
        {
            get
            {
                // The value is formatted with the current culture, so a fractional length such as
                // 2.5 may become "2,5mm" under a comma-decimal culture; Parse then decides whether
                // that text is accepted.
                string valueHolderText = string.Format("{0}mm", AdditionalLength);
                // A new Property is built on every read, so each call returns a fresh ValueHolder
                // and callers never share one instance.
                Property property = new Property(UNIT_CLASS.LENGTH, "QUADATOAdditionalLengthToHpD", PROP_TYPE.DOUBLE);
                // A failed parse yields null rather than a default length, so callers must handle
                // a missing value holder.
                if (property.Parse(valueHolderText) == true)
                {
                    return property.ValueHolder;
                }
                else
                {
                    // Null here means the formatted text was rejected by Property.Parse, not that
                    // the stored length is zero; a zero length formats as "0mm".
                    return null;
                }
            }
        }

        ///<summary>
        /// Length of an insulation in milimeters, stripping length.
        /// </summary>
        public ValueHolder StrippingLengthVH
        {
            get
            {
                // Same formatting as AdditionalLengthVH: the float is printed with the current
                // culture and suffixed with "mm" before parsing.
                string valueText = string.Format("{0}mm", StrippingLength);
                // The property is created per call with a length unit class and a double type, so
                // the result is always expressed as a length in millimetres.
                Property property = new Property(UNIT_CLASS.LENGTH, "QUADATOStrippingLengthToHpD", PROP_TYPE.DOUBLE);
                if (property.Parse(valueText) == true)
                {
                    return property.ValueHolder;
                }
                else
                {
                    // Returns null when parsing fails; callers get no fallback value.
                    return null;
                }
            }
        }

        #endregion Properties
    }

    /// <summary>
    /// Represent list of <see cref="ConnectorPinPatternItem"/>.
    /// </summary>
    [SerializedClass("Cppilist")]
    public class ConnectorPinPatternItemsList : System.Collections.Generic.List<ConnectorPinPatternItem>
    {
    }
}
