/*
 * Provides a shared base for 3D designer occurrence commands. The constructor takes the current
 * view's scene as the parent renderable when a view exists, and it turns on active-dimension
 * handling. Subclasses choose which occurrences can be highlighted or selected by overriding the
 * two predicates and calling RegisterSelectHighlight, and they call UnregisterSelectHighlight to
 * remove those filters. On Dispose, the active-dimension holder, if one was ever created, is
 * disposed with the command's undone flag before the base command.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    public abstract class CmdD3DBase<T> : BaseOccCommand<T> where T : BaseOccurrence
    {
        private ActiveDimensionHolder _aDims;

        protected CmdD3DBase(FlexBaseOrganizer organizer, BaseOccurrence occurrence = null) : base(organizer, occurrence)
        {
            if (organizer != null && organizer.CurrentView != null)
            {
                ParentRenderable = organizer.CurrentView.Scene;
            }

            HandleActiveDimensions = true;
        }

        protected ActiveDimensionHolder ADimHolder
        {
            get
            {
                // The holder is created on first access only, so a command that never touches
                // dimensions never allocates one, and Dispose then skips it.
                return _aDims ?? (_aDims = new ActiveDimensionHolder(_organizer));
            }
        }

        /// <summary>
        /// This is a direct cast and throws if the organizer is not a FlexDesigner, while Wdsk and
        /// Wsp below yield null for other organizer types.
        /// </summary>
        protected FlexDesigner Designer => (FlexDesigner) _organizer;
        protected FlexWorkdesk Wdsk => _organizer as FlexWorkdesk;
        protected FlexWorkspace Wsp => _organizer as FlexWorkspace;

        protected IRenderable ParentRenderable { get; set; }

        internal bool HandleActiveDimensions { get; set; }

        public override void Dispose()
        {
            if (_aDims != null)
            {
                _aDims.Dispose(_unDone);
            }

            base.Dispose();
        }

        protected virtual bool CanHighlightOcc(BaseOccurrence occ)
        {
            return true;
        }

        /// <summary>
        /// Selection defaults to the highlight rule, so overriding CanHighlightOcc alone also
        /// restricts selection.
        /// </summary>
        protected virtual bool CanSelectOcc(BaseOccurrence occ)
        {
            return CanHighlightOcc(occ);
        }

        protected void RegisterSelectHighlight()
        {
            RegisterSelectHighlight(CanHighlightOcc, CanSelectOcc);
        }

        protected void RegisterSelectHighlight(Predicate<BaseOccurrence> highlightDelegate, Predicate<BaseOccurrence> selectDelegate)
        {
            if (highlightDelegate != null)
            {
                // The Custom flag is OR-ed in, so filter flags that are already set are kept. A
                // null delegate leaves that set untouched.
                _organizer.HighlightSet.FilterType |= Core.SelectionFilterType.Custom;
                _organizer.HighlightSet.CustomSelSetFilterMethod = highlightDelegate;
            }

            if (selectDelegate != null)
            {
                _organizer.SelectSet.FilterType |= Core.SelectionFilterType.Custom;
                _organizer.SelectSet.CustomSelSetFilterMethod = selectDelegate;
            }
        }

        protected void UnregisterSelectHighlight()
        {
            if (_organizer == null)
            {
                return;
            }

            // This assigns rather than ORs, so any other filter flags on both sets are replaced by
            // Custom alone.
            _organizer.HighlightSet.FilterType = Core.SelectionFilterType.Custom;
            _organizer.SelectSet.FilterType = Core.SelectionFilterType.Custom;

            _organizer.HighlightSet.CustomSelSetFilterMethod = null;
            _organizer.SelectSet.CustomSelSetFilterMethod = null;
        }

        protected void SelectOccurrences(IEnumerable<BaseOccurrence> occs)
        {
            if (_organizer == null)
            {
                return;
            }

            // The whole current selection is replaced. A null sequence goes through EmptyIfNull
            // before it is added, and the control is then re-rendered.
            _organizer.SelectSet.Clear();
            _organizer.SelectSet.Add(occs.EmptyIfNull());
            RenderControl();
        }
    }
}
