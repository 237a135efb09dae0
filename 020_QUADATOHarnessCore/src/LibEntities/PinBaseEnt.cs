/*
 * Abstract base for pin-style connection library entities. It holds linked part references (plug,
 * seals, wire terminals), a per-pin info list, dimensioning points and six Property values. The
 * properties follow the usual InitClass, ImportGenericPart and ExportGenericPart cycle, while the
 * references and lists are serialized as separate named blocks in Save and read back in Load.
 * UpdateLinkedEntities and GetLinkedEntities walk both the entity-level references and those of
 * every PinInfo returned by GetPinInfoList, which subclasses may override to change which pins are
 * visited.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Abstract base pin
    /// </summary>
    public abstract class PinBaseEnt : ConnectionBase, IWithLinkedEntities, IDimensionPointsLibEntity
    {
        #region PROPERTIES

        /// <summary>
        /// Allocated in the constructor, so these are non-null on a new instance; Load may replace
        /// them with deserialized objects.
        /// </summary>
        private GUIDVerList _wireTerminals;
        private GUIDVerList _seals;
        protected GUIDVerClass _plug;
        private PinInfoList _pinList; 
        
        /// <summary>
        /// Created in InitClass rather than the constructor, and possibly replaced by
        /// ImportGenericPart.
        /// </summary>
        protected Property _addOnLen;
        protected Property _stripLen;
        protected Property _finishing;
        protected Property _options;
        protected Property _cavity_Size;
        protected Property _pinCount;

        /// <summary>
        /// Persisted by Save under the "mps_info" key.
        /// </summary>
        protected PointInfoList _dimensioningPoints;

        #endregion

        public abstract PinType PinType { get; }

        /// <summary>
        /// Static so a pin-count Property built from the same definition can be created without an
        /// instance; InitClass uses it for _pinCount.
        /// </summary>
        public static Property GetPinCountProperty()
        {
            return new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.PIN_COUNT ), true );
        }

        /// <summary>
        /// Returns true for any input and pin type; neither argument is inspected.
        /// </summary>
        public static bool ValidatePinNames( IEnumerable<PinInfo> infoList, PinType pinType )
        {
            return true;
        }

        protected PinBaseEnt()
        {
            _wireTerminals = new GUIDVerList();
            _seals = new GUIDVerList();
            _plug = new GUIDVerClass();
            _pinList = new PinInfoList();
            _dimensioningPoints = new PointInfoList();
        }

        /// <summary>
        /// Pin Connector part.
        /// </summary>
        public GUIDVerClass Plug
        {
            get { return _plug; }
            set { _plug = value; }
        }

        /// <summary>
        /// Pin Connector seals.
        /// </summary>
        public GUIDVerList Seals
        {
            get { return _seals; }
            set { _seals = value; }
        }

        /// <summary>
        /// AddOn length property
        /// </summary>
        [PropAttribute( FLEX_PROPERTY.ADD_ON_LENGTH )]
        public Property AddOnLen
        {
            get { return _addOnLen; }
            set { _addOnLen = value; }
        }

        /// <summary>
        /// Stripping length property
        /// </summary>
        [PropAttribute( FLEX_PROPERTY.STRIP_LENGTH )]
        public Property StripLen
        {
            get { return _stripLen; }
            set { _stripLen = value; }
        }

        /// <summary>
        /// Pin Connector finishing process
        /// </summary>
        [PropAttribute( FLEX_PROPERTY.FINISHING )]
        public Property Finishing
        {
            get { return _finishing; }
            set { _finishing = value; }
        }

        /// <summary>
        /// Options property
        /// </summary>
        [PropAttribute(FLEX_PROPERTY.CONNECTOR_OPTIONS )]
        public Property Options
        {
            get { return _options; }
            set { _options = value; }
        }

        /// <summary>
        /// Indicates whether terminal buying includes plugging
        /// </summary>
        public bool TerminalOnPinRequired
        {
            get
            {
                // Casts the options number to int and then to ConnectorOptions flags; if, for
                // example, the value holds the TerminalOnPin bit together with other flags, the
                // result is still true. _options must already be set, otherwise this throws.
                return ((ConnectorOptions)(int)_options.ValueHolder.NumVal).HasFlag(ConnectorOptions.TerminalOnPin);
            }
        }

        /// <summary>
        /// Cavity size.
        /// </summary>
        [PropAttribute( FLEX_PROPERTY.CAVITY_SIZE )]
        public Property CavitySize
        {
            get { return _cavity_Size; }
            set { _cavity_Size = value; }
        }

        /// <summary>
        /// List of pin info entities.
        /// </summary>
        public PinInfoList Pins
        {
            get { return _pinList; }
            set { _pinList = value; }
        }

        [PropAttribute( FLEX_PROPERTY.PIN_COUNT )]
        public Property PinCount
        {
            get { return _pinCount; }
            set { _pinCount = value; }
        }

        /// <summary>
        /// List of pin terminals.
        /// </summary>
        public GUIDVerList WireTerminals 
        {
            get { return _wireTerminals; }
            set { _wireTerminals = value; }
        }

        public PointInfoList DimensioningPoints
        {
            get { return _dimensioningPoints; }
            set { _dimensioningPoints = value; }
        }

        /// <summary>
        /// The base accepts every pin and writes nothing to err; overrides can append messages and
        /// return false.
        /// </summary>
        public virtual bool ValidatePins( StringBuilder err, string OwnerName )
        {
            return true;
        }

        /// <summary>
        /// Get pin info entries of the connector.
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<PinInfo> GetPinInfoList()
        {
            // Returns the Pins list itself. The linked-entity methods iterate through this method,
            // so an override changes which pins they see.
            return Pins;
        }

        #region BaseClass methods implementation

        public override void ImportGenericPart( GenericPart part )
        {
            base.ImportGenericPart( part );

            SetUpProperty( ref _addOnLen, FLEX_PROPERTY.ADD_ON_LENGTH, part.Properties );
            SetUpProperty( ref _stripLen, FLEX_PROPERTY.STRIP_LENGTH, part.Properties );
            SetUpProperty( ref _finishing, FLEX_PROPERTY.FINISHING, part.Properties );
            SetUpProperty( ref _options, FLEX_PROPERTY.CONNECTOR_OPTIONS, part.Properties );
            SetUpProperty( ref _cavity_Size, FLEX_PROPERTY.CAVITY_SIZE, part.Properties );
            SetUpProperty( ref _pinCount, FLEX_PROPERTY.PIN_COUNT, part.Properties );
        }

        public override GenericPart ExportGenericPart()
        {
            GenericPart p = base.ExportGenericPart();

            //Pin specific properties are initialized in InitClass(), so don't initialize them here.
            p.Properties.Add( _addOnLen );
            p.Properties.Add( _stripLen );
            p.Properties.Add( _finishing );
            p.Properties.Add( _options );
            p.Properties.Add( _cavity_Size );
            p.Properties.Add( _pinCount );

            return p;
        }

        /// <summary>
        /// The PIN_COUNT property is created through GetPinCountProperty so it matches what the
        /// static helper produces.
        /// </summary>
        protected override void InitClass()
        {
            base.InitClass();

            _finishing = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.FINISHING ), true);
            _addOnLen = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.ADD_ON_LENGTH ), true);
            _stripLen = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.STRIP_LENGTH ), true);
            _options = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.CONNECTOR_OPTIONS ), true);
            _cavity_Size = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.CAVITY_SIZE ), true);
            _pinCount = GetPinCountProperty();
        }

        protected override void SaveGeometryImportedFlag( int fid, IStorage storage )
        {
            base.SaveGeometryImportedFlag(fid, storage);
            // The "Imported3d_Flag" block is written with null data; Load reads this key only
            // under specific parameters.
            if (storage != null)
                storage.StorageSaveImmediately(fid, "Imported3d_Flag", null, false);
        }

        public override void Save( int fid, IStorage storage )
        {
            base.Save( fid, storage );

            // Each object is serialized even when storage is null; only the write is skipped.
            var bytes=  FileManager.SerializeObject( _wireTerminals );
            if ( storage != null )
                storage.StorageSaveImmediately( fid, "terminators", bytes, false );

            bytes = FileManager.SerializeObject( _seals );
            if (storage != null)
                storage.StorageSaveImmediately(fid, "seals", bytes, false);

            bytes = FileManager.SerializeObject( _plug );
            if (storage != null)
                storage.StorageSaveImmediately(fid, "plug", bytes, false);

            bytes = FileManager.SerializeObject(_dimensioningPoints);
            if (storage != null)
                storage.StorageSaveImmediately(fid, "mps_info", bytes, false);

            string blockKey = "pin_list";
            // An empty pin list is stored as a zero-length block, which Load treats as absent and
            // so keeps its existing list.
            if ( Pins.Count == 0 )
            {
                if( storage != null )
                    storage.StorageSaveImmediately(fid, blockKey, new byte[0], false);
            }
            else
            {
                bytes = FileManager.SerializeObject( _pinList );
                if ( storage != null )
                    storage.StorageSaveImmediately(fid, blockKey, bytes, false);
            }
        }

        public override bool Load( int fid, IStorageRead storage, ILibEntityLoadParameters parameters = null )
        {
            // An entity that is already loaded returns true immediately, without re-reading
            // anything.
            if (Loaded)
                return true;

            base.Load( fid, storage, parameters );

            // A fid of -1 returns after the base load without reading any named block.
            if ( fid == -1 )
                return true;

            // This flag is read only when there are no parameters or LoadQuadato3DMacro is set.
            // The result is not used afterwards.
            var ld = ((parameters == null || parameters.LoadQuadato3DMacro) ? storage?.StorageGetDataBuffer(fid, "Imported3d_Flag", false) : null);

            // A block that is missing or zero-length leaves the field unchanged. Terminators and
            // dimensioning points are deserialized without a try, so their exceptions propagate,
            // while seal and plug failures are swallowed and the previous value is kept.
            var terminators = storage?.StorageGetDataBuffer(fid, "terminators", false);
            if ( terminators != null && terminators.Length > 0 )
                _wireTerminals = ( GUIDVerList )FileManager.DeserializeObject( terminators );

            var seals = storage?.StorageGetDataBuffer(fid, "seals", false);
            if (seals != null && seals.Length > 0)
            {
                try
                {
                    _seals = (GUIDVerList)FileManager.DeserializeObject(seals);
                }
                catch
                {                    
                }
            }

            var plug = storage?.StorageGetDataBuffer(fid, "plug", false);
            if (plug != null && plug.Length > 0)
            {
                try
                {
                    _plug = (GUIDVerClass)FileManager.DeserializeObject(plug);
                }
                catch
                {                 
                }
            }

            var pinListRead = true;
            var pinList = storage?.StorageGetDataBuffer(fid, "pin_list", false);
            if ( pinList != null && pinList.Length > 0)
            {
                try
                {
                    // If the deserialized object is not a PinInfoList, the list is left unchanged
                    // and pinListRead stays true; only a thrown exception sets it to false.
                    if( FileManager.DeserializeObject( pinList ) is PinInfoList newList )
                        _pinList = newList;
                }
                catch
                {
                    pinListRead = false;
                }
            }

            var pointsInfo = storage?.StorageGetDataBuffer(fid, "mps_info", false);
            if (pointsInfo != null && pointsInfo.Length > 0)
            {
                _dimensioningPoints = (PointInfoList)FileManager.DeserializeObject(pointsInfo);
            }

            // The result reflects only the pin-list block; the other blocks never make Load return
            // false.
            return pinListRead;
        }

        /// <summary>
        /// Is this entity can be included to parts count report.
        /// </summary>
        /// <returns></returns>
        public override bool IsNotCountable()
        {
            return false;
        }

        public override void FillSupportedProperties( List<FLEX_PROPERTY> list )
        {
            base.FillSupportedProperties( list );

            list.AddRange( new[]
                {
                    FLEX_PROPERTY.ADD_ON_LENGTH,
                    FLEX_PROPERTY.STRIP_LENGTH,
                    FLEX_PROPERTY.CONNECTOR_OPTIONS,
                    FLEX_PROPERTY.FINISHING,
                    FLEX_PROPERTY.CAVITY_SIZE
                } );
        }

        #endregion

        #region IWithLinkedEntities Members

        public virtual bool UpdateLinkedEntities( PartLinkChanges changes, bool isNewPart )
        {
            // The plug is passed by ref so a replacement reference can be stored. Using |= instead
            // of || means every update runs, and the result is true if any of them changed
            // something.
            bool isChanged = TryUpdateLinkedEntity( ref _plug, changes, isNewPart );
            isChanged |= TryUpdateLinkedEntitiesList( Seals, changes, isNewPart );
            isChanged |= TryUpdateLinkedEntitiesList( WireTerminals, changes, isNewPart );

            foreach( var pinInfo in GetPinInfoList() )
            {
                // The ref writes any replacement plug straight into the PinInfo being iterated.
                isChanged |= TryUpdateLinkedEntity( ref pinInfo.Plug, changes, isNewPart );
                isChanged |= TryUpdateLinkedEntitiesList( pinInfo.Seals, changes, isNewPart );
                isChanged |= TryUpdateLinkedEntitiesList( pinInfo.WireTerminals, changes, isNewPart );
            }

            return isChanged;
        }

        public virtual List<GUIDVer> GetLinkedEntities()
        {
            // The entity plug comes first, then seals, terminals and each pin's references;
            // duplicates are kept, and a plug is added even when it is empty.
            var result = new List<GUIDVer> { Plug };
            result.AddRange( Seals.Select( s => ( GUIDVer )s ) );
            result.AddRange( WireTerminals.Select( wt => ( GUIDVer )wt ) );

            foreach( var pinInfo in GetPinInfoList() )
            {
                result.Add( pinInfo.Plug );
                result.AddRange( pinInfo.Seals.Select( s => ( GUIDVer )s ) );
                result.AddRange( pinInfo.WireTerminals.Select( wt => ( GUIDVer )wt ) );
            }

            return result;
        }

        #endregion
    }
}
