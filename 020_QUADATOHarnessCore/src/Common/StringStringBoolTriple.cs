/*
 * Holds two strings and a bool, persisted under the keys t1, t2 and v, with plain get/set
 * properties that do no validation.
 */
using QUADATO.Harness.Common.Persistence;
namespace QUADATO.Harness.Core.Common
{
    [SerializedClass("SSBTr")]
    public class StringStringBoolTriple
    {
        /// <summary>
        /// Both strings start empty rather than null when the parameterless constructor is used.
        /// </summary>
        [Serialized("t1")]
        private string _text1 = string.Empty;

        [Serialized("t2")]
        private string _text2 = string.Empty;

        [Serialized("v")]
        private bool _value;

        public StringStringBoolTriple()
        {
        }

        /// <summary>
        /// Stores the arguments as given, so a null text replaces the empty default with null.
        /// </summary>
        public StringStringBoolTriple(string text1, string text2, bool value)
            : this()
        {
            _text1 = text1;
            _text2 = text2;
            _value = value;
        }

        public string Text1
        {
            get
            {
                return _text1;
            }
            set
            {
                _text1 = value;
            }
        }

        public string Text2
        {
            get
            {
                return _text2;
            }
            set
            {
                _text2 = value;
            }
        }

        /// <summary>
        /// Setting Value leaves both texts unchanged.
        /// </summary>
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
    }
}
