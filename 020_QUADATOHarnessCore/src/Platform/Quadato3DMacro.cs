namespace QUADATO.Harness.Core.Platform
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.MultiLanguage;
    using System.ComponentModel;


    /// <summary>
    /// Represents a model of Quadato 3D macro.
    /// </summary>

    [SerializedClass("QuadatoMacro")]
    public class Quadato3DMacro
    {
        /// <summary>
        /// Main handle position.
        /// </summary>
        [Serialized("mht")]
        protected Matrix4 _mainHandleTransformation;

        /// <summary>
        /// Matching mounting points.
        /// </summary>
        [Serialized("mmps")]
        protected string _matchingMountingPoints;

        /// <summary>
        /// Handles
        /// </summary>
        [Serialized("hndls")]
        protected Handles _handles;

        /// <summary>
        /// Lower left back corner position in milimetres.
        /// </summary>
        [Serialized("bboxCorner")]
        protected Point3 _lowerLeftBackCorner;

        /// <summary>
        /// Mounting points
        /// </summary>
        [Serialized("mpts")]
        protected MountingPoints _mountingPoints;

        /// <summary>
        /// Connection points pattern
        /// </summary>
        [Serialized("lcpp")]
        protected ConnectionPointsPattern _localConnectionPointsPattern;

        /// <summary>
        /// The localization for bounding platform box local coordinate system.
        /// </summary>
        [Serialized("pbbp")]
        protected Point3 _platformBoundingBoxPosition;

        /// <summary>
        /// The width of platform bounding box.
        /// </summary>
        [Serialized("pbbw")]
        protected float _platformBoundingBoxWidth;

        /// <summary>
        /// The height of platform bounding box.
        /// </summary>
        [Serialized("pbbh")]
        protected float _platformBoundingBoxHeight;

        /// <summary>
        /// The depth of platform bounding box.
        /// </summary>
        [Serialized("pbbd")]
        protected float _platformBoundingBoxDepth;

        #region Properties

        /// <summary>
        /// Gets the localization for bounding platform box local coordinate system.
        /// </summary>
        public Point3 PlatformBoundingBoxPosition => _platformBoundingBoxPosition;

        /// <summary>
        /// Gets the width of platform bounding box.
        /// </summary>
        public float PlatformBoundingBoxWidth => _platformBoundingBoxWidth;

        /// <summary>
        /// Gets the height of platform bounding box.
        /// </summary>
        public float PlatformBoundingBoxHeight => _platformBoundingBoxHeight;

        /// <summary>
        /// Gets the depth of platform bounding box.
        /// </summary>
        public float PlatformBoundingBoxDepth => _platformBoundingBoxDepth;

        #endregion

        /// <summary>
        /// Creates an instance of <see cref="Quadato3DMacro"/>.
        /// </summary>
        public Quadato3DMacro()
        {
            // Starts with the not-set marker so IsMainHandleSet reports false until SetMainHandle
            // or the full constructor assigns a transformation.
            _mainHandleTransformation = MainHandleNotSetTransformation;
            // Collections are created eagerly so Handles and MountingPoints are never null on a
            // default-constructed macro.
            _handles = new Handles();
            _mountingPoints = new MountingPoints();
        }

        /// <summary>
        /// Creates an instance of <see cref="Quadato3DMacro"/>.
        /// </summary>
        /// <param name="mainHandleTransformation"> Main handle transformation</param>
        /// <param name="lowerLeftBackCorner"> Left back corner </param>
        /// <param name="handles"> Dictionary of handles</param>
        /// <param name="connPointPattern"> Connection point pattern</param>
        /// <param name="mountingPoints"> Custom Mpt points.</param>
        /// <param name="matchingMountingPoints"> Matching mounting points </param>
        public Quadato3DMacro(Matrix4 mainHandleTransformation, Point3 lowerLeftBackCorner, Handles handles, ConnectionPointsPattern connPointPattern,
            IEnumerable<MountingPoint> mountingPoints, string matchingMountingPoints)
            : this()
        {
            // Throws if mountingPoints is null, because the sequence is enumerated here before any
            // assignment.
            _mountingPoints.AddRange(mountingPoints.WhereNotNull());
            _mainHandleTransformation = mainHandleTransformation;
            _lowerLeftBackCorner = lowerLeftBackCorner;
            // Assigned directly, so a null argument leaves _handles null; only the Handles setter
            // substitutes an empty dictionary.
            _handles = handles;
            _localConnectionPointsPattern = connPointPattern;
            // This replaces the list filled above, so null entries filtered out by WhereNotNull
            // are kept again in the final list.
            _mountingPoints = new MountingPoints(mountingPoints);
            _matchingMountingPoints = matchingMountingPoints;
        }

        /// <summary>
        /// Copy platform bounding box from input Rect3d to Quadato3DMacro.        
        /// </summary>
        public void ReadRect3D(System.Windows.Media.Media3D.Rect3D rect)
        {
            // Rect3D uses doubles; each coordinate is narrowed to float, so very large or very
            // precise values lose precision.
            _platformBoundingBoxPosition = new Point3((float)rect.Location.X, (float)rect.Location.Y, (float)rect.Location.Z);
            // SizeX is stored as width, SizeY as height and SizeZ as depth.
            _platformBoundingBoxWidth = (float)rect.SizeX;
            _platformBoundingBoxHeight = (float)rect.SizeY;
            _platformBoundingBoxDepth = (float)rect.SizeZ;
        }

        /// <summary>
        /// Calculate_s HpD position based on given hpd Lower left back corder and relation mClass_LocalCoordSys ( from QuadatoMacro.csv) - and its value of position in platformBBFromQuadato3D_Quadato.btproj file (taken by central coordinate systems)
        /// </summary>
        /// <param name="macroPosition">Macro platform central coordinate system instance.</param>
        /// <param name="hpdLowerLeftBack">hpd platform central coordinate system instance.</param>
        public Point3 CalculateHpDPosition(Point3 macroPosition, Point3 hpdLowerLeftBack)
        {
            // The stored bounding box position is scaled by 0.001, so it is treated as millimetres
            // and converted to the unit of the other two points; e.g. (100, 0, 50) becomes (0.1,
            // 0, 0.05).
            return CalculateHpDPosition(macroPosition, hpdLowerLeftBack, _platformBoundingBoxPosition * 0.001f);
        }

        /// <summary>
        /// Calculates HpD position based on given hpd Lower left back corder and relation mClass_LocalCoordSys ( from QuadatoMacro.csv) - and its value of position in platformBBFromQuadato3D_Quadato.btproj file (taken by central coordinate systems)
        /// on quadato lower left corner not given in milimeters, it could be e.g different then 0,0,0 - taken from platformBBFromQuadato3D_Quadato.btproj file, and it defines HpD_LocalCoordSys_Origin_2DDispPoint_Orgin_Diff
        /// </summary>
        /// <param name="macroPosition">Macro platform central coordinate system instance.</param>
        /// <param name="hpdLowerLeftBack">hpd platform central coordinate system instance.</param>
        /// <param name="quadatoLowerLeftBack">lower left back place taken from platformBBFromQuadato3D project (NOT from the Quadato3dMacro.csv file)</param>
        public static Point3 CalculateHpDPosition(Point3 macroPosition, Point3 hpdLowerLeftBack, Point3 quadatoLowerLeftBack)
        {
            // The result is macroPosition moved by the offset between the two corners; e.g. hpd
            // (0.3, 0, 0) and quadato (0.1, 0, 0) shift the macro position by +0.2 in X.
            Vector3 diff = hpdLowerLeftBack - quadatoLowerLeftBack;
            return macroPosition + diff;
        }

        /// <summary>
        /// Static header used to identify if the main handle is set.
        /// </summary>
        private static Matrix4 MainHandleNotSetTransformation = Matrix4.Invalid;

        /// <summary>
        /// Gets (whether the main handle is set or not) Read-only.
        /// </summary>
        public bool IsMainHandleSet => this._mainHandleTransformation != MainHandleNotSetTransformation;

        /// <summary>
        /// Gets or sets dictionary of handles.
        /// </summary>
        /// <remarks>
        /// If there is no dictionary of handles.
        /// When Quadato3dMacro created a new Quadato3dMacro instance is assigned with a new dictionary.
        /// <para>Avoid setting <see cref="Handles"/> dictionary to Null.</para>
        /// </remarks>
        public Handles Handles
        {
            get { return this._handles; }
            // A null value is replaced by an empty dictionary, so reads through this property
            // after assignment never see null.
            set { this._handles = value ?? new Handles(); }
        }

        /// <summary>
        /// Method that sets a handle in the <see cref="Handles"/>.
        /// </summary>
        /// <param name="gridPosition"> Handle position id.</param>
        /// <param name="position">Handle position.</param>
        /// <param name="inMilimetres">Positions from QuadatoMacro.csv in milimeters.</param>
        public void SetHandle(HandleGridPosition gridPosition, Point3 position, bool inMilimetres)
        {
            // The indexer adds a new key or overwrites an existing one, so setting the same grid
            // position twice keeps only the last position.
            this._handles[gridPosition] = position;
            if (inMilimetres)
            {
                // The division must come after the assignment because it rescales the stored
                // entry; millimetres become metres, e.g. 250 becomes 0.25.
                _handles[gridPosition] /= 1000f;
            }
        }

        /// <summary>
        /// Method that sets a lower left back corner.
        /// </summary>
        /// <param name="position"> Lower left back corner position.</param>
        /// <param name="inMilimeters">Positions from QuadatoMacro.csv in milimeters.</param>
        public void SetLowerLeftBackCorner(Point3 position, bool inMilimeters)
        {
            _lowerLeftBackCorner = position;
            if (inMilimeters)
            {
                // Stored corner is divided by 1000 only when the input is millimetres, so callers
                // must pass metres otherwise.
                _lowerLeftBackCorner /= 1000f;
            }
        }

        /// <summary>
        /// Method that sets a main handle.
        /// </summary>
        /// <param name="transformation"> Lower left back corner position.</param>
        public void SetMainHandle(Matrix4 transformation)
        {
            // Passing the not-set marker here makes IsMainHandleSet false again.
            this._mainHandleTransformation = transformation;
        }

        /// <summary>
        /// Gets the instance of Quadato to HpD main handle transformation.
        /// </summary>
        [XmlAttribute("main_handle")]
        public Matrix4 MainHandleTransformation => _mainHandleTransformation;

        /// <summary>
        /// Gets the lower left back corner value in Quadato3D macro CS.
        /// </summary>
        public Point3 LowerLeftBackCorner => _lowerLeftBackCorner;

        /// <summary>
        /// Gets a read-only collection of mounting points.
        /// </summary>
        public IReadOnlyList<MountingPoint> MountingPoints => (IReadOnlyList<MountingPoint>)_mountingPoints?.AsReadOnly() ?? new List<MountingPoint>();

        /// <summary>
        /// Gets a read-only collection of connection points.
        /// </summary>
        public ConnectionPointsPattern LocalConnectionPointsPattern => _localConnectionPointsPattern;

        /// <summary>
        /// Gets an optional property with matching mounting points.
        /// </summary>
        public string MatchingMountingPoints => _matchingMountingPoints;
    }

    /// <summary>
    /// Handle points dictionary
    /// </summary>
    [SerializedClass("macro_handles")]
    public class Handles : Dictionary<HandleGridPosition, Point3>
    {
    }

    /// <summary>
    /// Mounting point class
    /// </summary>
    [SerializedClass("Mpt")]
    public class MountingPoint
    {
        #region Fields

        /// <summary>
        /// Transformation
        /// </summary>
        [Serialized("trans")]
        protected Matrix4 _transformation;

        /// <summary>
        /// Mounting point name
        /// </summary>
        [Serialized("name")]
        protected string _name;

        /// <summary>
        /// Mounting point description.
        /// <remarks>Mounting point property description is <see cref="MultiLangString"/> but to keep backward comatibility it defined in csv as string.</remarks>
        /// </summary>
        [Serialized("descr")]
        protected MultiLangString _description;

        #endregion

        /// <summary>
        /// Parameterless constructor leaves all fields at defaults, so Name and Description may be
        /// null.
        /// </summary>
        public MountingPoint()
        {
        }

        public MountingPoint(Matrix4 transformation, string name, MultiLangString description)
        {
            // The description is stored as given, while the Description getter returns a clone, so
            // later edits through the getter do not reach this instance.
            _name = name;
            _description = description;
            _transformation = transformation;
        }

        #region Properties

        /// <summary>
        /// Gets mounting point transformation matrix
        /// </summary>
        public Matrix4 Transformation => _transformation;

        /// <summary>
        /// Gets mounting point name.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Gets a copy of the mounting point description.
        /// </summary>
        public MultiLangString Description => _description?.Clone();

        #endregion
    }

    /// <summary>
    /// Represents a list of mounting points.
    /// </summary>
    [SerializedClass("Mpts")]
    public class MountingPoints : List<MountingPoint>
    {
        public MountingPoints()
        {
        }

        /// <summary>
        /// Copies the given sequence as is, including null entries; a null argument throws.
        /// </summary>
        public MountingPoints(IEnumerable<MountingPoint> mountingPoints) : base(mountingPoints)
        {
        }
    }

    /// <summary>
    /// Class which stores information of separators used for 
    ///  QUADATO pins scheme (full pin name) representation.
    ///  Separators information will be serialized and deserialized within QuadatoMacro.csv file.
    /// </summary>
    [SerializedClass("P8Separators")]
    public class P8Separators : ICloneable
    {
        /// <summary>
        /// Creates <see cref="P8Separators"/> object with default separators.
        /// </summary>
        public P8Separators()
        {
        }

        /// <summary>
        /// Creates <see cref="P8Separators"/> object with specified separators.
        /// </summary>
        /// <param name="separatorBetweenDeviceAndPin">Separator used in the schematics between the device tag and the pin name.
        /// Eg: T1:1, T1:2</param>
        /// <param name="separatorInFullPinName">Separator used for devices containing not only the device tag in the full device tag.
        /// Eg: T1+T1:1, T1+T1:2</param>
        /// <param name="separatorInConnectionDesignationProperty"> Delimiter of multiple QUADATO pins in connection point designation.</param>
        /// <param name="separatorBeforeDevice">  Delimiter before quadato connection point. Eg.  topLevelDevice_quadatoPinName - Cpd=G1_3_16_A1</param>
        public P8Separators(string separatorBetweenDeviceAndPin, string separatorInFullPinName, string separatorInConnectionDesignationProperty, string separatorBeforeDevice)
        {
            // Arguments are stored as given, so a null argument replaces the default separator
            // with null.
            this._betweenDeviceAndPin = separatorBetweenDeviceAndPin;
            this._inFullPinName = separatorInFullPinName;
            this._inConnectionDesignationProperty = separatorInConnectionDesignationProperty;
            this._beforeDevice = separatorBeforeDevice;
        }


        /// <summary>
        /// The default ":" applies only when the parameterless constructor is used.
        /// </summary>
        [Serialized("BetweenDeviceAndPin")]
        protected string _betweenDeviceAndPin = ":";

        /// <summary> Delimiter of quadato device and quadato pin.
        /// </summary>
        public string SeparatorBetweenDeviceAndPin => _betweenDeviceAndPin;

        [Serialized("InFullPinName")]
        protected string _inFullPinName = ":";

        /// <summary> Delimiter of full device tag and quadato pin.
        /// If full device tag contains NOT only quadato pin name, otherwise _betweenDeviceAndPin is used with full device tag.
        /// </summary>
        public string SeparatorInFullPinName => _inFullPinName;

        [Serialized("InConnectionDesignationProperty")]
        protected string _inConnectionDesignationProperty = ";";

        /// <summary>
        /// Delimiter of multiple QUADATO pins in connection point designation.
        /// </summary>
        public string SeparatorInConnectionDesignationProperty => _inConnectionDesignationProperty;

        /// <summary>
        /// Default "-" is used before the device part of a connection point designation.
        /// </summary>
        [Serialized("BeforeDevice")]
        protected string _beforeDevice = "-";

        /// <summary>
        /// Delimiter before quadato connection point. Eg.  topLevelDevice_quadatoPinName - Cpd=G1_3_16_A1
        /// </summary>
        public string BeforeDevice => _beforeDevice;

        /// <summary>
        /// Performs deep copy of current object.
        /// </summary>
        /// <returns>Deeply-copied current object.</returns>
        public object Clone()
        {
            // Strings are immutable, so passing the same references gives an independent copy.
            return new P8Separators(_betweenDeviceAndPin, _inFullPinName, _inConnectionDesignationProperty,_beforeDevice);
        }

    }
}
