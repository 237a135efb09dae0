using QUADATO.Harness.API.Settings.Common;
using System;
using System.ComponentModel;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Object handling designer length calculation settings
    /// </summary>
    public class DesignerLengthCalculation
    {
        //Main class where settings object is accessed
        readonly DesignerSettings _mainClass;

        //Constructor needs reference to Main class.
        internal DesignerLengthCalculation(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }

        /// <summary>
        /// Property to get or set object of type ApiExchangeAddOnLength.
        /// </summary>
        public ApiExchangeAddOnLength GlobalAddOn
        {
            get
            {
                // A new wrapper is made on every read; callers should hold on to one instance
                // while editing several fields.
                ApiExchangeAddOnLength ApiExchangeAddOnLengthSetting = new ApiExchangeAddOnLength(_mainClass.HpdSettings.GlobalAddOn);
                // Editing the returned object triggers the private setter, so every field change
                // writes the whole add-on length back and saves.
                ApiExchangeAddOnLengthSetting.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    GlobalAddOn = sender as ApiExchangeAddOnLength;
                };
                return ApiExchangeAddOnLengthSetting;
            }
            private set
            {
                try
                {
                    // If this conversion or the save fails, the exception is resolved into the
                    // interface's error type instead of leaking the inner one.
                    _mainClass.HpdSettings.GlobalAddOn = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
}
