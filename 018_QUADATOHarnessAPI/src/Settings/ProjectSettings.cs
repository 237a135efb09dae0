/*
 * Wraps the core project and report settings for the API, plus a text section for cable drawings.
 * ProjectSettings builds its unit settings once in the constructor and creates every other section
 * only on first read, always passing itself as owner. ReportSettings does the same for its text
 * section. CDTexts returns a translation dictionary wrapper that writes itself back to the core
 * settings whenever it raises PropertyChanged.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Nailboard;
using QUADATO.Harness.ProjectCore;
using HpdProjectSettings = QUADATO.Harness.Core.Settings.ProjectSettings;

namespace QUADATO.Harness.API.Settings
{
    public class ProjectSettings : BaseSettings
    {
        /// <summary>
        /// Unlike the other sections, this one is created eagerly in the constructor and is never
        /// null afterwards.
        /// </summary>
        UnitSettings _unitSettings;
        private PWorkdesk _Workdesk;
        private PWorkspaceWorkdesk _WorkspaceWorkdesk;
        private PGeneral _General;
        private PNailboardCableDrawing _NailboardCableDrawing;
        private PNailboard _Nailboard;
        private PReport _Report;
        private PWorkspace _Workspace;
        private PCableDrawing _CableDrawing;

        /// <summary>
        /// Keeps the core settings and builds the unit wrapper from settings.Units at once, so
        /// Units can return it without a null check.
        /// </summary>
        internal ProjectSettings(HpdProjectSettings settings, IFlexStudioDocument organizer) : base(organizer)
        {
            HpdSettings = settings;
            _unitSettings = new UnitSettings(settings.Units);
        }
        /// <summary>
        /// Access to the HPD ProjectSettings class.
        /// </summary>
        internal HpdProjectSettings HpdSettings { get; }

        public UnitSettings Units
        {
            get
            {
                return _unitSettings; 
            }
        }

        /// <summary>
        /// Calls Reset on the core settings only. The unit wrapper built in the constructor is not
        /// rebuilt here, and AfterChangeSettings is not called.
        /// </summary>
        public void Reset()
        {
            HpdSettings.Reset();
        }
        /// <summary>
        /// Each section property follows the same rule: build on first read with this object as
        /// owner, then return the cached instance.
        /// </summary>
        public PWorkdesk Workdesk
        {
            get
            {
                if (_Workdesk == null)
                {
                    _Workdesk = new PWorkdesk(this);
                }
                return _Workdesk;
            }
        }
        
        public PWorkspaceWorkdesk WorkspaceWorkdesk
        {
            get
            {
                if (_WorkspaceWorkdesk == null)
                {
                    _WorkspaceWorkdesk = new PWorkspaceWorkdesk(this);
                }
                return _WorkspaceWorkdesk;
            }
        }

        public PGeneral General
        {
            get
            {
                if (_General == null)
                {
                    _General = new PGeneral(this);
                }
                return _General;
            }
        }

        public PNailboardCableDrawing NailboardCableDrawing
        {
            get
            {
                if (_NailboardCableDrawing == null)
                {
                    _NailboardCableDrawing = new PNailboardCableDrawing(this);
                }
                return _NailboardCableDrawing;
            }
        }
        
        public PNailboard Nailboard
        {
            get
            {
                if (_Nailboard == null)
                {
                    _Nailboard = new PNailboard(this);
                }
                return _Nailboard;
            }
        }

        public PReport Report
        {
            get
            {
                if (_Report == null)
                {
                    _Report = new PReport(this);
                }
                return _Report;
            }
        }

        public PWorkspace Workspace
        {
            get
            {
                if (_Workspace == null)
                {
                    _Workspace = new PWorkspace(this);
                }
                return _Workspace;
            }
        }

        public PCableDrawing CableDrawing
        {
            get
            {
                if (_CableDrawing == null)
                {
                    _CableDrawing = new PCableDrawing(this);
                }
                return _CableDrawing;
            }
        }
    }

    /// <summary>
    /// Report settings wrapper; its Reset goes straight to the core object and its texts section is
    /// created on first read.
    /// </summary>
    public class ReportSettings : BaseSettings
    {
        ReportTexts _Texts;

        internal ReportSettings(Core.Settings.ReportSettings settings, IFlexStudioDocument organizer) : base(organizer)
        {
            HpdSettings = settings;

        }
        /// <summary>
        /// Access to the HPD ReportSettings class.
        /// </summary>
        internal Core.Settings.ReportSettings HpdSettings { get; }

        /// <summary>
        /// Like the project Reset, this skips AfterChangeSettings and exception translation.
        /// </summary>
        public void Reset()
        {
            HpdSettings.Reset();
        }

        public ReportTexts Texts
        {
            get
            {
                if (_Texts == null)
                {
                    _Texts = new ReportTexts(this);
                }
                return _Texts;
            }
        }
    }

    /// <summary>
    /// Translation dictionary access for the cable drawing settings.
    /// </summary>
    public class CDTexts
    {
        private readonly CableDrawingSettings _mainClass;
        internal CDTexts(CableDrawingSettings mainClass)
        {
            _mainClass = mainClass;
        }
        public Common.ApiTransDictionarySetting TranslationDictionary
        {
            get
            {
                // A fresh wrapper is built from the current core dictionary on each read. Two
                // reads return two independent objects.
                var td = new Common.ApiTransDictionarySetting(_mainClass.HpdSettings.TranslationDictionary);
                // Subscribes the write-back, so editing the returned wrapper updates the core
                // settings without a separate assignment. Each event writes the full converted
                // state of the wrapper that raised it.
                td.PropertyChanged += (sender, arg) =>
                {
                    // If sender is not an ApiTransDictionarySetting, the as cast yields null. The
                    // setter's ToHpd call then throws inside the try, and the caller gets the
                    // resolved exception.
                    TranslationDictionary = sender as Common.ApiTransDictionarySetting;
                };
                return td;
            }
            // Private, so the PropertyChanged handler above is the only way to write the
            // dictionary.
            private set
            {
                try
                {
                    // The wrapper is converted with ToHpd and stored before AfterChangeSettings
                    // runs.
                    _mainClass.HpdSettings.TranslationDictionary = value.ToHpd();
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
