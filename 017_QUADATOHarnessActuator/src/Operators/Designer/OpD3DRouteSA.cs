/*
 * Runs a routing operator in three steps: at step 0 the user selects wires, at step 1 a start
 * control point, and at step 2 an end point. After the end point is stored, OnOperatorFinished is
 * called. OnSSChanged reacts to each selection change and stores the picked points in start and
 * end. FilterNextStep limits which control points can be picked, using start to tell the two picks
 * apart. FilterWires limits which wires can be chosen at all.
 */
#region Using directives

using System;
using System.Linq;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.PlatformCore;

#endregion

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DRouteSA : OpD3DRouteBase
    {
        /// <summary>
        /// Raised only while _step is 0, so listeners hear about wire selection but not about the
        /// start or end picks.
        /// </summary>
        public event EventHandler SSChanged;

        /// <summary>
        /// Set from the selection at step 1; null if the selected item is not an
        /// OccOrientedControlPoint, which FilterNextStep then treats as no start chosen yet.
        /// </summary>
        internal OccOrientedControlPoint start;
        internal OccOrientedControlPoint end;

        public OpD3DRouteSA(FlexBaseOrganizer org)
            : base(org)
        {
        }

        protected override void OnSSChanged()
        {
            base.OnSSChanged();
            // Case 0 returns before the increment, so selection changes there never advance the
            // step; cases 1 and 2 return early on an empty selection, so clearing it does not use
            // up a step.
            switch (_step)
            {
                case 0:
                    if (SSChanged != null) SSChanged(this, EventArgs.Empty);
                    return;
                case 1:
                    if (_organizer.SelectSet.Count == 0)
                        return;
                    start = getOcc();
                    RaiseStageFinished(new OpStageEventArgs(2));
                    break;
                case 2:
                    if (_organizer.SelectSet.Count == 0)
                        return;
                    end = getOcc();
                    break;
            }
            // Step 1 becomes 2 and step 2 becomes 3, so two non-empty picks after wire selection
            // end the operator.
            _step++;
            if (_step == 3)
                OnOperatorFinished();
        }

        /// <summary>
        /// Acts only at step 0 and hands off to the base right-mouse-up handler with a null
        /// argument.
        /// </summary>
        public void EndSelection()
        {
            if (_step != 0)
                return;
            OnRMouseUp(this, null);
        }

        private OccOrientedControlPoint getOcc()
        {
            var bo = _organizer.SelectSet.SelectedItem;
            if (bo is OccOrientedControlPoint)
                return bo as OccOrientedControlPoint;
            return null;
        }

        protected override bool FilterNextStep(BaseOccurrence bo)
        {
            if (bo is IOccPin)
                return false;

            OccEndPointLeadingPart f;
            if ((f = bo as OccEndPointLeadingPart) != null && f.LeadingPart is OccLoop)
                return false;

            if (bo is OccOrientedControlPoint)
            {
                OccOrientedControlPoint cp = bo as OccOrientedControlPoint;
                if (_organizer.GetMasterOccsFirstIs<OccCablesSubpartGraph>(cp) != null &&
                    _organizer.GetMasterOccsFirstIs<OccBundle>(cp) == null)
                    return false;

                // A point already slaved to one of the wires being routed, or to their related
                // paths, cannot be picked.
                if (GetRelatedPathsForRouteCheck(_wires).SelectMany(w => _organizer.GetSlavedOccs(w).OfType<OccOrientedControlPoint>()).Contains(cp))
                    return false;
                // With a start set, the end point is being chosen. On a bundle, the end is allowed
                // only if the start's top path is not among that bundle's crossing bundles. On a
                // virtual leading path, it must be one of that path's end points other than the
                // start. Any other top path is allowed.
                if (start != null)
                {
                    BaseOccurrence topBo = cp.GetTopPath_First() as BaseOccurrence;
                    if (topBo is OccBundle)
                    {
                        var lst = new System.Collections.Generic.List<BaseOccurrence>((topBo as OccBundle).GetAllCrossingBundles());
                        return !lst.Contains(start.GetTopPath_First() as BaseOccurrence);
                    }
                    if (topBo is OccVirtualLeadingPath)
                    {
                        var templp = topBo as OccVirtualLeadingPath;
                        if (start == bo)
                            return false;
                        return templp.GetEndPoints().Contains(bo as OccEndPointLeadingPart);
                    }
                    return true;
                }
                else
                {
                    // With no start, the start point is being chosen. A point under a cable with
                    // no bundle master is refused, and only end points or shared points qualify.
                    var masterBundles = _organizer.GetMasterOccs(cp, typeof(OccBundle));

                    if (_organizer.GetMasterOccsFirstIs<IOccCable>(cp) != null && masterBundles.Count == 0)
                        return false;
                    return bo is OccEndPoint || bo is OccSharedPoint;
                }
            }
            return false;
        }

        public override bool FilterWires(BaseOccurrence bo)
        {
            if (!base.FilterWires(bo))
                return false;

            // Bundling is judged on the routing relation path rather than on the wire itself; the
            // cast throws InvalidCastException if bo is not an OccControlPath.
            return !(OccControlPath.GetForRouting_RelationPath((OccControlPath)bo).IsBundledAnywhere) &&
                (!Utils.ObjectIs<OccCablesSubpartGraph>(bo) || (bo as OccCablesSubpartGraph).IsTopEntity());
        }
    }
}
