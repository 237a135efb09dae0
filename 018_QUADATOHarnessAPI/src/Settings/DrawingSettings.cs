/*
 * Wraps the core drawing settings for the API and exposes them through two lazily created
 * sections, a 2D preview layout and template save flags. Both sections keep a reference to this
 * object and go through its HpdSettings for every read and write. Setters follow the
 * write-then-AfterChangeSettings order, with exceptions translated by ExceptionResolver. Reset
 * goes straight to the core object.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using HpdDrawing = QUADATO.Harness.Core.Settings.DrawingSettings;

namespace QUADATO.Harness.API.Settings
{
    public class DrawingSettings : BaseSettings
    {
        /// <summary>
        /// Section instances stay null until their property is first read, then the same instance
        /// is returned every time.
        /// </summary>
        private DrawingPreview _Preview;
        private DrawingTemplates _Templates;

        /// <summary>
        /// Stores the core settings object. The document organizer goes to BaseSettings, which
        /// supplies AfterChangeSettings.
        /// </summary>
        internal DrawingSettings(HpdDrawing settings, QUADATO.Harness.ProjectCore.IFlexStudioDocument organizer) : base(organizer)
        {
            HpdSettings = settings;
        }
        /// <summary>
        /// Access to the HPD DrawingSettings class.
        /// </summary>
        internal virtual HpdDrawing HpdSettings { get; }

        /// <summary>
        /// Restores the core settings through their own Reset. Unlike the property setters, it
        /// neither calls AfterChangeSettings nor passes exceptions through the resolver.
        /// </summary>
        public void Reset()
        {
            HpdSettings.Reset();
        }

        /// <summary>
        /// Created on first read; the section keeps no values, so reusing it never returns stale
        /// data.
        /// </summary>
        public DrawingPreview Preview
        {
            get
            {
                if (_Preview == null)
                {
                    _Preview = new DrawingPreview(this);
                }
                return _Preview;
            }
        }
        
        public DrawingTemplates Templates
        {
            get
            {
                if (_Templates == null)
                {
                    _Templates = new DrawingTemplates(this);
                }
                return _Templates;
            }
        }
    }

    /// <summary>
    /// Exposes the 2D preview layout of the owning drawing settings.
    /// </summary>
    public class DrawingPreview
    {
        private readonly DrawingSettings _mainClass;
        internal DrawingPreview(DrawingSettings mainClass)
        {
            _mainClass = mainClass;
        }

        public ApiPreview2DMode Layout
        {
            get
            {
                // Numeric cast from the core Preview2DMode; both enums must keep the same
                // underlying value for each member.
                return (ApiPreview2DMode)_mainClass.HpdSettings.PreviewLayout;

            }
            set
            {
                try
                {
                    // The cast does not check the range, so an undefined API value is stored as
                    // its raw number.
                    _mainClass.HpdSettings.PreviewLayout = (QUADATO.Harness.Core.Settings.CommonSettings.Preview2DMode)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }

    /// <summary>
    /// Five flags that control what is saved with drawing templates, all stored in the owner's core
    /// settings.
    /// </summary>
    public class DrawingTemplates
    {
        private readonly DrawingSettings _mainClass;
        internal DrawingTemplates(DrawingSettings mainClass)
        {
            _mainClass = mainClass;
        }

        public ApiProperties.BooleanProperty SaveDrawingFrame
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.SaveDrawingFrame;
            }
            set
            {
                try
                {
                    // Unboxes value.Value as bool. If that fails or the value is null, the
                    // exception comes from inside the try and goes through the resolver.
                    _mainClass.HpdSettings.SaveDrawingFrame = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty SaveDrawingHeader
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.SaveDrawingHeader;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.SaveDrawingHeader = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty SaveCustomProps
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.SaveCustomProps;
            }
            set
            {
                try
                {
                    // Reaches the drawing settings' own SaveCustomProps. The designer templates
                    // section writes its flag through a different owner.
                    _mainClass.HpdSettings.SaveCustomProps = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty SaveFreeGeometry
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.SaveFreeGeometry;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.SaveFreeGeometry = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty SaveTables
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.SaveTables;
            }
            set
            {
                try
                {
                    // Like the other flags here, the value is written before AfterChangeSettings,
                    // so a failing hook still leaves the new value in place.
                    _mainClass.HpdSettings.SaveTables = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    
    
    }
}
