using System;
using System.IO;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Common.Utils;

using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Platform;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings.Interfaces;

using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// The tag "globalsettings" and the field keys below form the file format of Global.dat.
    /// Renaming any of them would lose stored values.
    /// </summary>
    [SerializedClass("globalsettings")]
    [System.Reflection.Obfuscation]
    class GlobalSettings : IGlobalSettings, ICloneable
    {
        #region static

        /// <summary>
        /// Dateiname der Optionen.
        /// </summary>
        private const string filename = "Global.dat";

        /// <summary>
        /// Diese Methode läd die Optionen von der Datei.
        /// </summary>
        public static GlobalSettings Load()
        {
            // Falls back to fresh defaults, written straight back to disk, when the file is
            // missing or cannot be read. A corrupt file is therefore replaced.
            GlobalSettings set = null;
            if (FlexIOBase.FileExists(FilePath))
            {
                try
                {
                    set = Serializer.Deserialize<GlobalSettings>(FilePath);
                }
                catch (Exception exc)
                {
                    // Read errors are logged and swallowed, so Load always returns a usable
                    // object.
                    Log.WriteException(exc, true);
                }
            }
            if (set == null)
            {
                set = new GlobalSettings();
                set.Save();
            }
            // A stored personal directory that no longer exists is swapped for the default. This
            // change is not saved here.
            if (!FlexIOBase.DirExists(set.PersonalDir))
            {
                set.PersonalDir = IO.FlexIO.GetPersonalDirDefault();
            }

            return set;
        }

        /// <summary>
        /// Property, die den Pfad zur Datei ermittelt.
        /// </summary>
        private static string FilePath
        {
            // Creates the Settings folder on first access, so Save and Load can assume it exists.
            get
            {
                string dir = IOTools.Build(FlexIOBase.GetTempDir(), "Settings");
                if (!IOTools.DirExists(dir))
                {
                    IOTools.CreateDirectory(dir);
                }
                return IOTools.Build(dir, filename);
            }
        }

        #endregion


        [Serialized("PersonalDir")]
        protected string _personalDir;

        [Serialized("InvertMouseZoom")]
        protected bool _invertMouse;

        [Serialized("CategoryTree")]
        protected CategoryViewSettings _catView;

        /// <summary>
        /// Width limit in pixels. Reset sets it to 8192.
        /// </summary>
        [Serialized("MaxImageWidth")]
        protected int _maxImageWidth;

        [Serialized("P8ProjectSeparators")]
        protected P8Separators _P8ProjectSeparators;

        [Serialized("UITest")]
        protected bool _UITest;

        [Serialized("Defaults_CapacitorSize")]
        protected ValueHolder _defaults_CapacitorSize;

        [Serialized("Defaults_FuseSize")]
        protected ValueHolder _defaults_FuseSize;

        [Serialized("Defaults_LightSize")]
        protected ValueHolder _defaults_LightSize;

        [Serialized("Defaults_ResistorSize")]
        protected ValueHolder _defaults_ResistorSize;

        [Serialized("Defaults_SpliceSize")]
        protected ValueHolder _defaults_SpliceSize;

        [Serialized("Path_QuadatoData")]
        protected string _path_QuadatoData;

        [Serialized("Path_QuadatoDocuments")]
        protected string _path_QuadatoDocuments;

        [Serialized("WidthHandleName")]
        protected string _widthHandleName;

        [Serialized("Identity")]
        protected IdentitySettings _identity;


        /// <summary>
        /// Defaults are applied first, so fields missing from an older file keep these values after
        /// deserialization.
        /// </summary>
        public GlobalSettings()
        {
            Reset();
        }

        /// <summary>
        /// Eigenschaft beschreibt, in welchem Verzeichnis die lokalen Teilestammdaten gespeichert werden. 
        /// </summary>
        public string PersonalDir
        {
            get { return _personalDir; }
            set { _personalDir = value; }
        }

        /// <summary>
        /// Property, die beschreibt, ob das Mausrad für das Zoomen invertiert werden soll.
        /// </summary>
        public bool InvertMouseZoom
        {
            get { return _invertMouse; }
            set { _invertMouse = value; }
        }

        /// <summary>
        /// In dieser Eigenschaft wird die Einstellung des Klassifikationsbaumes gespeichert.
        /// </summary>
        public CategoryViewSettings CategoryTreeLevels
        {
            get { return _catView; }
            set { _catView = value; }
        }

        public int MaxImageWidth
        {
            get { return _maxImageWidth; }
            set { _maxImageWidth = value; }
        }

        /// <summary>
        /// Einstellungen für die P8 - Export/Import
        /// </summary>
        public P8Separators P8ProjectSeparators
        {
            get { return _P8ProjectSeparators; }
        }

        /// <summary>
        /// Membervariable zum Umsetzen der UI-Test Einstellung.
        /// </summary>
        public bool UITest
        {
            get { return _UITest; }
        }
        /// <summary>
        /// Eigenschaft mit der Breite des Platzhalter-Kondensators.
        /// </summary>
        public ValueHolder Defaults_CapacitorSize
        {
            get { return _defaults_CapacitorSize; }
            set { _defaults_CapacitorSize = value; }
        }

        /// <summary>
        /// Eigenschaft mit der Breite des Platzhalter-Sicherungsautomaten.
        /// </summary>
        public ValueHolder Defaults_FuseSize
        {
            get { return _defaults_FuseSize; }
            set { _defaults_FuseSize = value; }
        }

        /// <summary>
        /// Eigenschaft mit der Breite des Platzhalter-Lichts.
        /// </summary>
        public ValueHolder Defaults_LightSize
        {
            get { return _defaults_LightSize; }
            set { _defaults_LightSize = value; }
        }

        /// <summary>
        /// Eigenschaft mit der Breite des Platzhalter-Widerstands.
        /// </summary>
        public ValueHolder Defaults_ResistorSize
        {
            get { return _defaults_ResistorSize; }
            set { _defaults_ResistorSize = value; }
        }

        /// <summary>
        /// Eigenschaft mit der Breite des Platzhalter-Spleisses.
        /// </summary>
        public ValueHolder Defaults_SpliceSize
        {
            get { return _defaults_SpliceSize; }
            set { _defaults_SpliceSize = value; }
        }

        /// <summary>
        /// Eigenschaft mit dem Pfad des Datenverzeichnisses.
        /// </summary>
        public string Path_QuadatoData
        {
            get { return _path_QuadatoData; }
            set { _path_QuadatoData = value; }
        }

        /// <summary>
        /// Eigenschaft mit dem Pfad des Dokumentenverzeichnisses.
        /// </summary>
        public string Path_QuadatoDocuments
        {
            get { return _path_QuadatoDocuments; }
            set { _path_QuadatoDocuments = value; }
        }

        /// <summary>
        /// Eigenschaft beschreibt, wie der Handle heißt, der für die Eingabe der Breite verwendet werden soll.
        /// </summary>
        public String WidthHandleName
        {
            get { return _widthHandleName; }
            set { _widthHandleName = value; }
        }

        public IdentitySettings Identity
        {
            get { return _identity; }
            set { _identity = value; }
        }

        /// <summary>
        /// Sichert die Einstellungen in der Datei.
        /// </summary>
        public void Save()
        {
            // Clearing the cached global settings forces the next access to reread the file just
            // written.
            Serializer.Serialize(FilePath, this);
            // flush profile cache, so settings will be fetched from disc next time
            Settings._Global = null;
        }

        /// <summary>
        /// This method creates a deep copy from the whole GlobalSetting.
        /// </summary>
        /// <returns>deep copy of the configuration</returns>
        public object Clone()
        {
            // Only CategoryTreeLevels is cloned. ValueHolder, IdentitySettings and P8Separators
            // references are shared with the original.
            return new GlobalSettings
            {
                PersonalDir = this._personalDir,
                InvertMouseZoom = this._invertMouse,
                CategoryTreeLevels = (CategoryViewSettings)_catView.Clone(),
                Defaults_CapacitorSize = this.Defaults_CapacitorSize,
                Defaults_FuseSize = this.Defaults_FuseSize,
                Defaults_LightSize = this.Defaults_LightSize,
                Defaults_ResistorSize = this.Defaults_ResistorSize,
                Defaults_SpliceSize = this.Defaults_SpliceSize,
                Path_QuadatoData = this.Path_QuadatoData,
                Path_QuadatoDocuments = this.Path_QuadatoDocuments,
                Identity = this.Identity,
                WidthHandleName = this._widthHandleName,
                MaxImageWidth = this._maxImageWidth,
                _P8ProjectSeparators = this._P8ProjectSeparators,
                _UITest = this._UITest
            };
        }
        /// <summary>
        /// Also used by the constructor. Every serialized field gets a non-null value, which keeps
        /// Clone's _catView.Clone() from hitting null.
        /// </summary>
        public void Reset()
        {
            PersonalDir = IO.FlexIO.GetPersonalDirDefault();
            InvertMouseZoom = false;
            CategoryTreeLevels = new CategoryViewSettings(true);
            MaxImageWidth = 8192;
            _P8ProjectSeparators = new P8Separators();
            // The float literal widened to double is not exactly 0.01, but a value just off it.
            Defaults_CapacitorSize = new ValueHolder(((double)0.01f), UNIT.MILLIMETER);
            Defaults_FuseSize = new ValueHolder(((double)0.01f), UNIT.MILLIMETER);
            Defaults_LightSize = new ValueHolder(((double)0.01f), UNIT.MILLIMETER);
            Defaults_ResistorSize = new ValueHolder(((double)0.01f), UNIT.MILLIMETER);
            Defaults_SpliceSize = new ValueHolder(((double)0.01f), UNIT.MILLIMETER);
            // Empty paths mean no data or document directory has been configured.
            Path_QuadatoData = string.Empty;
            Path_QuadatoDocuments = string.Empty;
            Identity = new IdentitySettings();
            WidthHandleName = "W";
        }
    }
}
