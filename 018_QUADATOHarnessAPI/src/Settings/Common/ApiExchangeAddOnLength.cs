/*
 * Wraps a list of up-to-length and add-on-length pairs plus an on/off flag, and converts both ways
 * with the core ExchangeAddOnLength. The list is held in a BindingList. Its ListChanged events,
 * and the PropertyChanged events of each subscribed entry, feed this object's single
 * PropertyChanged event. A listener therefore sees a change to the flag, the list or an entry the
 * same way. ToHpd builds a fresh core object from the current state.
 */
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Common.Extensions;
using static QUADATO.Harness.Core.Settings.DesignerSettings;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Encapsulate the Add on length
    /// </summary>
    public class ApiExchangeAddOnLength
    {
        private bool _useAddOnLength;
        private BindingList<ApiGlobalAddOnLength> _addOnLengths;

        /// <summary>
        /// List of the add on lengthes
        /// </summary>
        public IList<ApiGlobalAddOnLength> AddOnLengths
        {
            get { return _addOnLengths; }
            set
            {
                if (Equals(value, _addOnLengths))
                    return;
                // The incoming list is copied, so later changes to the caller's list do not show
                // here. Assigning null when a list is already held throws from the List copy
                // constructor. A first assignment of null returns early, because both sides are
                // null.
                _addOnLengths = new BindingList<ApiGlobalAddOnLength>(new List<ApiGlobalAddOnLength>(value));
                _addOnLengths.RaiseListChangedEvents = true;
                // Entries already in the copied list get no subscription here, which is why the
                // core-object constructor subscribes each one itself. Entries added later are
                // subscribed in OnListChanged.
                _addOnLengths.ListChanged += (sender, e) => OnListChanged(sender, e);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Determine if the add on length should be used
        /// </summary>
        public BooleanProperty UseAddOnLength
        {
            // The flag is stored as a plain bool and wrapped in a BooleanProperty on each read.
            // The setter keeps only value.Value.
            get { return _useAddOnLength; }
            set
            {
                if (value == _useAddOnLength)
                    return;
                _useAddOnLength = (bool) value.Value;
                OnPropertyChanged();
            }
        }

        internal ApiExchangeAddOnLength(List<ApiGlobalAddOnLength> addOnLength, bool useAddOnLengths)
        {
            AddOnLengths = addOnLength;
            UseAddOnLength = useAddOnLengths;
        }

        internal ApiExchangeAddOnLength(ExchangeAddOnLength value)
        {
            {
                List<ApiGlobalAddOnLength> list = new List<ApiGlobalAddOnLength>();
                value.AddOnLengthes.ForEach(a =>
                {
                    ApiGlobalAddOnLength addOnLength = new ApiGlobalAddOnLength(a.UpToLenth, a.AddOnLength);
                    // Each entry's own changes are raised again as a change of this object.
                    addOnLength.PropertyChanged += (sender, arg) => { OnPropertyChanged(); };
                    list.Add(addOnLength);
                });
                AddOnLengths = list;
            }
            UseAddOnLength = value.UseAddOnLengt;
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// There is no CallerMemberName here, and every call passes no name, so every notification
        /// from this class carries a null property name.
        /// </summary>
        private void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // Only added entries need a new subscription. Every list change type, including
            // removals and resets, still raises PropertyChanged below.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                BindingList<ApiGlobalAddOnLength> list = sender as BindingList<ApiGlobalAddOnLength>;
                if (list != null)
                    list[e.NewIndex].PropertyChanged += (s, arg) => OnPropertyChanged();
            }

            OnPropertyChanged();
        }


        internal ExchangeAddOnLength ToHpd()
        {
            List<GlobalAddOnLength> list = new List<GlobalAddOnLength>();
            // Values are narrowed to float for the core GlobalAddOnLength. A new core list is
            // built on each call.
            AddOnLengths.ForEach(a => { list.Add(new GlobalAddOnLength((float) a.UpToLength.Value, (float) a.AddOnLength.Value)); });
            return new ExchangeAddOnLength(list, (bool) UseAddOnLength.Value);
        }
    }
}
