using System;

namespace QUADATO.Harness.Core.Attributes
{
    /// <summary>
    /// The main purpose of this attribute is so that the same routines that work with settings value, are available for member variables. For specific purposes a (derived) class of 
    /// SettingsAttribute might be more suitable.
    /// </summary>
    /// <remarks>
    /// The alternative to this would be to hardcode a list of names of member variables, which will take presedence over those declared in the UserSettings.xml
    /// </remarks>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class TransferSettingsAttribute : SettingsAttribute
    {

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public TransferSettingsAttribute()
        {
        }
    }
}
