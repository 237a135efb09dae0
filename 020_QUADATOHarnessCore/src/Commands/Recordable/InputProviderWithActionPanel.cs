/*
 * Extends the input provider with an action panel bound to a parent control. The actions that
 * operators create are mirrored into an ActionListProvider, and the action controls they expose
 * are mirrored into ExposedMainActions. When an operator with an action bar is created, its
 * CreatedActions collection is watched by this class and its ExposedActionControls collection by
 * the nested wrapper. Both subscriptions are undone when the operator is cleared. Every new input
 * request re-sorts ExposedMainActions by category and raises ExposedActionsChanged, and each edit
 * to an exposed control collection is made between DoHideActions and DoShowActions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public class InputProviderWithActionPanel : InputProvider, IExposeAction, IActionListProxy
    {
        /// <summary>
        /// The provider starts enabled, and its instance name is built from the parent's type name,
        /// so a null parent throws here.
        /// </summary>
        public InputProviderWithActionPanel(Control parent)
        {
            ActionProvider = new QUADATO.Harness.Common.Actions.ActionListProvider {
                Parent = parent, InstanceName = "InputProvider_" + parent.GetType().Name, Enabled = true
            };
            ExposedMainActions = new List<ActionControlBase>();
            _wrapper = new ExposeObservableActionWrapper(this);
        }

        public QUADATO.Harness.Common.Actions.ActionListProvider ActionProvider { get; private set; }

        /// <summary>
        /// The wrapper edits whatever list is set here, and OnInputRequested replaces it with a
        /// newly sorted list.
        /// </summary>
        public List<ActionControlBase> ExposedMainActions { get; set; }

        public event EventHandler<QUADATO.Harness.Common.Actions.ActionEventArgs> ExposedActionsChanged; 

        private void OnActionsChanged()
        {
            if (ExposedActionsChanged != null)
            {
                ExposedActionsChanged(this, new QUADATO.Harness.Common.Actions.ActionEventArgs(false));
            }
        }

        /// <summary>
        /// Both accessors discard the handler, so subscribing has no effect and this event is never
        /// raised.
        /// </summary>
        public event EventHandlerT<ActionControlBase> ExposedOneActionChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<QUADATO.Harness.Common.Actions.ActionEventArgs> HideActions;

        private void OnHideActions()
        {
            if (HideActions != null)
            {
                HideActions(this, new QUADATO.Harness.Common.Actions.ActionEventArgs());
            }
        }

        public event EventHandler<QUADATO.Harness.Common.Actions.ActionEventArgs> ShowActions;

        private void OnShowActions()
        {
            if (ShowActions != null)
            {
                ShowActions(this, new QUADATO.Harness.Common.Actions.ActionEventArgs(false));
            }
        }

        /// <summary>
        /// Enables the provider before raising ShowActions; DoHideActions below does the reverse.
        /// </summary>
        public void DoShowActions()
        {
            if (ActionProvider != null)
            {
                ActionProvider.Enabled = true;
            }

            OnShowActions();
        }

        public void DoHideActions()
        {
            if (ActionProvider != null)
            {
                ActionProvider.Enabled = false;
            }

            OnHideActions();
        }

        public void ReloadActions()
        {
            OnActionsChanged();
        }

        public bool IsShown { get; set; }

        /// <summary>
        /// Read only when an operator is created or cleared, so a change affects operators from
        /// then on.
        /// </summary>
        private bool _exposeActions = true;

        public bool ExposeActions
        {
            get { return _exposeActions; }
            set
            {
                _exposeActions = value;
            }
        }
        #region InputProvider Overrides

        const bool FOCUS_FIRST = false;

        /// <summary>
        /// Sorting comes before ExposedActionsChanged, so listeners see the categories already in
        /// order.
        /// </summary>
        protected override void OnInputRequested(DataRequest req)
        {
            ExposedMainActions = SortExposedActions(ExposedMainActions);
            OnActionsChanged();
            base.OnInputRequested(req);
        }

        /// <summary>
        /// Only operators with an action bar are wired: their created actions feed ActionProvider
        /// and their exposed controls feed ExposedMainActions through the wrapper.
        /// </summary>
        protected override void OnOperatorCreate(IUserInputOperator userInputOperator)
        {
            if (ExposeActions)
            {
                var hasActionBar = userInputOperator as IUserInputOperatorActionBar;

                if (hasActionBar != null)
                {
                    hasActionBar.CreatedActions.CollectionChanged += CreatedActions_CollectionChanged;
                    _wrapper.Attach(hasActionBar.ExposedActionControls);
                }
            }

            base.OnOperatorCreate(userInputOperator);
        }

        /// <summary>
        /// Removes the same two subscriptions that OnOperatorCreate added.
        /// </summary>
        protected override void OnOperatorClear(IUserInputOperator op)
        {
            if (ExposeActions)
            {
                var hasActionBar = op as IUserInputOperatorActionBar;
                if (hasActionBar != null)
                {
                    hasActionBar.CreatedActions.CollectionChanged -= CreatedActions_CollectionChanged;
                    _wrapper.Detach(hasActionBar.ExposedActionControls);
                }
            }

            base.OnOperatorClear(op);
        }

        /// <summary>
        /// A Reset event carries no old items, so the removed actions are taken from the
        /// collection's ClearedItems. That record is then emptied so a later Reset does not remove
        /// them again. Move events are ignored.
        /// </summary>
        private void CreatedActions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var cast = sender as ObservableClearableCollection<QUADATO.Harness.Common.Actions.Action>;
            switch (e.Action)
            {
                    case NotifyCollectionChangedAction.Add:
                    AddActions(e.NewItems);
                    break;
                    case NotifyCollectionChangedAction.Reset:
                    if (cast != null && cast.HasClearedItems)
                    {
                        RemoveActions(cast.ClearedItems);
                        cast.ClearClearedItems();
                    }
                    break;
                    case NotifyCollectionChangedAction.Remove:
                    RemoveActions(e.OldItems);
                    break;
                    case NotifyCollectionChangedAction.Replace:
                    RemoveActions(e.OldItems);
                    AddActions(e.NewItems);
                    break;
            }
        }

        /// <summary>
        /// Each removal is followed by one key rebuild for the whole batch. The typed foreach casts
        /// every item, so an item that is not an Action throws.
        /// </summary>
        private void RemoveActions(IEnumerable acts)
        {
            if (acts == null)
            {
                return;
            }

            foreach (QUADATO.Harness.Common.Actions.Action item in acts)
            {
                ActionProvider.RemoveAction(item);
            }

            ActionProvider.BuildKeys(true);
        }

        /// <summary>
        /// Adds each action, then rebuilds the keys once.
        /// </summary>
        private void AddActions(IEnumerable acts)
        {
            if (acts == null)
            {
                return;
            }

            foreach (QUADATO.Harness.Common.Actions.Action item in acts)
            {
                ActionProvider.AddAction(item);
            }

            ActionProvider.BuildKeys(true);
        }

        /// <summary>
        /// Groups keep their items' order, and the groups are ordered by sorting key. For example,
        /// with categories x, aFin, m, and Match accepting aFin, the order becomes m, x, then aFin
        /// under "ZZZZ".
        /// </summary>
        private List<ActionControlBase> SortExposedActions(IEnumerable<ActionControlBase> exposedMainActions)
        {
            return exposedMainActions.GroupBy(act => act.Category)
                .OrderBy(g => GetSortingKey(g.Key))
                .SelectMany(g => g).ToList();
        }

        public const string ACTION_GROUP_COMMAND = "aFin";
        
        /// <summary>
        /// A category that Match pairs with ACTION_GROUP_COMMAND gets the key "ZZZZ", so it sorts
        /// after ordinary categories; every other category sorts by its own name.
        /// </summary>
        private string GetSortingKey(string cmdCategory)
        {
            return cmdCategory.Match(ACTION_GROUP_COMMAND, false, true, null) ? "ZZZZ" : cmdCategory;
        }
        
        #endregion

        private readonly ExposeObservableActionWrapper _wrapper;

        /// <summary>
        /// Keeps the parent's ExposedMainActions in step with the exposed control collections it is
        /// attached to.
        /// </summary>
        private class ExposeObservableActionWrapper
        {
            private readonly IExposeAction _parent;
            
            public ExposeObservableActionWrapper(IExposeAction parent)
            {
                _parent = parent;
            }

            public void Attach(ObservableClearableCollection<ActionControlBase> col)
            {
                col.CollectionChanged += _col_CollectionChanged;
            }

            public void Detach(ObservableClearableCollection<ActionControlBase> col)
            {
                col.CollectionChanged -= _col_CollectionChanged;
            }
            
            /// <summary>
            /// Actions are hidden before the edit and shown after it, for every kind of change, so
            /// listeners are not shown a half-edited list. Reset is handled through ClearedItems as
            /// in CreatedActions_CollectionChanged.
            /// </summary>
            private void _col_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                var cast = sender as ObservableClearableCollection<ActionControlBase>;
                _parent.DoHideActions();
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        AddRange(e.NewItems);
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        if (cast != null && cast.HasClearedItems)
                        {
                            RemoveRange(cast.ClearedItems);
                            cast.ClearClearedItems();
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        RemoveRange(e.OldItems);
                        break;
                    case NotifyCollectionChangedAction.Replace:
                        RemoveRange(e.OldItems);
                        AddRange(e.NewItems);
                        break;
                }
                _parent.DoShowActions();
            }

            /// <summary>
            /// Items that are not ActionControlBase are skipped by OfType.
            /// </summary>
            private void RemoveRange(IEnumerable items)
            {
                items.OfType<ActionControlBase>()
                    .ForEach(i => _parent.ExposedMainActions.Remove(i));
            }

            /// <summary>
            /// New controls go to the end, and category order is restored only at the next
            /// OnInputRequested.
            /// </summary>
            private void AddRange(IEnumerable items)
            {
                _parent.ExposedMainActions.AddRange(items.OfType<ActionControlBase>());
            }

        }

    }
}
