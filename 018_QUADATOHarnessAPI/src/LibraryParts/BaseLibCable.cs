/*
 * Presents a library cable to the API as a tree of wire entities, two mapped end connectors and a
 * wire-to-pin mapping, plus voltage and wire-count properties. The CableBase constructor builds
 * all of these once into readonly fields, while the GenericPart constructor fills only the two
 * properties. When _libEntityLoaded is set, the getters return the fields. Otherwise each access
 * reloads the cable from the active library provider and rebuilds the value.
 */
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts.CableEntities;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;
using System.Collections.Generic;

namespace QUADATO.Harness.API.LibraryParts
{
    public abstract class BaseLibCable : UncountableLibraryPart
    {
        /// <summary>
        /// Top-level cable entities, each wrapped by LibCableEntityFactory; when not loaded, a new
        /// list is built on every access, so edits to it are not kept.
        /// </summary>
        public List<BaseCableEntityInfo> Children
        {
            get
            {
                if (_libEntityLoaded)
                {
                    return _children;
                }
                var libEntity = CreateLibEntity();
                return libEntity.Root.Children.Select(LibCableEntityFactory.GetEntity).ToList();
            }
        }

        /// <summary>
        /// Connector mapped to the first cable end, or null when the mapping has none;
        /// CreateMappingConnectableObject1 gives the lookup order.
        /// </summary>
        public BaseLibraryPart MappingConnectableObject1
        {
            get
            {
                if (_libEntityLoaded)
                {
                    return _mappingConnectableObject1;
                }
                var libEntity = CreateLibEntity();
                return CreateMappingConnectableObject1(libEntity);
            }
        }

        public BaseLibraryPart MappingConnectableObject2
        {
            get
            {
                if (_libEntityLoaded)
                {
                    return _mappingConnectableObject2;
                }
                var libEntity = CreateLibEntity();
                return CreateMappingConnectableObject2(libEntity);
            }
        }

        /// <summary>
        /// One MappingInfo per explicit mapping entry of the cable, followed by one for each
        /// connectable wire that had no entry.
        /// </summary>
        public List<MappingInfo> WirePinMapping
        {
            get
            {
                if (_libEntityLoaded)
                {
                    return _wirePinMapping;
                }
                var libEntity = CreateLibEntity();
                return CreateWirePinMapping(libEntity);
            }
        }

        /// <summary>
        /// Returns only what each top-level child's ChildrenFlattened yields; unlike
        /// FlattenChildren, it does not put the top-level Children themselves first.
        /// </summary>
        public IEnumerable<BaseCableEntityInfo> GetCableSubentities()
        {
            return Children.SelectMany(c => c.ChildrenFlattened());
        }

        internal BaseLibCable(CableBase cable) : base(cable)
        {
            MaxVoltage = new VoltageProperty(cable.Voltage);
            NumberOfWires = new DecimalProperty(cable.WireCount.ValueHolder);
            _children = cable.Root.Children.Select(w => LibCableEntityFactory.GetEntity(w)).ToList();
            _mappingConnectableObject1 = CreateMappingConnectableObject1(cable);
            _mappingConnectableObject2 = CreateMappingConnectableObject2(cable);
            // Order matters: CreateWirePinMapping reads Children and both MappingConnectableObject
            // properties, which return these fields when _libEntityLoaded is set, so those fields
            // are assigned before _wirePinMapping.
            _wirePinMapping = CreateWirePinMapping(cable);
        }


        /// <summary>
        /// Reloads the whole cable by this part's GUID and version; the cast throws
        /// InvalidCastException if the stored entity is not a CableBase.
        /// </summary>
        internal CableBase CreateLibEntity()
        {
            var libPart = GetActiveLibraryProvider().GetPart(new GUIDVer(GuidVer.GUID, GuidVer.Version));

            var cablePart = libPart.ToLibEntity();
            cablePart.Load(true);
            return (CableBase) cablePart;
        }


        /// <summary>
        /// A pin stays null when the mapped connector is not a BaseLibConnectableObject or has no
        /// pin with the given id. Connectors are read through the public properties, which refetch
        /// the entity on each call when it is not loaded.
        /// </summary>
        private MappingInfo CreateMappingInfo(CableConnectorMappingEntity mapping)
        {
            var pin1 = (MappingConnectableObject1 as BaseLibConnectableObject)?.Pins
                .FirstOrDefault(p => p.Id == mapping.ID_P1);
            var pin2 = (MappingConnectableObject2 as BaseLibConnectableObject)?.Pins
                .FirstOrDefault(p => p.Id == mapping.ID_P2);
            return new MappingInfo(TryFindChildWire(mapping.ID_Wire), mapping.NotConnected, pin1, pin2);
        }


        /// <summary>
        /// Asks each top-level child in order and returns the first non-null match, or null when no
        /// child holds the wire id.
        /// </summary>
        private BaseCableEntityInfo TryFindChildWire(string wireId)
        {
            foreach (var child in Children)
            {
                var childWire = child.TryFindChildWire(wireId);
                if (childWire != null)
                {
                    return childWire;
                }
            }
            return null;
        }

        internal IEnumerable<BaseCableEntityInfo> FlattenChildren()
        {
            return Children.Concat(Children.SelectMany(c => c.ChildrenFlattened()));
        }


        /// <summary>
        /// Returns null when no first connector is set. Otherwise it tries the project library
        /// pool, then the active library provider, ignoring NoActiveLibraryException, and finally
        /// falls back to an OfflineLibraryPart, so a set connector never yields null. Other
        /// exceptions from the provider propagate.
        /// </summary>
        private BaseLibraryPart CreateMappingConnectableObject1(CableBase cable)
        {
            if (cable.Mapping.Cnn1 == GUIDVer.Empty)
            {
                return null;
            }
            var connectorInfo1 = _partsFactory.GetApiLibraryPart(FlexProject.CurrentProject.LibraryPool.GetEntity(
                new GUIDVer(cable.Mapping.Cnn1.GUID, cable.Mapping.Cnn1.Version)));

            if (connectorInfo1 == null)
            {
                try
                {
                    var libProvider = GetActiveLibraryProvider();
                    connectorInfo1 = _partsFactory.GetApiLibraryPart(
                        libProvider.GetPart(new GUIDVer(cable.Mapping.Cnn1.GUID, cable.Mapping.Cnn1.Version)));
                }
                catch (NoActiveLibraryException)
                {
                }

                if (connectorInfo1 == null)
                {
                    connectorInfo1 = new OfflineLibraryPart(cable.Mapping.Cnn1);
                }
            }

            return connectorInfo1;
        }

        /// <summary>
        /// Same lookup as CreateMappingConnectableObject1, applied to the second connector
        /// reference.
        /// </summary>
        private BaseLibraryPart CreateMappingConnectableObject2(CableBase cable)
        {
            if (cable.Mapping.Cnn2 == GUIDVer.Empty)
            {
                return null;
            }
            var connectorInfo2 = _partsFactory.GetApiLibraryPart(FlexProject.CurrentProject.LibraryPool.GetEntity(
                new GUIDVer(cable.Mapping.Cnn2.GUID, cable.Mapping.Cnn2.Version)));

            if (connectorInfo2 == null)
            {
                try
                {
                    var libProvider = GetActiveLibraryProvider();
                    connectorInfo2 = _partsFactory.GetApiLibraryPart(
                        libProvider.GetPart(new GUIDVer(cable.Mapping.Cnn2.GUID, cable.Mapping.Cnn2.Version)));
                }
                catch (NoActiveLibraryException)
                {
                }

                if (connectorInfo2 == null)
                {
                    connectorInfo2 = new OfflineLibraryPart(cable.Mapping.Cnn2);
                }
            }

            return connectorInfo2;
        }

        /// <summary>
        /// Example: the mapping has entries for wires W1 and W2, and the connectable graphical
        /// entities are W1, W2 and W3. W3 then gets an appended MappingInfo built from a mapping
        /// entity made of two empty strings and its id, which gives three entries.
        /// </summary>
        private List<MappingInfo> CreateWirePinMapping(CableBase cable)
        {
            var mapping = cable.Mapping.Entities.Select(CreateMappingInfo).ToList();
            foreach (var wire in FlattenChildren().OfType<BaseCableGraphicalEntityInfo>().Where(c => c.Connectable))
            {
                if (mapping.All(i => i.Wire.Id != wire.Id))
                {
                    mapping.Add(CreateMappingInfo(new CableConnectorMappingEntity("", "", wire.Id)));
                }
            }
            return mapping;
        }

        #region Properties

        public VoltageProperty MaxVoltage { get; private set; }

        public DecimalProperty NumberOfWires { get; private set; }

        #endregion Properties

        /// <summary>
        /// Only the two properties are read from the generic property bag; the readonly cache
        /// fields stay null and are what the getters return whenever _libEntityLoaded is set.
        /// </summary>
        internal BaseLibCable(GenericPart part) : base(part)
        {
            MaxVoltage = new VoltageProperty(part.Properties[Core.Props.FLEX_PROPERTY.MAX_VOLTAGE]);
            NumberOfWires = new DecimalProperty(part.Properties[Core.Props.FLEX_PROPERTY.CABLE_WIRE_CNT].ValueHolder);
        }

        private readonly List<BaseCableEntityInfo> _children;
        private readonly BaseLibraryPart _mappingConnectableObject1;
        private readonly BaseLibraryPart _mappingConnectableObject2;
        private readonly List<MappingInfo> _wirePinMapping;
    }
}
