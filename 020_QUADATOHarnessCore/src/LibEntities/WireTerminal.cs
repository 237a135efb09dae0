using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Wire's terminal part. Part of Connector.
    /// </summary>
    public class WireTerminal : ConnectorBase
    {
    
        /// <summary>
        /// The applicators property.
        /// </summary>
        private GUIDVerList _applicators;
 
        /// <summary>
        /// WithProtection starts from a ValueHolder holding false, not from the flag the other
        /// properties use.
        /// </summary>
        private Property _withProtection;
        
        #region WireTEminal properties
        /// <summary>
        /// WIREs Terminal Properties
        /// </summary>        
        private Property _coreDiameter;         // Size of wire (for which terminal is desinged).
        private Property _material;             // Material of terminal.
        private Property _outDiameter;          // Terminal's diameter
        private Property _finish;               // Finish of terminal.
        private Property _pulloffForce;         // Force required to pull the wire off the terminal.
        private Property _insulationCrimp;	    // Whether Insulation crimp exists.
        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public WireTerminal()
        {
            // The list is created here so Load, Save and GetLinkedEntities can use it when no
            // stored applicators exist.
            _applicators = new GUIDVerList();
        }

        /// <summary>
        /// Constructor from library part.
        /// </summary>
        /// <param name="p">Generic library part, containing all necessary properties.</param>
        public WireTerminal(GenericPart p)
            : this()
        {
            // Chains to the default constructor first, so the applicator list exists before import
            // runs.
            ImportGenericPart(p);
        }

        /// <summary>
        /// Is there a 2D view?
        /// </summary>
        /// <value><c>true</c> if has 2D view; otherwise, <c>false</c>.</value>
        public bool Has2DView
        {
            // True only if at least one view has type V_2D; an empty view list gives false.
            get { return Views.Any(view => view.Typ == ViewType.V_2D); }
        }

        /// <summary>
        /// Applicator Entity
        /// </summary>
        /// <see cref="QUADATO.Harness.Core.Common.GUIDVer"/>
        public GUIDVerList Applicators
        {
            get { return _applicators; }
            set { _applicators = value; }
        }

        /// <summary>
        /// Gets the type of the pin.
        /// </summary>
        /// <value>The type of the pin.</value>
        public override PinType PinType
        {
            get { return PinType.ConnectorPin; }
        }

        /// <summary>
        /// Gets or sets the size of the core.
        /// </summary>
        /// <value>The size of the core.</value>
        public Property CoreSize
        {
            get { return _coreDiameter; }
            set { _coreDiameter = value; }
        }

        /// <summary>
        /// Gets or sets the size of the outside diameter.
        /// </summary>
        /// <value>The size of the outside diameter.</value>
        public Property OutsideDiameter
        {
            get { return _outDiameter; }
            set { _outDiameter = value; }
        }

        /// <summary>
        /// Gets or sets the base material.
        /// </summary>
        /// <value>The base material.</value>
        public Property BaseMaterial
        {
            get { return _material; }
            set { _material = value; }
        }

        /// <summary>
        /// Gets or sets the plating.
        /// </summary>
        /// <value>The plating.</value>
        public Property Plating
        {
            get { return _finish; }
            set { _finish = value; }
        }

        /// <summary>
        /// Gets or sets the with protection.
        /// </summary>
        /// <value>The with protection.</value>
        public Property WithProtection
        {
            get { return _withProtection; }
            set { _withProtection = value; }
        }

        /// <summary>
        /// Gets or sets the pulloff force.
        /// </summary>
        /// <value>The pulloff force.</value>
        public Property PulloffForce
        {
            get { return _pulloffForce; }
            set { _pulloffForce = value; }
        }

        /// <summary>
        /// Gets or sets the insulation crimp.
        /// </summary>
        /// <value>The insulation crimp.</value>
        public Property InsulationCrimp
        {
            get { return _insulationCrimp; }
            set { _insulationCrimp = value; }
        }

        /// <summary>
        /// Gets the type of the category.
        /// </summary>
        /// <value>The type of the category.</value>
        public override CategoryType CategoryType
        {
            get { return CategoryType.WireTerminal; }
        }

        #region Import/Export part
        /// <summary>
        /// Imports from generic part.
        /// </summary>
        /// <param name="part">The part.</param>
        public override void ImportGenericPart(GenericPart part)
        {
            //base
            base.ImportGenericPart(part);

            //specific
            SetUpProperty(ref _coreDiameter, FLEX_PROPERTY.CORE_DIAMETER, part.Properties);
            SetUpProperty(ref _outDiameter, FLEX_PROPERTY.DIAMETER, part.Properties);
            SetUpProperty(ref _material, FLEX_PROPERTY.MATERIAL, part.Properties);
            // The finish maps to FINISHING, which is imported and exported but not listed in
            // FillSupportedProperties.
            SetUpProperty(ref _finish, FLEX_PROPERTY.FINISHING, part.Properties);
            SetUpProperty(ref _withProtection, FLEX_PROPERTY.WITH_PROTECTION, part.Properties);
            SetUpProperty(ref _pulloffForce, FLEX_PROPERTY.PULLOFF_FORCE, part.Properties);
            SetUpProperty(ref _insulationCrimp, FLEX_PROPERTY.TERMINAL_INSULATIONCRIMP, part.Properties);

            // Set again after import because SetUpProperty can replace these Property instances,
            // dropping the min/max interval set in InitClass.
            _coreDiameter.ValueHolder.IntervalSupp = QUADATO.Harness.Common.INTERVAL_SUPPORT.BOTH;
            _outDiameter.ValueHolder.IntervalSupp = QUADATO.Harness.Common.INTERVAL_SUPPORT.BOTH;
        }

        /// <summary>
        /// Exports to generic part.
        /// </summary>
        /// <returns>GenericPart.</returns>
        public override GenericPart ExportGenericPart()
        {
            //base
            var part = base.ExportGenericPart();

            //specific
            part.Properties.Add(_coreDiameter);
            // The same seven properties are added in the same order as in ImportGenericPart.
            part.Properties.Add(_outDiameter);
            part.Properties.Add(_material);
            part.Properties.Add(_finish);
            part.Properties.Add(_withProtection);
            part.Properties.Add(_pulloffForce);
            part.Properties.Add(_insulationCrimp);

            return part;
        }
        #endregion

        // applicators entity should be saved as well
        private const string CHUNK_APPLI = "applicators";

        /// <summary>
        /// Saves all terminal's members.
        /// </summary>
        /// <param name="fid">The file id.</param>
        /// <param name="storageWrite">The storage.</param>
        public override void Save(int fid, IStorage storageWrite)
        {
            base.Save(fid, storageWrite);

            // The list is serialized even when storageWrite is null; it is only written when a
            // storage exists.
            byte[] bytesAppli = FileManager.SerializeObject(_applicators);
            if (storageWrite != null) storageWrite.StorageSaveImmediately(fid, CHUNK_APPLI, bytesAppli);
        }

        /// <summary>
        /// Loads data from db.
        /// </summary>
        /// <param name="fid">The file id.</param>
        /// <param name="storage">The storage.</param>
        /// <param name="parameters">The optional library parameters, to be used in derived classes.</param>
        public override bool Load(int fid, IStorageRead storage, ILibEntityLoadParameters parameters = null)
        {
            // A second call returns at once and leaves the applicator list untouched.
            if (Loaded) return true;

            base.Load(fid, storage, parameters);

            // An fid of -1 skips the applicator chunk, keeping the list from the constructor.
            if (fid == -1) return true;

            // applicators list storage
            var buffWire = storage != null ? storage.StorageGetDataBuffer(fid, CHUNK_APPLI) : null;
            // A missing or empty chunk keeps the current list rather than clearing it.
            if (buffWire != null && buffWire.Length > 0)
            {
                var l = FileManager.DeserializeObject(buffWire) as GUIDVerList;
                // A buffer that does not deserialize to a GUIDVerList leaves the list unchanged.
                if (l != null) _applicators = l;
            }

            return true;
        }

        public override void FillNeededProperties(List<FLEX_PROPERTY> list)
        {
            base.FillNeededProperties(list);

            // The core diameter and outer diameter must both be assigned; the rest is optional.
            list.Add(FLEX_PROPERTY.CORE_DIAMETER);
            list.Add(FLEX_PROPERTY.DIAMETER);
        }

        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);

            list.AddRange(new[]
            {
                FLEX_PROPERTY.CORE_DIAMETER,
                FLEX_PROPERTY.DIAMETER,
                FLEX_PROPERTY.MATERIAL,
                FLEX_PROPERTY.WITH_PROTECTION,
                FLEX_PROPERTY.PULLOFF_FORCE,
                FLEX_PROPERTY.TERMINAL_INSULATIONCRIMP
            });
        }

        /// <summary>
        /// Initializes WireTerminal properties.
        /// </summary>
        protected override void InitClass()
        {
            base.InitClass();

            _coreDiameter   = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CORE_DIAMETER), true);
            _outDiameter    = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.DIAMETER), true);           
            _material       = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MATERIAL), true);
            _finish         = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.FINISHING), true);
            // Protection defaults to false.
            _withProtection = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.WITH_PROTECTION), new ValueHolder(false));
            _insulationCrimp = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.TERMINAL_INSULATIONCRIMP), true);
            //manual fix, because of backward compatibility for mapping (case senstivity)
            _insulationCrimp.ValueHolder.SetUp(true);
            _pulloffForce   = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.PULLOFF_FORCE), true);

            // Both diameters hold min/max intervals, matching what ImportGenericPart sets again
            // after import.
            _coreDiameter.ValueHolder.IntervalSupp = QUADATO.Harness.Common.INTERVAL_SUPPORT.BOTH;
            _outDiameter.ValueHolder.IntervalSupp = QUADATO.Harness.Common.INTERVAL_SUPPORT.BOTH;
        }

        /// <summary>
        /// Updates the linked entities, the applicators included.
        /// </summary>
        /// <param name="changes">The changes.</param>
        /// <param name="isNewPart">whether the part is new</param>
        /// <returns>true if anything was updated</returns>
        public override bool UpdateLinkedEntities(PartLinkChanges changes, bool isNewPart)
        {
            // The non-short-circuit | makes sure both the base links and the applicators are
            // updated even when the first returns true.
            return base.UpdateLinkedEntities(changes, isNewPart) | TryUpdateLinkedEntitiesList(_applicators, changes, isNewPart);
        }

        public override List<GUIDVer> GetLinkedEntities()
        {
            // Applicators are appended after the base links; the result is a new list.
            return base.GetLinkedEntities().Concat(_applicators.Select(app => (GUIDVer) app)).ToList();
        }
    }
}
