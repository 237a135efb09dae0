/*
 * Creates a single dummy pin at a given position. Execute runs the base setup, creates the pin and
 * then calls Finish. The pin gets a renderable in the current view's scene, is added to the
 * organizer, and the view is rendered at once. CreatedOccurrence returns it afterwards.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using _3Dpnt = QUADATO.Harness.MathLib.Point3;
using _3Dvec = QUADATO.Harness.MathLib.Vector3;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using _3DM = QUADATO.Harness.MathLib.Utils.Math3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
    public class CmdD3DPlaceDummyPinDynamic : CmdD3DBase<BaseOccurrence>, ICreateOccCommand
    {
        Vector3 _position;

        public CmdD3DPlaceDummyPinDynamic(FlexDesigner designer, Vector3 position) : base(designer, null)
        {
            _position = position;
        }

        public BaseOccurrence CreatedOccurrence => Occurrence;

        public override void Execute()
        {
            base.Execute();

            CreateDummyPin();

            Finish();
        }

        private void CreateDummyPin()
        {
            // Occurrence is replaced by a new pin on each call, so CreatedOccurrence reports the
            // latest pin.
            Occurrence = new OccDummyPin(_organizer);
            ((OccDummyPin)Occurrence).CreateRenderable((Point3)_position, _organizer.CurrentView.Scene);

            _organizer.AddOccurrence(Occurrence);
            _organizer.CurrentView.Render();
        }
    }
}
