/*
 * Holds a naming template with its on/off flag, its initial value and the last value used,
 * converting to and from the core NameTemplate. Values come in as plain bools and strings and go
 * through the implicit conversions to BooleanProperty and TextProperty. ToHpd casts each Value
 * back. Reset copies the initial value into the last value.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.ApiProperties;
using static QUADATO.Harness.Core.Settings.DesignerSettings;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Encapsulate the name template system dependencies
    /// </summary>
    public class ApiNameTemplate
    {
        private BooleanProperty _useTemplate;
        private TextProperty _initValue;
        private TextProperty _template;

        /// <summary>
        /// Determines whether the template should be used
        /// </summary>
        public BooleanProperty UseTemplate
        {
            get { return _useTemplate; }
            set
            {
                if (value == _useTemplate)
                    return;
                _useTemplate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Template
        /// </summary>
        public TextProperty Template
        {
            get { return _template; }
            set
            {
                if (value == _template)
                    return;
                _template = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Initial value
        /// </summary>
        public TextProperty InitValue
        {
            get { return _initValue; }
            set
            {
                if (value == _initValue)
                    return;
                _initValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Last value used in the template
        /// </summary>
        public TextProperty LastValue { get; private set; }

        /// <summary>
        /// Resets the last value to the initial value
        /// </summary>
        public void Reset()
        {
            // LastValue has a private auto setter that raises nothing. Reset and the constructors
            // are the only places that change it.
            LastValue = InitValue;
            // The event argument names the method, "Reset", not the LastValue property.
            OnPropertyChanged(nameof(Reset));
        }

        /// <summary>
        /// LastValue stays unset with this constructor.
        /// </summary>
        private ApiNameTemplate(bool useTemplate, string template, string initValue)
        {
            UseTemplate = useTemplate;
            Template = template;
            InitValue = initValue;
        }

        private ApiNameTemplate(bool useTemplate, string template, string initValue, string lastValue)
        {
            UseTemplate = useTemplate;
            Template = template;
            InitValue = initValue;
            LastValue = lastValue;
        }

        /// <summary>
        /// The core LastValue is carried over, so the last used value survives conversion in both
        /// directions.
        /// </summary>
        internal ApiNameTemplate(NameTemplate template) :
            this(template.UseTemplate, template.Template, template.InitValue, template.LastValue)
        {
        }

        internal NameTemplate ToHpd()
        {
            // The core constructor takes the template, the initial value and the flag in that
            // order, unlike this class's constructors. LastValue is set afterwards through the
            // initializer.
            return new NameTemplate((string) Template.Value, (string) InitValue.Value, (bool) UseTemplate.Value) { LastValue = (string) LastValue.Value };
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
