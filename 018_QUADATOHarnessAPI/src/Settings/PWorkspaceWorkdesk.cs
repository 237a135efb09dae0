/*
 * Exposes a project's workspace workdesk settings in two groups. The computation group covers the
 * length annotation font and visibility, fixed length snapping and the default fixed length
 * tolerance. The RP group covers connector, splice, light, resistor, capacitor, fuse, wire, cable
 * and ribbon cable definitions, plus a ShareCommonProperties flag. PWorkspaceWorkdesk builds each
 * group on first access and reuses it. Every property works on the HpdSettings of the shared
 * ProjectSettings and calls AfterChangeSettings after a successful write; composite values come
 * back as fresh wrappers that write themselves back when they raise PropertyChanged.
 */
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using System;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.API.Settings
{
    public class PWorkspaceWorkdesk
    {
        readonly ProjectSettings _mainClass;
        WSWDPComputation _Computation;
        WSWDPRP _RP;
        internal PWorkspaceWorkdesk(ProjectSettings mainClass) { _mainClass = mainClass;}

        public WSWDPComputation Computation 
        {
            get
            {
                // Built on the first read and returned unchanged afterwards. The group holds only
                // the ProjectSettings reference, so it always reflects the current settings.
                if (_Computation == null)
                {
                    _Computation = new WSWDPComputation(_mainClass);
                }
                return _Computation;
            }
        }
        
        public WSWDPRP RP
        {
            get
            {
                if(_RP == null)
                {
                    _RP = new WSWDPRP(_mainClass);
                }
                return _RP;
            }
        }
    }
    public class WSWDPComputation
    {
        readonly ProjectSettings _mainClass;
        internal WSWDPComputation(ProjectSettings mainClass) { _mainClass = mainClass; }

        public ApiFont LengthAnnotationsFont
        {
            get
            {
                // Each read makes a new ApiFont from the stored font. Its PropertyChanged handler
                // sends the whole object to the private setter, so editing a property of the
                // returned font is what stores a new font. A font kept from an earlier read still
                // writes back when it raises the event.
                ApiFont apiFont = new ApiFont(_mainClass.HpdSettings.LengthAnnotationsFont);
                apiFont.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    LengthAnnotationsFont = sender as ApiFont;
                };
                return apiFont;
            }
            // Private: callers cannot assign a font directly and must edit the object returned by
            // the getter.
            private set
            {
                try
                {
                    _mainClass.HpdSettings.LengthAnnotationsFont = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public BooleanProperty FixedLengthSnapping
        {
            // The stored bool becomes a BooleanProperty through an explicit conversion. The setter
            // casts the property's Value to bool; if Value holds no bool, the cast throws inside
            // the try and surfaces as the resolver's exception.
            get { return (BooleanProperty)_mainClass.HpdSettings.FixedLengthSnapping; }
            set
            {
                try
                {
                    _mainClass.HpdSettings.FixedLengthSnapping = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiToleranceSettings DefaultFixedLengthTolerance
        {
            get 
            {
                // Same write-back pattern as the font, using ApiToleranceSettings. ToHpd in the
                // private setter turns the edited wrapper back into the stored tolerance,
                // replacing it as a whole.
                ApiToleranceSettings apiToleranceSettings = new ApiToleranceSettings(_mainClass.HpdSettings.DefaultFixedLengthTolerance);
                apiToleranceSettings.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    DefaultFixedLengthTolerance = sender as ApiToleranceSettings;
                };
                return apiToleranceSettings;
            }
            private set
            {
                try
                {
                    _mainClass.HpdSettings.DefaultFixedLengthTolerance = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiLengthAnnotationsVisibility LengthAnnotationsVisibility
        {
            // The API and core LengthAnnotationsVisibility enums are converted by numeric value,
            // so their members must keep matching numbers; an undefined number is not rejected.
            get { return (QUADATO.Harness.API.Common.Enums.ApiLengthAnnotationsVisibility)_mainClass.HpdSettings.LengthAnnotationsVisibility; }
            set
            {
                try
                {
                    _mainClass.HpdSettings.LengthAnnotationsVisibility = (QUADATO.Harness.Core.LengthAnnotationsVisibility)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
    public class WSWDPRP
    {
        readonly ProjectSettings _mainClass;
        internal WSWDPRP(ProjectSettings mainClass) { _mainClass = mainClass;}

        public ApiRPConnectorDefinition ConnectableObject
        {
            get
            {
                // Unlike the font and tolerance, these RP setters are public. A caller can edit
                // the returned wrapper, which writes itself back on PropertyChanged, or assign a
                // whole definition directly; both paths end in the same setter.
                ApiRPConnectorDefinition apiRPConnectorDefinition = new ApiRPConnectorDefinition(_mainClass.HpdSettings.RPConnectorDefinition);
                apiRPConnectorDefinition.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    ConnectableObject = sender as ApiRPConnectorDefinition;
                };
                return apiRPConnectorDefinition;
            }
            set
            {
                try
                {
                    // ToHpd converts the definition to its stored form. AfterChangeSettings
                    // follows only if this conversion and assignment succeed.
                    _mainClass.HpdSettings.RPConnectorDefinition = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiRPSpliceDefinition Splice
        {
            get
            {
                // Same read and write-back pattern as ConnectableObject, against
                // RPSpliceDefinition.
                ApiRPSpliceDefinition apiRPSpliceDefinition = new ApiRPSpliceDefinition(_mainClass.HpdSettings.RPSpliceDefinition);
                apiRPSpliceDefinition.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    Splice = sender as ApiRPSpliceDefinition;
                };
                return apiRPSpliceDefinition;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.RPSpliceDefinition = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiRPLightDefinition Light
        {
            get
            {
                // Each read gives an independent wrapper, so a caller keeping it must not expect
                // it to track later changes made elsewhere.
                ApiRPLightDefinition apiRPLightDefinition = new ApiRPLightDefinition(_mainClass.HpdSettings.RPLightDefinition);
                apiRPLightDefinition.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    Light = sender as ApiRPLightDefinition;
                };
                return apiRPLightDefinition;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.RPLightDefinition = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiRPResistorDefinition Resistor
        {
            get
            {
                // Because each write stores the whole object, an edit on any wrapper overwrites
                // every field of RPResistorDefinition, not only the one changed.
                ApiRPResistorDefinition apiRPResistorDefinition = new ApiRPResistorDefinition(_mainClass.HpdSettings.RPResistorDefinition);
                apiRPResistorDefinition.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    Resistor = sender as ApiRPResistorDefinition;
                };
                return apiRPResistorDefinition;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.RPResistorDefinition = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiRPCapacitorDefinition Capacitor
        {
            get
            {
                // Mirrors the other RP definitions; the handler assigns through the public
                // Capacitor setter, so a write-back and a direct assignment behave the same.
                ApiRPCapacitorDefinition apiRPCapacitorDefinition = new ApiRPCapacitorDefinition(_mainClass.HpdSettings.RPCapacitorDefinition);
                apiRPCapacitorDefinition.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    Capacitor = sender as ApiRPCapacitorDefinition;
                };
                return apiRPCapacitorDefinition;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.RPCapacitorDefinition = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiRPFuseDefinition Fuse
        {
            get
            {
                // An old wrapper edited after a newer definition was assigned puts its own full
                // content back, undoing the newer assignment.
                ApiRPFuseDefinition apiRPFuseDefinition = new ApiRPFuseDefinition(_mainClass.HpdSettings.RPFuseDefinition);
                apiRPFuseDefinition.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    Fuse = sender as ApiRPFuseDefinition;
                };
                return apiRPFuseDefinition;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.RPFuseDefinition = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiRPWireDefinition Wire
        {
            get
            {
                // Worked case: reading Wire twice gives wrappers A and B. If B is edited and then
                // A, and both raise PropertyChanged, A's full content ends up stored, so fields
                // changed only through B are lost.
                ApiRPWireDefinition apiRPWireDefinition = new ApiRPWireDefinition(_mainClass.HpdSettings.RPWireDefinition);
                apiRPWireDefinition.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    Wire = sender as ApiRPWireDefinition;
                };
                return apiRPWireDefinition;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.RPWireDefinition = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiRPCableDefinition Cable
        {
            get
            {
                // Same pattern against RPCableDefinition; a failure in ToHpd or the store goes
                // through the resolver and skips AfterChangeSettings.
                ApiRPCableDefinition apiRPCableDefinition = new ApiRPCableDefinition(_mainClass.HpdSettings.RPCableDefinition);
                apiRPCableDefinition.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    Cable = sender as ApiRPCableDefinition;
                };
                return apiRPCableDefinition;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.RPCableDefinition = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public ApiRPRibbonCableDefinition RibbonCable
        {
            get
            {
                // The ribbon cable definition is kept in the RPFlatCableDefinition slot, in both
                // the getter and the setter.
                ApiRPRibbonCableDefinition apiRPRibbonCableDefinition = new ApiRPRibbonCableDefinition(_mainClass.HpdSettings.RPFlatCableDefinition);
                apiRPRibbonCableDefinition.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                {
                    RibbonCable = sender as ApiRPRibbonCableDefinition;
                };
                return apiRPRibbonCableDefinition;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.RPFlatCableDefinition = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public BooleanProperty ShareCommonProperties
        {
            // A plain bool, converted to and from BooleanProperty the same way as
            // FixedLengthSnapping, so a Value holding no bool makes the setter throw.
            get { return (BooleanProperty)_mainClass.HpdSettings.RPShareCommonProperties; }
            set
            {
                try
                {
                    _mainClass.HpdSettings.RPShareCommonProperties = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
}
