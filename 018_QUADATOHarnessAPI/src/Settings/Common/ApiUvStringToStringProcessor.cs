/*
 * Holds a prefix and a suffix for the core UvStringToStringProcessor, which ToHarnessProcessor
 * creates from the current values. Each setter runs the non-null argument validation before
 * storing the value and raising PropertyChanged.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.ProjectCore.UvProcessors;
using System;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiUvStringToStringProcessor : ApiUvProcessor
    {
        private string _prefix;
        private string _suffix;

        public ApiUvStringToStringProcessor(string prefix, string suffix)
        {
            // The constructor stores both values directly, without the validation the setters
            // apply, so whatever is passed here goes unchecked into the core processor.
            _prefix = prefix;
            _suffix = suffix;
        }

        public string Prefix
        {
            get { return _prefix; }
            set
            {
                Validations.ValidateNonNullArguments(() => new string[] { value });
                _prefix = value;
                OnPropertyChanged();
            }
        }

        public string Suffix
        {
            get { return _suffix; }
            set
            {
                Validations.ValidateNonNullArguments(() => new string[] { value });
                _suffix = value;
                OnPropertyChanged();
            }
        }

        internal override Type InputType => typeof(string);

        internal override Type OutputType => typeof(string);

        internal override UvProcessor ToHarnessProcessor()
        {
            return new UvStringToStringProcessor() { Prefix = Prefix, Suffix = Suffix };
        }
    }
}
