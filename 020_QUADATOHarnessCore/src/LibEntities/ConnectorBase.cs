/*
 * Represents a connector library part whose pins live either in the inherited pin list or in a
 * super-pin record. It also holds gender, connector type, schematic symbol and a linked mating
 * part. InitClass builds the default properties, ImportGenericPart overlays them from a generic
 * part, and ExportGenericPart refreshes pin count and flat-pin tags before handing properties out.
 * Save and Load keep the mating part and super-pin in their own serialized chunks beside the base
 * data. The derived connector type depends on which pin source is filled and on the super-pin's
 * flat and in-line flags.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.LibEntities
{
    public abstract class ConnectorBase : PinBaseEnt
    {
        /// <summary>
        /// Holds the pins when the connector uses a super-pin; HasSuperPin decides whether it
        /// counts, by its ID rather than by null alone.
        /// </summary>
        protected SuperPinInfo _superpin;
        protected Property _gender;
        protected Property _connectorType;
        protected Property _schematicSymbols;
        /// <summary>
        /// Starts as an empty GUIDVerClass rather than null; reported by GetLinkedEntities and
        /// retargeted by UpdateLinkedEntities.
        /// </summary>
        private GUIDVerClass _matingPart;

        /// <summary>
        /// Tags mirrored from the super-pin's Flat and InLinePin flags each time a loaded connector
        /// is exported.
        /// </summary>
        public const string TAG_FLAT_SUPER_PIN = "@SYS@Flat_superpin";
        public const string TAG_FLAT_CLIP_PIN = "@SYS@Flat_clip";

        protected ConnectorBase() : base()
        {
            _matingPart = new GUIDVerClass();
            _superpin = new SuperPinInfo();
        }

        public SuperPinInfo Superpin
        {
            get { return _superpin; }
            set { _superpin = value; }
        }

        public Property Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        public Property ConnectorType
        {
            get { return _connectorType; }
            set { _connectorType = value; }
        }
        public Property SchematicSymbols
        {
            get { return _schematicSymbols; }
            set { _schematicSymbols = value; }
        }

        public GUIDVerClass MatingPart
        {
            get { return _matingPart; }
            set { _matingPart = value; }
        }
        public override bool ImportP8Geometry { get { return true; } }

        public override void ImportGenericPart(GenericPart part)
        {
            base.ImportGenericPart(part);
            SetUpProperty(ref _gender, FLEX_PROPERTY.GENDER, part.Properties);
            SetUpProperty(ref _connectorType, FLEX_PROPERTY.CONNECTOR_TYPE, part.Properties);
            SetUpProperty(ref _schematicSymbols, FLEX_PROPERTY.SCHEMATIC_SYMBOL, part.Properties);
        }

        public override GenericPart ExportGenericPart()
        {
            // Pin count and tags are refreshed only for a loaded entity; an unloaded one exports
            // what it already holds.
            if (Loaded)
            {
                // Pin count adds the enabled connection points of both pin sources, so 3 enabled
                // plain pins and 2 enabled super-pin pins give 5.
                if (!RapidEntity)
                    PinCount.Set(this.Pins.ConnectionPointsCountEnabled + this.Superpin.Pins.ConnectionPointsCountEnabled);

                // Both tags are removed first so repeated exports neither duplicate a tag nor keep
                // one whose flag was turned off.
                if (Tags.Contains(TAG_FLAT_SUPER_PIN))
                    Tags.Remove(TAG_FLAT_SUPER_PIN);

                if (Tags.Contains(TAG_FLAT_CLIP_PIN))
                    Tags.Remove(TAG_FLAT_CLIP_PIN);

                if (_superpin.Flat)
                    Tags.Add(TAG_FLAT_SUPER_PIN);

                if (_superpin.InLinePin)
                    Tags.Add(TAG_FLAT_CLIP_PIN);
            }
            GenericPart p = base.ExportGenericPart();
            p.Properties.Add(_gender);
            p.Properties.Add(_connectorType);
            return p;
        }

        public override IEnumerable<PinInfo> GetPinInfoList()
        {
            if (HasSuperPin())
                return _superpin.Pins;
            return base.GetPinInfoList();
        }

        /// <summary>
        /// True only when a super-pin exists and has a non-empty ID; a super-pin with pins but no
        /// ID counts as absent.
        /// </summary>
        public bool HasSuperPin()
        {
            return _superpin != null && !StringExtension.IsNullOrEmpty(_superpin.ID);
        }



        /// <summary>
        /// Unlike GetPinInfoList, which falls back to the base class, this falls back directly to
        /// the entity's own Pins list.
        /// </summary>
        public IEnumerable<PinInfo> GetAllPins()
        {
            if (HasSuperPin())
                return _superpin.Pins;
            return this.Pins;
        }

        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);
            list.AddRange(new[] { FLEX_PROPERTY.GENDER, FLEX_PROPERTY.PIN_COUNT, FLEX_PROPERTY.CONNECTOR_TYPE, FLEX_PROPERTY.SCHEMATIC_SYMBOL });
        }



        protected override void InitClass()
        {
            base.InitClass();
            _gender = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.GENDER), new ValueHolder(0d, LRS.Instance.GetEnum("Library", Enums.Gender.None)));
            _connectorType = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CONNECTOR_TYPE), true);
            _schematicSymbols = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.SCHEMATIC_SYMBOL), true);
        }

        public override void Save(int fid, IStorage storageWrite)
        {
            // When the super-pin holds pins, the plain pin list is emptied before the base save,
            // so only the super-pin's pins are stored.
            if (_superpin != null && _superpin.Count > 0)
            {
                Pins.Clear();
            }
            base.Save(fid, storageWrite);
            var idrbytes = FileManager.SerializeObject(_matingPart);
			if(storageWrite != null)
				storageWrite.StorageSaveImmediately(fid, "matingPart", idrbytes);

            // A WireTerminal writes a serialized null in place of its super-pin.
            if(this is WireTerminal)
                idrbytes = FileManager.SerializeObject(null);
            else
                idrbytes = FileManager.SerializeObject(_superpin);

			if(storageWrite != null)
				storageWrite.StorageSaveImmediately(fid, "superpin_info", idrbytes);
        }

        /// <summary>
        /// The entity is loaded first, then the type is stored as its numeric enum value together
        /// with the text LRS returns for it.
        /// </summary>
        public void SetConnType(Enums.ConnectorType type)
        {
            Load(true);
            _connectorType.Set((double)type, LRS.Instance.GetEnum("Library", type));
        }

        /// <summary>
        /// With a super-pin holding pins, Flat alone gives FlatPin, Flat with InLinePin gives
        /// FlatPinInline, and any non-flat super-pin gives SuperPin; otherwise any plain pin gives
        /// Pin and none gives None.
        /// </summary>
        public void SetConnType()
        {
            Load(true);
            if (HasSuperPin() && _superpin.Count > 0)
            {
                if (_superpin.Flat && !_superpin.InLinePin)
                    _connectorType.Set((double)Enums.ConnectorType.FlatPin, LRS.Instance.GetEnum("Library", Enums.ConnectorType.FlatPin));
                else if (_superpin.Flat && _superpin.InLinePin)
                    _connectorType.Set((double)Enums.ConnectorType.FlatPinInline, LRS.Instance.GetEnum("Library", Enums.ConnectorType.FlatPinInline));
                else
                    _connectorType.Set((double)Enums.ConnectorType.SuperPin, LRS.Instance.GetEnum("Library", Enums.ConnectorType.SuperPin));
            }
            else
            {
                if (Pins.Count > 0)
                    _connectorType.Set((double)Enums.ConnectorType.Pin, LRS.Instance.GetEnum("Library", Enums.ConnectorType.Pin));
                else
                    _connectorType.Set((double)Enums.ConnectorType.None, LRS.Instance.GetEnum("Library", Enums.ConnectorType.None));
            }
        }

        public override bool Load(int fid, IStorageRead storage, ILibEntityLoadParameters parameters = null)
        {
            // Returning early keeps stored chunks from overwriting in-memory values once loaded.
            if (Loaded)
                return true;
            base.Load(fid, storage, parameters);
            // For fid -1 the mating-part and super-pin chunks are not read, leaving the
            // constructor defaults.
            if (fid == -1) 
                return true;

			var idrbytes = storage != null?storage.StorageGetDataBuffer(fid, "matingPart", false):null;
			// A missing or empty chunk leaves the existing field unchanged.
			if (idrbytes != null && idrbytes.Length > 0)
			{
				_matingPart = (GUIDVerClass)FileManager.DeserializeObject(idrbytes);
			}
			idrbytes =storage != null? storage.StorageGetDataBuffer(fid, "superpin_info", false):null;
			if (idrbytes != null && idrbytes.Length > 0)
			{
				_superpin = (SuperPinInfo)FileManager.DeserializeObject(idrbytes);
			}

			return true;
        }

        public override bool UpdateLinkedEntities(PartLinkChanges changes, bool isNewPart)
        {
            // The non-short-circuit | makes the mating-part update run even when the base already
            // reported a change; the result is true if either part changed.
            return base.UpdateLinkedEntities(changes, isNewPart) |
                    TryUpdateLinkedEntity(ref _matingPart, changes, isNewPart);
        }
        public override List<GUIDVer> GetLinkedEntities()
        {
            List<GUIDVer> list = base.GetLinkedEntities();
            list.Add(MatingPart);
            return list;	
        }
    }
}
