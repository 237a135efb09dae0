using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Nailboard.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// Places a special-components table at a given point without user interaction.
    /// </summary>
    public class CmdN2DPlaceSpecialComponentsTableDynamic : CmdN2DPlaceSpecialComponentsTable
    {
        #region Constructors
        /// <summary>
        /// Constructs a new instance of the <see cref = "CmdN2DPlaceSpecialComponentsTableDynamic" /> class.
        /// </summary>
        /// <param name="drawing">The drawing.</param>
        /// <param name="specialComponent">The OccNSpecialComponent control point.</param>
        /// <param Name="position">Place position.</param>
        public CmdN2DPlaceSpecialComponentsTableDynamic(Flex2DDrawing drawing, OccNSpecialComponentBase specialComponent, Point3 position) : base(drawing, drawing.CurrentView.Scene)
        {
            _occNSpecialComponent = specialComponent;
            _position = position;
        }
        #endregion
        #region public method

        /// <summary>
        /// Determines the actions to carry out a dynamic placement of the nailboard table.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // If the table cannot be placed, the command is broken rather than finished.
            if (!PlaceOccNSpecialComponentObject())
            {
                Break();
            }
        }

        /// <summary>
        /// Returning null means no picking operator runs; the position comes from the constructor.
        /// </summary>
        public override OpN2DPlaceToSpecialComponent CreateOperator()
        {
            return null;
        }

        public override object Clone()
        {
            // The clone keeps the same component and position.
            return new CmdN2DPlaceSpecialComponentsTableDynamic(Drawing, _occNSpecialComponent, _position);
        }
        #endregion

    }
}
