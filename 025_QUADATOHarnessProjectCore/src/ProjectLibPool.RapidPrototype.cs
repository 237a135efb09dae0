using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.ProjectCore
{
    public partial class ProjectLibPool
    {
        /// <summary>
        /// Resolves or creates the rapid-prototype connector library entity for a definition. The
        /// entity kind follows the connectable type (terminal, connecting location, relay, signal
        /// device, otherwise a connector); it lies in the rapid-prototype category, has one super pin
        /// whose template pin is named by the definition's pin prefix, and the definition's pin count.
        /// The definition's ID names the entity, so the same definition and kind give the same entity;
        /// another kind of the same definition gets its own ID.
        /// </summary>
        public LibEntity GetEntityRPConnector(RPConnectorDefinition def, ConnectableObjectType type)
        {
            ConnectorBase entity;
            switch (type)
            {
                case ConnectableObjectType.Terminal: entity = new Terminal(); break;
                case ConnectableObjectType.ConnectingLocation: entity = new ConnectableObject(); break;
                case ConnectableObjectType.RelayContactor: entity = new RelayContactor(); break;
                case ConnectableObjectType.SignalDevice: entity = new SignalDevice(); break;
                default: entity = new Connector(); break;
            }

            var key = def.ID.ToString() + (entity is Connector ? "" : "_" + entity.GetType().Name);
            if (_rpEntities.TryGetValue(key, out var known))
            {
                return known;
            }

            InitRPEntity(entity, def);
            if (!(entity is Connector))
            {
                entity.GUID = GuidUtils.GenerateGUID();
            }
            entity.PinCount.ValueHolder.NumVal = def.PinCount.ValueHolder.NumVal;
            // The super pin's id is the id of its renderable in the part's model (renderable ids are
            // GUIDs in the N form, as the loader gives them), by which the placed super pin finds its graphics.
            entity.Superpin = new SuperPinInfo(GuidUtils.GenerateGUID(), def.PinNamePrefix) { Flat = def.Flat };
            entity.Superpin.Pins.Add(new PinInfo(GuidUtils.GenerateGUID(), def.PinNamePrefix, false, false, false, 0f, "",
                def.ColorPin, 0f, (float)def.SizePin.ValueHolder.NumVal, entity.PinType));

            return AddRPEntity(key, entity, CreateRPConnectorModel(entity, def));
        }

        /// <summary>
        /// The 3D model of a rapid-prototype connector, as OccConnector reads it back into a
        /// definition: a body of the definition's shape and size in its colour (a cylinder of the
        /// size as diameter, a box otherwise) and the super pin (flat or round, sized by the pin size)
        /// in the pin colour, carrying the super pin info's id so the placed super pin finds it.
        /// </summary>
        private static QUADATO.Harness.Graphics.NonInclude.BaseRenderable_NI CreateRPConnectorModel(ConnectorBase entity, RPConnectorDefinition def)
        {
            var size = (float)def.Size.ValueHolder.NumVal;
            var pinSize = (float)def.SizePin.ValueHolder.NumVal;
            var pinCount = (int)def.PinCount.ValueHolder.NumVal;
            var body = def.Shape == RPConnectorShape.Cylinder
                ? (QUADATO.Harness.Graphics.Renderables.Common.BaseRenderable_New)new R3DCylinder(new Point3(0f, 0f, -size), 0.5f * size, size, Vector3.Zero, false, null)
                : new R3DBox(new Point3(-0.5f * size, -0.5f * size, -size), new Vector3(size, size, size), Vector3.Zero, null);
            body.Color = def.Color;
            R3DSuperPin pin = def.Flat
                ? new R3DFlatSuperPin(Point3.Zero, RPConnectorDefinition.GetFlatPinSize(pinSize), Vector3.Zero, null, entity.PinType, pinCount)
                : new R3DSuperPin(Point3.Zero, RPConnectorDefinition.GetPinRadius(pinSize), Vector3.Zero, null, entity.PinType, pinCount);
            pin.CreateNewID(true, false, entity.Superpin.ID);
            pin.Color = def.ColorPin;
            var model = new QUADATO.Harness.Graphics.NonInclude.BaseRenderable_NI();
            model.Add(body);
            model.Add(pin);
            return model;
        }

        /// <summary>
        /// Resolves or creates the rapid-prototype wire for a definition: core size, outside diameter
        /// and colour come from the definition, whose ID names the wire.
        /// </summary>
        public LibEntity GetEntityRPWire(RPWireDefinition def)
        {
            var key = def.ID.ToString();
            if (_rpEntities.TryGetValue(key, out var known))
            {
                return known;
            }

            var wire = new Wire();
            InitRPEntity(wire, def);
            // The definition's value as it is (its unit too): a core size kept in the unit of the
            // entity's default (the length class's metre id) reads as an AWG size to the wire-cutting export.
            wire.CoreSize.ValueHolder = def.CoreSize.ValueHolder.Clone();
            wire.OutsideDiameter.ValueHolder.NumVal = def.OuterDiameter.ValueHolder.NumVal;
            wire.Color_FC = def.Color;
            return AddRPEntity(key, wire);
        }

        /// <summary>
        /// Resolves or creates the rapid-prototype special component (splice, fuse, light, resistor,
        /// capacitor) of a definition: its kind comes from the definition, its pins from one
        /// template pin named by the definition's prefix and the definition's pin count.
        /// </summary>
        public LibEntity GetEntityRPSpecialEntity(RPSpecialComponentDefinition def)
        {
            var key = def.ID.ToString();
            if (_rpEntities.TryGetValue(key, out var known))
            {
                return known;
            }

            var component = def.GetEntity();
            InitRPEntity(component, def);
            component.PinCount.ValueHolder.NumVal = def.PinCount.ValueHolder.NumVal;
            component.Pins.Add(new PinInfo(GuidUtils.GenerateGUID(), def.PinNamePrefix, false, false, false, 0f, "",
                def.Color, 0f, 0f, component.PinType));
            return AddRPEntity(key, component);
        }

        /// <summary>
        /// Resolves or creates the rapid-prototype cable of a definition: an insulator holding one
        /// template wire (named by the wire prefix, with the wire core size, diameter and colour);
        /// the wire count and the cable's diameter and colour come from the definition.
        /// </summary>
        public LibEntity GetEntityRPCable(RPCableDefinition def)
        {
            var key = def.ID.ToString();
            if (_rpEntities.TryGetValue(key, out var known))
            {
                return known;
            }

            var cable = new Cable();
            InitRPEntity(cable, def);
            cable.WireCount.ValueHolder.NumVal = def.WireCount.ValueHolder.NumVal;
            cable.OutsideDiameter.ValueHolder.NumVal = def.CableDiameter.ValueHolder.NumVal;
            cable.Color.ValueHolder = new ValueHolder(def.CableColor);
            var insulator = new CableEntInsulator() { Color = def.CableColor };
            var wire = new CableEntWire(def.WireNamePrefix) { Color = def.WireColor };
            wire.CoreSize.ValueHolder.NumVal = def.WireCoreSize.ValueHolder.NumVal;
            wire.OutsideDiameter.ValueHolder.NumVal = def.WireOuterDiameter.ValueHolder.NumVal;
            insulator.Add(wire);
            cable.Root.Add(insulator);
            return AddRPEntity(key, cable);
        }

        /// <summary>
        /// Resolves or creates the rapid-prototype flat cable of a definition: one template wire
        /// (named by the wire prefix) under the root; width, height, wire count and colour come from
        /// the definition.
        /// </summary>
        public LibEntity GetEntityRPFlatCable(RPFlatCableDefinition def)
        {
            var key = def.ID.ToString();
            if (_rpEntities.TryGetValue(key, out var known))
            {
                return known;
            }

            var flatCable = new FlatCable();
            InitRPEntity(flatCable, def);
            flatCable.WireCount.ValueHolder.NumVal = def.WireCount.ValueHolder.NumVal;
            flatCable.Width.ValueHolder.NumVal = def.SizeWidth.ValueHolder.NumVal;
            flatCable.Height.ValueHolder.NumVal = def.SizeHeigth.ValueHolder.NumVal;
            flatCable.Color.ValueHolder = new ValueHolder(def.Color);
            flatCable.Root.Add(new CableEntWire(def.WireNamePrefix) { Color = def.Color });
            return AddRPEntity(key, flatCable);
        }

        /// <summary>
        /// Resolves or creates the loop part of a definition (the loop place command places the part
        /// of the definition's ID): its diameter and loop count come from the definition.
        /// </summary>
        public LibEntity GetLoopPart(RPLoopDefinition def)
        {
            var key = def.ID.ToString();
            if (_rpEntities.TryGetValue(key, out var known))
            {
                return known;
            }

            var loop = new Loop() { Diameter = def.Diameter, LoopNumber = def.LoopNumber };
            InitRPEntity(loop, def);
            return AddRPEntity(key, loop);
        }

        private static void InitRPEntity(LibEntity entity, RPEntityBase def)
        {
            entity.GUID = def.ID.GUID;
            entity.VersionNum = def.ID.Version;
            entity.Category = new Category(LibEntity.RapidCategory, entity.CategoryType);
        }

        private LibEntity AddRPEntity(string key, LibEntity entity, QUADATO.Harness.Graphics.Renderables.Common.IRenderable model = null)
        {
            _rpEntities[key] = entity;
            _cachedEntities[entity.GuidVer.ToString()] = entity;
            // A rapid-prototype part is a part of the project: it is registered in the project's
            // parts cache (LibParts) with its data, as an imported part is, so what reads a placed
            // part's storage by its GUID (connection info, previews) finds it.
            if (_projectLibCacheProvider != null)
            {
                _projectLibCacheProvider.RegisterPart(entity.ExportGenericPart());
                var std = _projectLibCacheProvider.GetStorageReadWrite();
                int fid = std.StorageOpenWrite(entity.GuidVer);
                entity.Save(fid, std);
                // The part's 3D model, where its placed occurrence loads it from (LibPartLoader).
                if (model != null)
                    new QUADATO.Harness.Graphics.ControlSceneManager(model).Save(fid, QUADATO.Harness.Graphics.LibPartLoader.MainStruct, true, null, new System.Collections.Generic.List<string>(), _projectLibCacheProvider);
                std.StorageClose(fid, true);
            }
            return entity;
        }

        private readonly System.Collections.Generic.Dictionary<string, LibEntity> _rpEntities = new System.Collections.Generic.Dictionary<string, LibEntity>();
    }
}
