/*
 * Keeps an observable collection that raises DataChanged on every collection change and forwards
 * item PropertyChanged events as ItemPropertyChanged when the property name is listed in
 * _propNames. The collection-changed handler subscribes added items and unsubscribes removed ones.
 * ClearItems unsubscribes every item first, because a reset notification carries no old items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Collections
{
    public class ObservableReportableCollection<T> : ObservableCollection<T>, IReportable<T>
    where T : INotifyPropertyChanged    
    {
        /// <summary>
        /// Must be set before any item raises PropertyChanged, since ItemOnPropertyChanged reads
        /// it.
        /// </summary>
        protected string[] _propNames;

        public event EventHandler DataChanged;
        public event EventHandler ItemPropertyChanged;

        public IEnumerable<T> Iterator =>  this;

        public ObservableReportableCollection()
        {
            CollectionChanged += OnDataChange;
        }

        public void OnDataChange() => DataChanged?.Invoke(this, new EventArgs());

        private void OnDataChange(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Fires for every change kind, moves and replacements included, before subscriptions
            // are updated.
            OnDataChange();
            if (args.NewItems != null)
                foreach (object item in args.NewItems)
                    ((INotifyPropertyChanged)item).PropertyChanged += ItemOnPropertyChanged;
            // Removed items are unsubscribed so they stop forwarding events.
            if(args.OldItems != null)
                foreach (object item in args.OldItems)
                    ((INotifyPropertyChanged)item).PropertyChanged -= ItemOnPropertyChanged;
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                item.PropertyChanged -= ItemOnPropertyChanged;
            base.ClearItems();
        }

        protected virtual void ItemOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_propNames.Contains(e.PropertyName))
                ItemPropertyChanged?.Invoke(sender, e);
        }
    }
}
