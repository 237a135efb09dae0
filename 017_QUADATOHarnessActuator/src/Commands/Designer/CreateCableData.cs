// The data of a cable placement that the cable commands and DesignerDynamicCommandFactory pass around
// (library cable, its two end points, the occurrence name).
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib.Lists;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>What a cable placement command needs to build its cable again (also the data of a
    /// PlaceCableForked dynamic command).</summary>
    public class CreateCableData
    {
        /// <summary>The library cable to place.</summary>
        public LibEntity LibEnt { get; set; }

        /// <summary>The cable's control points; the first and the last are its ends.</summary>
        public Point3List ControlPoints { get; set; }

        /// <summary>The name the created cable occurrence gets.</summary>
        public string OccName { get; set; }
    }
}
