/*
 * Splits a bundle at a control point the user picks in the 3D view. The operator accepts only
 * non-oriented control points, and CanSelectOcc narrows which ones can be highlighted. A pick, or
 * a point already selected when the command starts, goes to op_ObjectSelected. That method looks
 * up the point's master bundle, runs a CmdD3DSplitBundleDynamic to do the split, and finishes the
 * command. Undo and Redo replay the base steps first, then the dynamic command, and then
 * re-render.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DSplitBundle : CmdD3DBaseWithOp
    {
        /// <summary>
        /// Set only when a picked point has a master bundle; until then it stays null, which is why
        /// Dispose checks it.
        /// </summary>
        protected CmdD3DSplitBundleDynamic _dCmd;

        public CmdD3DSplitBundle(FlexBaseOrganizer workspace)
            : base(workspace, null)
        {
        }

        public override void Undo()
        {
            base.Undo();
            _dCmd.Undo();
            _organizer.CurrentView.Render();
        }

        public override void Redo()
        {
            base.Redo();
            _dCmd.Redo();
            _organizer.CurrentView.Render();
        }

        public override void Dispose()
        {
            if (_dCmd != null)
                _dCmd.Dispose();
            base.Dispose();
        }

        public override void Execute()
        {
            base.Execute();
            // The same predicate decides both what is highlighted and what can be selected.
            RegisterSelectHighlight(CanSelectOcc, CanSelectOcc);
            // A point already selected when the command starts is handled at once, without waiting
            // for a new pick, when it passes the same check as a pick.
            if (_organizer.SelectSet.Count > 0 && CanSelectOcc(_organizer.SelectSet.SelectedItem))
                op_ObjectSelected(this, new SelectedEventArgs(_organizer.SelectSet.SelectedItem));
        }

        public override void Break()
        {
            UnregisterSelectHighlight();
            base.Break();
        }

        public override void Finish()
        {
            UnregisterSelectHighlight();
            base.Finish();
        }

        protected override Base3DOper CreateOperator()
        {
            List<Type> types = new List<Type>();
            types.Add(typeof(OccNonOrientedControlPoint));
            var ops = new OpD3DSelectEntity(this.Designer, types, true);
            ops.ObjectSelected += new EventHandler<SelectedEventArgs>(op_ObjectSelected);
            return ops;
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DSplitBundle(_organizer);
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            return "csdSplitBundle";
        }

        private void op_ObjectSelected(object sender, SelectedEventArgs e)
        {
            if (!(e.Selected is OccNonOrientedControlPoint))
                return;

            // Tree view updates are paused for the whole split and are turned back on whether or
            // not a bundle was found.
            DisableTreeViewUpdate();
            var masterOccs = _organizer.GetMasterOccs<OccBundle, OccBundle>(e.Selected);
            if (masterOccs.Any())
            {
                // When the point has several master bundles, only the first is split.
                _dCmd = new CmdD3DSplitBundleDynamic(_organizer, e.Selected as OccControlPoint, masterOccs.FirstOrDefault());
                _dCmd.Execute();
                // Finishing right after the split means each run of the command handles exactly
                // one point.
                Finish();
                _organizer.CurrentView.Render();
            }
            EnableTreeViewUpdate();
        }

        protected override bool CanSelectOcc(BaseOccurrence occ)
        {
            return CanSplitBundleAtPoint(occ);
        }

        /// <summary>
        /// A point qualifies only if its type is exactly OccNonOrientedControlPoint, not a
        /// subclass, and it lies on exactly one path whose type is exactly OccBundle. For example,
        /// a point shared by two bundles gives two paths and returns false.
        /// </summary>
        public static bool CanSplitBundleAtPoint(BaseOccurrence occ)
        {
            OccNonOrientedControlPoint nonOrPoint = occ as OccNonOrientedControlPoint;
            var selPoint = occ as OccNonOrientedControlPoint;
            // For any other occurrence this is null; the null check on nonOrPoint runs first and
            // stops evaluation before Length is read.
            IControlPath[] bundles = selPoint?.GetAllPaths().EmptyIfNull().ToArray();
            if (nonOrPoint != null && !occ.GetType().IsSubclassOf(typeof (OccNonOrientedControlPoint))
                && bundles.Length == 1)
            {
                return bundles[0]?.GetType() == typeof (OccBundle);
            }
            return (false);
        }
    }
}
