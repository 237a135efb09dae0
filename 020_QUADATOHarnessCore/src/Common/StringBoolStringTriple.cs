/*
 * Holds a text, a bool value and a second string that serves as a sort marker (SORT_ASCENDING,
 * SORT_DESCENDING or SORT_NONE), which SortAscending and SortDescending test. The constructor
 * registers a handler for the key v2 so that older data storing a bool there becomes a marker.
 */
using QUADATO.Harness.Common.Persistence;
namespace QUADATO.Harness.Core.Common
{
    [SerializedClass("StringBoolPair")]
    public class StringBoolStringTriple : IWithRemovedFields
    {
        public const string SORT_ASCENDING = "\u25B2"; // char 9650; const, as 019 switches on it

        public const string SORT_DESCENDING = "\u25BC"; // char 9660

        public static readonly string SORT_NONE = "";

        [Serialized("t")]
        private string _text = string.Empty;

        [Serialized("v")]
        private bool _value;

        [Serialized("v2")]
        protected string _value2 = string.Empty;

        private readonly RemovedFieldHandler _removedFieldHandler;

        public StringBoolStringTriple()
        {
            _removedFieldHandler = new RemovedFieldHandler();
            // A stored bool true becomes SORT_ASCENDING and false becomes SORT_NONE. A value of
            // any other type leaves _value2 as it is.
            this.AddRemovedField("v2", typeof(string), null, delegate(object value)
            {
                if (value is bool)
                {
                    _value2 = (((bool)value) ? SORT_ASCENDING : SORT_NONE);
                }
            });
        }

        public StringBoolStringTriple(string text, bool value, string value2)
            : this()
        {
            _text = text;
            _value = value;
            _value2 = value2;
        }

        /// <summary>
        /// Copies the three values through the properties, and chaining to this() gives the copy
        /// its own handler and v2 registration.
        /// </summary>
        public StringBoolStringTriple(StringBoolStringTriple item)
            : this(item.Text, item.Value, item.Value2)
        {
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        public bool Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public string Value2
        {
            get
            {
                return _value2;
            }
            set
            {
                _value2 = value;
            }
        }

        /// <summary>
        /// Any Value2 other than the two markers, SORT_NONE included, makes both sort properties
        /// false.
        /// </summary>
        public bool SortAscending => Value2 == SORT_ASCENDING;

        public bool SortDescending => Value2 == SORT_DESCENDING;

        public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;
    }
}
