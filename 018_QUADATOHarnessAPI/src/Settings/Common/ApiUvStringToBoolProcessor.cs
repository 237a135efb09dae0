/*
 * Holds a list of texts and one boolean for the core UvStringToBoolProcessor, which receives the
 * texts as Values and Result as DefaultValue. The texts sit in a BindingList whose change handler
 * throws when a text appears twice and otherwise raises PropertyChanged.
 */
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.ProjectCore.UvProcessors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiUvStringToBoolProcessor : ApiUvProcessor
    {
        private BindingList<string> _texts;
        private bool _result;

        public ApiUvStringToBoolProcessor(string[] texts, bool result)
        {
            // ToList copies the array, so later changes to the caller's array do not reach Texts;
            // duplicates already in the initial array are not checked.
            _texts = new BindingList<string>(texts.ToList()) { RaiseListChangedEvents = true };
            _texts.ListChanged += Texts_ListChanged;
            _result = result;
        }

        /// <summary>
        /// Texts that can be descriped by the boolean value.
        /// Each text can be used only once.
        /// </summary>
        public IList<string> Texts
        {
            get
            {
                if (_texts == null)
                {
                    _texts = new BindingList<string>() { RaiseListChangedEvents = true };
                    _texts.ListChanged += Texts_ListChanged;
                }
                return _texts;
            }
        }


        public bool Result
        {
            get { return _result; }
            set { _result = value; OnPropertyChanged(); }
        }

        private void Texts_ListChanged(object sender, ListChangedEventArgs e)
        {
            IList<string> list = sender as IList<string>;
            // Distinct uses default string equality, which is case-sensitive, so "A" and "a" count
            // as two different texts.
            if (list.Count() != list.Distinct().Count())
            {
                throw new Exceptions.ArgumentException($"Texts collection already contains text '{list[e.NewIndex]}'. Each text can be used only once.", null);
            }
            OnPropertyChanged();
        }

        internal override System.Type InputType => typeof(string);

        internal override System.Type OutputType => typeof(bool);

        internal override UvProcessor ToHarnessProcessor()
        {
            // ToArray takes a snapshot, so edits to Texts after this call do not reach the
            // returned processor.
            return new UvStringToBoolProcessor() { Values = _texts.ToArray(), DefaultValue = _result };
        }
    }
}
