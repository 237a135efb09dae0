/*
 * Abstract wrapper around a core DesignerSettings object that the constructor receives together
 * with the owning document, which goes to BaseSettings. Reset is forwarded to the core object. The
 * setting groups (preview, bundles, twist, control points, automatism, data exchange, templates,
 * name templates, annotation, length calculation) are separate wrapper objects created on demand,
 * each given this instance as owner so they can reach the core settings and the document through
 * it.
 */
using QUADATO.Harness.ProjectCore;
using HpdSettings = QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Abstract class for a Designer settings.
    /// </summary>
    public abstract class DesignerSettings : BaseSettings
    {
        /// <summary>
        /// The core settings object is stored before any group can be created, because every group
        /// is built from this instance and reaches the core object through it.
        /// </summary>
        internal DesignerSettings(HpdSettings.DesignerSettings settings, IFlexStudioDocument organizer) : base(organizer)
        {
            HpdSettings = settings;
        }

        #region Public properties

        /// <summary>
        /// Get-only but virtual: the constructor fills the backing field, while a derived override
        /// changes what Reset and the groups see through this getter.
        /// </summary>
        internal virtual HpdSettings.DesignerSettings HpdSettings { get; }

        /// <summary>
        /// Resets settings to the default values.
        /// </summary>
        public void Reset()
        {
            // Reads the core object through the virtual getter, so a derived class that overrides
            // HpdSettings decides which core object is reset; the cached group wrappers are kept
            // as they are.
            HpdSettings.Reset();
        }

        #endregion Public properties

        #region Private properties

        /// <summary>
        /// All group fields start as null and are filled only by the first read of the matching
        /// property, so a group nobody touches is never constructed.
        /// </summary>
        private DesignerPreview _Preview;
        private DesignerBundles _Bundles;
        private DesignerTwist _Twist;
        private DesignerControlPoints _ControlPoints;
        private DesignerAutomatism _Automatism;
        private DesignerDataExchange _DataExchange;
        private DesignerTemplates _Templates;
        private DesignerNameTemplates _NameTemplates;
        private DesignerAnnotation _Annotation;
        private DesignerLengthCalculation _LengthCalculation;

        /// <summary>
        /// Gets preview settings.
        /// </summary>
        public DesignerPreview Preview
{
            get
            {
                // Each group getter follows the same pattern: create on the first read, cache in
                // the field, and return the cached instance afterwards, so repeated reads give the
                // same object.
                if (_Preview == null)
                {
                    _Preview = new DesignerPreview(this);
                }
                return _Preview;
            }
        }

        /// <summary>
        /// Gets bundle settings.
        /// </summary>
        public DesignerBundles Bundles
{
            get
            {
                if (_Bundles == null)
                {
                    _Bundles = new DesignerBundles(this);
                }
                return _Bundles;
            }
        }

        /// <summary>
        /// Gets twist settings.
        /// </summary>
        public DesignerTwist Twist
        {
            get
            {
                if (_Twist == null)
                {
                    // Same lazy pattern as the other groups; the twist wrapper is created with
                    // this settings object as its owner.
                    _Twist = new DesignerTwist(this);
                }
                return _Twist;
            }
        }

        /// <summary>
        /// Gets control point settings.
        /// </summary>
        public DesignerControlPoints ControlPoints
{
            get
            {
                if (_ControlPoints == null)
                {
                    _ControlPoints = new DesignerControlPoints(this);
                }
                return _ControlPoints;
            }
        }

        /// <summary>
        /// Gets automatism settings.
        /// </summary>
        public DesignerAutomatism Automatism
{
            get
            {
                if (_Automatism == null)
                {
                    // Built on first access like the other groups, owned by this settings object.
                    _Automatism = new DesignerAutomatism(this);
                }
                return _Automatism;
            }
        }

        /// <summary>
        /// Gets data exchange settings.
        /// </summary>
        public DesignerDataExchange DataExchange
{
            get
            {
                if (_DataExchange == null)
                {
                    _DataExchange = new DesignerDataExchange(this);
                }
                return _DataExchange;
            }
        }

        /// <summary>
        /// Gets connection templates settings.
        /// </summary>
        public DesignerTemplates Templates
{
            get
            {
                if (_Templates == null)
                {
                    // Connection templates get their own group object, created once on first read.
                    _Templates = new DesignerTemplates(this);
                }
                return _Templates;
            }
        }

        /// <summary>
        /// Gets name templates settings.
        /// </summary>
        public DesignerNameTemplates NameTemplates
{
            get
            {
                if (_NameTemplates == null)
                {
                    _NameTemplates = new DesignerNameTemplates(this);
                }
                return _NameTemplates;
            }
        }

        /// <summary>
        /// Gets properties of compoents shown in a drawing.
        /// </summary>
        public DesignerAnnotation Annotation
{
            get
            {
                if (_Annotation == null)
                {
                    _Annotation = new DesignerAnnotation(this);
                }
                return _Annotation;
            }
        }

        /// <summary>
        /// Gets length calculation settings.
        /// </summary>
        public DesignerLengthCalculation LengthCalculation
{
            get
            {
                if (_LengthCalculation == null)
                {
                    // The last group follows the same pattern, so every group object lives as long
                    // as this settings wrapper.
                    _LengthCalculation = new DesignerLengthCalculation(this);
                }
                return _LengthCalculation;
            }
        }

        #endregion Private properties
    }
}
