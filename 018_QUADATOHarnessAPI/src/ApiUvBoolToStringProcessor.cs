using System;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.ProjectCore.UvProcessors;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API
{
    /// <summary>
    /// Converts boolean input to string output.    
    /// </summary>
    public class ApiUvBoolToStringProcessor : ApiUvProcessor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApiUvBoolToStringProcessor"/> class.
        /// </summary>        
        public ApiUvBoolToStringProcessor(string falseText, string trueText) : base()
        {
            // The constructor does not check its arguments, so a null text is accepted here while
            // the setters reject it.
            _falseText = falseText;
            _trueText = trueText;
        }

        string _falseText;
        /// <summary>
        /// Text returned when the input is <see langword="false"/>
        /// </summary>
        public string FalseText
        {
            get => _falseText;
            set
            {
                // The setter rejects null before storing the value, so a failed set leaves the old
                // text and raises no notification.
                Validations.ValidateNonNullArguments(() => new[] { value });
                _falseText = value;
                OnPropertyChanged();
            }
        }

        string _trueText;
        /// <summary>
        /// Text returned when the input is <see langword="true"/>
        /// </summary>
        public string TrueText
        {
            get => _trueText;
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                _trueText = value;
                OnPropertyChanged();
            }
        }

        internal override Type InputType => typeof(bool);

        internal override Type OutputType => typeof(string);

        /// <summary>
        /// The text values are copied into a new core converter on each call.
        /// </summary>
        internal override UvProcessor ToHarnessProcessor()
        {
            var hpdEntity = new UvBoolToStringProcessor();
            hpdEntity.FalseString = FalseText;
            hpdEntity.TrueString = TrueText;
            return hpdEntity;
        }
    }
}
