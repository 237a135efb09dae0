/*
 * Exposes a project's workdesk settings in four groups: the active dimension, the global grid, the
 * local radial grid and the tree name templates. PWorkdesk builds each group on first access and
 * returns that instance afterwards; every group reads from and writes to the HpdSettings of the
 * shared ProjectSettings. Plain values are converted on each read and written through setters that
 * call AfterChangeSettings once the store succeeds. Fonts and templates are handed out as new
 * wrapper objects, which write themselves back when they raise PropertyChanged.
 */
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.MathLib.Styling;
using System;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Settings
{
    public class PWorkdesk
    {
        readonly ProjectSettings _mainClass;
        WDPActiveDimension _ActiveDimension;
        WDPGlobalGrid _GlobalGrid;
        WDPLocalRadialGrid _LocalRadialGrid;
        WDPTreeNameTemplates _TreeNameTemplates;
        internal PWorkdesk(ProjectSettings mainClass) { _mainClass = mainClass; }

        public WDPActiveDimension ActiveDimension
        {
            get
            {
                // Created on the first read and reused after that. The shown groups keep no state
                // beyond the shared ProjectSettings, so each read sees the current settings.
                if (_ActiveDimension == null)
                {
                    _ActiveDimension = new WDPActiveDimension(_mainClass);
                }
                return _ActiveDimension;
            }
        }

        public WDPGlobalGrid GlobalGrid
        {
            get
            {
                if (_GlobalGrid == null)
                {
                    _GlobalGrid = new WDPGlobalGrid(_mainClass);
                }
                return _GlobalGrid;
            }
        }

        public WDPLocalRadialGrid LocalRadialGrid
        {
            get
            {
                if (_LocalRadialGrid == null)
                {
                    _LocalRadialGrid = new WDPLocalRadialGrid(_mainClass);
                }
                return _LocalRadialGrid;
            }
        }

        public WDPTreeNameTemplates TreeNameTemplates
        {
            get
            {
                if (_TreeNameTemplates == null)
                {
                    _TreeNameTemplates = new WDPTreeNameTemplates(_mainClass);
                }
                return _TreeNameTemplates;
            }
        }

    }
    public class WDPActiveDimension
    {
        readonly ProjectSettings _mainClass;

        internal WDPActiveDimension(ProjectSettings mainClass) { _mainClass = mainClass; }

        public ApiActiveDimensionValueType DisplayedValue
        {
            // The core ActiveDimensionValueType and the API enum are converted by numeric value in
            // both directions, so their members must line up by number; an integer with no
            // matching member is stored as is.
            get { return (QUADATO.Harness.API.Common.Enums.ApiActiveDimensionValueType)_mainClass.HpdSettings.ActDimValueType; }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ActDimValueType = (QUADATO.Harness.Core.ActiveDimensionValueType)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ColorProperty Color
        {
            get { return new ColorProperty(_mainClass.HpdSettings.ActiveDimLineColor); }
            set
            {
                try
                {
                    // The setter casts the ColorProperty's Value to System.Drawing.Color and wraps
                    // it in a new FlexColor before storing it. The getter wraps the stored
                    // FlexColor back into a new ColorProperty.
                    _mainClass.HpdSettings.ActiveDimLineColor = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiFont Font
        {
            get
            {
                // Each read makes a new ApiFont from the stored font and subscribes to its
                // PropertyChanged event. When that font raises the event, the handler passes the
                // whole object to the private setter, which converts it with ToHpd and stores it.
                // Fonts from separate reads are independent, so whichever one raises its event
                // last decides the stored font.
                ApiFont apiFont = new ApiFont(_mainClass.HpdSettings.ActiveDimFont);
                apiFont.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    Font = sender as ApiFont;
                };
                return apiFont;
            }
            // Private, so a caller changes the font by editing the object the getter returned, not
            // by assigning a new one.
            private set
            {
                try
                {
                    _mainClass.HpdSettings.ActiveDimFont = value.ToHpd();
                    // Reached only after ToHpd and the assignment succeed; a failure in either
                    // skips this call and is rethrown as the resolver's result.
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
    public class WDPGlobalGrid
    {
        readonly ProjectSettings _mainClass;

        internal WDPGlobalGrid(ProjectSettings mainClass) { _mainClass = mainClass; }

        public LengthProperty Size
        {
            // Size is held as the LengthProperty's value holder, the same way the nailboard grid
            // cells are.
            get { return new LengthProperty(_mainClass.HpdSettings.GlobalGridSize); }
            set
            {
                try
                {
                    _mainClass.HpdSettings.GlobalGridSize = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ColorProperty FaceColor
        {
            get { return new ColorProperty(_mainClass.HpdSettings.GlobalGridFaceColor); }
            set
            {
                try
                {
                    // FaceColor and LineColor take the same path: the property's Value is cast to
                    // System.Drawing.Color, wrapped in a FlexColor and stored, and then
                    // AfterChangeSettings is called.
                    _mainClass.HpdSettings.GlobalGridFaceColor = new QUADATO.Harness.MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ColorProperty LineColor
        {
            get { return new ColorProperty(_mainClass.HpdSettings.GlobalGridLineColor); }
            set
            {
                try
                {
                    _mainClass.HpdSettings.GlobalGridLineColor = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
    public class WDPLocalRadialGrid
    {
        readonly ProjectSettings _mainClass;

        internal WDPLocalRadialGrid(ProjectSettings mainClass) { _mainClass = mainClass; }

        public IntegerProperty NoOfSegments
        {
            // The stored int becomes an IntegerProperty through an explicit conversion. On write,
            // the value holder's NumVal is cast to int, so any fractional part is dropped toward
            // zero; for example 6.7 is stored as 6.
            get { return (IntegerProperty)_mainClass.HpdSettings.LocalRadialGridWedgeCnt; }
            set
            {
                try
                {
                    _mainClass.HpdSettings.LocalRadialGridWedgeCnt = (int)(value.GetValueHolder()).NumVal;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public IntegerProperty NoOfCircles
        {
            get { return (IntegerProperty)_mainClass.HpdSettings.LocalRadialCircCount; }
            set
            {
                try
                {
                    // Same conversion as the segment count: NumVal is cast to int before it is
                    // stored as the circle count.
                    _mainClass.HpdSettings.LocalRadialCircCount = (int)(value.GetValueHolder()).NumVal;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public LengthProperty FixedNoOfCirles
        {
            // Reads and writes LocalRadialCircDist as a length through the LengthProperty's value
            // holder.
            get { return new LengthProperty(_mainClass.HpdSettings.LocalRadialCircDist); }
            set
            {
                try
                {
                    _mainClass.HpdSettings.LocalRadialCircDist = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiWdskRadialGridMode SteppingOption
        {
            // Converted by numeric value to and from the core WdskRadialGridMode, like the other
            // enum settings here.
            get { return (QUADATO.Harness.API.Common.Enums.ApiWdskRadialGridMode)_mainClass.HpdSettings.LocalRadialMode; }
            set
            {
                try
                {
                    _mainClass.HpdSettings.LocalRadialMode = (QUADATO.Harness.Core.Settings.WdskRadialGridMode)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ColorProperty GridColor
        {
            get { return new ColorProperty(_mainClass.HpdSettings.LocalRadialGridFaceColor); }
            set
            {
                try
                {
                    // GridColor is stored in the LocalRadialGridFaceColor slot.
                    _mainClass.HpdSettings.LocalRadialGridFaceColor = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ColorProperty LineColor
        {
            get { return new ColorProperty(_mainClass.HpdSettings.LocalRadialGridLineColor); }
            set
            {
                try
                {
                    _mainClass.HpdSettings.LocalRadialGridLineColor = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
    public class WDPTreeNameTemplates
    {
        readonly ProjectSettings _mainClass;

        internal WDPTreeNameTemplates(ProjectSettings mainClass) { _mainClass = mainClass; }

        public ApiTreeNameTemplates TreeNamesWorkdesk
        {
            get 
            {
                // The wrapper gets the stored templates together with the label "Workdesk". As
                // with the font, a new one is built on each read and written back through the
                // private setter when it raises PropertyChanged.
                ApiTreeNameTemplates apiTreeNameTemplates = new ApiTreeNameTemplates(_mainClass.HpdSettings.TreeNamesWorkdesk, "Workdesk");
                apiTreeNameTemplates.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    TreeNamesWorkdesk = sender as ApiTreeNameTemplates;
                };
                return apiTreeNameTemplates;
            }
            private set
            {
                try
                {
                    // ToHpd converts the whole wrapper, so this one assignment replaces the stored
                    // TreeNamesWorkdesk value.
                    _mainClass.HpdSettings.TreeNamesWorkdesk = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
}
