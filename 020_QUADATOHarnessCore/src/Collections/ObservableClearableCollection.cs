using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace QUADATO.Harness.Core.Collections
{
    /// <summary>
    /// An observable collection that remembers the items removed by Clear and can add ranges with a single notification
    /// </summary>
    public class ObservableClearableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Records that a change happened while notifications were held back, so AddRange can send
        /// one Add event afterwards.
        /// </summary>
        private bool _modified;
        private List<T> _cleared;
        private bool _raise = true;

        /// <summary>
        /// Deafult ctor
        /// </summary>
        public ObservableClearableCollection() : base() { }

        /// <summary>
        /// Ctor with inital collection
        /// </summary>
        /// <param name="data"></param>
        public ObservableClearableCollection(IEnumerable<T> data) : base(data) { }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // While _raise is false, change events are swallowed and only remembered through
            // _modified.
            if (_raise)
                base.OnCollectionChanged(e);
            else
                _modified = true;
        }

        protected void HardClear()
        {
            // The previous flag is restored rather than forced to true, so HardClear can run
            // inside a suppressed section without turning notifications back on.
            bool prevRaise = _raise;
            _raise = false;
            Clear();
            ClearClearedItems();
            _raise = prevRaise;
        }

        protected override void ClearItems()
        {
            // An empty clear leaves the previous _cleared untouched instead of replacing it with
            // an empty list.
            if (Count > 0)
                _cleared = new List<T>(this);
            base.ClearItems();
        }
        /// <summary>
        /// items removed with the Clear methed
        /// </summary>
        public IEnumerable<T> ClearedItems => _cleared;

        /// <summary>
        /// Reset all knowledge on Cleared items
        /// </summary>
        public void ClearClearedItems()
        {
            if (_cleared!=null)
                _cleared.Clear();
            _cleared = null;
        }

        /// <summary>
        /// is there any cleared item
        /// </summary>
        public bool HasClearedItems => _cleared != null && _cleared.Count > 0;

        /// <summary>
        /// Adds all items in the data to the collection
        /// </summary>
        /// <param name="data">data to add</param>
        public void AddRange(params T[] data) => AddRange(data as IEnumerable<T>);

        /// <summary>
        /// Adds all items in the data to the collection
        /// </summary>
        /// <param name="data">data to add</param>
        public void AddRange(IEnumerable<T> data)
        {
            if (data == null)
                return;
            var dataList = data.ToList();
            // Notifications are held back for the loop, then one Add event lists every item. For 3
            // items, listeners get one event with 3 new items rather than 3 events.
            _raise = false;
            dataList.ForEach(Add);
            _raise = true;
            // _modified is never reset in this class, so after the first suppressed change the
            // single Add event is raised on every later non-empty AddRange.
            if(_modified)
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, dataList));
        }
    }
}
