using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Base library part representing <see cref="ConnectableObject"/> 
    /// such as: <see cref="LibConnector"/> and <see cref="LibConnectableObject"/>.
    /// <br/>Derived properties included in the <see cref="BaseLibConnectableObject"/> class are: 
    /// <see cref="Gender"/>, <see cref="ConnectorType"/>, <see cref="Pins"/>, 
    /// <see cref="GroupedPin"/> and <see cref="MatingComponent"/>. 
    /// <br/>See <see cref="BaseLibPinWithRequirementsPart"/> for other derived properties.
    /// </summary>
    /// <seealso cref="BaseLibPinWithRequirementsPart" />
    public abstract class BaseLibConnectableObject : BaseLibPinWithRequirementsPart
    {
        /// <summary>
        /// Gets the virtual terminals (pins) that belong to this <see cref="BaseLibConnectableObject"/>.
        /// <br/>Superpin pins are also reported in this collection.
        /// </summary>
        /// <value>
        /// The terminals.
        /// </value>
        public override List<LibPinInfo> Pins 
        {
            // Without a loaded entity, each call loads the connector again and builds a new list,
            // so the returned list is never shared between calls.
            get 
            {
                if (_libEntityLoaded)
                {
                    // The list built at construction is returned as the same instance each time.
                    return _pins;
                }

                // CreateLibEntity here is the private method of this class, which loads by GUID
                // and version from the active library provider.
                var connector = CreateLibEntity();
                return CreatePinsInfo(connector);
            }
        }

        private readonly List<LibPinInfo> _pins;

        /// <summary>
        /// Gets an object with superpin information. Note that superpin also belongs to <see cref="Pins"/> collection. 
        /// See <see cref="LibGroupedPinInfo" /> for more information. This property will be null if <see cref="BaseLibConnectableObject"/> does not have a superpin.
        /// </summary>
        /// <value>
        /// The grouped pin.
        /// </value>
        public LibGroupedPinInfo GroupedPin 
        { 
            // The grouped pin returns null when the connector has no superpin, on both the cached
            // path and the load path.
            get
            {
                if (_libEntityLoaded)
                {
                    return _groupedPin;
                }

                // This path loads the entity on every call, like Pins and MatingComponent.
                var connector = CreateLibEntity();
                return CreateGroupedPinInfo(connector);
            }
        }

        private readonly LibGroupedPinInfo _groupedPin;

        /// <summary>
        /// Gets the mating component of this <see cref="BaseLibConnectableObject"/>.
        /// </summary>
        /// <value>
        /// The mating component.
        /// </value>
        public BaseLibraryPart MatingComponent 
        {
            // The mating component is null when no mating part key is set.
            get
            {
                if (_libEntityLoaded)
                {
                    return _matingComponent;
                }

                var connector = CreateLibEntity();
                return CreateMatingComponentInfo(connector);
            }
        }

        private readonly BaseLibraryPart _matingComponent;

        /// <summary>
        /// Gets the gender.
        /// </summary>
        /// <value>
        /// The gender.
        /// </value>
        public TextProperty Gender { get; private set; }
        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the type of the connector.
        /// </summary>
        /// <value>
        /// The type of the connector.
        /// </value>
        public TextProperty ConnectorType { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseLibConnectableObject"/> class.
        /// </summary>
        /// <param name="libEntity">The lib entity.</param>
        internal BaseLibConnectableObject(ConnectorBase libEntity) : base(libEntity)
        {
            // The gender and the connector type are copied as strings when the object is built
            // from a loaded entity.
            Gender = new TextProperty(libEntity.Gender.ValueHolder.StrVal);
            ConnectorType = new TextProperty(libEntity.ConnectorType.ValueHolder.StrVal);
            // The pins, the grouped pin and the mating component are cached only on this
            // constructor path, and the getters read those caches only when the entity is loaded.
            _pins = CreatePinsInfo(libEntity);
            _groupedPin = CreateGroupedPinInfo(libEntity);
            _matingComponent = CreateMatingComponentInfo(libEntity);
        }

        //---------------------------------------------------------------------
        private ConnectorBase CreateLibEntity()
        {
            // The result is cast to ConnectorBase so that connectors and connectable objects can
            // share this loader.
            var connector = (ConnectorBase)GetActiveLibraryProvider().GetPart(new GUIDVer(GuidVer.GUID, GuidVer.Version)).ToLibEntity();
            connector.Load(true);
            return connector;
        }

        //---------------------------------------------------------------------
        private List<LibPinInfo> CreatePinsInfo(ConnectorBase connector)
        {
            // When a superpin exists, only its pins are listed, and the connector's own pin list
            // is not merged in.
            if (connector.HasSuperPin())
            {
                var superpin = connector.Superpin;
                // The list is null if a superpin is reported but the Superpin value is null.
                return superpin?.Pins.Select(p => new LibPinInfo(p, this)).ToList();
            }
            else
            {
                // Each pin is wrapped with this object as its parent, so the pin info keeps a
                // reference back to this part.
                return connector.Pins.Select(p => new LibPinInfo(p, this)).ToList();
            }
        }
        //---------------------------------------------------------------------
        private LibGroupedPinInfo CreateGroupedPinInfo(ConnectorBase connector)
        {
            // The grouped pin is built from the same superpin check that Pins uses, so the two
            // stay consistent.
            if (connector.HasSuperPin())
            {
                return new LibGroupedPinInfo(connector.Superpin, this);
            }
            else
            {
                return null;
            }
        }

        //---------------------------------------------------------------------
        private BaseLibraryPart CreateMatingComponentInfo(ConnectorBase connector)
        {
            // An empty mating key means no mating part, and the method returns null without any
            // lookup.
            if (connector.MatingPart == GUIDVer.Empty)
            {
                return null;
            }
            // A fresh key is built from the mating part's GUID and version.
            GUIDVer matingPartKey = new GUIDVer(connector.MatingPart.GUID, connector.MatingPart.Version);
            // The current project's library pool is tried first, and the provider is used only if
            // the pool gives no part.
            BaseLibraryPart matingPart = _partsFactory.GetApiLibraryPart(FlexProject.CurrentProject.LibraryPool.GetEntity(matingPartKey, true, false));
            if (matingPart == null)
            {
                // When no library is active, the exception is swallowed so that the offline
                // fallback below is used instead of failing construction.
                try
                {
                    ILibraryProviderRead activeLibraryProvider = GetActiveLibraryProvider();
                    matingPart = _partsFactory.GetApiLibraryPart(activeLibraryProvider.GetPart(matingPartKey));
                }
                catch (NoActiveLibraryException)
                {
                }
                // If neither source resolves the key, an OfflineLibraryPart built from the key is
                // returned, so a set key never yields null.
                if (matingPart == null)
                {
                    matingPart = new OfflineLibraryPart(connector.MatingPart);
                }
            }
            return matingPart;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseLibConnectableObject"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal BaseLibConnectableObject(GenericPart part) : base(part)
        {
            // For a generic record the gender is read from the gender key as text.
            Gender = new TextProperty(part.Properties[FLEX_PROPERTY.GENDER].ValueHolder.StrVal);
            // The connector type is stored under the class id 4 key of the generic record.
            ConnectorType = new TextProperty(part.Properties[FLEX_PROPERTY.CONNECTOR_TYPE].ValueHolder.StrVal);
        }
    }
}
