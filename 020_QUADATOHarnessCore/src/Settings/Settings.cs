/*
 * Provides one static access point to the application's settings. A static constructor picks a
 * CommonSettings implementation from the running application's name, and most members then forward
 * reads and writes to that implementation. Global settings are loaded on first access and then
 * cached. Default quality can be overridden locally without changing the underlying
 * implementation, and the import scale is derived from its configured import unit.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Settings.Interfaces;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;

using QUADATO.Harness.Core.Graphicals;


namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// Settings class
    /// </summary>
    [System.Reflection.Obfuscation()]
    public static class Settings
    {
        #region Fields
        /// <summary>
        /// Common settings implementation instance.
        /// </summary>
        internal static CommonSettings _sett;

        /// <summary>
        /// Global application settings.
        /// </summary>
        internal static IGlobalSettings _Global = null;

        /// <summary>Local default quality in case user do not want to use general quality.
        /// </summary>
        static Quality? _DefaultQuality = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Runs once, before any static member is first used, so _sett is assigned before any
        /// forwarding member reads it.
        /// </summary>
        static Settings()
        {
            // "HStudio" and "Api" share StudioSettings, and any unrecognized name falls back to
            // LibrarySettings, the same as "HLibrary".
            switch (ApplicationInfo.ApplicationName)
            {

                case "HLibrary": _sett = LibrarySettings.Instance; break;
                case "HStudio":
                case "Api": _sett = StudioSettings.Instance; break;
                case "HTestBoard": _sett = CommonSettingsImpl.Instance; break;
                default: _sett = LibrarySettings.Instance; break;
            }
        }
        #endregion
        #region Settings properties

        /// <summary>
        /// Global settings object.
        /// </summary>
        public static IGlobalSettings Global
        {
            get
            {
                // The result is cached only when it is non-null, so if Load returns null the next
                // read calls Load again.
                if (_Global == null)
                {
                    _Global = GlobalSettings.Load();
                }
                return _Global;
            }
        }


        public static CommonSettings Common
        {
            get { return _sett; }
        }

        public static UnitSettings GetUnits()
        {
            return _sett.GetUnits();
        }

        public static String GetActualLibrary()
        {
            return _sett.GetActualLibrary();
        }

        public static void ClearActualLibrary()
        {
            _sett.ClearActualLibrary();
        }

        public static KeyMapper GetKeys()
        {
            return _sett.GetKeys();
        }

        public static VIEWMODE_UI ViewModeUI
        {
            get { return _sett.ViewModeUI; }
            set { _sett.ViewModeUI = value; }
        }

        /// <summary>
        /// Until the setter runs, reads come from the selected implementation. Once it has run, the
        /// local value wins for good: the setter takes a non-nullable Quality, so it cannot bring
        /// back the fallback, and it never writes into _sett.
        /// </summary>
        public static Quality DefaultQuality
        {
            get
            {
                if (_DefaultQuality.HasValue)
                {
                    return _DefaultQuality.Value;
                }
                return _sett.DefaultQuality;
            }
            set
            {
                _DefaultQuality = value;
            }
        }

        /// <summary>
        /// Unlike DefaultQuality, both accessors here go straight to the selected implementation,
        /// so a change is seen by everything that reads it.
        /// </summary>
        public static RenderMode DefaultRenderMode
        {
            get { return _sett.DefaultRenderMode; }
            set { _sett.DefaultRenderMode = value; }
        }


        public static Vector3 ImportScale
        {
            get
            {
                // The scale maps the import unit onto model units; a meter gives 1 on every
                // axis, so 2 m imports as 2.
                switch (_sett.ImportUnit)
                {
                    case ApiGraphicalUnit.METER: return Vector3.Ones;
                    case ApiGraphicalUnit.CENTIMETER: return new Vector3(.01f, .01f, .01f);
                    case ApiGraphicalUnit.FEET: return new Vector3(.305f, .305f, .305f);
                    // Every axis gets the same factor, so 10 inches becomes 10 × 0.0254 = 0.254
                    // model units.
                    case ApiGraphicalUnit.INCH: return new Vector3(.0254f, .0254f, .0254f);
                    case ApiGraphicalUnit.MILIMETER: return new Vector3(.001f, .001f, .001f);
                    case ApiGraphicalUnit.NANOMETER: return new Vector3(1e-9f, 1e-9f, 1e-9f);
                    // Any unit not listed here keeps the one-to-one meter scale instead of
                    // failing.
                    default: return Vector3.Ones;
                }
            }
        }

        /// <summary>
        /// A plain stored value that does not depend on _sett and has no default of its own.
        /// </summary>
        public static object Default { get; set; }

        #endregion
    }
}
