/*
 * Holds two nested enums of Placement3D, plus CornersClass, which reports the eight corners of a
 * placement's relative bounding box either in the placement's own coordinates or mapped through
 * its absolute transformation. Each corner property calls GetBoundingBoxRelative on the source
 * placement at every read, so results follow the current geometry and nothing is cached. Relative
 * corners start from the box Location and add SizeX for Right, SizeY for Back and SizeZ for Upper.
 * Absolute corners build the same point and pass it through AbsoluteTransformation.
 */
using System.Windows.Media.Media3D;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D
{
public partial class Placement3D
{
    /// <summary>
    /// Serves only as a container, so the enums are reached as Placement3D.Enums.PlaneModeType and
    /// Placement3D.Enums.AdditionalType.
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// Members take implicit values from Unknown = 0 up to Profile = 4, so inserting a member
        /// before Profile shifts the numbers of every member after it.
        /// </summary>
        public enum PlaneModeType
        {
            Unknown,
            Mounting,
            Master,
            Opposite,
            Profile,
        }

        /// <summary>
        /// Values are explicit and not in numeric order: small values from 2 to 16, then 133, 137
        /// and 138, the group from 1000 to 1002 and the group from 10001 to 10047. No member has 1
        /// or 13, so casting those integers yields an unnamed value. Because each number is fixed,
        /// members can be reordered without changing any value, but changing a number changes which
        /// member an existing integer maps to.
        /// </summary>
        public enum AdditionalType
        {
            Unknown = 0,
            /// <summary>
            /// The three drilling members take 1000 to 1002, above every small value and below the
            /// plane group.
            /// </summary>
            DrillingRect = 1000, // 0x000003E8
            DrillingRectRounded = 1001, // 0x000003E9
            DrillingRectChamfer = 1002, // 0x000003EA
            ProfileVertical0 = 2,
            ProfileVertical1 = 3,
            ProfileVertical2 = 4,
            ProfileVertical3 = 5,
            ProfileHorizontal = 6,
            WallLeft = 7,
            WallRight = 8,
            Floor = 9,
            Roof = 10, // 0x0000000A
            WallBack = 11, // 0x0000000B
            WallCommon = 12, // 0x0000000C
            DoorCommon = 14, // 0x0000000E
            DoorLeft = 15, // 0x0000000F
            DoorRight = 16, // 0x00000010
            ProfileCommon = 133, // 0x00000085
            ProfileHorizontalRoof = 137, // 0x00000089
            ProfileHorizontalFloor = 138, // 0x0000008A
            /// <summary>
            /// The plane members run consecutively from 10001 to 10047 with no gaps.
            /// </summary>
            Plane = 10001, // 0x00002711
            PlaneFront = 10002, // 0x00002712
            PlaneBack = 10003, // 0x00002713
            PlaneDoorOutside = 10004, // 0x00002714
            PlaneDoorInside = 10005, // 0x00002715
            PlaneDoorLeftOutside = 10006, // 0x00002716
            PlaneDoorLeftInside = 10007, // 0x00002717
            PlaneDoorRightOutside = 10008, // 0x00002718
            PlaneDoorRightInside = 10009, // 0x00002719
            PlaneWallLeftOutside = 10010, // 0x0000271A
            PlaneWallLeftInside = 10011, // 0x0000271B
            PlaneWallRightOutside = 10012, // 0x0000271C
            PlaneWallRightInside = 10013, // 0x0000271D
            PlaneWallRoofOutside = 10014, // 0x0000271E
            PlaneWallRoofInside = 10015, // 0x0000271F
            PlaneWallFloorOutside = 10016, // 0x00002720
            PlaneWallFloorInside = 10017, // 0x00002721
            PlaneWallBackOutside = 10018, // 0x00002722
            PlaneWallBackInside = 10019, // 0x00002723
            PlaneWallOutside = 10020, // 0x00002724
            PlaneWallInside = 10021, // 0x00002725
            PlaneProfile = 10022, // 0x00002726
            PlaneProfileLeft = 10023, // 0x00002727
            PlaneProfileRight = 10024, // 0x00002728
            PlaneProfileBack = 10025, // 0x00002729
            PlaneProfileFront = 10026, // 0x0000272A
            PlaneProfileBottom = 10027, // 0x0000272B
            PlaneProfileTop = 10028, // 0x0000272C
            PlaneProfileLeftOutside = 10029, // 0x0000272D
            PlaneProfileRightOutside = 10030, // 0x0000272E
            PlaneProfileBackOutside = 10031, // 0x0000272F
            PlaneProfileFrontOutside = 10032, // 0x00002730
            PlaneBottomPlateTop = 10033, // 0x00002731
            PlaneBottomPlateBottom = 10034, // 0x00002732
            PlaneProfileLeftVertical = 10035, // 0x00002733
            PlaneProfileRightVertical = 10036, // 0x00002734
            PlaneProfileBackVertical = 10037, // 0x00002735
            PlaneProfileFrontVertical = 10038, // 0x00002736
            PlaneNCFront = 10039, // 0x00002737
            PlaneBottomPlate = 10040, // 0x00002738
            PlaneProfileDoor = 10041, // 0x00002739
            PlaneProfileDoorLeft = 10042, // 0x0000273A
            PlaneProfileDoorRight = 10043, // 0x0000273B
            PlaneFlangePlateTop = 10044, // 0x0000273C
            PlaneFlangePlateBottom = 10045, // 0x0000273D
            PlaneProfile19InchFront = 10046, // 0x0000273E
            PlaneCopper = 10047, // 0x0000273F
        }
    }

    /// <summary>
    /// Computes corner points on demand from the source placement and holds no geometry of its own;
    /// Placement3D.Corners creates a fresh instance on each access.
    /// </summary>
    public class CornersClass
    {
        /// <summary>
        /// Public and writable, and not checked for null, so a null source makes every corner
        /// property throw NullReferenceException when read.
        /// </summary>
        public Placement3D m_source;

        /// <summary>
        /// Keeps the reference only; no bounding box is read until a corner property is accessed.
        /// </summary>
        public CornersClass(Placement3D source) => this.m_source = source;

        /// <summary>
        /// All three locals hold the same box Location; the names only mark which coordinate is
        /// taken from each. Example: Location (10, 20, 30) with sizes (100, 50, 5) gives (10, 70,
        /// 30), the minimum X and Z with the maximum Y.
        /// </summary>
        public PointD3D LowerLeftBackRelative
        {
            get
            {
                // Each read queries the placement again, so reading all eight corners computes the
                // bounding box eight times.
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                return new PointD3D(upperLeftBack.X, lowerLeftFront.Y + boundingBoxRelative.SizeY, lowerLeftBack.Z);
            }
        }

        /// <summary>
        /// Takes Location unchanged, so this is the box minimum corner; with the example box it is
        /// (10, 20, 30).
        /// </summary>
        public PointD3D LowerLeftFrontRelative
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                return new PointD3D(upperLeftBack.X, lowerLeftFront.Y, lowerLeftBack.Z);
            }
        }

        /// <summary>
        /// Adds SizeX and SizeY but not SizeZ; with Location (10, 20, 30) and sizes (100, 50, 5) it
        /// gives (110, 70, 30).
        /// </summary>
        public PointD3D LowerRightBackRelative
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                return new PointD3D(upperLeftBack.X + boundingBoxRelative.SizeX, lowerLeftFront.Y + boundingBoxRelative.SizeY, lowerLeftBack.Z);
            }
        }

        /// <summary>
        /// Only X is offset, by SizeX; the example box gives (110, 20, 30).
        /// </summary>
        public PointD3D LowerRightFrontRelative
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                return new PointD3D(upperLeftBack.X + boundingBoxRelative.SizeX, lowerLeftFront.Y, lowerLeftBack.Z);
            }
        }

        /// <summary>
        /// Offsets Y by SizeY and Z by SizeZ; the example box gives (10, 70, 35).
        /// </summary>
        public PointD3D UpperLeftBackRelative
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                return new PointD3D(upperLeftBack.X, lowerLeftFront.Y + boundingBoxRelative.SizeY, lowerLeftBack.Z + boundingBoxRelative.SizeZ);
            }
        }

        /// <summary>
        /// Only Z is offset, by SizeZ, giving (10, 20, 35) for the example box.
        /// </summary>
        public PointD3D UpperLeftFrontRelative
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                return new PointD3D(upperLeftBack.X, lowerLeftFront.Y, lowerLeftBack.Z + boundingBoxRelative.SizeZ);
            }
        }

        /// <summary>
        /// Adds every size, so this is the box maximum corner, (110, 70, 35) for the example box.
        /// If the box is Rect3D.Empty, its infinite Location plus negative-infinite sizes produce
        /// NaN coordinates.
        /// </summary>
        public PointD3D UpperRightBackRelative
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                return new PointD3D(upperLeftBack.X + boundingBoxRelative.SizeX, lowerLeftFront.Y + boundingBoxRelative.SizeY, lowerLeftBack.Z + boundingBoxRelative.SizeZ);
            }
        }

        /// <summary>
        /// Offsets X and Z but not Y, giving (110, 20, 35) for the example box.
        /// </summary>
        public PointD3D UpperRightFrontRelative
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                return new PointD3D(upperLeftBack.X + boundingBoxRelative.SizeX, lowerLeftFront.Y, lowerLeftBack.Z + boundingBoxRelative.SizeZ);
            }
        }

        /// <summary>
        /// Builds the same point as LowerLeftBackRelative and maps it with the placement's
        /// AbsoluteTransformation; Matrix3D.Transform applies rotation, scale and translation, so
        /// an identity matrix returns the relative point unchanged.
        /// </summary>
        public PointD3D LowerLeftBackAbsolute
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                Point3D point3D = new Point3D(upperLeftBack.X, lowerLeftFront.Y + boundingBoxRelative.SizeY, lowerLeftBack.Z);
                // AbsoluteTransformation is read after the box on every access, so it reflects the
                // placement at the time of the call.
                Matrix3D absoluteTransformation = this.m_source.AbsoluteTransformation;
                // With the example box and a transformation that only translates by (0, 0, 1000),
                // the result is (10, 70, 1030).
                Point3D result = absoluteTransformation.Transform(point3D);
                return new PointD3D(result.X, result.Y, result.Z);
            }
        }

        /// <summary>
        /// Transforms the box minimum corner; under a pure translation by (5, 0, 0) the example box
        /// gives (15, 20, 30).
        /// </summary>
        public PointD3D LowerLeftFrontAbsolute
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                Point3D point3D = new Point3D(upperLeftBack.X, lowerLeftFront.Y, lowerLeftBack.Z);
                Matrix3D absoluteTransformation = this.m_source.AbsoluteTransformation;
                Point3D result = absoluteTransformation.Transform(point3D);
                return new PointD3D(result.X, result.Y, result.Z);
            }
        }

        /// <summary>
        /// Same point as LowerRightBackRelative, then mapped through AbsoluteTransformation.
        /// </summary>
        public PointD3D LowerRightBackAbsolute
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                Point3D point3D = new Point3D(upperLeftBack.X + boundingBoxRelative.SizeX, lowerLeftFront.Y + boundingBoxRelative.SizeY, lowerLeftBack.Z);
                Matrix3D absoluteTransformation = this.m_source.AbsoluteTransformation;
                Point3D result = absoluteTransformation.Transform(point3D);
                return new PointD3D(result.X, result.Y, result.Z);
            }
        }

        /// <summary>
        /// Maps the corner with only X offset by SizeX through AbsoluteTransformation.
        /// </summary>
        public PointD3D LowerRightFrontAbsolute
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                Point3D point3D = new Point3D(upperLeftBack.X + boundingBoxRelative.SizeX, lowerLeftFront.Y, lowerLeftBack.Z);
                Matrix3D absoluteTransformation = this.m_source.AbsoluteTransformation;
                Point3D result = absoluteTransformation.Transform(point3D);
                return new PointD3D(result.X, result.Y, result.Z);
            }
        }

        /// <summary>
        /// Maps the corner offset in Y and Z through AbsoluteTransformation.
        /// </summary>
        public PointD3D UpperLeftBackAbsolute
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                Point3D point3D = new Point3D(upperLeftBack.X, lowerLeftFront.Y + boundingBoxRelative.SizeY, lowerLeftBack.Z + boundingBoxRelative.SizeZ);
                Matrix3D absoluteTransformation = this.m_source.AbsoluteTransformation;
                Point3D result = absoluteTransformation.Transform(point3D);
                return new PointD3D(result.X, result.Y, result.Z);
            }
        }

        /// <summary>
        /// Maps the corner offset only in Z through AbsoluteTransformation.
        /// </summary>
        public PointD3D UpperLeftFrontAbsolute
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                Point3D point3D = new Point3D(upperLeftBack.X, lowerLeftFront.Y, lowerLeftBack.Z + boundingBoxRelative.SizeZ);
                Matrix3D absoluteTransformation = this.m_source.AbsoluteTransformation;
                Point3D result = absoluteTransformation.Transform(point3D);
                return new PointD3D(result.X, result.Y, result.Z);
            }
        }

        /// <summary>
        /// Maps the box maximum corner; because a rotating or mirroring transformation moves
        /// corners independently, this need not hold the largest absolute X, Y or Z among the eight
        /// results.
        /// </summary>
        public PointD3D UpperRightBackAbsolute
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                Point3D point3D = new Point3D(upperLeftBack.X + boundingBoxRelative.SizeX, lowerLeftFront.Y + boundingBoxRelative.SizeY, lowerLeftBack.Z + boundingBoxRelative.SizeZ);
                Matrix3D absoluteTransformation = this.m_source.AbsoluteTransformation;
                Point3D result = absoluteTransformation.Transform(point3D);
                return new PointD3D(result.X, result.Y, result.Z);
            }
        }

        /// <summary>
        /// Maps the corner offset in X and Z through AbsoluteTransformation, then copies the result
        /// field by field into a new PointD3D.
        /// </summary>
        public PointD3D UpperRightFrontAbsolute
        {
            get
            {
                Rect3D boundingBoxRelative = this.m_source.GetBoundingBoxRelative();
                Point3D lowerLeftBack = boundingBoxRelative.Location;
                Point3D lowerLeftFront = boundingBoxRelative.Location;
                Point3D upperLeftBack = boundingBoxRelative.Location;
                Point3D point3D = new Point3D(upperLeftBack.X + boundingBoxRelative.SizeX, lowerLeftFront.Y, lowerLeftBack.Z + boundingBoxRelative.SizeZ);
                Matrix3D absoluteTransformation = this.m_source.AbsoluteTransformation;
                Point3D result = absoluteTransformation.Transform(point3D);
                return new PointD3D(result.X, result.Y, result.Z);
            }
        }
    }
}
}
