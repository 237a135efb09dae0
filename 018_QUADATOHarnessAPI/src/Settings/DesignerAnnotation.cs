using QUADATO.Harness.API.Settings.Common;
using System;
using System.ComponentModel;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Object handling designer annotation settings
    /// </summary>
    public class DesignerAnnotation
    {
        //Main class where settings object is accessed
        readonly DesignerSettings _mainClass;

        //Constructor needs reference to Main class.
        internal DesignerAnnotation(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }

        /// <summary>
        /// Property to get or set object of type ApiFont
        /// </summary>
        public ApiFont Font
        {
            get
            {
                // Each read builds a fresh wrapper around the current stored font, so changes made
                // to an old wrapper still write back but may overwrite newer values.
                ApiFont apiFont = new ApiFont(_mainClass.HpdSettings.DefaultLabelFont);
                // Changing any property on the returned wrapper pushes the whole font back through
                // the private setter, which is the only way callers can save it.
                apiFont.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    Font = sender as ApiFont;
                };
                return apiFont;
            }
            private set
            {
                try
                {
                    _mainClass.HpdSettings.DefaultLabelFont = value.ToHpd();
                    // Runs only after the stored value is replaced, so the change is written back
                    // and saved; if either step throws, the error is rethrown as the interface's
                    // own type.
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
}
