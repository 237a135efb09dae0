/*
 * Creates an outer radial dimension between two given points at a given position, without waiting
 * for user input. The constructor fills the fields that the base command would otherwise collect
 * by picking. Execute builds the occurrences from those fields and breaks if none come back;
 * otherwise it passes the stored position first to the immediate distance handler and then to the
 * regular one.
 */
using System.Linq;

using LRS = QUADATO.Harness.Common.LrsSystem.LRS;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    /// <summary>
    /// This is the dynamic variant of CmdC2DPlaceOuterDimennsionR; used to fix the "HEA-3133 Dimensions and Annotations table loses/moves during move of symbol or 2D Colo" 
    /// </summary>
    public class CmdC2DPlaceOuterDimennsionRDynamic : CmdC2DPlaceOuterDimennsionR
    {
        public CmdC2DPlaceOuterDimennsionRDynamic(FlexCableDrawing cDrawing, OccurrenceWithDimensionPointType controlPoint1, OccurrenceWithDimensionPointType controlPoint2, Point3 position) : base(cDrawing)
        {
            _cDrawing = cDrawing;
            _point1 = controlPoint1;
            _point2 = controlPoint2;
            _distance = position;
        }
        /// <summary>
        /// Never null: an unset message reads as an empty string.
        /// </summary>
        public string ErrorMessage => _errorMessage ?? "";

        public override void Execute()
        {
            _occs = CreateOccurrences();
            if (_occs == null || !_occs.Any()) 
            {
                Break();
                return;            
            }
            OutputHandlerDistanceImediate(_distance);
            OutputHandlerDistance(_distance);
        }
        /// <summary>
        /// Left empty so that no warning is posted during this placement.
        /// </summary>
        protected override void PostWarning()
        {
        }
    }
}
