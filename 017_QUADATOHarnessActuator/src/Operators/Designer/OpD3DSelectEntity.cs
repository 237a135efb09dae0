/*
 * Lets the user pick one designer entity whose type is in a given filter list and reports it as an
 * occurrence plus its renderable. The constructor restricts both the highlight and selection sets
 * to the filter types. Mouse moves highlight, and a left release clears the designer selection,
 * selects under the cursor and raises ObjectSelected.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DSelectEntity : BaseOccOperator
    {
        public event EventHandler<SelectedEventArgs> ObjectSelected;

        public OpD3DSelectEntity(FlexDesigner workspace, IEnumerable<Type> filter)
            : this(workspace, filter, true)
        {
        }

        public OpD3DSelectEntity(FlexDesigner workspace, IEnumerable<Type> filter, bool TransferSelection)
               : base(workspace, true)
        {
            HighlightSet.FilterType = Core.SelectionFilterType.Type;
            // Each set gets its own new list built from the filter, so the two lists and the
            // caller's sequence are separate objects.
            HighlightSet.FilterTypeList = new List<Type>(filter);
            SelectSet.FilterType = Core.SelectionFilterType.Type;
            SelectSet.FilterTypeList = new List<Type>(filter);
            this._transferSelection = TransferSelection;
        }
        bool _transferSelection;

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            // The stored transfer flag is passed negated here, as it is to SelectByMouse's
            // runTransferSeleciton argument in the left-release handler.
            _designer.CurrentView.HighLightByMouse(E.WindowLoc, !_transferSelection);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            _designer.SelectSet.Clear();
            _designer.CurrentView.SelectByMouse(E.WindowLoc, E.SHIFT, runTransferSeleciton: !_transferSelection);
            if (_designer.SelectSet.Count > 0)
            {
                // Entries are popped from the raw selection until a selectable renderable appears.
                // Non-selectable hits popped before it are dropped from the raw selection.
                IRenderable rndr = _designer.CurrentView.SelectSet.RawSelection.Pop();
                while (!rndr.Selectable)
                {
                    rndr = _designer.CurrentView.SelectSet.RawSelection.Pop();
                }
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
