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
    /// The renderables a view has picked (selection) or marks under the mouse (highlight), in
    /// order of picking, with filters that decide what may enter: by type (the type or a subtype),
    /// by instance, or by a custom method. Filters can be pushed and popped around an operator.
    /// </summary>
    public abstract class BaseSelectionSet
    {
        private readonly List<IRenderable> _items = new List<IRenderable>();
        private readonly Stack<Settings> _stack = new Stack<Settings>();

        private class Settings
        {
            public Type FilterType;
            public List<Type> FilterTypeList;
            public List<IRenderable> FilterInstanceList;
            public Func<IRenderable, bool> Custom;
            public bool ColoredSelect;
            public bool RaiseSelChanged;
        }

        /// <summary>Whether changes raise <see cref="SelectionChanged"/>.</summary>
        public bool RaiseSelChanged { get; set; } = true;

        /// <summary>Only renderables of this type (or a subtype) may enter; null: any.</summary>
        public Type FilterType { get; set; }

        /// <summary>Only renderables of one of these types (or subtypes) may enter; null: any.</summary>
        public List<Type> FilterTypeList { get; set; }

        /// <summary>Only these renderables may enter; null: any.</summary>
        public List<IRenderable> FilterInstanceList { get; set; }

        public Func<IRenderable, bool> CustomSelSetFilterMethod { get; set; }

        /// <summary>Selected items are drawn in the selection colour.</summary>
        public bool ColoredSelect { get; set; } = true;

        public SelectionActionType Actiontype { get; private set; }

        public event EventHandler SelectionChanged;

        public int Count => _items.Count;

        /// <summary>The last item picked, or null.</summary>
        public IRenderable SelectedItem => _items.Count == 0 ? null : _items[_items.Count - 1];

        public IEnumerable<IRenderable> Selected() => _items;

        public IRenderable[] GetSelectionArray() => _items.ToArray();

        public IRenderable[] ToArray() => _items.ToArray();

        public bool Contains(IRenderable r) => _items.Contains(r);

        public bool Any() => _items.Count > 0;

        /// <summary>Whether the filters let the renderable in.</summary>
        public virtual bool PassesFilter(IRenderable r)
        {
            if (r == null)
                return false;
            if (FilterType != null && !FilterType.IsInstanceOfType(r))
                return false;
            if (FilterTypeList != null && !FilterTypeList.Any(t => t.IsInstanceOfType(r)))
                return false;
            if (FilterInstanceList != null && !FilterInstanceList.Contains(r))
                return false;
            return CustomSelSetFilterMethod == null || CustomSelSetFilterMethod(r);
        }

        /// <summary>Adds the renderable when the filters let it in and it is not there yet.</summary>
        public bool Add(IRenderable r)
        {
            if (!PassesFilter(r) || _items.Contains(r))
                return false;
            _items.Add(r);
            OnSelectionChanged(SelectionActionType.Add);
            return true;
        }

        public void Add(IEnumerable<IRenderable> items)
        {
            foreach (var r in items)
                Add(r);
        }

        public bool Remove(IRenderable r)
        {
            if (!_items.Remove(r))
                return false;
            OnSelectionChanged(SelectionActionType.Remove);
            return true;
        }

        public void Clear()
        {
            if (_items.Count == 0)
                return;
            _items.Clear();
            OnSelectionChanged(SelectionActionType.Clear);
        }

        public void ClearFilters()
        {
            FilterType = null;
            FilterTypeList = null;
            FilterInstanceList = null;
            CustomSelSetFilterMethod = null;
        }

        public void OnSelectionChanged() => OnSelectionChanged(Actiontype);

        protected void OnSelectionChanged(SelectionActionType action)
        {
            Actiontype = action;
            if (RaiseSelChanged)
                SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Saves the filters and switches (an operator changes them and pops them back).</summary>
        public void PushSettings()
        {
            _stack.Push(new Settings
            {
                FilterType = FilterType,
                FilterTypeList = FilterTypeList,
                FilterInstanceList = FilterInstanceList,
                Custom = CustomSelSetFilterMethod,
                ColoredSelect = ColoredSelect,
                RaiseSelChanged = RaiseSelChanged
            });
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
    public class SelectionSet : BaseSelectionSet
    {
    }

    /// <summary>The renderables marked under the mouse.</summary>
    public class HighLightSet : BaseSelectionSet
    {
        /// <summary>Picks take the renderable hit, not the one it transfers selection to.</summary>
        public bool RawSelection { get; set; }

        public bool IsRawPostSelector() => RawSelection;

        /// <summary>What picks hit: renderables, or their planes, edges or vertices.</summary>
        public SelectionType SelectionType { get; set; } = SelectionType.Renderable;
    }
}
