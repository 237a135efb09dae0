/*
 * Exposes one display configuration of the current project to API callers as a facade over a core
 * ProjectCore.DisplayConfiguration, while keeping only that configuration's GUID and version.
 * Nearly every public property fetches the core object again through GetDisplayConfiguration. That
 * call fails when no project is open or when the subclass cannot supply the object; otherwise the
 * property wraps the matching core settings object in a new API setting object. Each wrapper gets
 * a PropertyChanged handler that assigns the wrapper back through the property's internal setter,
 * which converts it with ToHpd and stores it on the core object. Failures inside the accessors go
 * through ExceptionResolver.ResolveAllExceptions, and its result is what gets thrown.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using System;
using System.ComponentModel;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Abstract class that describes how objects are displayed in a drawing.
    /// </summary>
    /// 
    /// " API NavNot Allowed "

    public abstract class DisplayConfiguration : IApiObject
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config"></param>
        /// " API NavNot Allowed "
        internal DisplayConfiguration(ProjectCore.DisplayConfiguration config)
        {
            // Only the identity is copied from the core object; the object itself is not stored,
            // so every later access must resolve it again through HpdDisplayConfiguration. The
            // GUID and version set here are never reassigned anywhere in this class.
            _guidVer = new ApiGuidVer(config.ID.GUID, config.ID.Version);
        }

        /// <summary>
        /// ApiGuidVer of the display configuration.
        /// </summary>
        /// " API NavNot Allowed "
        private ApiGuidVer _guidVer;

        /// <summary>
        /// cable tie display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting CableTie { get; internal set; }

        /// <summary>
        /// control point display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting ControlPoint { get; internal set; }

        /// <summary>
        /// label display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting Label { get; internal set; }

        /// <summary>
        /// loop display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting Loop { get; internal set; }

        /// <summary>
        /// organizer display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting Organizers { get; internal set; }

        /// <summary>
        /// pin display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting Pin { get; internal set; }
        /// <summary>
        /// Capacitor display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting Capacitor { get; internal set; }

        /// <summary>
        /// Fuse display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting Fuse { get; internal set; }

        /// <summary>
        /// Light display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting Light { get; internal set; }

        /// <summary>
        /// Resistor display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting Resistor { get; internal set; }

        /// <summary>
        /// Splice display configurations
        /// </summary>
        public abstract BaseDisplayConfigurationSetting Splice { get; internal set; }

        /// <summary>
        /// Handler to the core class
        /// </summary>
        /// " API NavNot Allowed "
        internal abstract ProjectCore.DisplayConfiguration HpdDisplayConfiguration { get; }

        /// <summary>
        /// Gives internal code the identity captured in the constructor. It reads only the stored
        /// field and never calls GetDisplayConfiguration, so it still works after the project has
        /// been closed.
        /// </summary>
        internal QUADATO.Harness.API.Common.ApiGuidVer GuidVer
        {
            get
            {
                // The field is returned as it is; no project lookup and no exception handling is
                // involved.
                return _guidVer;
            }
        }

        /// <summary>
        /// Display configuration's identifier.
        /// </summary>
        public string ID => new GUIDVer(this._guidVer.GUID, this._guidVer.Version).ToString();

        /// <summary>
        /// Gets or sets the name of the configuration.
        /// </summary>
        public string Name
        {
            get
            {
                try
                {
                    // The name is not cached. Every read asks the core object, so a rename made
                    // directly on the core object appears here on the next read.
                    return GetDisplayConfiguration().Name;
                }
                catch (Exception e)
                {
                    // Every exception, including the API's own ProjectClosedException and
                    // InternalErrorException from GetDisplayConfiguration, goes to
                    // ExceptionResolver.ResolveAllExceptions. The exception that comes back is
                    // thrown in its place, so callers only ever see what the resolver produces.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

            }
            set
            {
                try
                {
                    // The public setter delegates all the work to RenameDisplayConfiguration,
                    // which validates the new name and checks it for a clash before writing
                    // anything. A clash raises the API ArgumentException, which then passes
                    // through the resolver like any other failure.
                    RenameDisplayConfiguration(value);
                }
                catch (Exception e)
                {
                    // Wrapping the rename here means that validation failures, name clashes and a
                    // closed project all reach the caller in the same resolved form.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets setting for annotation displaying.
        /// </summary>
        public AnnotationSetting Annotation
        {
            get
            {
                try
                {
                    // Each read builds a new AnnotationSetting around the current core Annotation
                    // settings, so two reads return two distinct wrapper objects.
                    var hpdAnnotation = GetDisplayConfiguration().Annotation;
                    var apiAnnotation = new AnnotationSetting(hpdAnnotation);
                    // This handler is what makes edits stick. When the caller changes a property
                    // on the returned wrapper and the wrapper raises PropertyChanged, the whole
                    // wrapper is written back through the internal setter below. The anonymous
                    // delegate captures this, so the wrapper keeps this display configuration
                    // reachable for as long as the wrapper lives.
                    apiAnnotation.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // sender is cast with as. If it is not an AnnotationSetting, the setter
                        // receives null, and its non-null validation is what sees that null. An
                        // exception from the write-back is raised inside the event invocation,
                        // which means it surfaces in the code that changed the wrapper.
                        this.Annotation = sender as AnnotationSetting;
                    };
                    return apiAnnotation;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            // The setter is internal, so only the write-back handler and other API code can
            // replace the annotation settings. Public callers change them by editing the wrapper
            // that the getter returns.
            internal set
            {
                try
                {
                    // Validation runs before the core object is fetched, so the argument is
                    // checked even when no project is open.
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // ToHpd turns the API wrapper into a core settings object. The as cast keeps
                    // it only if it is AnnotationSettings and yields null for any other type.
                    var hpdAnnotation = value.ToHpd() as AnnotationSettings;
                    // This assignment to the core property is the one point where the change
                    // reaches the project model.
                    config.Annotation = hpdAnnotation;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets setting for balloon displaying.
        /// </summary>
        public BalloonSetting Balloon
        {
            get
            {
                try
                {
                    // Balloon is the API name for the core BomAnnotation settings. The wrapper
                    // type is BalloonSetting.
                    var hpdBalloon = GetDisplayConfiguration().BomAnnotation;
                    var apiBalloon = new BalloonSetting(hpdBalloon);
                    // Any change raised by the returned BalloonSetting is written back to the core
                    // BomAnnotation member, not to a member named Balloon.
                    apiBalloon.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        this.Balloon = sender as BalloonSetting;
                    };
                    return apiBalloon;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            // The setter is internal and is reached from the handler above whenever a wrapper
            // obtained from the getter reports a change.
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The converted value is cast to BomAnnotationSettings, the type that the core
                    // BomAnnotation property holds.
                    var hpdBalloon = value.ToHpd() as BomAnnotationSettings;
                    config.BomAnnotation = hpdBalloon;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets setting for custom symbol displaying.
        /// </summary>
        public CableTieSymbolSetting CableTieSymbol
        {
            get
            {
                try
                {
                    // The core CableTieSymbol settings are wrapped in a CableTieSymbolSetting.
                    // This is separate from the abstract CableTie property, which subclasses
                    // supply as a BaseDisplayConfigurationSetting.
                    var hpdCustomSymbol = GetDisplayConfiguration().CableTieSymbol;
                    var apiCustomSymbol = new CableTieSymbolSetting(hpdCustomSymbol);
                    // Each read subscribes a fresh handler to a fresh wrapper. Editing an older
                    // wrapper therefore still writes back, and the value it writes replaces
                    // whatever the core held at that moment.
                    apiCustomSymbol.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        this.CableTieSymbol = sender as CableTieSymbolSetting;
                    };
                    return apiCustomSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The cast targets CableTieSymbolSettings, which matches the core
                    // CableTieSymbol property assigned on the next line.
                    var hpdBalloon = value.ToHpd() as CableTieSymbolSettings;
                    config.CableTieSymbol = hpdBalloon;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets custom symbol displaying.
        /// </summary>
        /// <value>The connectable object symbol.</value>
        public ConnectableObjectSymbolSetting ConnectableObjectSymbol
        {
            get
            {
                try
                {
                    // The API's connectable object symbol maps to the core ConnectorSymbol
                    // settings, so the API name and the core name differ here.
                    var hpdSymbol = GetDisplayConfiguration().ConnectorSymbol;
                    var apiSymbol = new ConnectableObjectSymbolSetting(hpdSymbol);
                    // On a change, the handler writes back to ConnectableObjectSymbol, which
                    // stores the value in the core ConnectorSymbol.
                    apiSymbol.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        this.ConnectableObjectSymbol = sender as ConnectableObjectSymbolSetting;
                    };
                    return apiSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // ConnectorSymbolSettings is the core type expected by ConnectorSymbol, and
                    // ToHpd must produce that type for the cast to keep the value.
                    var hpdSymbol = value.ToHpd() as ConnectorSymbolSettings;
                    config.ConnectorSymbol = hpdSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets a dimension configuration
        /// </summary>
        /// <value>Dimension configuration.</value>
        public DimensionSetting Dimension
        {
            get
            {
                try
                {
                    // The core Dimension settings are read fresh on every call, so a closed
                    // project makes this getter fail even if an earlier read succeeded.
                    var hpdConfig = GetDisplayConfiguration().Dimension;
                    // The wrapper type is written with its full namespace, but it is the same
                    // DimensionSetting type that the property declares.
                    var apiConfig = new DataStructures.DisplayConfigurations.DimensionSetting(hpdConfig);
                    apiConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        this.Dimension = sender as DataStructures.DisplayConfigurations.DimensionSetting;
                    };
                    return apiConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The core target type is DimensionSettings from
                    // ProjectCore.DisplayConfigurations.Common.SettingItems, written fully
                    // qualified in the cast.
                    var hpdConfig = value.ToHpd() as ProjectCore.DisplayConfigurations.Common.SettingItems.DimensionSettings;
                    config.Dimension = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets a label symbol display configuration.
        /// </summary>
        public LabelSymbolSetting LabelSymbol
        {
            get
            {
                try
                {
                    // The core LabelSymbol settings are wrapped for the caller. This is distinct
                    // from the abstract Label property that subclasses provide.
                    var hpdLabelSymbol = GetDisplayConfiguration().LabelSymbol;
                    var apiLabelSymbol = new DataStructures.DisplayConfigurations.LabelSymbolSetting(hpdLabelSymbol);
                    apiLabelSymbol.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // Writes the edited label symbol wrapper back into the core LabelSymbol
                        // through the internal setter.
                        this.LabelSymbol = sender as DataStructures.DisplayConfigurations.LabelSymbolSetting;
                    };
                    return apiLabelSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The cast keeps the converted object only when it is LabelSymbolSettings.
                    var hpdLabelSymbol = value.ToHpd() as LabelSymbolSettings;
                    config.LabelSymbol = hpdLabelSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets leading part display configurations.
        /// </summary>
        public LeadingPartSetting LeadingPart
        {
            get
            {
                try
                {
                    // The core LeadingPart settings are wrapped in a LeadingPartSetting. The
                    // handler parameter is named arg here because e is already taken by the catch
                    // clause of the enclosing method body.
                    var hpdConfig = GetDisplayConfiguration().LeadingPart;
                    var apiConfig = new LeadingPartSetting(hpdConfig);
                    apiConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // A change on the returned wrapper flows back to the core LeadingPart
                        // through the internal setter.
                        this.LeadingPart = sender as LeadingPartSetting;
                    };
                    return apiConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    var hpdConfig = value.ToHpd() as LeadingPartSettings;
                    // Unlike the symbol setters above, this setter checks the result of the cast.
                    // When ToHpd returns something other than LeadingPartSettings, the API
                    // ArgumentException is thrown and the core LeadingPart keeps its previous
                    // value.
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting Loop failed due to incorrect type of provided value.");
                    }
                    config.LeadingPart = hpdConfig;
                }
                catch (Exception e)
                {
                    // The ArgumentException thrown just above is also caught here and passed
                    // through the resolver, so the caller receives the resolver's result rather
                    // than that exception itself.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Gets or sets disply configuration for braided sleeve.
        /// </summary>
        /// <value>Braided sleeve configuration.</value>
        public OrganizerHatchSetting BraidedSleeve
        {
            get
            {
                try
                {
                    // Every organizer hatch property from here down to WrapTape uses
                    // OrganizerHatchSetting as its API type. They differ only in which core member
                    // they read and write.
                    var hpdConfig = GetDisplayConfiguration().BraidedSleeve;
                    var apiConfig = new OrganizerHatchSetting(hpdConfig);
                    apiConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // Because the wrapper type is shared by all hatch properties, it is this
                        // delegate, not the type, that decides the write-back goes to
                        // BraidedSleeve.
                        this.BraidedSleeve = sender as OrganizerHatchSetting;
                    };
                    return apiConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // Organizer hatch wrappers convert to the core ChannelSettings type, which is
                    // the type held by the core BraidedSleeve.
                    var hpdConfig = value.ToHpd() as ChannelSettings;
                    config.BraidedSleeve = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Gets or sets disply configuration for bundle
        /// </summary>
        /// <value>Bundle configuration.</value>
        public OrganizerHatchSetting Bundle
        {
            get
            {
                try
                {
                    // This getter reads the core Bundle hatch settings. As with the other hatch
                    // properties, the wrapper is created anew on every read.
                    var hpdConfig = GetDisplayConfiguration().Bundle;
                    var apiConfig = new OrganizerHatchSetting(hpdConfig);
                    apiConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // If the caller reads Bundle twice and edits both wrappers, each edit
                        // assigns Bundle in turn, so the core ends up holding whatever the later
                        // write-back produced.
                        this.Bundle = sender as OrganizerHatchSetting;
                    };
                    return apiConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The cast accepts any ChannelSettings. A hatch wrapper taken from another
                    // hatch property therefore passes here too.
                    var hpdConfig = value.ToHpd() as ChannelSettings;
                    config.Bundle = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Gets or sets disply configuration for flex tubing
        /// </summary>
        /// <value>Flex tubing configuration.</value>
        public OrganizerHatchSetting FlexTubing
        {
            get
            {
                try
                {
                    // This getter reads the core FlexTubing hatch settings and wraps them in a new
                    // OrganizerHatchSetting.
                    var hpdConfig = GetDisplayConfiguration().FlexTubing;
                    var apiConfig = new OrganizerHatchSetting(hpdConfig);
                    apiConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // Changes raised by this wrapper go only to FlexTubing, even though the
                        // same wrapper type also serves the other organizer hatch members.
                        this.FlexTubing = sender as OrganizerHatchSetting;
                    };
                    return apiConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The value is converted to ChannelSettings and stored as the core FlexTubing.
                    var hpdConfig = value.ToHpd() as ChannelSettings;
                    config.FlexTubing = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Gets or sets disply configuration for loom
        /// </summary>
        /// <value>Loom configuration.</value>
        public OrganizerHatchSetting Loom
        {
            get
            {
                try
                {
                    // This getter reads the core Loom hatch settings. Since it goes through
                    // GetDisplayConfiguration on every call, it throws once the project is closed.
                    var hpdConfig = GetDisplayConfiguration().Loom;
                    var apiConfig = new OrganizerHatchSetting(hpdConfig);
                    apiConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // Writes the edited wrapper back to Loom, converting it through ToHpd in
                        // the internal setter.
                        this.Loom = sender as OrganizerHatchSetting;
                    };
                    return apiConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The cast targets ChannelSettings, the core type shared by every organizer
                    // hatch member of the configuration.
                    var hpdConfig = value.ToHpd() as ChannelSettings;
                    config.Loom = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Gets or sets disply configuration for shrink tubing
        /// </summary>
        /// <value>Shrink tubing configuration.</value>
        public OrganizerHatchSetting ShrinkTubing
        {
            get
            {
                try
                {
                    // This getter reads the core ShrinkTubing hatch settings and gives the caller
                    // a new wrapper around them.
                    var hpdConfig = GetDisplayConfiguration().ShrinkTubing;
                    var apiConfig = new OrganizerHatchSetting(hpdConfig);
                    apiConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // The write-back assigns the entire wrapper, not only the property that
                        // changed, so ToHpd is run on the complete setting every time.
                        this.ShrinkTubing = sender as OrganizerHatchSetting;
                    };
                    return apiConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // ShrinkTubing receives the ChannelSettings produced by ToHpd.
                    var hpdConfig = value.ToHpd() as ChannelSettings;
                    config.ShrinkTubing = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Gets or sets disply configuration for surface protection
        /// </summary>
        /// <value>Surface protection configuration.</value>
        public OrganizerHatchSetting SurfaceProtection
        {
            get
            {
                try
                {
                    // These are the hatch settings for surface protection organizers. The
                    // SurfaceProtectionLegend and SurfaceProtectionTable properties further down
                    // configure tables instead.
                    var hpdConfig = GetDisplayConfiguration().SurfaceProtection;
                    var apiConfig = new OrganizerHatchSetting(hpdConfig);
                    apiConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // A change on the returned wrapper is written to the core
                        // SurfaceProtection hatch settings.
                        this.SurfaceProtection = sender as OrganizerHatchSetting;
                    };
                    return apiConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The conversion to ChannelSettings matches the other hatch setters, so the
                    // same core type is used here.
                    var hpdConfig = value.ToHpd() as ChannelSettings;
                    config.SurfaceProtection = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets disply configuration for twist
        /// </summary>
        /// <value>Twist configuration.</value>
        public OrganizerHatchSetting Twist
        {
            get
            {
                try
                {
                    // This getter reads the core Twist hatch settings. The API name and the core
                    // name are the same for this member.
                    var hpdConfig = GetDisplayConfiguration().Twist;
                    var apiConfig = new OrganizerHatchSetting(hpdConfig);
                    apiConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // The handler routes a change on the Twist wrapper back through the
                        // internal setter, and that is where it reaches the core object.
                        this.Twist = sender as OrganizerHatchSetting;
                    };
                    return apiConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // Twist is stored as ChannelSettings after ToHpd converts the wrapper.
                    var hpdConfig = value.ToHpd() as ChannelSettings;
                    config.Twist = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets disply configuration for wrap tape
        /// </summary>
        /// <value>Wrap tape configuration.</value>
        public OrganizerHatchSetting WrapTape
        {
            get
            {
                try
                {
                    // WrapTape is the last of the organizer hatch members. Its wrapper is built on
                    // each read in the same way as the others.
                    var hpdConfig = GetDisplayConfiguration().WrapTape;
                    var apiConfig = new OrganizerHatchSetting(hpdConfig);
                    apiConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // Writes the whole edited WrapTape wrapper back to the core object when it
                        // raises PropertyChanged.
                        this.WrapTape = sender as OrganizerHatchSetting;
                    };
                    return apiConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // Converted with ToHpd and cast to ChannelSettings before it is assigned to
                    // the core WrapTape.
                    var hpdConfig = value.ToHpd() as ChannelSettings;
                    config.WrapTape = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the part configuration.
        /// </summary>
        public PartSetting Part
        {
            get
            {
                try
                {
                    // Part maps to the core PartSymbol settings, so the API name drops the word
                    // Symbol.
                    var hpdPart = GetDisplayConfiguration().PartSymbol;
                    var apiPart = new PartSetting(hpdPart);
                    apiPart.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // A change on the PartSetting wrapper is written back to the core
                        // PartSymbol through the internal setter.
                        this.Part = sender as PartSetting;
                    };
                    return apiPart;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // PartSymbolSettings is the core type the cast looks for before the value is
                    // stored in PartSymbol.
                    var hpdPart = value.ToHpd() as PartSymbolSettings;
                    config.PartSymbol = hpdPart;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Gets or sets the capacitor symbol display configuration.
        /// </summary>
        public CapacitorSymbolSetting CapacitorSymbol
        {
            get
            {
                try
                {
                    // The core CapacitorSymbol settings are wrapped here. This is separate from
                    // the abstract Capacitor property that subclasses implement.
                    var hpdCapacitorSymbol = GetDisplayConfiguration().CapacitorSymbol;
                    var apiCapacitorSymbol = new DataStructures.DisplayConfigurations.CapacitorSymbolSetting(hpdCapacitorSymbol);
                    apiCapacitorSymbol.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // Routes changes on the capacitor symbol wrapper back into the core
                        // CapacitorSymbol.
                        this.CapacitorSymbol = sender as DataStructures.DisplayConfigurations.CapacitorSymbolSetting;
                    };
                    return apiCapacitorSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The core target type is CapacitorSymbolSettings from the Common.SettingItems
                    // namespace of ProjectCore.
                    var hpdCapacitorSymbol = value.ToHpd() as ProjectCore.DisplayConfigurations.Common.SettingItems.CapacitorSymbolSettings;
                    config.CapacitorSymbol = hpdCapacitorSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the fuse symbol display configuration.
        /// </summary>
        public FuseSymbolSetting FuseSymbol
        {
            get
            {
                try
                {
                    // The core FuseSymbol settings are read live and wrapped. This is a different
                    // member from the abstract Fuse property.
                    var hpdFuseSymbol = GetDisplayConfiguration().FuseSymbol;
                    var apiFuseSymbol = new DataStructures.DisplayConfigurations.FuseSymbolSetting(hpdFuseSymbol);
                    apiFuseSymbol.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // Assigns the edited fuse symbol wrapper back, so the core FuseSymbol
                        // follows the caller's changes.
                        this.FuseSymbol = sender as DataStructures.DisplayConfigurations.FuseSymbolSetting;
                    };
                    return apiFuseSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The cast is to FuseSymbolSettings from Common.SettingItems, which matches
                    // the core FuseSymbol property.
                    var hpdFuseSymbol = value.ToHpd() as ProjectCore.DisplayConfigurations.Common.SettingItems.FuseSymbolSettings;
                    config.FuseSymbol = hpdFuseSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the light symbol display configuration.
        /// </summary>
        /// <value>The light symbol.</value>
        public LightSymbolSetting LightSymbol
        {
            get
            {
                try
                {
                    // The core LightSymbol settings are wrapped in a LightSymbolSetting. The
                    // abstract Light property is a separate member.
                    var hpdLightSymbol = GetDisplayConfiguration().LightSymbol;
                    var apiLightSymbol = new DataStructures.DisplayConfigurations.LightSymbolSetting(hpdLightSymbol);
                    apiLightSymbol.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // When the light symbol wrapper changes, the handler writes it back to the
                        // core object through LightSymbol.
                        this.LightSymbol = sender as DataStructures.DisplayConfigurations.LightSymbolSetting;
                    };
                    return apiLightSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // LightSymbolSettings is the core type the cast expects for this member.
                    var hpdLightSymbol = value.ToHpd() as ProjectCore.DisplayConfigurations.Common.SettingItems.LightSymbolSettings;
                    config.LightSymbol = hpdLightSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the resistor symbol display configuration.
        /// </summary>
        public ResistorSymbolSetting ResistorSymbol
        {
            get
            {
                try
                {
                    // The core ResistorSymbol settings are wrapped here, independent of the
                    // abstract Resistor property.
                    var hpdResistorSymbol = GetDisplayConfiguration().ResistorSymbol;
                    var apiResistorSymbol = new DataStructures.DisplayConfigurations.ResistorSymbolSetting(hpdResistorSymbol);
                    apiResistorSymbol.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // Writes an edited resistor symbol wrapper back to the core
                        // ResistorSymbol.
                        this.ResistorSymbol = sender as DataStructures.DisplayConfigurations.ResistorSymbolSetting;
                    };
                    return apiResistorSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The converted value is cast to ResistorSymbolSettings before it is stored.
                    var hpdResistorSymbol = value.ToHpd() as ProjectCore.DisplayConfigurations.Common.SettingItems.ResistorSymbolSettings;
                    config.ResistorSymbol = hpdResistorSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the symbol of a splice configuration.
        /// </summary>
        public SpliceSymbolSetting SpliceSymbol
        {
            get
            {
                try
                {
                    // The core SpliceSymbol settings are wrapped here. The splice spider diagram
                    // is a separate member that follows below.
                    var hpdSpliceSymbol = GetDisplayConfiguration().SpliceSymbol;
                    var apiSpliceSymbol = new DataStructures.DisplayConfigurations.SpliceSymbolSetting(hpdSpliceSymbol);
                    apiSpliceSymbol.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // A change on the splice symbol wrapper is passed back through the
                        // internal setter to the core object.
                        this.SpliceSymbol = sender as DataStructures.DisplayConfigurations.SpliceSymbolSetting;
                    };
                    return apiSpliceSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // SpliceSymbolSettings from Common.SettingItems is the type accepted by the
                    // core SpliceSymbol.
                    var hpdSpliceSymbol = value.ToHpd() as ProjectCore.DisplayConfigurations.Common.SettingItems.SpliceSymbolSettings;
                    config.SpliceSymbol = hpdSpliceSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the spider diagram of a splice configuration.
        /// </summary>
        public SpliceSpiderDiagramSetting SpliceSpiderDiagram
        {
            get
            {
                try
                {
                    // The API's SpliceSpiderDiagram maps to the core member named SpiderDiagram.
                    var hpdSpliceSpiderDiagram = GetDisplayConfiguration().SpiderDiagram;
                    var apiSpliceSpiderDiagram = new SpliceSpiderDiagramSetting(hpdSpliceSpiderDiagram);
                    apiSpliceSpiderDiagram.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // Writes the edited spider diagram wrapper back, which ends up in the core
                        // SpiderDiagram.
                        this.SpliceSpiderDiagram = sender as SpliceSpiderDiagramSetting;
                    };
                    return apiSpliceSpiderDiagram;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The cast targets SpiderDiagramSettings, the type held by the core
                    // SpiderDiagram.
                    var hpdSpliceSpiderDiagram = value.ToHpd() as SpiderDiagramSettings;
                    config.SpiderDiagram = hpdSpliceSpiderDiagram;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the generic symbol configuration.
        /// </summary>
        public SymbolSetting Symbol
        {
            get
            {
                try
                {
                    // The API's Symbol maps to the core GenericSymbol settings.
                    var hpdSymbol = GetDisplayConfiguration().GenericSymbol;
                    var apiSymbol = new SymbolSetting(hpdSymbol);
                    apiSymbol.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // A change on the SymbolSetting wrapper is written back to the core
                        // GenericSymbol.
                        this.Symbol = sender as SymbolSetting;
                    };
                    return apiSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // GenericSymbolSettings is the core type expected by the GenericSymbol member.
                    var hpdSymbol = value.ToHpd() as GenericSymbolSettings;
                    config.GenericSymbol = hpdSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the assembly device content table.
        /// </summary>
        public TableSetting AssemblyDeviceContentTable
        {
            get
            {
                try
                {
                    // The assembly device content table is stored in the core as AssemblyTable.
                    // Its API wrapper is the general TableSetting type.
                    var hpdTableConfig = GetDisplayConfiguration().AssemblyTable;
                    var apiTableConfig = new TableSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // Because TableSetting is shared by several table properties, this
                        // delegate is what routes the write-back to AssemblyDeviceContentTable.
                        this.AssemblyDeviceContentTable = sender as TableSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // TableSetting wrappers convert to TableDisplayConfigurationSettings, the core
                    // type used for the general tables.
                    var hpdConfig = value.ToHpd() as TableDisplayConfigurationSettings;
                    // Every table setter in this class checks the cast in the same way. A value
                    // whose ToHpd result is not the expected core table type is rejected with the
                    // API ArgumentException before anything is assigned.
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting AssemblyDeviceContentTable failed due to incorrect type of provided value.");
                    }
                    config.AssemblyTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the connectable object table.
        /// </summary>
        public ConnectableObjectTableSetting ConnectableObjectTable
        {
            get
            {
                try
                {
                    // The connectable object table is stored in the core as ConnectorTable. It is
                    // wrapped in its own ConnectableObjectTableSetting type.
                    var hpdTablePlaceConfig = GetDisplayConfiguration().ConnectorTable;
                    var apiTablePlaceConfig = new ConnectableObjectTableSetting(hpdTablePlaceConfig);
                    apiTablePlaceConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // Writes the edited connectable object table back to the core
                        // ConnectorTable.
                        this.ConnectableObjectTable = sender as ConnectableObjectTableSetting;
                    };
                    return apiTablePlaceConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // Although its API type differs, this table converts to the same core
                    // TableSettingsPlace type as the capacitor, fuse, light, resistor and splice
                    // tables.
                    var hpdConfig = value.ToHpd() as TableSettingsPlace;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting ConnectableObjectTable failed due to incorrect type of provided value.");
                    }
                    config.ConnectorTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the capacitor table.
        /// </summary>
        public TablePlaceSetting CapacitorTable
        {
            get
            {
                try
                {
                    // The core CapacitorTable is wrapped in a TablePlaceSetting, the API type
                    // shared by the component tables that follow.
                    var hpdTableConfig = GetDisplayConfiguration().CapacitorTable;
                    var apiTableConfig = new TablePlaceSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // The write-back targets CapacitorTable specifically, even though the
                        // wrapper type is shared with the other placement tables.
                        this.CapacitorTable = sender as TablePlaceSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // A TablePlaceSetting converts to the core TableSettingsPlace; any other
                    // result is rejected by the check that follows.
                    var hpdConfig = value.ToHpd() as TableSettingsPlace;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting CapacitorTable failed due to incorrect type of provided value.");
                    }
                    config.CapacitorTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the fuse table.
        /// </summary>
        public TablePlaceSetting FuseTable
        {
            get
            {
                try
                {
                    // The core FuseTable settings are wrapped in a TablePlaceSetting.
                    var hpdTablePlaceConfig = GetDisplayConfiguration().FuseTable;
                    var apiTablePlaceConfig = new TablePlaceSetting(hpdTablePlaceConfig);
                    apiTablePlaceConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // A change on the fuse table wrapper writes the whole wrapper back to the
                        // core FuseTable.
                        this.FuseTable = sender as TablePlaceSetting;
                    };
                    return apiTablePlaceConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The cast to TableSettingsPlace has to succeed before the core FuseTable is
                    // replaced.
                    var hpdConfig = value.ToHpd() as TableSettingsPlace;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting FuseTable failed due to incorrect type of provided value.");
                    }
                    config.FuseTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the light table.
        /// </summary>
        public TablePlaceSetting LightTable
        {
            get
            {
                try
                {
                    // The core LightTable is read live on every call and wrapped in a new
                    // TablePlaceSetting.
                    var hpdTableConfig = GetDisplayConfiguration().LightTable;
                    var apiTableConfig = new TablePlaceSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // The handler writes the edited light table back through the internal
                        // setter.
                        this.LightTable = sender as TablePlaceSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // A null cast result means ToHpd did not produce TableSettingsPlace, and the
                    // core LightTable is then left unchanged.
                    var hpdConfig = value.ToHpd() as TableSettingsPlace;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting LightTable failed due to incorrect type of provided value.");
                    }
                    config.LightTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the resistor table.
        /// </summary>
        public TablePlaceSetting ResistorTable
        {
            get
            {
                try
                {
                    // The core ResistorTable is wrapped in a TablePlaceSetting, the same API type
                    // the other component tables use.
                    var hpdTableConfig = GetDisplayConfiguration().ResistorTable;
                    var apiTableConfig = new TablePlaceSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // Routes a change on the resistor table wrapper back to the core
                        // ResistorTable.
                        this.ResistorTable = sender as TablePlaceSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The value is stored only if ToHpd returns TableSettingsPlace.
                    var hpdConfig = value.ToHpd() as TableSettingsPlace;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting ResistorTable failed due to incorrect type of provided value.");
                    }
                    config.ResistorTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the splice table.
        /// </summary>
        public TablePlaceSetting SpliceTable
        {
            get
            {
                try
                {
                    // The core SpliceTable is wrapped here. This is the last of the placement
                    // tables that share TablePlaceSetting.
                    var hpdTableConfig = GetDisplayConfiguration().SpliceTable;
                    var apiTableConfig = new TablePlaceSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // The write-back goes to SpliceTable when the wrapper raises
                        // PropertyChanged.
                        this.SpliceTable = sender as TablePlaceSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The cast and the null check that follows keep any core type other than
                    // TableSettingsPlace out of SpliceTable.
                    var hpdConfig = value.ToHpd() as TableSettingsPlace;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting SpliceTable failed due to incorrect type of provided value.");
                    }
                    config.SpliceTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the bill of material table.
        /// </summary>
        public BomTableSetting BillOfMaterialTable
        {
            get
            {
                try
                {

                    // The bill of material table is stored in the core as BOMTable and gets its
                    // own BomTableSetting wrapper.
                    var hpdTableConfig = GetDisplayConfiguration().BOMTable;
                    var apiTableConfig = new BomTableSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // A change on the BomTableSetting is written back to the core BOMTable.
                        this.BillOfMaterialTable = sender as BomTableSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The bill of material table converts to TableDisplayConfigurationSettingsBOM,
                    // which is a different core type from the general
                    // TableDisplayConfigurationSettings.
                    var hpdConfig = value.ToHpd() as TableDisplayConfigurationSettingsBOM;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting BillOfMaterialTable failed due to incorrect type of provided value.");
                    }
                    config.BOMTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the bundle cable content table.
        /// </summary>
        public TableSetting BundleCableContentTable
        {
            get
            {
                try
                {
                    // The API's bundle cable content table is the core ControlPathTable, wrapped
                    // in the general TableSetting.
                    var hpdTableConfig = GetDisplayConfiguration().ControlPathTable;
                    var apiTableConfig = new TableSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // The write-back assigns BundleCableContentTable, and the setter stores
                        // the value in the core ControlPathTable.
                        this.BundleCableContentTable = sender as TableSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The cast is to TableDisplayConfigurationSettings, the same core type used by
                    // the other TableSetting-based tables.
                    var hpdConfig = value.ToHpd() as TableDisplayConfigurationSettings;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting BundleCableContentTable failed due to incorrect type of provided value.");
                    }
                    config.ControlPathTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the drawing notes table.
        /// </summary>
        public DrawingNotesTableSetting DrawingNotesTable
        {
            get
            {
                try
                {
                    // The drawing notes table is the core NotesTable, wrapped in its own
                    // DrawingNotesTableSetting type.
                    var hpdTableConfig = GetDisplayConfiguration().NotesTable;
                    var apiTableConfig = new DrawingNotesTableSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // A change on the notes table wrapper is written back to the core
                        // NotesTable.
                        this.DrawingNotesTable = sender as DrawingNotesTableSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The core target type is NotesTableSettings from the Common.SettingItems
                    // namespace; a different result from ToHpd is rejected below.
                    var hpdConfig = value.ToHpd() as ProjectCore.DisplayConfigurations.Common.SettingItems.NotesTableSettings;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting DrawingNotesTable failed due to incorrect type of provided value.");
                    }
                    config.NotesTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets a representation of the list of accessories table.
        /// </summary>
        public TableSetting ListOfAccessories
        {
            get
            {
                try
                {
                    // The list of accessories is the core AccessoriesTable, wrapped in the general
                    // TableSetting.
                    var hpdTableConfig = GetDisplayConfiguration().AccessoriesTable;
                    var apiTableConfig = new TableSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // The handler writes the edited list back to the core AccessoriesTable
                        // through the internal setter.
                        this.ListOfAccessories = sender as TableSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The value must convert to TableDisplayConfigurationSettings before it is
                    // assigned.
                    var hpdConfig = value.ToHpd() as TableDisplayConfigurationSettings;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting ListOfAccessories failed due to incorrect type of provided value.");
                    }
                    config.AccessoriesTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets display configuration of part accessory table.
        /// </summary>
        public TableSetting PartAccessoryTable
        {
            get
            {
                try
                {
                    // The part accessory table is the core PartAccessoriesTable. It is a separate
                    // member from the list of accessories above.
                    var hpdTableConfig = GetDisplayConfiguration().PartAccessoriesTable;
                    var apiTableConfig = new TableSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // Routes a change on the part accessory table wrapper back to the core
                        // PartAccessoriesTable.
                        this.PartAccessoryTable = sender as TableSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The cast to TableDisplayConfigurationSettings is checked before the core
                    // table is replaced.
                    var hpdConfig = value.ToHpd() as TableDisplayConfigurationSettings;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting PartAccessoryTable failed due to incorrect type of provided value.");
                    }
                    config.PartAccessoriesTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of a surface protection table with legend.
        /// </summary>
        public TableSetting SurfaceProtectionLegend
        {
            get
            {
                try
                {
                    // The surface protection table with legend is the core
                    // SurfaceProtectionLegendTable. The version without a legend follows as a
                    // separate member.
                    var hpdTableConfig = GetDisplayConfiguration().SurfaceProtectionLegendTable;
                    var apiTableConfig = new TableSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // The write-back targets the legend variant only; the plain surface
                        // protection table is unaffected.
                        this.SurfaceProtectionLegend = sender as TableSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The legend table uses the general TableDisplayConfigurationSettings core
                    // type.
                    var hpdConfig = value.ToHpd() as TableDisplayConfigurationSettings;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting SurfaceProtectionLegend failed due to incorrect type of provided value.");
                    }
                    config.SurfaceProtectionLegendTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of a surface protection table without legend.
        /// </summary>
        public TableSetting SurfaceProtectionTable
        {
            get
            {
                try
                {
                    // The surface protection table without legend is stored in the core
                    // SurfaceProtectionTable.
                    var hpdTableConfig = GetDisplayConfiguration().SurfaceProtectionTable;
                    var apiTableConfig = new TableSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // A change on this wrapper is written back to SurfaceProtectionTable,
                        // which is distinct from the legend table and from the SurfaceProtection
                        // hatch settings.
                        this.SurfaceProtectionTable = sender as TableSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // The value must convert to TableDisplayConfigurationSettings before it is
                    // stored.
                    var hpdConfig = value.ToHpd() as TableDisplayConfigurationSettings;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting SurfaceProtectionTable failed due to incorrect type of provided value.");
                    }
                    config.SurfaceProtectionTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration of the wire list.
        /// </summary>
        public TableSetting WireList
        {
            get
            {
                try
                {
                    // The wire list is the core WireTable, wrapped in the general TableSetting.
                    var hpdTableConfig = GetDisplayConfiguration().WireTable;
                    var apiTableConfig = new TableSetting(hpdTableConfig);
                    apiTableConfig.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
                    {
                        // The handler writes the edited wire list back to the core WireTable.
                        this.WireList = sender as TableSetting;
                    };
                    return apiTableConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // This is the last table setter in the class, and it uses the same type check
                    // as the other tables.
                    var hpdConfig = value.ToHpd() as TableDisplayConfigurationSettings;
                    if (hpdConfig == null)
                    {
                        throw new ArgumentException("Setting WireList failed due to incorrect type of provided value.");
                    }
                    config.WireTable = hpdConfig;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the symbol of a wire configuration.
        /// </summary>
        public WireSymbolSetting WireSymbol
        {
            get
            {
                try
                {
                    // The core WireSymbol settings are wrapped here. This is the last wrapped
                    // setting in the class, and unlike the tables its setter does not check the
                    // cast result.
                    var hpdWireSymbol = GetDisplayConfiguration().WireSymbol;
                    var apiWireSymbol = new DataStructures.DisplayConfigurations.WireSymbolSetting(hpdWireSymbol);
                    apiWireSymbol.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        // A change on the wire symbol wrapper is written back to the core
                        // WireSymbol.
                        this.WireSymbol = sender as DataStructures.DisplayConfigurations.WireSymbolSetting;
                    };
                    return apiWireSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            internal set
            {
                try
                {
                    Common.Validations.ValidateNonNullArgument(() => value);
                    var config = GetDisplayConfiguration();
                    // WireSymbolSettings is the core type the cast looks for before the value is
                    // assigned to WireSymbol.
                    var hpdWireSymbol = value.ToHpd() as WireSymbolSettings;
                    config.WireSymbol = hpdWireSymbol;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// " API NavNot Allowed "
        internal abstract bool CheckIfDisplayConfExists(string name, out string message);

        /// <summary>
        /// Returns HPD display configuration.
        /// </summary>
        /// <returns>HPD configuration instance.</returns>
        internal ProjectCore.DisplayConfiguration GetDisplayConfiguration()
        {
            // The open-project check runs first. With no current project, the caller gets
            // ProjectClosedException before the subclass is ever asked for the core object. This
            // method has no try block of its own, so the accessors that call it are what pass
            // these exceptions through the resolver.
            if (ProjectCore.FlexProject.CurrentProject == null)
            {
                throw new ProjectClosedException($"Project is closed.");
            }
            // The GUID and version are combined into a core GUIDVer here only so that the
            // configuration can be named in the error message below.
            var displayConfigId = new GUIDVer(this._guidVer.GUID, this._guidVer.Version);
            // The subclass's HpdDisplayConfiguration is read once, and that same reference is both
            // checked and returned.
            var config = this.HpdDisplayConfiguration;
            // A null from the subclass means no core configuration could be supplied for this
            // identity. This is reported as InternalErrorException, with the GUIDVer in the
            // message.
            if (config == null)
            {
                throw new InternalErrorException($"Display configuration with GUIDVer {displayConfigId} not found.");
            }
            return config;
        }

        /// <summary>
        /// Renames the display configuration.
        /// </summary>
        /// <param name="name">New name of the display configuration.</param>
        private void RenameDisplayConfiguration(string name)
        {
            // The name goes through ValidateNonNullOrEmptyArguments before the clash check runs.
            Common.Validations.ValidateNonNullOrEmptyArguments(() => new string[] { name });

            // CheckIfDisplayConfExists is supplied by the subclass. A true result stops the rename
            // with the message the subclass produced, and the core name stays unchanged.
            if (CheckIfDisplayConfExists(name, out string message))
            {
                throw new ArgumentException(message);
            }

            // The core object is fetched only after both checks have passed. With the project
            // closed, this line throws ProjectClosedException even for a valid new name.
            var hpdLoopConfig = GetDisplayConfiguration();
            // Assigning Name on the core object is the whole rename. Nothing else in this class
            // holds the name, so the Name getter returns the new value on its next read.
            hpdLoopConfig.Name = name;
        }
    }
}
