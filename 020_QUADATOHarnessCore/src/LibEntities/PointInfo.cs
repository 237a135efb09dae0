namespace QUADATO.Harness.Core.LibEntities
{
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.Common.Persistence;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a Point Info
    /// </summary>
    [SerializedClass("pinfo")]
    public class PointInfo
    {
        /// <summary>
        /// Gets or set the view of the point info.
        /// </summary>
        [Serialized("view")]
        public string View;

        /// <summary>
        /// Gets or sets a value representing the GUID of the point info
        /// </summary>
        [Serialized("guid")]
        public string GUID;

        /// <summary>
        /// Gets or sets a value representing the point info position
        /// </summary>
        [Serialized("pos")]
        public Vector3 Position;
    }
    /// <summary>
    /// Represents a point info list 
    /// </summary>
    [SerializedClass("pinfolist")]
    public class PointInfoList : List<PointInfo>
    {
        /// <summary>
        /// List of point infos, serialized under its own class name.
        /// </summary>
        public PointInfoList()
        {
        }

        /// <summary>
        /// Accepts only ConnectingPointInfo items, which are stored as their PointInfo base type.
        /// </summary>
        public PointInfoList(IEnumerable<ConnectingPointInfo> list) : base(list)
        {
        }
    }

    public abstract class LibEntityHD : LibEntity
    {
        protected LibEntityHD()
        {
        }

        protected LibEntityHD(Library.GenericPart p) : base(p)
        {
        }

        /// <summary>
        /// Every derived entity reports heavy data; subclasses cannot opt out without overriding
        /// again.
        /// </summary>
        public override bool HasHeavyData => true;
    }
}
