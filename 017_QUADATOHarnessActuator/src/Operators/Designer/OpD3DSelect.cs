/*
 * Provides selection operators for the 3D view that restrict picking with a caller-supplied
 * predicate and collect the picked occurrences in Items. OpD3DSelect<T> installs the predicate on
 * both the select and highlight sets after pushing their settings, and restores them on Dispose. A
 * single-select instance finishes on the first left click that leaves a selection, and a
 * multiselect instance finishes on a right click. OpD3DSelectPattern<T> lets left clicks only
 * update the selection, while OpD3DSelectBase_Pos<T> takes one item and then records a clicked 3D
 * point.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DSelect<T> : OpD3DSelectBase
        where T : BaseOccurrence
    {
        /// <summary>
        /// Picked occurrences in pick order, which form the operator's result once
        /// OnOperatorFinished is raised.
        /// </summary>
        public List<T> Items;
        public OpD3DSelect(FlexBaseOrganizer org, Predicate<BaseOccurrence> testMethod, bool multiSelect)
            : base(org.CurrentView)
        {
            _organizer = org;
            _multiselect = multiSelect;
            ShowKeyPoints = false;

            var ss = org.SelectSet;
            var hs = org.HighlightSet;
            hs.PushSettings();
            ss.PushSettings();
            ss.FilterType = SelectionFilterType.Custom;
            ss.CustomSelSetFilterMethod = testMethod;
            hs.FilterType = SelectionFilterType.Custom;
            hs.CustomSelSetFilterMethod = testMethod;
            // Clearing after the filter is set makes the pick start with an empty selection.
            ss.Clear();

            Items = new List<T>();
            OrbitOnShift = FlexBaseOrganizer.GetEnvironmentFromOrg(org) == CmdRunEnv.Designer;
            TrackJoystick = !OrbitOnShift;
        }

        public override EventResult OnRMouseUp(object sender, FMouseEventArgs E)
        {
            base.OnRMouseUp(sender, E);
            if (!_multiselect)
                return EventResult.NOT_HANDLED;
            if (_organizer.SelectSet.Count == 0)
                return EventResult.NOT_HANDLED;

            foreach (BaseOccurrence b in _organizer.SelectSet)
            {
                // The cast throws if the select set holds anything that is not a T, so testMethod
                // must admit only T instances.
                T p = (T)b;
                Items.Add(p);
            }
            OnOperatorFinished();
            return EventResult.NOT_HANDLED;
        }

        /// <summary>
        /// Lets derived operators run the base left-click selection without the single-select
        /// finish in OnLMouseUp below.
        /// </summary>
        protected void Op3DSelect_OnLMouseUp(object sender, FMouseEventArgs E)
        {
            base.OnLMouseUp(sender, E);
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            base.OnLMouseUp(sender, E);
            if (!_multiselect)
            {
                if (_organizer.SelectSet.Count != 0)
                {
                    var bo = _organizer.SelectSet.SelectedItem;
                    // In single-select mode the first left click that leaves a selection finishes
                    // the operator with one item.
                    Items.Add(bo as T);
                    OnOperatorFinished();
                }
            }

            return EventResult.NOT_HANDLED;
        }

        public override void Dispose()
        {
            if (!_Disposed)
            {
                // The filters are cleared and the settings popped to undo the pushes made in the
                // constructor.
                _organizer.SelectSet.CustomSelSetFilterMethod = null;
                _organizer.HighlightSet.CustomSelSetFilterMethod = null;
                _organizer.SelectSet.PopSettings();
                _organizer.HighlightSet.PopSettings();
            }
            base.Dispose();
        }
    }

    public class OpD3DSelectPattern<T> : OpD3DSelect<T>
        where T : BaseOccurrence
    {
        public OpD3DSelectPattern(FlexBaseOrganizer org, Predicate<BaseOccurrence> testmethod)
            : base(org, testmethod, false)
        {
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            // Skips the single-select finish, so a left click here neither adds to Items nor
            // finishes the operator.
            Op3DSelect_OnLMouseUp(sender, E);
            return EventResult.NOT_HANDLED;
        }
    }

    public class OpD3DSelectBase_Pos<T> : OpD3DSelect<T>
        where T : BaseOccurrence
    {
        private int _step;
        public Point3 Position;
        public int Step
        {
            get { return _step; }
            set
            {
                // The stage-finished event carries the old step, because it is raised before the
                // value changes. Entering step 1 swaps in a filter that rejects every occurrence.
                RaiseStageFinished(new OpStageEventArgs(_step));
                _step = value;
                if (_step == 1)
                {
                    _organizer.SelectSet.CustomSelSetFilterMethod = test;
                    _organizer.HighlightSet.CustomSelSetFilterMethod = test;
                }
            }
        }
        public OpD3DSelectBase_Pos(FlexBaseOrganizer org, Predicate<BaseOccurrence> testmethod)
            : base(org, testmethod, false)
        {
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            Op3DSelect_OnLMouseUp(sender, E);
            switch (_step)
            {
                case 0:
                    // At step 0 the first selected item is kept and Step moves to 1.
                    if (_organizer.SelectSet.Count != 0)
                    {
                        Items.Add(_organizer.SelectSet.SelectedItem as T);
                        Step++;
                    }
                    break;
                case 1:
                    // At step 1 the clicked point becomes Position and the operator finishes.
                    Position = ComputePoint(E);
                    OnOperatorFinished();
                    break;
            }

            return EventResult.NOT_HANDLED;
        }

        private bool test(BaseOccurrence occ)
        {
            // Serves as the filter at step 1, so nothing is selected or highlighted while the
            // point is being picked.
            return false;
        }
    }
}
