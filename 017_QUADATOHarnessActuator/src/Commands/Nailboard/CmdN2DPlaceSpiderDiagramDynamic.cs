using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Nailboard.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// Places a spider diagram for a special component at a given point without user interaction.
    /// </summary>
    public class CmdN2DPlaceSpiderDiagramDynamic : CmdN2DPlaceSpliceSpider
    {
        #region Constructors
        /// <summary>
        /// Constructs a new instance of the <see cref = "CmdN2DPlaceSpiderDiagramDynamic" /> class.
        /// </summary>
        /// <param name="drawing">The drawing.</param>
        /// <param name="specialComponent">The special component.</param>
        /// <param Name="position">Place position.</param>
        public CmdN2DPlaceSpiderDiagramDynamic(Flex2DDrawing drawing, OccNSpecialComponentBase specialComponent, Point3 position) : base(drawing, drawing.CurrentView.Scene)
        {
            _position = position;
            _occNSpecialComponent = specialComponent;
        }
        #endregion

        #region Public Overrides
        /// <summary>
        /// Determines the actions to carry out a dynamic placement of the spider diagram.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // A failed placement breaks the command so it leaves no undo entry.
            if (!PlaceOccNSpecialComponentObject())
            {
                Break();
            }
        }
        /// <summary>
        /// Returning null skips the interactive operator; the stored position is used instead.
        /// </summary>
        public override OpN2DPlaceToSpecialComponent CreateOperator()
        {
            return null;
        }

        /// <summary>
        /// Duplicates the model data for the command.
        /// </summary>
        /// <returns>The duplicate command.</returns>
        public override object Clone()
        {
            // The clone passes Nailboard as the drawing, and keeps the same component and
            // position.
            return new CmdN2DPlaceSpiderDiagramDynamic(Nailboard, _occNSpecialComponent, _position);
        }

        #endregion Public Overrides
    }
}
