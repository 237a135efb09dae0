/*
 * Narrows selection requests to types that can be selected and highlighted. Its argument classes
 * hold the graphics control, the filter predicates and the target selection sets. Args reports no
 * dialog, while ArgsDiag overrides ShowDialog to true and adds a map from type to a function that
 * yields the objects related to a given one.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Selection;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public abstract class BaseSelectWithPredicateRequest<T> : BaseSelectRequest<T>
       where T : class, ISelectableHl<T>
    {
        protected BaseSelectWithPredicateRequest(IRecordableCommand requestor, string name, InputHandler callback, ArgsBase selectArgs, InputHandler immediateCallback = null)
            : base(requestor, name, callback, selectArgs, immediateCallback)
        {
        }

        public class Args : ArgsBase
        {
            public virtual bool ShowDialog { get { return false; } }
            public IGraphicsControl GrControl { get; set; }
            /// <summary>
            /// Filter deciding which objects may be selected; as a public field it is null unless
            /// set.
            /// </summary>
            public Predicate<T> CanSelect;
            public BaseSelectionSet<T> SelectionSet;
            /// <summary>
            /// A matching filter and target set for highlighting, kept apart from the selection
            /// pair.
            /// </summary>
            public Predicate<T> CanHighlight;
            public BaseSelectionSet<T> HighlightSet;
        }

        public class ArgsDiag : Args
        {
            /// <summary>
            /// Keyed by type; each function maps an object to a sequence of related objects.
            /// </summary>
            public class RelatedSelector : Dictionary<Type, Func<T, IEnumerable<T>>> { }

            public RelatedSelector RelatedObject { get; set; }

            public override bool ShowDialog { get { return true; } }
        }
    }
}
