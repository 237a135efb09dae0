using System;

namespace QUADATO.Harness.Core.Attributes
{
    /// <summary>
    /// This specifies, that the imporatnce of this Function, Class, Enumeration or any other similar element in the scope of APIMacro.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class | AttributeTargets.Enum |
                                 AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate,
                                 Inherited = true, AllowMultiple = false)]
    public class APIMacroFunctionAttribute : Attribute
    {
        /// <summary>
        /// Status of an element for the macro API. Only one instance is allowed per element, and it
        /// is inherited.
        /// </summary>
        public enum APIMacroFunctionStatus
        {
            /// <summary>
            /// Status in use means no special status 
            /// </summary>
            InUse,

            /// <summary>
            /// Specifies, that this element is going to be published. This is used mainly with already alpha-stage developed macros, 
            /// when the user is allowed to use.
            /// </summary>
            Published,

            /// <summary>
            /// Specifies that this function is not in use anymore. The use of this attirbute is encouraged every time an old element is going to be replaced with a new one.
            /// </summary>
            Obsolete,
        }

        private APIMacroFunctionStatus _status;
        public APIMacroFunctionStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// The status is required at construction; the setter allows changing it afterwards.
        /// </summary>
        public APIMacroFunctionAttribute(APIMacroFunctionStatus status)
        {
            _status = status;
        }
    }
}
