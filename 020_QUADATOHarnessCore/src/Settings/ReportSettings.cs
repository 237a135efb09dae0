/*
 * Holds the report settings, which consist of one translation dictionary setting that is exposed
 * as a property and persisted through the serialized protected field. Construction and Reset both
 * return that field to its type's default value. Clone produces a new instance that carries the
 * same dictionary value.
 */
using System;
using System.ComponentModel;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.CodeGenAttributes;


namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// Reports settings.
    /// </summary>
    [Serializable]
    [SerializedClass("ReportSettings")]
    [System.Reflection.Obfuscation()]
    [ApiClass(ApiName = "ReportSettings", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CLASS | ApiAttribute.DocumentSelectionFlags.METHODS | ApiAttribute.DocumentSelectionFlags.PROPERTIES)]
    public class ReportSettings : ICloneable, IResetable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReportSettings()
        {
            // Reset is the only initialization, so a new instance starts in the same state that a
            // later Reset call restores.
            Reset();
        }

        /// <summary>
        /// Translation dictionary, used for translating report outputs.
        /// </summary>
        [Settings(Name = "pgnTranslationDictionary", Category = @"pgcReport\Texts", Editor = "QUADATO.Harness.AppCore.Settings.TranslationSelector, QUADATO.Harness.AppCore")]
        [ApiProperty(ApiCategory = "Texts", PropertyType = "ApiTransDictionarySetting", ApiName = "TranslationDictionary", IsReadOnly = true, DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportTexts\"]/TranslationDictionary/*")]
        public TransDictinarySetting TranslationDictionary
        {
            get { return _translationDictionary; }
            set { _translationDictionary = value; }
        }

        #region Protected fields
        /// <summary>
        /// The _translation dictionary.
        /// </summary>
        [Serialized("TranslationDictionary")]
        protected TransDictinarySetting _translationDictionary;
        #endregion


        #region Public methods
        public object Clone()
        {
            ReportSettings nsett = new ReportSettings();
            // The new instance's constructor has already reset its field, and this assignment
            // overwrites that. The value is handed over as it is, with no clone of its own, so if
            // TransDictinarySetting is a reference type the original and the clone share one
            // setting object.
            nsett.TranslationDictionary = _translationDictionary;
            return nsett;
        }

        /// <summary>
        /// Resets object to default values.
        /// </summary>
        public void Reset()
        {
            _translationDictionary = default(TransDictinarySetting);
        }
        #endregion
    }

}
