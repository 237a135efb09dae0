using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Graphics.Selection
{
    /// <summary>What a selection change did.</summary>
    public enum SelectionActionType
    {
        Add,
        Remove,
        Clear
    }

    /// <summary>
    /// The things (renderables of a view, or occurrences of a document) picked (selection) or
    /// marked under the mouse (highlight), in order of picking, with filters that decide what may
    /// enter: by type (the type or a subtype), by instance, by a custom method, and by a
    /// pre-selector of the set's own. <see cref="FilterType"/> flags turn the pre-selector on
    /// (<see cref="SelectionFilterType.DisabledActions"/>, <see cref="SelectionFilterType.Custom"/>)
    /// and invert the type, instance and custom filters (<see cref="SelectionFilterType.Negative"/>).
    /// Filters can be pushed and popped around an operator. Derived sets follow each change
    /// through the Select/DeSelect hooks.
    /// </summary>
    public abstract class BaseSelectionSet<T> : IEnumerable<T> where T : class
    {
        /// <summary>The selected items in selection order (derived sets clear it when they rebuild).</summary>
        protected readonly List<T> _selectedObjects = new List<T>();

        /// <summary>The selected items by key, for fast look-up; kept with <see cref="_selectedObjects"/>.</summary>
        protected readonly HashSet<T> _selectedObjectsDict = new HashSet<T>();
        private readonly Stack<Settings> _stack = new Stack<Settings>();

        private class Settings
        {
            public SelectionFilterType FilterType;
            public List<Type> FilterTypeList;
            public List<T> FilterInstanceList;
            public Predicate<T> Custom;
            public bool ColoredSelect;
            public bool RaiseSelChanged;
        }

        /// <summary>A check of the set's own that comes before its filters (see <see cref="_filter"/>).</summary>
        public abstract class SelectorPre
        {
            protected SelectorPre(BaseSelectionSet<T> owner)
            {
                Owner = owner;
            }

            public BaseSelectionSet<T> Owner { get; }

            /// <summary>Whether the owner's filters are inverted.</summary>
            public bool Negative => (Owner.FilterType & SelectionFilterType.Negative) != 0;

            public virtual bool CanSelect(T item) => true;
        }

        /// <summary>The pre-selector consulted while <see cref="FilterType"/> has DisabledActions or Custom.</summary>
        protected SelectorPre _filter;

        /// <summary>Whether changes raise <see cref="SelectionChanged"/>.</summary>
        public bool RaiseSelChanged { get; set; } = true;

        public virtual SelectionFilterType FilterType { get; set; }

        private List<Type> _filterTypeList = new List<Type>();
        private List<T> _filterInstanceList = new List<T>();

        /// <summary>
        /// While <see cref="FilterType"/> has Type (or Interface, MultiType, Custom, Negative), only items of one of
        /// these types (or subtypes) may enter (with Negative: none of them); empty: any. Never null: callers fill it
        /// in place.
        /// </summary>
        public List<Type> FilterTypeList
        {
            get => _filterTypeList;
            set => _filterTypeList = value ?? new List<Type>();
        }

        /// <summary>While <see cref="FilterType"/> has Instance, only these items may enter (with Negative: none of them); empty: any.</summary>
        public List<T> FilterInstanceList
        {
            get => _filterInstanceList;
            set => _filterInstanceList = value ?? new List<T>();
        }

        public Predicate<T> CustomSelSetFilterMethod { get; set; }

        /// <summary>Saves the settings (<see cref="PushSettings()"/>; the caller pops them), then lets only the items
        /// <paramref name="method"/> accepts enter the set (null: no such filter).</summary>
        public void UseCustomMethod(Predicate<T> method)
        {
            PushSettings();
            CustomSelSetFilterMethod = method;
        }

        /// <summary>Selected items are drawn in the selection colour.</summary>
        public bool ColoredSelect { get; set; } = true;

        /// <summary>What the last change did.</summary>
        public SelectionActionType LastChange { get; private set; }

        public event EventHandler SelectionChanged;

        public int Count => _selectedObjects.Count;

        /// <summary>The last item picked, or null; setting it makes that item the whole selection (null: none).</summary>
        public T SelectedItem
        {
            get => _selectedObjects.Count == 0 ? null : _selectedObjects[_selectedObjects.Count - 1];
            set
            {
                Clear();
                if (value != null)
                    Add(value);
            }
        }

        public IEnumerable<T> Selected() => _selectedObjects;

        /// <summary>Whether the item is in the set.</summary>
        public bool Selected(T item) => _selectedObjectsDict.Contains(item);

        public T[] GetSelectionArray() => _selectedObjects.ToArray();

        public T[] ToArray() => _selectedObjects.ToArray();

        public bool Contains(T r) => _selectedObjectsDict.Contains(r);

        public bool Any() => _selectedObjects.Count > 0;

        public IEnumerator<T> GetEnumerator() => _selectedObjects.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _selectedObjects.GetEnumerator();

        /// <summary>Whether the item may enter the set.</summary>
        public bool CanSelect(T item) => _Selectable(item);

        /// <summary>Whether the item may enter the set; an item in it already only when <paramref name="evenIfSelected"/>.</summary>
        public bool CanSelect(T item, bool evenIfSelected) => (evenIfSelected || !Contains(item)) && CanSelect(item);

        /// <summary>The items picked renderables stand for in this set (the renderables themselves by default).</summary>
        public virtual IEnumerable<T> Filter(IEnumerable<IRenderable> renderables) => renderables.OfType<T>().Where(CanSelect);

        /// <summary>Whether the filters let the item in.</summary>
        public virtual bool PassesFilter(T r)
        {
            if (r == null)
                return false;
            if ((FilterType & (SelectionFilterType.DisabledActions | SelectionFilterType.Custom)) != 0 && _filter != null && !_filter.CanSelect(r))
                return false;
            bool negative = (FilterType & SelectionFilterType.Negative) != 0;
            const SelectionFilterType byType = SelectionFilterType.Type | SelectionFilterType.Interface | SelectionFilterType.MultiType
                | SelectionFilterType.Custom | SelectionFilterType.Negative;
            if ((FilterType & byType) != 0 && FilterTypeList.Count > 0 && FilterTypeList.Any(t => t.IsInstanceOfType(r)) == negative)
                return false;
            if ((FilterType & SelectionFilterType.Instance) != 0 && FilterInstanceList.Count > 0 && FilterInstanceList.Contains(r) == negative)
                return false;
            return CustomSelSetFilterMethod == null || CustomSelSetFilterMethod(r);
        }

        protected virtual bool _Selectable(T item) => PassesFilter(item) && SelTypeMatch(item);

        #region hooks of derived sets

        /// <summary>Whether the item is of a kind the set takes.</summary>
        protected virtual bool SelTypeMatch(T item) => true;

        /// <summary>Lets the item be added (a selection set).</summary>
        protected virtual bool SelectNodeImpl(T item) => true;

        protected virtual bool DeSelectNodeImpl(T item) => true;

        /// <summary>Lets the item be added (a highlight set).</summary>
        protected virtual bool HighlightNodeImpl(T item) => true;

        protected virtual bool DeHighlightNodeImpl(T item) => true;

        /// <summary>Whether this set marks highlight (and asks the highlight hooks).</summary>
        protected virtual bool IsHighlightSet => false;

        /// <summary>After an item has entered the set.</summary>
        protected virtual void SelectNode(T item) { }

        /// <summary>After an item has left the set.</summary>
        protected virtual void DeSelectNode(T item) { }

        /// <summary>Tells the item it is now selected.</summary>
        protected virtual void SelectingEntity(T item) { }

        /// <summary>Tells the item it is no longer selected.</summary>
        protected virtual void DeSelectingEntity(T item) { }

        /// <summary>After the set has been emptied.</summary>
        protected virtual void AfterClear() { }

        #endregion

        /// <summary>Adds the item when the filters let it in and it is not there yet.</summary>
        public bool Add(T r)
        {
            if (r == null || _selectedObjectsDict.Contains(r) || !_Selectable(r))
                return false;
            if (!(IsHighlightSet ? HighlightNodeImpl(r) : SelectNodeImpl(r)))
                return false;
            _selectedObjects.Add(r);
            _selectedObjectsDict.Add(r);
            SelectNode(r);
            SelectingEntity(r);
            OnSelectionChanged(SelectionActionType.Add);
            return true;
        }

        public void Add(IEnumerable<T> items)
        {
            foreach (var r in items.ToList())
                Add(r);
        }

        public void Remove(T r)
        {
            if (r == null || !_selectedObjectsDict.Contains(r))
                return;
            if (!(IsHighlightSet ? DeHighlightNodeImpl(r) : DeSelectNodeImpl(r)))
                return;
            _selectedObjects.Remove(r);
            _selectedObjectsDict.Remove(r);
            DeSelectNode(r);
            DeSelectingEntity(r);
            OnSelectionChanged(SelectionActionType.Remove);
        }

        public void Clear() => Clear(true);

        /// <summary>Empties the set; the change is reported only when <paramref name="raiseSelectionChanged"/> (and RaiseSelChanged).</summary>
        public void Clear(bool raiseSelectionChanged)
        {
            if (_selectedObjects.Count == 0)
                return;
            var old = _selectedObjects.ToList();
            _selectedObjects.Clear();
            _selectedObjectsDict.Clear();
            foreach (var r in old)
                DeSelectingEntity(r);
            AfterClear();
            LastChange = SelectionActionType.Clear;
            if (raiseSelectionChanged)
                OnSelectionChanged(SelectionActionType.Clear);
        }

        public void ClearFilters()
        {
            FilterType = 0;
            FilterTypeList = new List<Type>();
            FilterInstanceList = new List<T>();
            CustomSelSetFilterMethod = null;
        }

        public void OnSelectionChanged() => OnSelectionChanged(LastChange);

        /// <summary>Raises the change now (callers pass no argument: null).</summary>
        public void OnSelectionChanged(object arg) => OnSelectionChanged();

        protected void OnSelectionChanged(SelectionActionType action)
        {
            LastChange = action;
            if (RaiseSelChanged)
                SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Saves the filters and switches (an operator changes them and pops them back).</summary>
        public void PushSettings()
        {
            _stack.Push(new Settings
            {
                FilterType = FilterType,
                // Copies: operators fill the lists in place after pushing.
                FilterTypeList = new List<Type>(FilterTypeList),
                FilterInstanceList = new List<T>(FilterInstanceList),
                Custom = CustomSelSetFilterMethod,
                ColoredSelect = ColoredSelect,
                RaiseSelChanged = RaiseSelChanged
            });
        }

        /// <summary>Saves the filters and switches; with <paramref name="resetFilters"/> the set then starts without filters.</summary>
        public void PushSettings(bool resetFilters)
        {
            PushSettings();
            if (resetFilters)
                ClearFilters();
        }

        public void PopSettings()
        {
            if (_stack.Count == 0)
                return;
            var s = _stack.Pop();
            FilterType = s.FilterType;
            FilterTypeList = s.FilterTypeList;
            FilterInstanceList = s.FilterInstanceList;
            CustomSelSetFilterMethod = s.Custom;
            ColoredSelect = s.ColoredSelect;
            RaiseSelChanged = s.RaiseSelChanged;
        }
    }

    /// <summary>The picked renderables of a view.</summary>
    public class SelectionSet : BaseSelectionSet<IRenderable>
    {
        /// <summary>The action the selection is made for: renderables whose DisabledActions hold it are kept out
        /// while <see cref="SelectionFilterType.DisabledActions"/> is set (<see cref="SelectionFilterType.Negative"/>: only they).</summary>
        public RenderableActionType Actiontype { get; set; }

        public override SelectionFilterType FilterType
        {
            get => base.FilterType;
            set
            {
                if ((value & SelectionFilterType.DisabledActions) != 0 && !(_filter is DisabledActionSelector))
                    _filter = new DisabledActionSelector(this);
                base.FilterType = value;
            }
        }

        private sealed class DisabledActionSelector : SelectorPre
        {
            public DisabledActionSelector(SelectionSet owner) : base(owner) { }

            public override bool CanSelect(IRenderable item)
            {
                var action = ((SelectionSet)Owner).Actiontype;
                bool disabled = action != RenderableActionType.None && (item.DisabledActions & action) == action;
                return Negative == disabled;
            }
        }

        /// <summary>The renderables the last pick hit, as hit (before selection transfer), nearest on top.</summary>
        public Stack<IRenderable> RawSelection { get; } = new Stack<IRenderable>();

        protected override void SelectingEntity(IRenderable item) => item.OnSelect();

        protected override void DeSelectingEntity(IRenderable item) => item.OnDeselect();
    }

    /// <summary>The renderables marked under the mouse: a selection set that selects by highlighting.</summary>
    public class HighLightSet : SelectionSet
    {
        /// <summary>Picks take the renderable hit, not the one it transfers selection to.</summary>
        public bool RawPostSelector { get; set; }

        public bool IsRawPostSelector() => RawPostSelector;

        protected override bool IsHighlightSet => true;

        protected override void SelectingEntity(IRenderable item) => item.OnHighlight();

        protected override void DeSelectingEntity(IRenderable item) => item.OnDeHighlight();

        /// <summary>What picks hit: renderables, or their planes, edges or vertices.</summary>
        public SelectionType SelectionType { get; set; } = SelectionType.Renderable;
    }
}
