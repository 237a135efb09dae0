/*
 * Exposes one nailboard display configuration of the current project as API setting objects, with
 * one property per symbol or table kind. Each getter fetches the core nailboard configuration,
 * wraps the matching core setting in a new API wrapper and subscribes to its PropertyChanged
 * event, so any edit is pushed back through the internal setter. Each setter validates the value,
 * converts it with ToHpd and assigns the result to the matching core member. On both paths, errors
 * are converted by ExceptionResolver before they leave the property.
 */
using HpDc = QUADATO.Harness.ProjectCore;
using HpDcs = QUADATO.Harness.ProjectCore.DisplayConfigurations;
using Hp = QUADATO.Harness.Primitives;
using Hc = QUADATO.Harness.Core;

using System;
using System.Linq;

using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Class wrapper the nailboard display configuration.
    /// </summary>
    public class NailboardDisplayConfiguration : DataStructures.DisplayConfigurations.DisplayConfiguration
    {
        internal NailboardDisplayConfiguration(HpDc.DisplayConfiguration config) : base(config) { }

        /// <summary>
        /// Looks the core configuration up again on every read instead of holding a reference. It
        /// builds a core GUIDVer from this wrapper's GUID and version and asks the current
        /// project's nailboard set for it, so the answer always comes from whichever project is
        /// current at the moment of the call.
        /// </summary>
        internal override HpDc.DisplayConfiguration HpdDisplayConfiguration
        {
            get
            {
                Hc.Common.GUIDVer id = new Hc.Common.GUIDVer(GuidVer.GUID, GuidVer.Version);
                return HpDc.FlexProject.CurrentProject.NailboardDisplayConfigurationSet.GetDisplayConfiguration(id);
            }
        }

        /// <summary>
        /// Reports whether the current project's nailboard set already holds a configuration with
        /// this name. On a match it returns true with a message quoting the name; for example,
        /// 'Main' yields "Nailboard display configuration with name 'Main' already exists.".
        /// Otherwise it returns false with an empty message.
        /// </summary>
        internal override bool CheckIfDisplayConfExists(string name, out string message)
        {
            // The scan compares names with string ==, so the match is exact and case-sensitive:
            // 'main' does not match an existing 'Main'.
            bool configExist = HpDc.FlexProject.CurrentProject.NailboardDisplayConfigurationSet.NailboardDisplayConfigurations
                                                                         .Any(c => c.Name == name);
            message = configExist ? $"Nailboard display configuration with name '{name}' already exists." : "";
            return configExist;
        }

        /// <summary>
        /// Narrows the result of the base GetDisplayConfiguration to the core nailboard type, which
        /// carries the nailboard-specific members that the setters and most getters below use. If
        /// the object is of another type, an API ArgumentException is thrown, and the callers'
        /// catch blocks then pass it through ExceptionResolver.
        /// </summary>
        internal HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration GetNbDisplayConfiguration()
        {
            // The pattern match is also false for null, so a configuration that cannot be found
            // raises the same ArgumentException.
            if (!(GetDisplayConfiguration() is HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration nbdc))
            {
                throw new Exceptions.ArgumentException("Failed to return correct display configuration type.");
            }
            return nbdc;
        }

        /// <summary>
        /// Gets or sets the cable settings.
        /// </summary>
        public OrganizerHatchSetting Cable
        {
            get
            {
                try
                {
                    // Cable is read directly from the base GetDisplayConfiguration result, without
                    // the nailboard cast the other getters use, and is wrapped as an organizer
                    // hatch setting.
                    OrganizerHatchSetting organizerHatchSetting = new OrganizerHatchSetting(GetDisplayConfiguration().Cable);
                    // The handler routes the edited wrapper back through the internal setter, so
                    // changing a property on the returned object writes its converted value into
                    // the core configuration. Every read builds a new wrapper with its own
                    // handler, so two reads give two separate objects, and an edit to either one
                    // is written back on its own.
                    organizerHatchSetting.PropertyChanged += (sender, e) => { Cable = sender as OrganizerHatchSetting; };
                    return organizerHatchSetting;
                }
                catch (Exception ex)
                {
                    // A failure while wrapping or subscribing is converted by ExceptionResolver
                    // before it leaves the getter. Every setting getter and setter in this class
                    // ends the same way, so callers only see the resolver's exception types.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // Rejects a null value. Null is also what arrives when the change handler's
                    // sender is not an OrganizerHatchSetting, because the as cast in the handler
                    // then yields null.
                    Validations.ValidateNonNullArgument(() => value);
                    // The core configuration is fetched again for every assignment, so the value
                    // lands in whatever object the current project holds at that moment.
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    // The core Cable member holds ChannelSettings, so the converted value is cast
                    // to that type before assignment; the as cast gives null rather than throwing
                    // if ToHpd returns something else.
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.ChannelSettings setting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.ChannelSettings;
                    hpd.Cable = setting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the cable tie settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting CableTie
        {
            get
            {
                try
                {
                    // CableTie overrides a base member, so its declared type is the general
                    // BaseDisplayConfigurationSetting, yet the getter always returns a
                    // CableTieNbSetting built over the core nailboard CableTie.
                    CableTieNbSetting cableTieSetting = new CableTieNbSetting(GetNbDisplayConfiguration().CableTie);
                    cableTieSetting.PropertyChanged += (sender, e) => { CableTie = sender as CableTieNbSetting; };
                    return cableTieSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // The override's declared type would admit a setting wrapper of any kind, so
                    // the validation receives CableTieNbSetting as its type argument before ToHpd
                    // is called.
                    Validations.ValidateNonNullArgumentAndType<CableTieNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.CableTieSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.CableTieSettings;
                    hpd.CableTie = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the control point settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting ControlPoint
        {
            get
            {
                try
                {
                    // Wraps the nailboard ControlPoint member; edits flow back through the setter
                    // below, which converts to the core ControlPointSettings type.
                    ControlPointNbSetting controlPointSetting = new ControlPointNbSetting(GetNbDisplayConfiguration().ControlPoint);
                    controlPointSetting.PropertyChanged += (sender, arg) => { ControlPoint = sender as ControlPointNbSetting; };
                    return controlPointSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<ControlPointNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.ControlPointSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.ControlPointSettings;
                    hpd.ControlPoint = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the fan point settings.
        /// </summary>
        public FanPointNbSetting FanPoint
        {
            get
            {
                try
                {
                    // FanPoint is declared with its concrete wrapper type rather than as an
                    // override, so callers get a FanPointNbSetting without casting; its setter
                    // still uses the type-checking validation.
                    FanPointNbSetting fanPointSetting = new FanPointNbSetting(GetNbDisplayConfiguration().FanPoint);
                    // As in every getter here, the cast target in the handler matches the wrapper
                    // type, so the setter receives the same object that raised the event.
                    fanPointSetting.PropertyChanged += (sender, arg) => { FanPoint = sender as FanPointNbSetting; };
                    return fanPointSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<FanPointNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    // The core type name is the singular FanPointSetting, unlike the plural names
                    // used by the other settings.
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.FanPointSetting hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.FanPointSetting;
                    hpd.FanPoint = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the fan in pin settings.
        /// </summary>
        public FanInPinNbSetting FanInPin
        {
            get
            {
                try
                {
                    // Wraps the core FanInPin. Fan-out pins are reached through the Pin property
                    // further down, so the two pin directions are configured separately.
                    FanInPinNbSetting fanInPinSetting = new FanInPinNbSetting(GetNbDisplayConfiguration().FanInPin);
                    fanInPinSetting.PropertyChanged += (sender, arg) => { FanInPin = sender as FanInPinNbSetting; };
                    return fanInPinSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<FanInPinNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.FanInPinSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.FanInPinSettings;
                    hpd.FanInPin = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the label settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting Label
        {
            get
            {
                try
                {
                    // Wraps the core nailboard Label; the setter converts back to the Nailboard
                    // LabelSettings type.
                    LabelNbSetting labelSetting = new LabelNbSetting(GetNbDisplayConfiguration().Label);
                    labelSetting.PropertyChanged += (sender, arg) => { Label = sender as LabelNbSetting; };
                    return labelSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<LabelNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.LabelSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.LabelSettings;
                    hpd.Label = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the loop settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting Loop
        {
            get
            {
                try
                {
                    LoopNbSetting loopSetting = new LoopNbSetting(GetNbDisplayConfiguration().Loop);
                    loopSetting.PropertyChanged += (sender, arg) => { Loop = sender as LoopNbSetting; };
                    return loopSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<LoopNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    // Unlike most settings here, the core loop type comes from the Common setting
                    // items rather than the Nailboard ones; Organizers below does the same with
                    // SurfaceProtectionsSettings.
                    HpDc.DisplayConfigurations.Common.SettingItems.LoopSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Common.SettingItems.LoopSettings;
                    hpd.Loop = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the organizers settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting Organizers
        {
            get
            {
                try
                {
                    // The API name Organizers maps to the core SurfaceProtections member in both
                    // the getter and the setter, so organizer display edits are stored as surface
                    // protection settings.
                    OrganizerNbSetting organizerSetting = new OrganizerNbSetting(GetNbDisplayConfiguration().SurfaceProtections);
                    organizerSetting.PropertyChanged += (sender, arg) => { Organizers = sender as OrganizerNbSetting; };
                    return organizerSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<OrganizerNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Common.SettingItems.SurfaceProtectionsSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Common.SettingItems.SurfaceProtectionsSettings;
                    hpd.SurfaceProtections = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the pin settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting Pin
        {
            get
            {
                try
                {
                    // Pin is backed by the core FanOutPin member in both directions, and the
                    // setter converts to FanOutPinSettings.
                    PinNbSetting pinSetting = new PinNbSetting(GetNbDisplayConfiguration().FanOutPin);
                    pinSetting.PropertyChanged += (sender, arg) => { Pin = sender as PinNbSetting; };
                    return pinSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<PinNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.FanOutPinSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.FanOutPinSettings;
                    hpd.FanOutPin = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ribbon cable settings.
        /// </summary>
        public RibbonCableNbSetting RibbonCable
        {
            get
            {
                try
                {
                    // RibbonCable is declared with its concrete wrapper type and is backed by the
                    // core FlatCable member, which the setter fills with FlatCableSettings.
                    RibbonCableNbSetting ribbonCableSetting = new RibbonCableNbSetting(GetNbDisplayConfiguration().FlatCable);
                    ribbonCableSetting.PropertyChanged += (sender, arg) => { RibbonCable = sender as RibbonCableNbSetting; };
                    return ribbonCableSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<RibbonCableNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.FlatCableSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.FlatCableSettings;
                    hpd.FlatCable = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the capacitor symbol settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting Capacitor
        {
            get
            {
                try
                {
                    // Capacitor, Fuse, Light, Resistor and Splice share one pattern. Each
                    // overrides a base symbol member, wraps the same-named core member in its Nb
                    // wrapper, and converts back to the matching Nailboard settings type.
                    CapacitorNbSetting capacitorSetting = new CapacitorNbSetting(GetNbDisplayConfiguration().Capacitor);
                    capacitorSetting.PropertyChanged += (sender, arg) => { Capacitor = sender as CapacitorNbSetting; };
                    return capacitorSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<CapacitorNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.CapacitorSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.CapacitorSettings;
                    hpd.Capacitor = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the fuse symbol settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting Fuse
        {
            get
            {
                try
                {
                    // Fuse reads the core nailboard Fuse member; edits round-trip to FuseSettings
                    // through the setter.
                    FuseNbSetting fuseSetting = new FuseNbSetting(GetNbDisplayConfiguration().Fuse);
                    fuseSetting.PropertyChanged += (sender, arg) => { Fuse = sender as FuseNbSetting; };
                    return fuseSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<FuseNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.FuseSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.FuseSettings;
                    hpd.Fuse = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the light symbol settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting Light
        {
            get
            {
                try
                {
                    // LightNbSetting wraps the core Nailboard LightSettings. The
                    // LightSymbolSetting wrapper elsewhere in this document wraps the Common
                    // LightSymbolSettings type instead.
                    LightNbSetting lightSetting = new LightNbSetting(GetNbDisplayConfiguration().Light);
                    lightSetting.PropertyChanged += (sender, arg) => { Light = sender as LightNbSetting; };
                    return lightSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<LightNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.LightSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.LightSettings;
                    hpd.Light = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the resistor symbol settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting Resistor
        {
            get
            {
                try
                {
                    // Resistor is wrapped and written back as the Nailboard ResistorSettings type.
                    ResistorNbSetting resistorSetting = new ResistorNbSetting(GetNbDisplayConfiguration().Resistor);
                    resistorSetting.PropertyChanged += (sender, arg) => { Resistor = sender as ResistorNbSetting; };
                    return resistorSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<ResistorNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.ResistorSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.ResistorSettings;
                    hpd.Resistor = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the splice symbol settings.
        /// </summary>
        public override BaseDisplayConfigurationSetting Splice
        {
            get
            {
                try
                {
                    // Splice follows the same round trip and is stored in the core Splice member
                    // as SpliceSettings.
                    SpliceNbSetting spliceSetting = new SpliceNbSetting(GetNbDisplayConfiguration().Splice);
                    spliceSetting.PropertyChanged += (sender, arg) => { Splice = sender as SpliceNbSetting; };
                    return spliceSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<SpliceNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.SpliceSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.SpliceSettings;
                    hpd.Splice = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the wires table settings.
        /// </summary>
        public TableSetting WireHarnessTable
        {
            get
            {
                try
                {
                    // The harness table uses the general TableSetting wrapper rather than a
                    // nailboard-specific one, built over the core HarnessesTable member.
                    TableSetting wireHarnessTableSetting = new TableSetting(GetNbDisplayConfiguration().HarnessesTable);
                    wireHarnessTableSetting.PropertyChanged += (sender, arg) => { WireHarnessTable = sender as TableSetting; };
                    return wireHarnessTableSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // Only null is checked up front; the type check happens after conversion, on
                    // the ToHpd result.
                    Validations.ValidateNonNullArgument(() => value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    // A ToHpd result that is not TableDisplayConfigurationSettings throws an API
                    // ArgumentException, which the catch below still passes through
                    // ExceptionResolver like any other error.
                    if (!(value.ToHpd() is HpDc.DisplayConfigurations.Nailboard.SettingItems.TableDisplayConfigurationSettings tableSettings))
                    {
                        throw new Exceptions.ArgumentException("Setting WireHarnessTable failed due to incorrect type of provided value.");
                    }
                    hpd.HarnessesTable = tableSettings;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the wire harness settings.
        /// </summary>
        public WireHarnessNbSetting WireHarness
        {
            get
            {
                try
                {
                    // WireHarness is backed by the core Harness member and, like FanPoint,
                    // FanInPin and RibbonCable, is declared with its concrete wrapper type.
                    WireHarnessNbSetting wireHarnessSetting = new WireHarnessNbSetting(GetNbDisplayConfiguration().Harness);
                    wireHarnessSetting.PropertyChanged += (sender, arg) => { WireHarness = sender as WireHarnessNbSetting; };
                    return wireHarnessSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Validations.ValidateNonNullArgumentAndType<WireHarnessNbSetting>(value);
                    HpDc.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration hpd = GetNbDisplayConfiguration();
                    // The converted value is cast to the Nailboard HarnessSettings type held by
                    // the core Harness member.
                    HpDc.DisplayConfigurations.Nailboard.SettingItems.HarnessSettings hpSetting = value.ToHpd() as HpDc.DisplayConfigurations.Nailboard.SettingItems.HarnessSettings;
                    hpd.Harness = hpSetting;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }
}
