namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
    using System.Collections.Generic;

    using QUADATO.Harness.Actuator.DataRequests;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// The dynamic place twist Command
    /// </summary>
    public class CmdD3DPlaceTwistDynamic : CmdD3DPlaceBundleDynamic
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceTwistDynamic"/> class.
        /// </summary>
        /// <param name="workspace">Organization service.</param>
        /// <param name="environment">RuntimeEnvironment.</param>
        /// <param name="snappedPositions">A collection of snapped positions.</param>
        public CmdD3DPlaceTwistDynamic(FlexBaseOrganizer workspace, CmdRunEnv environment, List<SnappedPositionData> snappedPositions)
            : base(workspace, environment, snappedPositions)
        {
        }

        /// <inheritdoc />
        protected override OccBundle InitNewBundle(FlexDesigner designer)
        {
            // This uses the same defaults as the interactive twist command, with the diameter
            // halved to a radius. Changes to one should be matched in the other.
            return new OccTwist(designer)
            {
                Radius_Construction = 0.5f * (float)this.Designer.Settings.DefaultTwistDiameter.NumVal,
                Color = this.Designer.Settings.DefaultTwistColor,
                TwistFactor_VH = this.Designer.Settings.DefaultTwistFactor.Clone()
            };
        }
    }
}
