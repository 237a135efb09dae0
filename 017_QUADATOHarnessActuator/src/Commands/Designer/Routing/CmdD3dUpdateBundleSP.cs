/*
 * Refreshes a bundle's surface and control-point radii as an undoable command. Execute runs Redo
 * and finishes at once; Undo rebuilds the surface using the surface protection passed in.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    using QUADATO.Harness.Graphics.Renderables.Common;

    public class CmdD3dUpdateBundleSP : BasePointCommand
    {
        private readonly OccBundle _b;

        private readonly OccSurfaceProtectionBase _sp;

        public CmdD3dUpdateBundleSP(OccBundle B, OccSurfaceProtectionBase SP) : base(null, null)
        {
            _b = B;
            _sp = SP;
        }

        public override void Execute()
        {
            base.Execute();

            Redo();

            this.Finish();
        }

        public override void Undo()
        {
            base.Undo();

            // Passing the stored surface protection here is the only difference from Redo, which
            // rebuilds the surface without it.
            _b.UpdateSurface(this._sp, true);
            _b.UpdateCPRadius(true);
        }

        public override void Redo()
        {
            base.Redo();

            _b.UpdateSurface(true);
            _b.UpdateCPRadius(true);
        }

        public override object Clone()
        {
            // Always returns null instead of a copy.
            return null;
        }
    }
}
