/*
 * Places a twist bundle directly. It overrides cloning so that a copy is built from the same
 * designer and runtime environment. It also overrides bundle creation so that every new bundle is
 * an OccTwist filled from the designer's default twist settings.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
    using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// The place twist command.
    /// </summary>
    public class CmdD3DPlaceTwist : CmdD3DPlaceBundleDirectly
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceTwist"/> class.
        /// </summary>
        /// <param name="workspace">Organization service.</param>
        /// <param name="environment">The runtime environment.</param>
        public CmdD3DPlaceTwist(FlexBaseOrganizer workspace, CmdRunEnv environment)
            : base(workspace, environment)
        {
        }

        /// <inheritdoc />
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            // Only the designer and runtime environment carry over to the copy; no other state is
            // passed on.
            return new CmdD3DPlaceTwist(this.Designer, this.RuntimeEnvironment);
        }

        /// <inheritdoc />
        protected override OccBundle InitNewBundle(FlexDesigner designer)
        {
            // The radius is half the default diameter, for example 4 becomes 2. The twist factor
            // is given the result of Clone rather than the settings object itself.
            return new OccTwist(designer)
            {
                Radius_Construction = 0.5f * (float)this.Designer.Settings.DefaultTwistDiameter.NumVal,
                Color = this.Designer.Settings.DefaultTwistColor,
                TwistFactor_VH = this.Designer.Settings.DefaultTwistFactor.Clone()
            };
        }
    }
}
