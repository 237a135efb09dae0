/*
 * Exposes a pin-carrying library part's pins, cavity plug, cavity seals and wire terminals, plus
 * length, plating and pin-count properties. The PinBaseEnt constructor reads the properties and
 * resolves all related parts once into readonly fields, while the GenericPart constructor reads
 * only the properties from the property bag. Getters return the cached fields when
 * _libEntityLoaded is set and otherwise reload the entity from the active library provider on each
 * call. Related parts are looked up in the project library pool, then the active library, then
 * wrapped as offline placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.LibraryParts
{
    public abstract class BaseLibPinPart : CountableLibraryPart, ILibGraphicalPart
    {
        /// <summary>
        /// Each LibPinInfo receives this part as its owner; the unloaded path builds new LibPinInfo
        /// objects on every access, so two reads do not return the same instances.
        /// </summary>
        public virtual List<LibPinInfo> Pins
        {
            get
            {
                if (_libEntityLoaded)
                {
                    return _pins;
                }
                var libEntity = CreateLibEntity();
                return libEntity.Pins.Select(p => new LibPinInfo(p, this)).ToList();
            }
        }

        /// <summary>
        /// Null when the entity has no plug reference.
        /// </summary>
        public BaseLibraryPart CavityPlug
        {
            get
            {
                if (_libEntityLoaded)
                {
                    return _cavityPlug;
                }
                var libEntity = CreateLibEntity();
                return CreatePlug(libEntity);
            }
        }

        /// <summary>
        /// The unloaded path resolves every seal through the active library provider alone. It
        /// skips the project pool lookup and the offline fallback, and does not catch
        /// NoActiveLibraryException, so it can throw or hold null entries where CreateCavitySeals
        /// would not.
        /// </summary>
        public List<BaseLibraryPart> CavitySeals
        {
            get
            {
                if (_libEntityLoaded)
                {
                    return _cavitySeals;
                }
                var libEntity = CreateLibEntity();
                var libProvider = GetActiveLibraryProvider();
                return libEntity.Seals
                    .Select(s => _partsFactory.GetApiLibraryPart(libProvider.GetPart(new GUIDVer(s.GUID, s.Version))))
                    .ToList();
            }
        }

        public List<BaseLibraryPart> WireTerminals
        {
            get
            {
                if (_libEntityLoaded)
                {
                    return _wireTerminals;
                }
                var libEntity = CreateLibEntity();
                return CreateWireTerminals(libEntity);
            }
        }


        /// <summary>
        /// Reads every property and resolves the plug, seals and terminals eagerly, so construction
        /// may query the current project's library pool and the active library provider.
        /// </summary>
        internal BaseLibPinPart(PinBaseEnt libEntity) : base(libEntity)
        {
            FixedExtraLength = new LengthProperty(libEntity.AddOnLen);
            StrippingLength = new LengthProperty(libEntity.StripLen);
            CavitySize = new LengthProperty(libEntity.CavitySize);
            PreferredPlating = new TextProperty(libEntity.Finishing.ValueHolder.StrVal);
            NumberOfPins = new UnsignedIntegerProperty(libEntity.PinCount.ValueHolder);
            _pins = libEntity.Pins.Select(p => new LibPinInfo(p, this)).ToList();
            _cavityPlug = CreatePlug(libEntity);
            _cavitySeals = CreateCavitySeals(libEntity);
            _wireTerminals = CreateWireTerminals(libEntity);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the part loaded for this GUID and version is not
        /// a PinBaseEnt.
        /// </summary>
        private PinBaseEnt CreateLibEntity()
        {
            var libPart = GetActiveLibraryProvider().GetPart(new GUIDVer(GuidVer.GUID, GuidVer.Version));

            var pinPart = libPart.ToLibEntity();
            pinPart.Load(true);
            return (PinBaseEnt) pinPart;
        }

        /// <summary>
        /// Returns null when there is no plug reference. Otherwise it falls back from the project
        /// pool to the active library, ignoring NoActiveLibraryException, and then to an
        /// OfflineLibraryPart, so a set plug never yields null.
        /// </summary>
        private BaseLibraryPart CreatePlug(PinBaseEnt connector)
        {
            if (connector.Plug == GUIDVer.Empty)
            {
                return null;
            }
            var plugGuidVer = new GUIDVer(connector.Plug.GUID, connector.Plug.Version);

            var plug = _partsFactory.GetApiLibraryPart(FlexProject.CurrentProject.LibraryPool.GetEntity(plugGuidVer));
            if (plug == null)
            {
                try
                {
                    var libProvider = GetActiveLibraryProvider();
                    plug = _partsFactory.GetApiLibraryPart(libProvider.GetPart(plugGuidVer));
                }
                catch (NoActiveLibraryException)
                {
                }

                if (plug == null)
                {
                    plug = new OfflineLibraryPart(connector.Plug);
                }
            }
            return plug;
        }

        /// <summary>
        /// Keeps one entry per seal reference, in the same order: with three seals where the second
        /// is in neither library, the second list entry is an OfflineLibraryPart and the other two
        /// are resolved parts.
        /// </summary>
        private List<BaseLibraryPart> CreateCavitySeals(PinBaseEnt connector)
        {
            var sealParts = new List<BaseLibraryPart>();

            foreach (var connectorSeal in connector.Seals)
            {
                var sealGuidVer = new GUIDVer(connectorSeal.GUID, connectorSeal.Version);

                var sealPart =
                    _partsFactory.GetApiLibraryPart(FlexProject.CurrentProject.LibraryPool.GetEntity(sealGuidVer));
                if (sealPart == null)
                {
                    try
                    {
                        var libProvider = GetActiveLibraryProvider();

                        sealPart = _partsFactory.GetApiLibraryPart(libProvider.GetPart(sealGuidVer));
                    }
                    catch (NoActiveLibraryException)
                    {
                    }

                    if (sealPart == null)
                    {
                        sealPart = new OfflineLibraryPart(connectorSeal);
                    }
                }

                sealParts.Add(sealPart);
            }
            return sealParts;
        }

        /// <summary>
        /// Same per-reference fallback as CreateCavitySeals; the result count always equals the
        /// number of terminal references.
        /// </summary>
        private List<BaseLibraryPart> CreateWireTerminals(PinBaseEnt connector)
        {
            var terminals = new List<BaseLibraryPart>();

            foreach (var terminal in connector.WireTerminals)
            {
                var terminalGuidVer = new GUIDVer(terminal.GUID, terminal.Version);
                var terminalPart =
                    _partsFactory.GetApiLibraryPart(FlexProject.CurrentProject.LibraryPool.GetEntity(terminalGuidVer));
                if (terminalPart == null)
                {
                    try
                    {
                        var libProvider = GetActiveLibraryProvider();
                        terminalPart = _partsFactory.GetApiLibraryPart(libProvider.GetPart(terminalGuidVer));
                    }
                    catch (NoActiveLibraryException)
                    {
                    }
                    if (terminalPart == null)
                    {
                        terminalPart = new OfflineLibraryPart(terminal);
                    }
                }
                terminals.Add(terminalPart);
            }
            return terminals;
        }


        #region Properties
        public LengthProperty FixedExtraLength { get; private set; }
        public LengthProperty StrippingLength { get; private set; }
        public LengthProperty CavitySize { get; private set; }
        public TextProperty PreferredPlating { get; private set; }
        public UnsignedIntegerProperty NumberOfPins { get; private set; }

        #endregion Properties
        /// <summary>
        /// Only the properties come from the generic bag, keyed by FLEX_PROPERTY ids; the readonly
        /// cache fields stay null here and are what the getters return whenever _libEntityLoaded is
        /// set.
        /// </summary>
        internal BaseLibPinPart(GenericPart part) : base(part)
        {
            FixedExtraLength = new LengthProperty(part.Properties[Core.Props.FLEX_PROPERTY.ADD_ON_LENGTH]);
            StrippingLength = new LengthProperty(part.Properties[Core.Props.FLEX_PROPERTY.STRIP_LENGTH]);
            CavitySize = new LengthProperty(part.Properties[Core.Props.FLEX_PROPERTY.CAVITY_SIZE]);
            PreferredPlating = new TextProperty(part.Properties[Core.Props.FLEX_PROPERTY.FINISHING].ValueHolder.StrVal);
            NumberOfPins = new UnsignedIntegerProperty(part.Properties[Core.Props.FLEX_PROPERTY.PIN_COUNT].ValueHolder);
        }

        /// <summary>
        /// These four caches are assigned only in the PinBaseEnt constructor.
        /// </summary>
        private readonly List<LibPinInfo> _pins;

        private readonly BaseLibraryPart _cavityPlug;

        private readonly List<BaseLibraryPart> _cavitySeals;

        private readonly List<BaseLibraryPart> _wireTerminals;
    }
}
