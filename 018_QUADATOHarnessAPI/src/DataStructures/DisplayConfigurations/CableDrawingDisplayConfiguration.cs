/*
 * Exposes a cable drawing display configuration through the public API as a set of typed setting
 * properties, each backed by one setting item of the core cable drawing configuration. Every
 * getter fetches the core configuration through GetCdDisplayConfiguration, wraps the matching item
 * in a new API setting object and subscribes to that object's PropertyChanged event. A later edit
 * on the returned object then runs the internal setter with the edited object. Each setter
 * validates the value, converts it back with ToHpd, casts it to the core item type and stores it
 * on the core configuration. Any exception in a getter or setter goes to
 * ExceptionResolver.ResolveAllExceptions, and whatever that returns is thrown.
 */
using System;
using System.Linq;
using CoreCommon = QUADATO.Harness.Core.Common;
using ProjectCore = QUADATO.Harness.ProjectCore;
using CableDrawing = QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using Exceptions=QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Cable drawing flavour of DisplayConfiguration; it keeps no state of its own and reads or
    /// writes the core configuration on every property access.
    /// </summary>
    public class CableDrawingDisplayConfiguration : DisplayConfiguration
    {
        /// <summary>
        /// Hands the core configuration to the base class; construction is internal, so API users
        /// receive instances rather than create them.
        /// </summary>
        internal CableDrawingDisplayConfiguration(ProjectCore.DisplayConfiguration config) : base(config)
        {
        }

        /// <summary>
        /// Resolved anew on every read from the cable drawing set of FlexProject.CurrentProject, so
        /// the result depends on which project is current at the time of the call.
        /// </summary>
        internal override ProjectCore::DisplayConfiguration HpdDisplayConfiguration
        {
            get
            {
                // Both GUID and version go into the lookup key, so the same GUID with another
                // version is a different key.
                CoreCommon::GUIDVer dcGuidVer = new CoreCommon::GUIDVer(GuidVer.GUID, GuidVer.Version);
                return ProjectCore::FlexProject.CurrentProject.CableDrawingDisplayConfigurationSet.GetDisplayConfiguration(dcGuidVer);
            }
        }

        /// <summary>
        /// Reports whether any cable drawing display configuration in the current project already
        /// uses the given name, and returns a message for the caller to show.
        /// </summary>
        internal override bool CheckIfDisplayConfExists(string name, out string message)
        {
            // String == is an ordinal, case-sensitive comparison, so "Main" and "main" do not
            // collide. The search covers the whole set, so it also matches this configuration's
            // own name.
            bool exists = ProjectCore::FlexProject.CurrentProject.CableDrawingDisplayConfigurationSet.DisplayConfigurations.Any(c => c.Name == name);
            // The out message is an empty string rather than null when no match exists; for an
            // existing name "A" it reads "Cable drawing display configuration with name 'A'
            // already exists."
            message = exists ? "Cable drawing display configuration with name '" + name + "' already exists." : "";
            return exists;
        }

        /// <summary>
        /// Narrows the base display configuration to the core cable drawing type that every
        /// property below reads and writes.
        /// </summary>
        internal CableDrawing::CableDrawingDisplayConfiguration GetCdDisplayConfiguration()
        {
            // The negated type pattern also fails on null, so a missing configuration raises the
            // same exception as a wrong type.
            if (GetDisplayConfiguration() is not CableDrawing::CableDrawingDisplayConfiguration cb)
            {
                throw new Exceptions::ArgumentException("Failed to return correct display configuration type.");
            }

            return cb;
        }

        /// <summary>
        /// Auto-dimension settings, backed by the core Autodimensions item.
        /// </summary>
        public AutoDimensionCdSetting AutoDimensions
        {
            get
            {
                try
                {
                    var autoDim = new AutoDimensionCdSetting(GetCdDisplayConfiguration().Autodimensions);
                    // Each read creates a new wrapper and a new subscription. An object from an
                    // earlier read keeps its handler, so editing it still writes that object's
                    // whole state back through the setter.
                    autoDim.PropertyChanged += (sender, e) => this.AutoDimensions = sender as AutoDimensionCdSetting;
                    return autoDim;
                }
                catch (Exception ex)
                {
                    // This catch also covers the ArgumentException thrown by
                    // GetCdDisplayConfiguration, so callers see the resolver's result rather than
                    // the raw exception.
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            // The setter is internal, so outside code changes this setting only by editing the
            // object returned from the getter, which reaches this setter through the event
            // handler.
            internal set
            {
                try
                {
                    // Validation runs before the core configuration is fetched, so a null or
                    // wrong-typed value leaves the configuration untouched.
                    Common.Validations.ValidateNonNullArgumentAndType<AutoDimensionCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var autoDimensions = value.ToHpd() as CableDrawing::SettingItems.AutodimSettingsItem;
                    // The converted item replaces the whole Autodimensions item rather than
                    // merging individual fields into it.
                    displayConfiguration.Autodimensions = autoDimensions;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Cable sub-part settings, backed by the core CableElements item.
        /// </summary>
        public CableSubPartsCdSetting CableSubParts
        {
            get
            {
                try
                {
                    var cableSubParts = new CableSubPartsCdSetting(GetCdDisplayConfiguration().CableElements);
                    // Same write-back pattern as AutoDimensions: editing the returned object
                    // reassigns this property with that object.
                    cableSubParts.PropertyChanged += (sender, e) => this.CableSubParts = sender as CableSubPartsCdSetting;
                    return cableSubParts;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<CableSubPartsCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // ToHpd must produce a CableElementsSettingsItem for the cast to carry the
                    // settings into CableElements.
                    var settings = value.ToHpd() as CableDrawing::SettingItems.CableElementsSettingsItem;
                    displayConfiguration.CableElements = settings;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Insulation, Shield and CableTwist share the OrganizerHatchSetting wrapper, but each maps
        /// to its own core field.
        /// </summary>
        public OrganizerHatchSetting Insulation
        {
            get
            {
                try
                {
                    // Reads the core CableInsulator item; the property name and the core field
                    // name differ.
                    var insulation = new OrganizerHatchSetting(GetCdDisplayConfiguration().CableInsulator);
                    insulation.PropertyChanged += (sender, e) => this.Insulation = sender as OrganizerHatchSetting;
                    return insulation;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<OrganizerHatchSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // The core item type comes from the nailboard setting items, which these three
                    // hatch properties share with that drawing kind.
                    var insulation = value.ToHpd() as ProjectCore::DisplayConfigurations.Nailboard.SettingItems.ChannelSettings;
                    displayConfiguration.CableInsulator = insulation;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Shield hatch settings, backed by the core CableShield item.
        /// </summary>
        public OrganizerHatchSetting Shield
        {
            get
            {
                try
                {
                    var shield = new OrganizerHatchSetting(GetCdDisplayConfiguration().CableShield);
                    // Write-back goes to Shield, not Insulation, even though both return the same
                    // wrapper type.
                    shield.PropertyChanged += (sender, e) => this.Shield = sender as OrganizerHatchSetting;
                    return shield;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<OrganizerHatchSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // The same nailboard ChannelSettings type as Insulation, stored in
                    // CableShield.
                    var shield = value.ToHpd() as ProjectCore::DisplayConfigurations.Nailboard.SettingItems.ChannelSettings;
                    displayConfiguration.CableShield = shield;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Hatch settings for cable twist, backed by the core CableTwist item.
        /// </summary>
        public OrganizerHatchSetting CableTwist
        {
            get
            {
                try
                {
                    var cableTwist = new OrganizerHatchSetting(GetCdDisplayConfiguration().CableTwist);
                    // Editing the returned object writes its state back into CableTwist through
                    // the setter below.
                    cableTwist.PropertyChanged += (sender, e) => this.CableTwist = sender as OrganizerHatchSetting;
                    return cableTwist;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<OrganizerHatchSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // The converted ChannelSettings replaces the whole CableTwist item.
                    var twist = value.ToHpd() as ProjectCore::DisplayConfigurations.Nailboard.SettingItems.ChannelSettings;
                    displayConfiguration.CableTwist = twist;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Wire settings for cables; Wire further down uses the same wrapper and core type but a
        /// separate core field.
        /// </summary>
        public WireCdSetting CableWire
        {
            get
            {
                try
                {
                    // Reads CableWire, not Wire, so the two properties can hold different values.
                    var wire = new WireCdSetting(GetCdDisplayConfiguration().CableWire);
                    wire.PropertyChanged += (sender, e) => this.CableWire = sender as WireCdSetting;
                    return wire;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<WireCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var wire = value.ToHpd() as CableDrawing::SettingItems.WireSettings;
                    // Stores into CableWire only; the Wire setting is left as it was.
                    displayConfiguration.CableWire = wire;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Override typed as BaseDisplayConfigurationSetting; the getter returns a
        /// CableTieCdSetting built from the core ControlPathTie item.
        /// </summary>
        public override BaseDisplayConfigurationSetting CableTie
        {
            get
            {
                try
                {
                    var controlTie = new CableTieCdSetting(GetCdDisplayConfiguration().ControlPathTie);
                    // The handler assigns through the base-typed property, which lands in the
                    // internal setter below.
                    controlTie.PropertyChanged += (sender, e) => CableTie = sender as CableTieCdSetting;
                    return controlTie;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // CableTieCdSetting is the type argument given to the validation, although the
                    // property type itself is the base setting class.
                    Common.Validations.ValidateNonNullArgumentAndType<CableTieCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var controlTie = value.ToHpd() as CableDrawing::SettingItems.TieSettingItem;
                    // The property is named CableTie, but the core field it writes is
                    // ControlPathTie.
                    displayConfiguration.ControlPathTie = controlTie;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Clip settings, backed by the core ControlPathClip item.
        /// </summary>
        public ClipCdSetting Clip
        {
            get
            {
                try
                {
                    var clip = new ClipCdSetting(GetCdDisplayConfiguration().ControlPathClip);
                    // Editing the returned clip object writes it back into ControlPathClip through
                    // the setter.
                    clip.PropertyChanged += (sender, e) => this.Clip = sender as ClipCdSetting;
                    return clip;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<ClipCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // ToHpd must produce a ClipSettingItem for the cast to carry the settings into
                    // ControlPathClip.
                    var clip = value.ToHpd() as CableDrawing::SettingItems.ClipSettingItem;
                    displayConfiguration.ControlPathClip = clip;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Coating settings; the core field behind them is Node, with the NodeSettingsItem type.
        /// </summary>
        public CoatingCdSetting Coating
        {
            get
            {
                try
                {
                    // The wrapper is built from the core Node item, not from a field named after
                    // coating.
                    var node = new CoatingCdSetting(GetCdDisplayConfiguration().Node);
                    node.PropertyChanged += (sender, e) => Coating = sender as CoatingCdSetting;
                    return node;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<CoatingCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var node = value.ToHpd() as CableDrawing::SettingItems.NodeSettingsItem;
                    // The converted item replaces the core Node item as a whole.
                    displayConfiguration.Node = node;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Drawing settings for connectable objects, backed by the core ControlPathEndSymbol item.
        /// </summary>
        public ConnectableObjectDrawingCdSetting ConnectableObjectDrawing
        {
            get
            {
                try
                {
                    var controlPathEndSymbol = new ConnectableObjectDrawingCdSetting(GetCdDisplayConfiguration().ControlPathEndSymbol);
                    // Editing the returned object reassigns ConnectableObjectDrawing, which
                    // rewrites ControlPathEndSymbol.
                    controlPathEndSymbol.PropertyChanged += (sender, e) => ConnectableObjectDrawing = sender as ConnectableObjectDrawingCdSetting;
                    return controlPathEndSymbol;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<ConnectableObjectDrawingCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // ToHpd must produce a ControlPathEndSymbolSettingItem for the cast to carry
                    // the settings into the core field.
                    var controlPathEndSymbol = value.ToHpd() as CableDrawing::SettingItems.ControlPathEndSymbolSettingItem;
                    displayConfiguration.ControlPathEndSymbol = controlPathEndSymbol;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Override typed as BaseDisplayConfigurationSetting that always returns a
        /// ControlPointCdSetting built from the core ControlPoint item.
        /// </summary>
        public override BaseDisplayConfigurationSetting ControlPoint
        {
            get
            {
                try
                {
                    var controlPoint = new ControlPointCdSetting(GetCdDisplayConfiguration().ControlPoint);
                    controlPoint.PropertyChanged += (sender, arg) => ControlPoint = sender as ControlPointCdSetting;
                    return controlPoint;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // ControlPointCdSetting is the type argument given to the validation, although
                    // the property accepts the base setting type.
                    Common.Validations.ValidateNonNullArgumentAndType<ControlPointCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var controlPoint = value.ToHpd() as CableDrawing::SettingItems.ControlPointSettingItem;
                    displayConfiguration.ControlPoint = controlPoint;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Label override, backed by the core ControlPathLabel item; the getter returns a
        /// LabelCdSetting.
        /// </summary>
        public override BaseDisplayConfigurationSetting Label
        {
            get
            {
                try
                {
                    var controlPathLabel = new LabelCdSetting(GetCdDisplayConfiguration().ControlPathLabel);
                    // The handler writes the edited label object back through the internal setter.
                    controlPathLabel.PropertyChanged += (sender, arg) => Label = sender as LabelCdSetting;
                    return controlPathLabel;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<LabelCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var controlPathLabel = value.ToHpd() as CableDrawing::SettingItems.LabelSettingItem;
                    // The property is named Label, but the core field it writes is
                    // ControlPathLabel.
                    displayConfiguration.ControlPathLabel = controlPathLabel;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Loop override, backed by the core Loop item; the getter returns a LoopCdSetting.
        /// </summary>
        public override BaseDisplayConfigurationSetting Loop
        {
            get
            {
                try
                {
                    var loop = new LoopCdSetting(GetCdDisplayConfiguration().Loop);
                    loop.PropertyChanged += (sender, arg) => Loop = sender as LoopCdSetting;
                    return loop;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // Only nullness is checked up front; the type is checked further down on the
                    // converted value, not on the wrapper passed in.
                    Common.Validations.ValidateNonNullArgument(() => value);
                    // The core configuration is fetched before the type check, so a configuration
                    // of the wrong type raises its own exception first.
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // If ToHpd does not yield LoopCableDrawingSettings, an explicit
                    // ArgumentException naming Loop is thrown; the catch below then passes it
                    // through the resolver.
                    if (value.ToHpd() is not CableDrawing::SettingItems.LoopCableDrawingSettings loopCableDrawingSettings)
                    {
                        throw new Exceptions::ArgumentException("Setting Loop failed due to incorrect type of provided value.");
                    }

                    displayConfiguration.Loop = loopCableDrawingSettings;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Pin override, backed by the core Pin item; the getter returns a PinCdSetting.
        /// </summary>
        public override BaseDisplayConfigurationSetting Pin
        {
            get
            {
                try
                {
                    var pin = new PinCdSetting(GetCdDisplayConfiguration().Pin);
                    pin.PropertyChanged += (sender, arg) => Pin = sender as PinCdSetting;
                    return pin;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // PinCdSetting is the type argument given to the validation, although the
                    // property type is the base setting class.
                    Common.Validations.ValidateNonNullArgumentAndType<PinCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var pin = value.ToHpd() as CableDrawing::SettingItems.PinSettingsItem;
                    // The converted PinSettingsItem replaces the whole core Pin item.
                    displayConfiguration.Pin = pin;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Organizer settings; the core field behind them is SurfaceProtections.
        /// </summary>
        public override BaseDisplayConfigurationSetting Organizers
        {
            get
            {
                try
                {
                    // The wrapper is built from SurfaceProtections, so organizer edits land in
                    // that core field.
                    var organizers = new OrganizerCdSetting(GetCdDisplayConfiguration().SurfaceProtections);
                    organizers.PropertyChanged += (sender, arg) => Organizers = sender as OrganizerCdSetting;
                    return organizers;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<OrganizerCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var organizers = value.ToHpd() as CableDrawing::SettingItems.SurfaceProtectionsSettings;
                    // The property is named Organizers, but the core field it writes is
                    // SurfaceProtections.
                    displayConfiguration.SurfaceProtections = organizers;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Capacitor override, backed by the core Capacitor item; the getter returns a
        /// CapacitorCdSetting.
        /// </summary>
        public override BaseDisplayConfigurationSetting Capacitor
        {
            get
            {
                try
                {
                    var capacitor = new CapacitorCdSetting(GetCdDisplayConfiguration().Capacitor);
                    capacitor.PropertyChanged += (sender, e) => Capacitor = sender as CapacitorCdSetting;
                    return capacitor;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // CapacitorCdSetting is the type argument given to the validation before any
                    // conversion takes place.
                    Common.Validations.ValidateNonNullArgumentAndType<CapacitorCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var capacitor = value.ToHpd() as CableDrawing::SettingItems.CapacitorSettingsItem;
                    displayConfiguration.Capacitor = capacitor;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Fuse override, backed by the core Fuse item; the getter returns a FuseCdSetting.
        /// </summary>
        public override BaseDisplayConfigurationSetting Fuse
        {
            get
            {
                try
                {
                    var fuse = new FuseCdSetting(GetCdDisplayConfiguration().Fuse);
                    fuse.PropertyChanged += (sender, e) => Fuse = sender as FuseCdSetting;
                    return fuse;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // FuseCdSetting is the type argument given to the validation; the converted
                    // value must be a FuseSettingsItem.
                    Common.Validations.ValidateNonNullArgumentAndType<FuseCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var fuse = value.ToHpd() as CableDrawing::SettingItems.FuseSettingsItem;
                    displayConfiguration.Fuse = fuse;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Light override; the singular property maps to the core Lights item.
        /// </summary>
        public override BaseDisplayConfigurationSetting Light
        {
            get
            {
                try
                {
                    // The wrapper is built from Lights, so edits made through Light reach that
                    // core field.
                    var light = new LightCdSetting(GetCdDisplayConfiguration().Lights);
                    light.PropertyChanged += (sender, e) => Light = sender as LightCdSetting;
                    return light;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<LightCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var light = value.ToHpd() as CableDrawing::SettingItems.LightSettingsItem;
                    // The converted LightSettingsItem replaces the whole Lights item.
                    displayConfiguration.Lights = light;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Resistor override, backed by the core Resistor item; the getter returns a
        /// ResistorCdSetting.
        /// </summary>
        public override BaseDisplayConfigurationSetting Resistor
        {
            get
            {
                try
                {
                    var resistor = new ResistorCdSetting(GetCdDisplayConfiguration().Resistor);
                    resistor.PropertyChanged += (sender, e) => Resistor = sender as ResistorCdSetting;
                    return resistor;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // ResistorCdSetting is the type argument given to the validation, although the
                    // property is typed as the base class.
                    Common.Validations.ValidateNonNullArgumentAndType<ResistorCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    var resistor = value.ToHpd() as CableDrawing::SettingItems.ResistorSettingsItem;
                    displayConfiguration.Resistor = resistor;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Shrink tube overlap settings, backed by the core ShrinkTubeOverlap item; the property
        /// name differs slightly from the field name.
        /// </summary>
        public ShrinkTubeOverlapCdSetting ShrinkTubingOverlap
        {
            get
            {
                try
                {
                    var shrinkTubing = new ShrinkTubeOverlapCdSetting(GetCdDisplayConfiguration().ShrinkTubeOverlap);
                    // Editing the returned object writes it back into ShrinkTubeOverlap through
                    // the setter.
                    shrinkTubing.PropertyChanged += (sender, e) => ShrinkTubingOverlap = sender as ShrinkTubeOverlapCdSetting;
                    return shrinkTubing;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<ShrinkTubeOverlapCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // ToHpd must produce a ShrinkTubeOverlapSettingsItem for the cast to carry the
                    // settings into the core field.
                    var shrinkTubing = value.ToHpd() as CableDrawing::SettingItems.ShrinkTubeOverlapSettingsItem;
                    displayConfiguration.ShrinkTubeOverlap = shrinkTubing;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Splice override, backed by the core Splice item; the getter returns a SpliceCdSetting.
        /// </summary>
        public override BaseDisplayConfigurationSetting Splice
        {
            get
            {
                try
                {
                    var splice = new SpliceCdSetting(GetCdDisplayConfiguration().Splice);
                    splice.PropertyChanged += (sender, e) => Splice = sender as SpliceCdSetting;
                    return splice;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<SpliceCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // The converted value is cast to SplicePointSettingItem before it is stored in
                    // the core Splice field.
                    var splice = value.ToHpd() as CableDrawing::SettingItems.SplicePointSettingItem;
                    displayConfiguration.Splice = splice;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Table settings for cable units, backed by the core CableUnitsTable item; this property
        /// uses the shared TableSetting wrapper rather than a cable-drawing-specific one.
        /// </summary>
        public TableSetting CableUnitsTable
        {
            get
            {
                try
                {
                    var table = new TableSetting(GetCdDisplayConfiguration().CableUnitsTable);
                    table.PropertyChanged += (sender, arg) => CableUnitsTable = sender as TableSetting;
                    return table;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    // As with Loop, only nullness is checked here; the type check is done on the
                    // result of ToHpd.
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // The expected core type is the nailboard TableDisplayConfigurationSettings.
                    // Any other result raises an ArgumentException naming CableUnitsTable, which
                    // the catch below then passes through the resolver.
                    if (value.ToHpd() is not ProjectCore::DisplayConfigurations.Nailboard.SettingItems.TableDisplayConfigurationSettings tableDisplayConfigurationSettingsItem)
                    {
                        throw new Exceptions::ArgumentException("Setting CableUnitsTable failed due to incorrect type of provided value.");
                    }

                    displayConfiguration.CableUnitsTable = tableDisplayConfigurationSettingsItem;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Wire settings, backed by the core Wire item; this field is separate from CableWire
        /// despite the shared types.
        /// </summary>
        public WireCdSetting Wire
        {
            get
            {
                try
                {
                    var wire = new WireCdSetting(GetCdDisplayConfiguration().Wire);
                    // Editing the returned object writes it back into Wire only, leaving CableWire
                    // unchanged.
                    wire.PropertyChanged += (sender, e) => Wire = sender as WireCdSetting;
                    return wire;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgumentAndType<WireCdSetting>(value);
                    var displayConfiguration = GetCdDisplayConfiguration();
                    // ToHpd must produce WireSettings, the same core type that CableWire uses, for
                    // the cast to carry the settings into Wire.
                    var wire = value.ToHpd() as CableDrawing::SettingItems.WireSettings;
                    displayConfiguration.Wire = wire;
                }
                catch (Exception ex)
                {
                    throw Exceptions::ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }
}
