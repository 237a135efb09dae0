/*
 * Supplies a concrete CommonSettings with fixed answers: a settings file path under the temp
 * directory's Settings folder, no saving, fresh unit and key objects, and no current library. A
 * static instance is created on the first read of Instance; assigning Instance replaces it and
 * raises OnSettingsChanged(true).
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Graphicals;

namespace QUADATO.Harness.Core.Settings
{
    public class CommonSettingsImpl : CommonSettings
    {
        private const string _NAME = "HTestBoard.dat";

        static private CommonSettingsImpl _instance = null;
        protected override string GetFilePath()
        {
            return FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), "Settings", _NAME);
        }

        protected override void SetInstance(object o)
        {
            _instance = o as CommonSettingsImpl;
        }

        protected override object GetInstance()
        {
            // Returns this object rather than the static _instance, so the two can differ.
            return this;
        }

        protected override bool CanSave()
        {
            return false;
        }

        internal override UnitSettings GetUnits()
        {
            // A new UnitSettings is built on every call, so changes made to the returned object
            // are not kept.
            return new UnitSettings();
        }

        internal override string GetActualLibrary()
        {
            return null;
        }

        internal override void ClearActualLibrary()
        {
        }

        internal override KeyMapper GetKeys()
        {
            return new KeyMapper();
        }

        internal override RenderMode DefaultRenderMode { get; set; }

        internal override VIEWMODE_UI ViewModeUI { get; set; }

        protected override CommonSettings createInstance()
        {
            return new CommonSettingsImpl();
        }

        /// <summary>
        /// Hides the base Instance with `new`, so code that reads Instance through the
        /// CommonSettings type does not reach this property.
        /// </summary>
        static new public CommonSettingsImpl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CommonSettingsImpl();
                }
                return _instance;
            }
            set
            {
                _instance = value;
                _instance.OnSettingsChanged(true);
            }
        }
    }
}
