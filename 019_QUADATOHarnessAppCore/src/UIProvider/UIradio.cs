/*
 * Makes groups of controls behave as radio buttons. Each ActionControlRadio is filed under its
 * Category together with the items of type T that it drives. Checking one control unchecks every
 * other control and item in that category. Subclasses supply how an item is checked and read.
 * Click, ClickCheck and the CheckedChange handler each walk the whole category and call Check for
 * every item of every control in it.
 */
using QUADATO.Harness.Primitives.ActionControls;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.AppCore.UIProvider
{
    public abstract class UIradio<T> where T : class
    {
        #region fields

        /// <summary>
        /// Category, then control, then the items driven by that control; a category entry is
        /// created by the first Add for a control in that category.
        /// </summary>
        private Dictionary<string,  Dictionary<ActionControlRadio, List<T>>> _radioDict;

        #endregion

        #region protected methods

        protected abstract void Check(T what, ActionControlRadio ab, bool on);
        protected abstract bool Checked(T what);
        protected abstract string GetID(T what);

        #endregion

        #region constructors

        public UIradio()
        {
            _radioDict = new Dictionary<string, Dictionary<ActionControlRadio, List<T>>>();
        }

        #endregion

        #region public methods

        public void Add(ActionControlRadio b, T bi)
        {
            // Adding the same control twice appends the items again; the handler stays subscribed
            // once.
            Add(b, new[] { bi });
        }

        public void Add(ActionControlRadio b, IEnumerable<T> bi)
        {
            if (b == null)
            {
                return;
            }

            Dictionary<ActionControlRadio, List<T>> cat;
            
            if (!_radioDict.ContainsKey(b.Category))
            {
                cat = new Dictionary<ActionControlRadio, List<T>>();
                _radioDict[b.Category] = cat;
            }
            else
            {
                cat = _radioDict[b.Category];
            }

            List<T> radios;

            if (cat.ContainsKey(b))
            {
                radios = cat[b];
            }
            else
            {
                radios = new List<T>();
                cat[b] = radios;                
            }

            radios.AddRange(bi);

            // The handler is detached before it is added, so repeated Add calls keep a single
            // subscription.
            b.CheckedChange -= _CheckChanged;
            b.CheckedChange += _CheckChanged;
        }

        public void Click(T sender, ActionControlRadio ab)
        {
            // A click on an item that is already checked, or on a control whose category was never
            // added, changes nothing.
            if (Checked(sender) || !_radioDict.ContainsKey(ab.Category))
            {
                return;
            }

            // Only the items of the clicked control are checked; the items of every other control
            // in the category are unchecked.
            foreach (var radio in _radioDict[ab.Category])
            {
                var on = false;
                if (ReferenceEquals(radio.Key, ab))
                {
                    on = true;
                }

                foreach (var bi in radio.Value)
                {
                    Check(bi, radio.Key, on);
                }
            }
        }

        public void ClickCheck(T sender, ActionControlRadio ab, bool on)
        {
            // Unlike Click, this sets every item in the category to the same state, whichever
            // control was passed.
            if (!_radioDict.ContainsKey(ab.Category))
            {
                return;
            }

            foreach (var radio in _radioDict[ab.Category])
            {
                foreach (var bi in radio.Value)
                {
                    Check(bi, radio.Key, on);
                }
            }
        }

        protected void _CheckChanged(object sender, EventArgs e)
        {
            if (!(sender is ActionControlRadio ra))
            {
                return;
            }

            if (!_radioDict.ContainsKey(ra.Category))
            {
                return;
            }

            // Example: with controls A and B in one category, A turning on checks A's items and
            // unchecks B's, while A turning off unchecks both.
            var b = ra.Checked;
            foreach (var radio in _radioDict[ra.Category])
            {
                var on = false;
                if (ReferenceEquals(radio.Key, ra))
                {
                    on = true;
                }
                foreach (var bi in radio.Value)
                {
                    Check(bi, radio.Key, on && b);
                }
            }
        }

        public void Remove(T what, ActionControlRadio ab)
        {
            // Detaches the handler and drops the control together with all its items; the category
            // entry stays even when it becomes empty.
            if (!_radioDict.ContainsKey(ab.Category))
            {
                return;
            }

            ab.CheckedChange -= _CheckChanged;

            if (_radioDict[ab.Category].ContainsKey(ab))
            {
                _radioDict[ab.Category].Remove(ab);
            }
        }

        #endregion
    }
}
