
/*
 * Finishes a cable subpart in one step. The base command starts from the given first point and
 * side, then the control point tied to the stored last occurrence is added and the command
 * finishes. GetAssociatedControlPoint maps that last occurrence, whether a pin or another IOccPin,
 * to a control point.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer
{
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Organization.Support;

    using QUADATO.Harness.Core;

    public class CmdD3DAutoFinishSubpart : CmdD3DCableConstructor
    {
        private readonly BaseOccurrence _lastP;

        public CmdD3DAutoFinishSubpart(FlexDesigner wsp,
            SortedOccsCableSubpart sortedSubpart, OccControlPoint firstPoint, BaseOccurrence lastPoint,
            OccCablesSubpartGraph.SIDE side, CmdRunEnv environment)
            : base(wsp, sortedSubpart, firstPoint, null, false, side, environment)
        {
            // Kept for Execute, which turns it into a control point once the base command has
            // started.
            _lastP = lastPoint;
        }

        public override void Execute()
        {
            base.Execute();

            // If the occurrence can't be mapped, cp is null and is still passed to
            // AddControlPoint.
            var cp = GetAssociatedControlPoint(_lastP);

            AddControlPoint(cp, UseWYSIWYG);

            Finish();
        }

        /// <summary>
        /// Returns occ itself, cast to OccControlPoint, when the utility reports it as an OccPin.
        /// For any other IOccPin it prefers ConnectionPin and falls back to SuperPin, which may be
        /// null. Anything else yields null.
        /// </summary>
        private OccControlPoint GetAssociatedControlPoint(BaseOccurrence occ)
        {
            OccControlPoint cp = null;

            if (Core.Utils.Utils.IsTypeof<OccPin>(occ))
                return occ as OccControlPoint;
            if (occ is IOccPin)
            {
                cp = ((IOccPin) occ).ConnectionPin;
                if (cp != null)
                    return cp;

                cp = ((IOccPin) occ).SuperPin;
                return cp;
            }

            return cp;
        }

        protected override Operators.Lib3D.Base3DOper CreateOperator()
        {
            return null;
        }
    }
}
