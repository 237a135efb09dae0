using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Settings;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Main class for work with nailboard and cable drawing settings.<br/>
    /// Used as singleton from <see cref="StudioSettings"/> mainClass.
    /// </summary>
    public class SNailboardCableDrawing
    {
        /// <summary>
        /// Owner passed on to the Measure, Graphics and Print sub-objects, so they signal the same
        /// object.
        /// </summary>
        private readonly StudioSettings _mainClass;

        internal SNailboardCableDrawing(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// <see cref="StudioSettings.GripPointSize"/>
        /// </summary>
        public ApiManipSize GripPointSize
        {
            get { return (ApiManipSize)CoreStudioSettings.Instance.GripPointSize; }
            set
            {
                try
                {
                    CoreStudioSettings.Instance.GripPointSize = (CommonSettings.ManipSize)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.CableDrawingSeparator"/><br/>
        /// Separator in the cable's notes path between each accesory's note.<br/>
        /// Example separator - space: “Node_Bus” - “Business_Graph” - “Graph_1”.
        /// </summary>
        public TextProperty NotesSeparator
        {
            get { return CoreStudioSettings.Instance.CableDrawingSeparator; }
            set
            {
                try
                {
                    // The cast needs a string or null inside the property; any other type throws
                    // before the store is changed.
                    CoreStudioSettings.Instance.CableDrawingSeparator = (string)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.CableDrawingNotesPath"/><br/>
        /// Decides which attribute combinations get set for the connections and nodes to create a valid cable path.<br/>
        /// Example standard notes path: “Node/Business/Graph”.
        /// </summary>
        public TextProperty NotesPath
        {
            get { return CoreStudioSettings.Instance.CableDrawingNotesPath; }
            set
            {
                try
                {
                    // Stored as given; this code does not check the path, so its format is the
                    // core store's concern.
                    CoreStudioSettings.Instance.CableDrawingNotesPath = (string)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.HighlightSetNBColor"/>
        /// </summary>
        public ColorProperty HighlightSetNBColor
        {
            // Returns a new ColorProperty on every read, so changing it does not write back;
            // assign it to this property to apply it.
            get { return new ColorProperty(CoreStudioSettings.Instance.HighlightSetNBColor); }
            set
            {
                try
                {
                    // The property must hold a System.Drawing.Color; it is converted to the core
                    // FlexColor before being stored.
                    CoreStudioSettings.Instance.HighlightSetNBColor = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.SelectSetNBColor"/>
        /// </summary>
        public ColorProperty SelectSetNBColor
        {
            get { return new ColorProperty(CoreStudioSettings.Instance.SelectSetNBColor); }
            set
            {
                try
                {
                    // Same conversion as for the highlight color; a non-Color value throws and
                    // nothing is stored or signalled.
                    CoreStudioSettings.Instance.SelectSetNBColor = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Created on first use and then reused; the null check is not locked, so concurrent first
        /// reads may each create one.
        /// </summary>
        NailboardCableDrawingSMeasure _Measure;
        /// <summary>
        /// Measure settings of nailboard and cable drawing.
        /// </summary>
        public NailboardCableDrawingSMeasure Measure
        {
            get
            {
                if (_Measure == null)
                {
                    // Built with the shared owner, not this object, so its changes signal the same
                    // settings object.
                    _Measure = new NailboardCableDrawingSMeasure(_mainClass);
                }
                return _Measure;
            }
        }

        NailboardCableDrawingSGraphics _Graphics;
        /// <summary>
        /// Graphics settings of nailboard and cable drawing.
        /// </summary>
        public NailboardCableDrawingSGraphics Graphics
        {
            get
            {
                if (_Graphics == null)
                {
                    // Lazily created once per instance of this class, sharing the same owner.
                    _Graphics = new NailboardCableDrawingSGraphics(_mainClass);
                }
                return _Graphics;
            }
        }

        NailboardCableDrawingSPrint _Print;
        /// <summary>
        /// Print settings of nailboard and cable drawing.
        /// </summary>
        public NailboardCableDrawingSPrint Print
        {
            get
            {
                if (_Print == null)
                {
                    // Lazily created once per instance of this class, sharing the same owner.
                    _Print = new NailboardCableDrawingSPrint(_mainClass);
                }
                return _Print;
            }
        }
    }
}
