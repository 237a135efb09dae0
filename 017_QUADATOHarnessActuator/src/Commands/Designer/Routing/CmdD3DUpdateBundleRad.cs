namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    using Commands.BaseCommands;

    using Core.Utils;
    using Core.Commands;

    using MathLib;

    using ProjectCore;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// D3D operation - update a bundle's radius.
    /// </summary>
    public class CmdD3DUpdateBundleRad : BasePointCommand
    {
        #region Private

        private readonly OccBundle _b;
        private float _radBefore;
        private float _radAfter;

        #endregion

        #region Public

        /// <summary>
        /// Specifies the actions (undo and/or redo) on which the command leaves the bundle's radius unchanged.
        /// </summary>
        public OccBundle.CommandSkipAction SkipActionOn;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of CmdD3DUpdateBundleRad.
        /// </summary>
        /// <param name="B">Bundle to be edited</param>
        public CmdD3DUpdateBundleRad(OccBundle B)
            : base(null, null)
        {
            _b = B;
        }

        #endregion

        #region CommandBase Implementation

        /// <summary>
        /// See the base <see cref="CommandBase.Execute"/> for more details.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // The radius before and after are both captured once here, so undo and redo replay
            // fixed values instead of recomputing them.
            _radBefore = _b.Radius;
            _radAfter = _b.UpdateRadius(false, _b.SurfaceProtection);

            // Redo applies the new radius, so Execute and Redo share a single path and respect
            // SkipActionOn the same way.
            Redo();
            
            Finish();
        }

        /// <summary>
        /// See the base <see cref="CommandBase.Undo"/> for more details.
        /// </summary>
        public override void Undo()
        {
            base.Undo();

            // When the UNDO flag is set in SkipActionOn, the bundle keeps its current radius on
            // undo.
            if (Utils.TestFlag((int)SkipActionOn, (int)OccBundle.CommandSkipAction.OnUndo))
                return;

            // The radius and min bend radius are changed between Begin and
            // EndEditSpecialRenderables, so the renderables are refreshed once after both values
            // are set.
            _b.BeginEditSpecialRenderables();

            _b.Radius = _radBefore;
            _b.UpdateMinBendRadius();
            
            _b.EndEditSpecialRenderables();

            // Control point radii and loops are updated after the edit block closes, so they see
            // the final bundle radius.
            _b.UpdateCPRadius(true);
            _b.UpdateLoops(true, true);
        }

        /// <summary>
        /// See the base <see cref="CommandBase.Redo"/> for more details.
        /// </summary>
        public override void Redo()
        {
            base.Redo();

            // When the REDO flag is set in SkipActionOn, the bundle keeps its current radius on
            // redo, including the first apply from Execute.
            if (Utils.TestFlag((int)SkipActionOn, (int)OccBundle.CommandSkipAction.OnRedo))
                return;

            _b.BeginEditSpecialRenderables();

            _b.Radius = _radAfter;
            _b.UpdateMinBendRadius();
            
            _b.EndEditSpecialRenderables();
            
            _b.UpdateCPRadius(true);
            _b.UpdateLoops(true, true);
        }

        public override object Clone()
        {
            return null;
        }

        #endregion
    }
}
