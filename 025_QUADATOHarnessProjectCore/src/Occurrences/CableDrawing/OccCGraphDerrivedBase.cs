/*
 * Provides the shared base for cable-drawing occurrences that are derived from a library entity or
 * from another occurrence. Each commercial property getter returns a locally held value while
 * RapidPrototype is set and that value is non-null, and otherwise falls back to the base class
 * value. Initialize sets those local values to ValueHolder.Invalid, and CopyProperties later fills
 * them, together with library identity and icon index, from a source occurrence. ShowProperty asks
 * IsMyLibraryProperty first, then its own list of names, then the base class. GetSource and
 * GetOriginDesignerID find the data source whose ParentID matches the cable unit's panel layout
 * ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	[Serializable]
	[SerializedClass("occcgraphderrivedbase")]
	public abstract class OccCGraphDerrivedBase : OccCGraphBase, ICableDrawingDerrivedOcc, ICableDrawingOccurrence, IDrawingOccurrence, IOccurrence, IRelationTarget, ICloneable, ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, Common.Interfaces.IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IDerivedDrawingOccurrence, IDrawing2DAccessory
	{
		/// <summary>
		/// Same value that Initialize gives _iconIndex.
		/// </summary>
		public const int INVALID_ICON_INDEX = -1;

		[Editable(Name = "pgnSupplierID", Description = "pgdSupplierID", Category = "pgcAdvanced", ReadOnly = true)]
		public override string Supplier
		{
			get
			{
				return base.Supplier;
			}
		}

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
				// The same rule applies to each overridden value property below: the local copy
				// wins only while RapidPrototype is on and the field is non-null, and otherwise
				// the base class value is returned.
				if (RapidPrototype && _weightPerItem != null)
				{
					return _weightPerItem;
				}
				return base.WeightPerItem;
			}
		}

		[Editable(Name = "pgnCostPerItem", Description = "pgdCostPerItem", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MONEY)]
		public override ValueHolder CostPerItem
		{
			get
			{
				if (RapidPrototype && _costPerItem != null)
				{
					return _costPerItem;
				}
				return base.CostPerItem;
			}
		}

		[Editable(Name = "pgnTemperature", Description = "pgdTemperature", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TEMPERATURE, ReadOnly = true)]
		public override ValueHolder Temperature
		{
			get
			{
				if (RapidPrototype && _temperature != null)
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
				if (RapidPrototype && _minimumOrderQuantity != null)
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
				if (RapidPrototype && _manufacturingColor != null)
				{
					return _manufacturingColor;
				}
				return base.ManufacturingColor;
			}
		}

		[Editable(Name = "pgnLeadTime", Description = "pgdLeadTime", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TIME)]
		public override ValueHolder LeadTime
		{
			get
			{
				if (RapidPrototype && _leadTime != null)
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

		[Editable(Name = "pgnIconIndex", Description = "pgdIconIndex", Category = "DEBUG", ReadOnly = true, LRSable = false)]
		public override int DBG_IconIndex
		{
			get
			{
				return IconIndex;
			}
		}

		[SerializedAttribute("iidx")]
		protected int _iconIndex;

		[SerializedAttribute("uidw")]
		protected string _IDW;

		public OccCGraphDerrivedBase()
		{
			// Starts the local value fields at ValueHolder.Invalid, IDW at empty and the icon
			// index at -1.
			Initialize();
		}

		public OccCGraphDerrivedBase(FlexCableDrawing organizer)
			: base(organizer)
		{
			Initialize();
			_IDW = IDW;
		}

		public OccCGraphDerrivedBase(string IDW, FlexCableDrawing organizer)
			: base(organizer)
		{
			Initialize();
			_IDW = IDW;
		}

		/// <summary>
		/// This constructor skips Initialize, so _iconIndex keeps the int default of 0 and the
		/// value fields keep whatever the base constructor leaves, instead of being set to -1 and
		/// Invalid.
		/// </summary>
		public OccCGraphDerrivedBase(FlexCableDrawing CableDrawing, LibEntity LibEntity, string IDW)
			: base(CableDrawing, LibEntity)
		{
			_IDW = IDW;
		}

		private void Initialize()
		{
			_leadTime = ValueHolder.Invalid;
			_costPerItem = ValueHolder.Invalid;
			_manufacturingColor = ValueHolder.Invalid;
			_minimumOrderQuantity = ValueHolder.Invalid;
			_temperature = ValueHolder.Invalid;
			_weightPerItem = ValueHolder.Invalid;
			_IDW = string.Empty;
			_iconIndex = -1;
			this.AddRemovedField("ad", typeof(bool));
		}

		/// <summary>
		/// Returns true or false to decide a property's visibility outright, or null to let
		/// ShowProperty go on to its own checks. For example, "WeightPerUnit" on a countable
		/// occurrence gives false, so it is hidden, while "WeightPerItem" gives true.
		/// </summary>
		protected virtual bool? IsMyLibraryProperty(string propertyName)
		{
			if (propertyName == "LibraryName")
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

		public void MutateIDW(string newIDW)
		{
			_IDW = newIDW;
		}

		public string GetLibKey()
		{
			// Joins library ID, version and supplier ID with '#', so ID "A", version "3" and
			// supplier "S" give "A#3#S".
			return _libID + "#" + _libVersion + "#" + _supplierID;
		}

		/// <summary>
		/// Returns a list holding only this occurrence; overrides can supply other parents for BOM
		/// annotation.
		/// </summary>
		public virtual IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
		{
			return new List<OccCGraphBase>
			{
				this
			};
		}

		/// <summary>
		/// Returns the first data source whose ParentID equals the origin designer ID, or null when
		/// none matches. The organizer is cast with 'as', so an organizer without data sources
		/// yields null and the DataSources access then throws.
		/// </summary>
		public IDataSource GetSource()
		{
			string parentID = string.Empty;
			parentID = GetOriginDesignerID();
			foreach (IDataSource source in (_organizer as IFlexStudioDocumentWithDataSource).DataSources.GetSources())
			{
				if (source.ParentID == parentID)
				{
					return source;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the panel layout ID of the owning cable unit. The result is empty when the
		/// organizer is not a FlexCableDrawing or no cable unit is found. The owner ID also
		/// returned by the lookup is discarded.
		/// </summary>
		public string GetOriginDesignerID()
		{
			string panelLayoutID = string.Empty;
			string ownerID = string.Empty;
			if (_organizer is FlexCableDrawing)
			{
				OccCCableUnit cableUnit = this.GetCableUnit();
				if (cableUnit != null)
				{
					this.CableDrawing.CableDrawingDataSource.GetCableUnitOriginInfo(cableUnit, out panelLayoutID, out ownerID);
				}
			}
			return panelLayoutID;
		}

		public virtual void CopyProperties(BaseOccurrence sourceOccurrence)
		{
			// A null source leaves every field as it was.
			if (sourceOccurrence != null)
			{
				_libID = sourceOccurrence.LibID;
				_libVersion = sourceOccurrence.LibVersion;
				// The value holders are taken through Clone() rather than by direct assignment.
				_leadTime = sourceOccurrence.LeadTime.Clone();
				_costPerItem = sourceOccurrence.CostPerItem.Clone();
				_manufacturingColor = sourceOccurrence.ManufacturingColor.Clone();
				_minimumOrderQuantity = sourceOccurrence.MinimumOrderQuantity.Clone();
				_temperature = sourceOccurrence.Temperature.Clone();
				_weightPerItem = sourceOccurrence.WeightPerItem.Clone();
				_inBom = sourceOccurrence.InBom;
				_rapidPrototype = sourceOccurrence.RapidPrototype;
				// The icon index comes from Occurrence3DIconProvider for the source occurrence,
				// not from the source's own field.
				_iconIndex = Occurrence3DIconProvider.GetIconIndex(sourceOccurrence);
			}
		}

		/// <summary>
		/// Chooses between per-item and per-unit weight and cost properties; true selects per-item.
		/// </summary>
		protected virtual bool Countable
		{
			get
			{
				return true;
			}
		}

		public int IconIndex => _iconIndex;

		public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
		{
			return this;
		}

		public override bool ShowProperty(string propertyName)
		{
			// A non-null answer from IsMyLibraryProperty ends the check. For the four weight and
			// cost names, the checks further down are therefore reached only when an override
			// returns null for them.
			bool? flag = IsMyLibraryProperty(propertyName);
			if (flag.HasValue)
			{
				return flag.Value;
			}
			if (propertyName == "Supplier")
			{
				return true;
			}
			if (propertyName == "Manufacturer")
			{
				return true;
			}
			if (propertyName == "WeightPerUnit" && !Countable)
			{
				return true;
			}
			if (propertyName == "CostPerUnit" && !Countable)
			{
				return true;
			}
			if (propertyName == "WeightPerItem" && Countable)
			{
				return true;
			}
			if (propertyName == "CostPerItem" && Countable)
			{
				return true;
			}
			// Constraint relations are always hidden on these occurrences.
			if (propertyName == "ConstraintsRelations")
			{
				return false;
			}
			if (propertyName == "IDW")
			{
				// IDW is shown only while RedPillMod is active.
				return RedPillMod.IsActive;
			}
			return base.ShowProperty(propertyName);
		}
	}
}
