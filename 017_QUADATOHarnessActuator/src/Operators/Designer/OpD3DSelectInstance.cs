/*
 * Lets the user pick one of an explicit set of occurrences in the designer view. Highlight and
 * selection are filtered by instance rather than by type. A left release clears the designer
 * selection, selects under the cursor and raises ObjectSelected with the view's selected
 * renderable and its occurrence.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    /// <summary>
    /// Operator for selection object, which is displayed only.
    /// </summary>
    public class OpD3DSelectInstance : BaseOccOperator
    {
        public event EventHandler<SelectedEventArgs> ObjectSelected;
           

        public OpD3DSelectInstance(FlexDesigner workspace, List<BaseOccurrence> filter)
               : base(workspace, true)
        {
            HighlightSet.FilterType = Core.SelectionFilterType.Instance;
            HighlightSet.FilterInstanceList = filter;
            SelectSet.FilterType = Core.SelectionFilterType.Instance;
            SelectSet.FilterInstanceList = filter;
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            // Highlighting always gets false as its second argument, whereas the entity operator
            // passes its negated transfer setting there.
            _designer.CurrentView.HighLightByMouse(E.WindowLoc, false);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            _designer.SelectSet.Clear();
            _designer.CurrentView.SelectByMouse(E.WindowLoc, E.SHIFT);
            if (_designer.SelectSet.Count > 0)
            {
                // The view's current selected item is used directly, with no search through the
                // raw selection for a selectable renderable.
                IRenderable rndr = _designer.CurrentView.SelectSet.SelectedItem;
                BaseOccurrence occ = _designer.GetOccurrenceByRndr(rndr);

                if (this.ObjectSelected != null)
                {
                    ObjectSelected(this, new SelectedEventArgs(occ, rndr));
                }
            }
            return EventResult.NOT_HANDLED;
        }

    }
}
