namespace QUADATO.Harness.Core.LibEntities
{
    using System.Collections.Generic;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.Common.Persistence;

    /// <summary>
    /// Represents a connecting point into the Library entity (LibStruct, LibContainer, LibCrossStruct)
    /// </summary>
    [SerializedClass("cninfo")]
    public class ConnectingPointInfo : PointInfo
    {
        /// <summary>
        /// Gets or sets a value defining the connecting point rotation.
        /// </summary>
        [Serialized("rot")]
        public float Rotation;
    }

    /// <summary>
    /// List of connecting points, serialized under its own class name.
    /// </summary>
    [SerializedClass("cninfolist")]
    public class ConnectingPointInfoInfoList : List<ConnectingPointInfo>
    {
        public ConnectingPointInfoInfoList()
        {
        }

        /// <summary>
        /// Copies the given entries; a null argument throws.
        /// </summary>
        public ConnectingPointInfoInfoList(IEnumerable<ConnectingPointInfo> list) : base(list)
        {
        }
    }
}
