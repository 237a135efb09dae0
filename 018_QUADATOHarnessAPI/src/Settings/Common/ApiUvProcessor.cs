using QUADATO.Harness.Core.Uvp;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Base for value processors handed to the core; InputType and OutputType describe the
    /// conversion each subclass performs.
    /// </summary>
    public abstract class ApiUvProcessor
    {
        internal abstract UvProcessor ToHarnessProcessor();

        internal abstract Type InputType { get; }

        internal abstract Type OutputType { get; }

        internal ApiUvProcessor()
        {
        }

        /// <summary>
        /// Event that will be triggered when the value of a property was changed.
        /// </summary>
        internal event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this without
        /// arguments.
        /// </summary>
        internal void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
