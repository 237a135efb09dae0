/*
 * Defines library cable parts. CableBase holds color, cable type, maximum voltage and wire count
 * properties, a tree of cable entities under _root, and a connector mapping; Cable adds outside
 * diameter, minimum bend radius and its own fixed length. InitClass creates each property with a
 * default, ImportGenericPart replaces it from a generic part, and ExportGenericPart appends it to
 * the exported part, with every subclass layering its own after calling base. Load reads the
 * serialized structure and mapping blobs on its first run, and until then CountWires reports the
 * stored wire count. CheckMapping re-resolves both connector references through the library
 * provider and drops mapping rows whose pins no longer exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Abstract base for cable library entities; it also exposes its two connector references as
    /// linked entities through IWithLinkedEntities.
    /// </summary>
    public abstract class CableBase : LibEntityHD, IWithLinkedEntities
    {
        protected Property _color;
        protected Property _cableType;
        protected Property _wireCount;

        /// <summary>
        /// Root of the cable structure tree. Load replaces the whole object when a stored structure
        /// blob is present, so a reference taken before Load can point at the empty default root.
        /// </summary>
        protected CableEntity _root;
        /// <summary>
        /// Pin-to-pin wire mapping between the two end connectors. Like _root, Load replaces it,
        /// and CheckMapping prunes its rows.
        /// </summary>
        protected CableConnectorMapping _mapping;

        private Property _voltage; //maximum allowed voltage

        /// <summary>
        /// Set once Load has run its cable-specific part. While false, CountWires returns the
        /// stored wire count property instead of counting the tree, and later Load calls return
        /// early.
        /// </summary>
        private bool __loaded = false;

        #region ___CTORs___

        public CableBase()
            : base()
        {
            Init();
        }

        public CableBase(QUADATO.Harness.Core.Library.GenericPart p)
            : base(p)
        {
            Init();
        }

        /// <summary>
        /// Gives each new instance an empty root and an empty mapping, so tree walks and mapping
        /// checks have objects to work on before Load runs.
        /// </summary>
        private void Init()
        {
            _root = new CableEntRoot();
            _mapping = new CableConnectorMapping();
        }

        #endregion

        /// <summary>
        /// Gets the cable fixed length.
        /// </summary>
        /// <value>The fixed length.</value>
        public virtual Core.Props.Property FixedLength
        {
            // Looked up on a fresh export of the generic part, so every read runs
            // ExportGenericPart, which on non-rapid entities also rewrites WireCount. Cable
            // overrides this with a stored field.
            get { return ExportGenericPart()?.Properties[FLEX_PROPERTY.FIXED_LENGTH]; }
        }

        public CableConnectorMapping Mapping
        {
            get { return _mapping; }
            set { _mapping = value; }
        }

        #region ___PROPERTIES___

        /// <summary>
        /// Gets or sets the cable color.
        /// </summary>
        /// <value>The color.</value>
        public Property Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Gets the type of the cable.
        /// </summary>
        /// <value>The type of the cable.</value>
        public Property CableType
        {
            get { return _cableType; }
        }

        /// <summary>
        /// Gets or sets the voltage.
        /// </summary>
        /// <value>The voltage.</value>
        public Property Voltage
        {
            get { return _voltage; }
            set { _voltage = value; }
        }

        //This is a static property, different than CountWires() that counts wires in the attached CableTree.
        public Property WireCount
        {
            get { return _wireCount; }
            set { _wireCount = value; }
        }

        /// <summary>
        /// A derived boolean built anew on each read. It is true when FixedLength exists and holds
        /// a non-empty value. When FixedLength is null, the null-conditional result is null, which
        /// is not equal to false, so the property reads false.
        /// </summary>
        public virtual Property FixedLengths
        {
            get 
            {
                bool isValue = FixedLength?.ValueHolder.IsValueEmpty() == false;
                return new Property(UNIT_CLASS.BOOL,new ValueHolder( isValue ));

            }
            set
            {
                
            }
        }
        /// <summary>
        /// One element holding the fixed length value whenever a FixedLength property exists, even
        /// an empty-valued one; otherwise an empty list.
        /// </summary>
        public virtual ValueHolderList Lengths
        {
            get
            {
                if (FixedLength != null)
                    return new ValueHolderList(new ValueHolder[] {FixedLength.ValueHolder});
                return new ValueHolderList();
            }
        }

        #endregion
        #region ___IMPLEMENTATION___

        public override CategoryType CategoryType
        {
            get
            {
                return Core.LibEntities.CategoryType.Cable;
            }
        }

        /// <summary>
        /// Defaults: the color is blue, and the cable type is read through LRS under "Library" with
        /// CableType.Normal passed as the default. Voltage and wire count are built the same way as
        /// the cable type before its Set call. ImportGenericPart later replaces color, voltage and
        /// wire count from part data.
        /// </summary>
        protected override void InitClass()
        {
            base.InitClass();

            _color = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.COLOR), new ValueHolder(System.Drawing.Color.Blue));
            _cableType = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CABLE_TYPE), true);
            _cableType.Set(0d, Singleton<LRS>.Instance.GetEnum<Enums.CableType>("Library", Enums.CableType.Normal));
            _voltage = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_VOLTAGE), true);
            _wireCount = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CABLE_WIRE_CNT), true);
        }

        public override void ImportGenericPart(QUADATO.Harness.Core.Library.GenericPart part)
        {
            // The cable type is not taken from the part here, so it keeps the value chosen in
            // InitClass.
            base.ImportGenericPart(part);

            SetUpProperty(ref _color, FLEX_PROPERTY.COLOR, part.Properties);
            SetUpProperty(ref _voltage, FLEX_PROPERTY.MAX_VOLTAGE, part.Properties);
            SetUpProperty(ref _wireCount, FLEX_PROPERTY.CABLE_WIRE_CNT, part.Properties);
        }

        public override Core.Library.GenericPart ExportGenericPart()
        {
            // A loaded, non-rapid entity refreshes its wire count from the structure before
            // exporting. Only CableEntWire nodes are counted, because shields are excluded. Rapid
            // entities keep the stored count.
            if( !RapidEntity )
            {
				WireCount.Set(this.CountWires() );
            }

            // The refresh happens before the base export, so the appended _wireCount already
            // carries the recount. Cable's own properties are appended after these four.
            Core.Library.GenericPart retVal = base.ExportGenericPart();

            retVal.Properties.Add(_color);
            retVal.Properties.Add(_cableType);
            retVal.Properties.Add(_voltage);
            retVal.Properties.Add(_wireCount);

            return retVal;
        }

        public override void FillSupportedProperties(List<Core.Props.FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);
            list.AddRange(new FLEX_PROPERTY[] 
            {
                FLEX_PROPERTY.COLOR,
                FLEX_PROPERTY.MAX_VOLTAGE,
                FLEX_PROPERTY.FIXED_LENGTH,
                FLEX_PROPERTY.CABLE_WIRE_CNT
            });

        }
        
        /// <summary>
        /// Counts insulated wires in cable structure.
        /// </summary>
        public int CountWires()
        {
            // Passes false, so shields are never counted, even those that act as a wire.
            return CountWires(false);
        }

        /// <summary>
        /// Counts wires in cable structure,including those that act as a wire.
        /// </summary>
        public int CountWires(bool shields)
        {
            //if they are no children -> the object is just laded
            if (!__loaded)
            {
                //wires are set from therefore loaded properties
                return (int)(double)_wireCount;
            }

            // Walks the flattened tree. A CableEntWire always counts; a CableEntShield counts only
            // when shields is true and ActAsWire is set. Example: two wires plus one shield acting
            // as a wire give 2 without shields and 3 with shields.
            int retVal = 0;
            foreach (var w in ChildrenWiresFlattened())
            {
                if (w is CableEntWire ||
                    (shields && w is CableEntShield && (w as CableEntShield).ActAsWire))
                    retVal++;
            }
            return retVal;
        }
        

        public IEnumerable<CableEntWireBase> ChildrenWiresFlattened()
        {
            // Narrows the flattened structure with the OfTypes extension and these three type
            // arguments; CountWires then tells the concrete types apart.
            return _root.ChildrenFlat().OfTypes<CableEntWireBase, CableEntShield, CableEntWire>();
        }

        public IEnumerable<CableEntity> ChildrenEntitiesFlattened()
        {
            return _root.ChildrenFlat();
        }

        /// <summary>
        /// Gets the root entity in cable structure.
        /// </summary>
        public CableEntity Root
        {
            get { return _root; }
        }

        #endregion

        #region ___STORAGE___

        /// <summary>
        /// Returns true on every path. The cable blobs are read only while __loaded is false, after
        /// base.Load. A missing or empty blob leaves the default root or mapping in place. A null
        /// storage makes both buffer reads null.
        /// </summary>
        public override bool Load(int fid, Interfaces.IStorageRead storage, QUADATO.Harness.Core.Library.Interfaces.ILibEntityLoadParameters parameters = null)
        {
            if (Loaded)
                return true;

            base.Load(fid, storage, parameters);

            if (__loaded)
                return true;   //properties are loaded

            byte[] cableBlob = storage?.StorageGetDataBuffer(fid, "cable_structure", false);
            if (cableBlob != null && cableBlob.Length > 0)
                _root = (CableEntity)FileManager.DeserializeObject(cableBlob);

            cableBlob = storage?.StorageGetDataBuffer(fid, "cable_cnn_mapping", false);
            if (cableBlob != null && cableBlob.Length > 0)
                _mapping = (CableConnectorMapping)FileManager.DeserializeObject(cableBlob);

            // Set even when no blob was found. From then on, CountWires counts the tree, which may
            // be the empty default root and give 0, instead of using the stored count.
            __loaded = true;
            return true;
        }

        /// <summary>
        /// Writes under the same two keys that Load reads, serializing the root and the mapping
        /// even when they are still the empty defaults.
        /// </summary>
        public override void Save(int fid, Interfaces.IStorage storageWrite)
        {
            base.Save(fid, storageWrite);

            byte[] cableBlob = FileManager.SerializeObject(_root);
            storageWrite?.StorageSaveImmediately(fid, "cable_structure", cableBlob, false);
            cableBlob = FileManager.SerializeObject(_mapping);
            storageWrite?.StorageSaveImmediately(fid, "cable_cnn_mapping", cableBlob, false);
        }

        #endregion
        #region ___MAPPING_CHECK___

        /// <summary>
        /// Checks the mapping of cnn1 and cnn2 and removes empty entries of non existing pins.
         /// </summary>
        public void CheckMapping()
        {
            string cnn1, cnn2;
            bool pindeleted;
            CheckMapping(out cnn1, out cnn2, out pindeleted);
        }

        /// <summary>
        /// First re-resolves each connector reference. A part that is found replaces the reference
        /// with a new GUIDVerClass built from it. A missing part clears the reference to null and
        /// sets the localized message. Then mapping rows naming a pin that the resolved connector
        /// lacks are removed, unless the row is NotConnected or its pin ID is empty.
        /// </summary>
        public void CheckMapping(out string cnn1msg, out string cnn2msg, out bool pinsDeleted)
        {
            cnn1msg = cnn2msg = "";
            pinsDeleted = false;

            Core.Library.GenericPart partCnn1 = null;
            Core.Library.GenericPart partCnn2 = null;

            if (_mapping.Cnn1 != null)
            {
                partCnn1 = LibrarySystem.Provider.GetPart(_mapping.Cnn1);
                _mapping.Cnn1 = partCnn1 == null ? null : new GUIDVerClass(partCnn1);
                if (partCnn1 == null)
                    cnn1msg = Singleton<LRS>.Instance["Library", "non_existing_cnn_co", "The part contained non existing connectable object"];
            }
            if (_mapping.Cnn2 != null)
            {
                partCnn2 = LibrarySystem.Provider.GetPart(_mapping.Cnn2);
                _mapping.Cnn2 = partCnn2 == null ? null : new GUIDVerClass(partCnn2);
                if (partCnn2 == null)
                    cnn2msg = Singleton<LRS>.Instance["Library", "non_existing_cnn_co", "The part contained non existing connectable object"];
            }

            var conn1 = GetConnector(partCnn1);
            var conn2 = GetConnector(partCnn2);

            PinInfoList pins;
            if (partCnn1 != null && conn1 != null)
            {
                // Pins come from the superpin when it holds any; otherwise they come from the
                // connector's own pin list.
                pins = (conn1.Superpin.Count == 0 ? conn1.Pins : conn1.Superpin.Pins);
                // ToArray takes a snapshot, so rows can be removed from the live list during the
                // loop. Example: with pins {A, B} and rows whose ID_P1 is A, C and empty, only the
                // C row is removed and pinsDeleted becomes true.
                foreach (var m in _mapping.Entities.ToArray())
                    if (!pins.Contains(m.ID_P1) && !m.NotConnected && !string.IsNullOrEmpty(m.ID_P1))
                    {
                        _mapping.Entities.Remove(m);
                        pinsDeleted = true;
                    }
            }

            if (partCnn2 != null && conn2 != null)
            {
                pins = (conn2.Superpin.Count == 0 ? conn2.Pins : conn2.Superpin.Pins);
                foreach (var m in _mapping.Entities.ToArray())
                    if (!pins.Contains(m.ID_P2) && !m.NotConnected && !string.IsNullOrEmpty(m.ID_P2))
                    {
                        _mapping.Entities.Remove(m);
                        pinsDeleted = true;
                    }
            }
        }

        /// <summary>
        /// Builds a connector entity from the part through the factory and loads it from library
        /// storage. Returns null for a null part, or when the factory result is not a
        /// ConnectorBase.
        /// </summary>
        private ConnectorBase GetConnector(Core.Library.GenericPart part)
        {
            if (part == null)
                return null;

            var conn = LibEntityFactory.CreateInstance(part) as ConnectorBase;
            if (conn == null)
                return null;

            // Without a read storage, fid falls back to -1 and Load receives a null storage.
            int fid = LibrarySystem.Provider.StorageRead?.StorageOpenRead(part.GuidVer) ?? -1;
            conn.Load(fid, LibrarySystem.Provider.StorageRead, null);
            LibrarySystem.Provider.StorageRead?.StorageClose(fid, false);

            return conn;
        }

        #endregion

        #region ___HELPER FUNCTIONS

        /// <summary>
        /// Linear search of the flattened structure; returns the first entity whose ID matches, or
        /// null.
        /// </summary>
        public CableEntity FindEntityById(string id)
        {
            foreach (var ent in ChildrenEntitiesFlattened())
                if (ent.ID == id)
                    return ent;

            return null;
        }

        //Returns the fixed length if it is set, otherwise an invalid value.
        public virtual ValueHolder GetMaxLength()
        {
            // ValueHolder.Invalid is also returned when FixedLength exists but its ValueHolder is
            // null.
            return FixedLength?.ValueHolder ?? ValueHolder.Invalid;
        }
        #endregion
        #region ___INTERFACE___

        /// <summary>
        /// The non-short-circuit |= makes sure Cnn2 is tried even when Cnn1 already changed; the
        /// result is true if either reference changed. The refs point at the public fields of the
        /// current mapping object.
        /// </summary>
        public virtual bool UpdateLinkedEntities(Library.PartLinkChanges changes, bool isNewPart)
        {
            bool retval = false;
            retval |= TryUpdateLinkedEntity(ref this.Mapping.Cnn1, changes, isNewPart);
            retval |= TryUpdateLinkedEntity(ref this.Mapping.Cnn2, changes, isNewPart);
            return retval;
        }

        /// <summary>
        /// Always returns two entries; either can be null when that connector is unset or was
        /// cleared by CheckMapping.
        /// </summary>
        public virtual List<GUIDVer> GetLinkedEntities()
        {
            return new List<GUIDVer>()
            {
                this.Mapping.Cnn1,
                this.Mapping.Cnn2
            };
        }

        #endregion
    }
    /// <summary>
    /// Concrete cable that adds geometry properties. Its FixedLength comes from a stored field, so
    /// reading it does not trigger an export the way CableBase's version does.
    /// </summary>
    public class Cable : CableBase
    {
        protected Property _minBendRadius;
        protected Property _outsideDiameter;
        protected Property _fixedLength;

        public Cable()
            : base()
        { }

        #region ___PROPERTIES___

        /// <summary>
        /// Gets or sets the outside diameter.
        /// </summary>
        /// <value>The diameter of the outside.</value>
        public Property OutsideDiameter
        {
            get { return _outsideDiameter; }
            set { _outsideDiameter = value; }
        }

        /// <summary>
        /// Gets or sets the minimum bend radius.
        /// </summary>
        /// <value>The min bend radius.</value>
        public Property MinBendRadius
        {
            get { return _minBendRadius; }
            set { _minBendRadius = value; }
        }


        public override Property FixedLength 
        { 
            get { return _fixedLength; }
        }

        #endregion

        #region ___IMPLEMENTATION___

        /// <summary>
        /// The bend radius starts at 1d. The outside diameter and fixed length are built the same
        /// way as CableBase's voltage and wire count.
        /// </summary>
        protected override void InitClass()
        {
            base.InitClass();

            _outsideDiameter = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.OUTSIDE_DIAMETER), true);
            _minBendRadius = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.BEND_RADIUS), new ValueHolder(1d));
            _fixedLength = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.FIXED_LENGTH), true);
        }

        public override void ImportGenericPart(QUADATO.Harness.Core.Library.GenericPart part)
        {
            base.ImportGenericPart(part);

            SetUpProperty(ref _outsideDiameter, FLEX_PROPERTY.OUTSIDE_DIAMETER, part.Properties);
            SetUpProperty(ref _minBendRadius, FLEX_PROPERTY.BEND_RADIUS, part.Properties);
            SetUpProperty(ref _fixedLength, FLEX_PROPERTY.FIXED_LENGTH, part.Properties);
        }

        /// <summary>
        /// The base export runs first, recounting wires and appending CableBase's four properties;
        /// Cable's three are appended after them.
        /// </summary>
        public override Core.Library.GenericPart ExportGenericPart()
        {
            Core.Library.GenericPart retVal = base.ExportGenericPart();

            retVal.Properties.Add(_outsideDiameter);
            retVal.Properties.Add(_minBendRadius);
            retVal.Properties.Add(_fixedLength);

            return retVal;
        }

        public override void FillSupportedProperties(List<Core.Props.FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);
            list.AddRange(new FLEX_PROPERTY[] 
            {
                FLEX_PROPERTY.BEND_RADIUS,
                FLEX_PROPERTY.OUTSIDE_DIAMETER,
                FLEX_PROPERTY.FIXED_LENGTH
            });

        }

        /// <summary>
        /// The outside diameter is the only property Cable adds to the needed list; bend radius and
        /// fixed length are just supported.
        /// </summary>
        public override void FillNeededProperties(List<FLEX_PROPERTY> list)
        {
            base.FillNeededProperties(list);
            list.Add(FLEX_PROPERTY.OUTSIDE_DIAMETER);
        }

        #endregion
    }

}
