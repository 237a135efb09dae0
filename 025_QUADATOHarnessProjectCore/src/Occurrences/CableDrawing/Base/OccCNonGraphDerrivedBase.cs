/*
 * Holds library, cost, weight and related part data for a non-graphical occurrence in a cable
 * drawing, plus a string identifier and an icon index. CopyProperties fills the local fields from
 * a source occurrence. The property getters return those local values only while the
 * rapid-prototype flag is set and a local value exists; otherwise they defer to the base class.
 * ShowProperty asks IsMyLibraryProperty first, and Countable there picks per-item or per-unit
 * fields. GetOriginDesignerID and GetSource find the data source whose parent ID matches the cable
 * unit's origin.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    [Serializable, SerializedClass("occcnongraphderrivedbase")]
    public abstract class OccCNonGraphDerrivedBase : OccCNonGraphBase, ICableDrawingDerrivedOcc
    {
        /// <summary>
        /// Identifier string exposed through IDW and MutateIDW; Initialize resets it to an empty
        /// string.
        /// </summary>
        [Serialized("uidw")]
        protected string _IDW;
        /// <summary>
        /// Icon index taken from the source occurrence in CopyProperties; it stays
        /// INVALID_ICON_INDEX until then.
        /// </summary>
        [Serialized("iidx")]
        protected int _iconIndex;

        /// <summary>
        /// Marks an icon index that has not been assigned; Initialize sets _iconIndex to this
        /// value.
        /// </summary>
        public const int INVALID_ICON_INDEX = -1;

        #region Constructors
        public OccCNonGraphDerrivedBase()
        {
            Initialize();
        }

        /// <summary>
        /// The organizer is passed to the base with an 'as' cast, so any organizer that is not a
        /// FlexCableDrawing reaches the base as null.
        /// </summary>
        public OccCNonGraphDerrivedBase(FlexBaseOrganizer organizer)
            : base((organizer as FlexCableDrawing))
        {
            Initialize();
        }

        public OccCNonGraphDerrivedBase(FlexBaseDesigner Organizer, string IDW)
            : this(Organizer)
        {
            // Initialize already ran through the chained constructor. It must run before the
            // assignment below, because it resets _IDW to empty and would otherwise wipe the value
            // passed in.
            Initialize();
            this.IDW = IDW;
        }

        public OccCNonGraphDerrivedBase(string IDW) : this()
        {
            // As in the other overload, the reset comes first so the IDW assignment that follows
            // survives.
            Initialize();
            this.IDW = IDW;
        }
        #endregion

        #region Editable Properties

        /// <summary>
        /// Read-only debug view of IconIndex, so -1 here means CopyProperties has not set an icon
        /// yet.
        /// </summary>
        [Editable(Name = "pgnIconIndex", Description = "pgdIconIndex", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public override int DBG_IconIndex
        {
            get
            {
                return IconIndex;
            }
        }

        /// <summary>
        /// Redeclared only to attach a read-only attribute; ShowProperty hides "Supplier" in any
        /// case.
        /// </summary>
        [Editable(Name = "pgnSupplierID", Description = "pgdSupplierID", Category = "pgcAdvanced", ReadOnly = true)]
        public override string Supplier
        {
            get
            {
                return base.Supplier;
            }
        }

        /// <summary>
        /// Same as Supplier: a read-only redeclaration that ShowProperty hides.
        /// </summary>
        [Editable(Name = "pgnManufacturerID", Description = "pgdManufacturerID", Category = "pgcAdvanced", ReadOnly = true)]
        public override string Manufacturer
        {
            get
            {
                return base.Manufacturer;
            }
        }

        [Editable(Name = "pgnWeightPerItem", Description = "pgdWeightPerItem", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MASS)]
        public override ValueHolder WeightPerItem
        {
            get
            {
                // Pattern shared by the overrides below: in rapid-prototype mode a non-null local
                // value copied by CopyProperties wins, and any other case falls back to the base
                // class value. Some getters test the RapidPrototype property and others the
                // _rapidPrototype field.
                if ((RapidPrototype) && (_weightPerItem != null))
                {
                    return _weightPerItem;
                }

                return base.WeightPerItem;
            }
        }

        [Editable(Name = "pgnWeightPerUnit", Description = "pgdWeightPerUnit", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MASS_PER_LENGTH)]
        public override ValueHolder WeightPerUnit
        {
            get
            {
                if ((_rapidPrototype) && (_weightPerUnit != null))
                {
                    return _weightPerUnit;
                }

                return base.WeightPerUnit;
            }
        }

        [Editable(Name = "pgnTemperature", Description = "pgdTemperature", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TEMPERATURE, ReadOnly = true)]
        public override ValueHolder Temperature
        {
            get
            {
                if ((RapidPrototype) && (_temperature != null))
                {
                    return _temperature;
                }

                return base.Temperature;
            }
        }

        [Editable(Name = "pgnMinimumOrderQuantity", Description = "pgdMinimumOrderQuantity", Category = "pgcAdvanced")]
        public override ValueHolder MinimumOrderQuantity
        {
            get
            {
                if ((RapidPrototype) && (_minimumOrderQuantity != null))
                {
                    return _minimumOrderQuantity;
                }

                return base.MinimumOrderQuantity;
            }
        }

        [Editable(Name = "pgnManufacturingColor", Description = "pgdManufacturingColor", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.COLOR)]
        public override ValueHolder ManufacturingColor
        {
            get
            {
                if ((RapidPrototype) && (_manufacturingColor != null))
                {
                    return _manufacturingColor;
                }

                return base.ManufacturingColor;
            }
        }

        [Editable(Name = "pgnCostPerItem", Description = "pgdCostPerItem", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MONEY)]
        public override ValueHolder CostPerItem
        {
            get
            {
                if ((RapidPrototype) && (_costPerItem != null))
                {
                    return _costPerItem;
                }

                return base.CostPerItem;
            }
        }

        [Editable(Name = "pgnCostPerUnit", Description = "pgdCostPerUnit", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MONEY)]
        public override ValueHolder CostPerUnit
        {
            get
            {
                if ((_rapidPrototype) && (_costPerUnit != null))
                {
                    return _costPerUnit;
                }

                return base.CostPerUnit;
            }
        }

        [Editable(Name = "pgnLeadTime", Description = "pgdLeadTime", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TIME)]
        public override ValueHolder LeadTime
        {
            get
            {
                if ((RapidPrototype) && (_leadTime != null))
                {
                    return _leadTime;
                }

                return base.LeadTime;
            } 
        }

        [Editable(Name = "pgnIDW", Category = "DEBUG", ReadOnly = true)]
        public string IDW
        {
            get
            {
                return _IDW;
            }
            set
            {
                _IDW = value;
            }
        }

        /// <summary>
        /// Writes the same field as the IDW setter, bypassing the property.
        /// </summary>
        public void MutateIDW(string newIDW)
        {
            _IDW = newIDW;
        }

        #endregion
        /// <summary>
        /// Walks the organizer's data sources in order and returns the first one whose ParentID
        /// equals the origin designer ID, or null if none matches.
        /// </summary>
        public IDataSource GetSource()
        {
            string ID = string.Empty;
            string tempStr = string.Empty;

            ID = GetOriginDesignerID();

            foreach (IDataSource source in (_organizer as IFlexStudioDocumentWithDataSource).DataSources.GetSources())
            {
                if (source.ParentID == ID)
                {
                    return source;
                }
            }

            return null;
        }
        /// <summary>
        /// Returns an empty string unless the organizer is a FlexCableDrawing and a cable unit is
        /// found. Only the first out value of GetCableUnitOriginInfo is kept; tempStr is discarded.
        /// </summary>
        public string GetOriginDesignerID()
        {
            string ID = string.Empty;
            string tempStr = string.Empty;

            if (_organizer is FlexCableDrawing)
            {
                var occ = this.GetCableUnit();
                if (occ != null)
                {
                    CableDrawing.CableDrawingDataSource.GetCableUnitOriginInfo(occ, out ID, out tempStr);
                }
            }

            return ID;
        }


        /// <summary>
        /// A null source leaves every field unchanged. The copied LibID, LibVersion and SupplierID
        /// later make up GetLibKey.
        /// </summary>
        public virtual void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            if (sourceOccurrence != null)
            {
                _libID = sourceOccurrence.LibID;
                _libVersion = sourceOccurrence.LibVersion;
                _leadTime = sourceOccurrence.LeadTime.Clone();
                _costPerItem = sourceOccurrence.CostPerItem.Clone();
                _costPerUnit = sourceOccurrence.CostPerUnit.Clone();
                _manufacturingColor = sourceOccurrence.ManufacturingColor.Clone();
                _minimumOrderQuantity = sourceOccurrence.MinimumOrderQuantity.Clone();
                _temperature = sourceOccurrence.Temperature.Clone();
                _weightPerItem = sourceOccurrence.WeightPerItem.Clone();
                // Like the neighbouring values, WeightPerUnit is assigned with Clone(), so
                // this field refers to its own instance.
                _weightPerUnit = sourceOccurrence.WeightPerUnit.Clone();
                _rapidPrototype = sourceOccurrence.RapidPrototype;
                _supplierID = sourceOccurrence.SupplierID;
                _inBom = sourceOccurrence.InBom; 
                _rapidPrototype = sourceOccurrence.RapidPrototype;
                // The icon index is computed from the source occurrence, not copied from a field
                // on it.
                _iconIndex = Occurrence3DIconProvider.GetIconIndex(sourceOccurrence);
            }
        }

        /// <summary>
        /// Joins library ID, version and supplier with '#'; for example ID "A", version 3 and
        /// supplier "S" give "A#3#S".
        /// </summary>
        public string GetLibKey()
        {
            return _libID + "#" + _libVersion.ToString() + "#" + _supplierID;
        }
        /// <summary>
        /// Looks for a parent that is an assembly OccCConnectableObject and collects the control
        /// path end symbols the drawing has slaved to it. With no such parent the result is an
        /// empty list, never null.
        /// </summary>
        public virtual IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            List<OccCGraphBase> bomAnnParentOccs = new List<OccCGraphBase>();
            BaseOccurrence parent = Parents.SingleOrDefaultSafe(item => (item is OccCConnectableObject) && (item as OccCConnectableObject).IsAssembly);
            if(parent != null)
            {
                foreach(OccCControlPathEndSymbol cps in this.CableDrawing
                    .GetSlavedOccs<OccCControlPathEndSymbol, OccCControlPathEndSymbol>(parent))
                {
                    bomAnnParentOccs.Add(cps);
                }
            }
            return bomAnnParentOccs;
        }
        /// <summary>
        /// Three-way answer for ShowProperty: true shows, false hides, and null means this method
        /// does not decide. The per-unit and per-item pairs are exclusive; with Countable false,
        /// WeightPerUnit and CostPerUnit show while WeightPerItem and CostPerItem hide.
        /// </summary>
        protected virtual bool? IsMyLibraryProperty(string propertyName)
        {
            if (propertyName == "LibraryName")
            {
                return true;
            }
            if (propertyName == "LibraryVariant")
            {
                return true;
            }
            if (propertyName == "LeadTime")
            {
                return true;
            }
            if (propertyName == "Temperature")
            {
                return true;
            }
            if (propertyName == "ManufacturingColor")
            {
                return true;
            }
            if (propertyName == "MinimumOrderQuantity")
            {
                return true;
            }
            if (propertyName == "ERPNumber")
            {
                return true;
            }
            if (propertyName == "PG_AlternativeParts")
            {
                return false;
            }
            if (propertyName == "WeightPerUnit")
            {
                return !Countable;
            }
            if (propertyName == "CostPerUnit")
            {
                return !Countable;
            }
            if (propertyName == "WeightPerItem")
            {
                return Countable;
            }
            if (propertyName == "CostPerItem")
            {
                return Countable;
            }

            return null;
        }

        /// <summary>
        /// Runs from every constructor and puts the copied values in an invalid state until
        /// CopyProperties replaces them.
        /// </summary>
        private void Initialize()
        {
            _leadTime = ValueHolder.Invalid;
            _costPerItem = ValueHolder.Invalid;
            _manufacturingColor = ValueHolder.Invalid;
            _minimumOrderQuantity = ValueHolder.Invalid;
            _temperature = ValueHolder.Invalid;
            _weightPerItem = ValueHolder.Invalid;
            _IDW = string.Empty;
            _iconIndex = INVALID_ICON_INDEX;

            // Registers a field named "ad" of type bool with Extension.AddRemovedField.
            Extension.AddRemovedField(this, "ad", typeof(bool));
        }

        /// <summary>
        /// Adds Delete to whatever the base disables, so these occurrences cannot be deleted
        /// through the default actions.
        /// </summary>
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return base.GetDefaultDisabledActions() | OccurrenceActionType.Delete;
        }

        /// <summary>
        /// Returns itself, since this occurrence is already the derived representative.
        /// </summary>
        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
        {
            return this;
        }

        /// <summary>
        /// Order matters: the library decision comes first, so a true from IsMyLibraryProperty
        /// cannot be overridden by the checks below. Supplier and manufacturer entries are hidden,
        /// IDW shows only while RedPillMod.IsActive, and any other name goes to the base class.
        /// </summary>
        public override bool ShowProperty(string propertyName)
        {
            bool? result = IsMyLibraryProperty(propertyName);
            if (result.HasValue)
            {
                return result.Value;
            }

            if (propertyName == "PG_SupplierID")
            {
                return false;
            }
            if (propertyName == "PG_ManufacturerID")
            {
                return false;
            }
            if (propertyName == "Supplier")
            {
                return false;
            }
            if (propertyName == "Manufacturer")
            {
                return false;
            }

            if (propertyName == "IDW")
            {
                return RedPillMod.IsActive;
            }

            return base.ShowProperty(propertyName);
        }

        /// <summary>
        /// Defaults to false, so the per-unit weight and cost fields are shown. Subclasses override
        /// this to switch to the per-item fields.
        /// </summary>
        protected virtual bool Countable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Read-only outside the class; only Initialize and CopyProperties write the backing field.
        /// </summary>
        public int IconIndex
        {
            get
            {
                return _iconIndex;
            }
        }
    }
}
