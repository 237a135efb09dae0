using QUADATO.Harness.API.Settings.Common;
using System;
using System.ComponentModel;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Object handling nailboard text settings
    /// </summary>
    public class NTexts
    {
        //Main class where settings object is accessed
        readonly NailboardSettings _mainClass;

        //Constructor needs reference to Main class.
        internal NTexts(NailboardSettings mainClass)
        {
            _mainClass = mainClass;
        }

        /// <summary>
        /// Property to get or set object of type ApiTransDictionarySetting
        /// </summary>
        public ApiTransDictionarySetting TranslationDictionary
        {
            get
            {
                // A fresh wrapper is built on every read, so two reads give independent objects
                // over the same stored dictionary setting.
                ApiTransDictionarySetting apiTransDictionarySetting = new ApiTransDictionarySetting(_mainClass.HpdSettings.TranslationDictionary);
                // Any property change on the wrapper writes the full dictionary setting back
                // through the private setter and saves.
                apiTransDictionarySetting.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    TranslationDictionary = sender as ApiTransDictionarySetting;
                };
                return apiTransDictionarySetting;
            }
            private set
            {
                try
                {
                    // Failures in conversion or saving are rethrown as the interface's own
                    // exception types.
                    _mainClass.HpdSettings.TranslationDictionary = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
}
