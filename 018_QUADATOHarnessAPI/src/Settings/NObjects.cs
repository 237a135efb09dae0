using QUADATO.Harness.API.Settings.Common;
using System;
using System.ComponentModel;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Object handling nailboard object settings
    /// </summary>
    public class NObjects
    {
        //Main class where settings object is accessed
        readonly NailboardSettings _mainClass;

        //Constructor needs reference to Main class.
        internal NObjects(NailboardSettings mainClass)
        {
            _mainClass = mainClass;
        }

        /// <summary>
        /// Property to get or set object of type ApiNailDefault
        /// </summary>
        public ApiNailDefault NailDefaults
        {
            get
            {
                // Each read wraps the stored nail defaults anew; edits on the wrapper reach
                // storage only through this handler.
                ApiNailDefault apiNailDefault = new ApiNailDefault(_mainClass.HpdSettings.NailDefaults);
                apiNailDefault.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    // The sender is the wrapper that changed; it is converted back and saved as a
                    // whole.
                    NailDefaults = sender as ApiNailDefault;
                };
                return apiNailDefault;
            }
            private set
            {
                try
                {
                    // Replacing the stored value before calling AfterChangeSettings keeps the save
                    // in step with the new value.
                    _mainClass.HpdSettings.NailDefaults = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
}
