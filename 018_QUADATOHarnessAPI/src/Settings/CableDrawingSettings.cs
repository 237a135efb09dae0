/*
 * Cable drawing settings that keep a typed reference to the core cable settings and expose text
 * settings as a lazily built group.
 */
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Class for cable drawing settings.
    /// </summary>
    public class CableDrawingSettings : DrawingSettings
    {
        private readonly Core.Settings.CableDrawingSettings _hpdSettings;

        #region Constructors

        internal CableDrawingSettings(Core.Settings.CableDrawingSettings settings,
            FlexBaseOrganizer organizer) : base(settings, organizer)
        {
            _hpdSettings = settings;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hides the base HpdSettings with the cable-specific core type, returning the same object
        /// the constructor also handed to the base class.
        /// </summary>
        internal new Core.Settings.CableDrawingSettings HpdSettings { get { return _hpdSettings; } }

        private CDTexts _Texts;

        
        /// <summary>
        /// Gets text settings.
        /// </summary>
        public CDTexts Texts
        {
            get
            {
                // The text group is built on first access with this object as its owner and the
                // same instance is returned on every later read.
                if (_Texts == null)
                {
                    _Texts = new CDTexts(this);
                }
                return _Texts;
            }
        }

        #endregion
    }
}
