/*
 * A cable occurrence built on OccBundle, marked obsolete in favour of OccCableForked. Its colour,
 * diameter, radius, minimum bend, voltage and part data come from the Cable library entity
 * returned by GetLibEntity. Its wires are the OccWire occurrences that the organizer holds as
 * slaved to it. The reported length is the larger of the bundle's own length and its longest wire.
 * The produced length moves up to a library fixed length when the entity uses fixed lengths.
 * Changes to twist, harness and electrical options are passed to the organizer, to the wires or to
 * sub-parts. UpdateLibEntity swaps the library reference and then reapplies style and radius to
 * the 3D cylinders and control paths.
 */
using System;
using LibEntities = QUADATO.Harness.Core.LibEntities;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Lib3D;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    #region DEPRECATED CLASS
    /// <summary>
    /// Occurrences
    /// </summary>
    /// 

    [SerializedClass("o3_cableah")]
    [Serializable]
    [Obsolete("Use OccCableForked instead of 'OccCableAH'")]
    public class OccCableAH : OccBundle, IOccCable, QUADATO.Harness.ProjectCore.IUVPDOccCable
    {
        /// <summary>
        /// Set through IsTwisted. Length_VH clears it while reading wire lengths and restores it
        /// afterwards. ShowProperty hides TwistFactor while it is false.
        /// </summary>
        [Serialized("twisted")]
        protected bool _isTwisted = false;
        /// <summary>
        /// Starts at 1. It is only read and written through TwistFactor and is visible in the grid
        /// only while the cable is twisted.
        /// </summary>
        [Serialized("twfact")]
        protected float _twistFactor = 1f;
        [Serialized("sepcode")]
        protected string _separationCode = string.Empty;

        /// <summary>
        /// Sets the type through the Type property and passes no organizer to the base class.
        /// </summary>
        public OccCableAH()
        {
            this.Type = OCC_TYPE.wCABLE;
        }

        public OccCableAH(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            this.Type = OCC_TYPE.wCABLE;
        }

        [Editable(
            Name = "pgnLength",
            Description = "pgdLength",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder Length_VH
        {
            get
            {
                // Starts from the base length and raises it to the longest wire. For example, with
                // a base length of 500 and wires of 480 and 620, the result is 620. A wire shorter
                // than the base length never lowers it.
                ValueHolder result = base.Length_VH;

                // get the length that the user wants,
                // we MIGHT have to override it if we're in "twisted" mode
                double UserDefinedLength = result.NumVal;

                // get the actual wire length by investigating all the wires
                bool oldTwistValue = _isTwisted;
                // Wire lengths are read while this flag is false. The earlier value is put back
                // after the loop.
                _isTwisted = false;

                // get the longest wire
                foreach (OccWire occWire in GetWires())
                {
                    double wireLength = occWire.Length_VH.NumVal;
                    if (wireLength > UserDefinedLength)
                    {
                        UserDefinedLength = wireLength;
                    }
                }

                // Only NumVal is replaced. The other fields of the holder returned by base stay as
                // they were.
                result.NumVal = UserDefinedLength;

                _isTwisted = oldTwistValue;
                return result;
            }
        }


        [Editable(
            Name = "pgnFillRatio",
            Description = "pgdFillRatio",
            Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.PERCENT)]
        public override ValueHolder FillRatio
        {
            // Computed by FlexDesigner on every read against the current Designer. The property
            // has no setter.
            get { return new ValueHolder(FlexDesigner.GetFillRatio(this, this.Designer)); }
        }

        /// <summary>
        /// Wire separation code
        /// </summary>
        [Editable(
            Name = "pgnSeparationCode",
            Description = "pgdSeparationCode",
            Category = "pgcAdvanced")]
        public string SeparationCode
        {
            get { return this._separationCode; }
            set
            {
                // Marks the document dirty and refreshes the tree-view name after the code is
                // stored.
                this._separationCode = value;

                SetDocumentDirty();
                ResetTreeViewName();
            }
        }


        protected override FlexColor Color_Major
        {
            get
            {
                // Colour always comes from the library entity, and the setter discards any
                // assignment. This matches ColorIsReadOnly returning true.
                return CableLibEntity.Color;
            }
            set
            {
            }
        }


        protected override bool ColorIsReadOnly
        {
            get { return true; }
        }



        /// <summary>
        /// Harness property
        /// type = DirectReference
        /// holder type = HarnessOcc
        /// </summary>
        [Editable(
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer",
            Name = "pgnHarness",
            Description = "pgdHarness",
            Category = "pgcGeneral")]
        public override BaseOccurrence PG_Harness
        {
            get { return base.PG_Harness; }
            set
            {
                // FIRST of all: see is this cable is conected to any wire. If not, we don't have anything to add to the harness
                if (_organizer != null)
                {
                    // Before the base class stores the new harness, a harness relation is created
                    // to every OccWire slaved to this cable. The value is cast with as, so
                    // anything other than an OccHarness is passed as null. This step is skipped
                    // when there is no organizer.
                    QUADATO.Harness.ProjectCore.Organization.Designer.RelationsContructor.CreateHarnessRelation(_organizer.GetSlavedOccs<OccWire, BaseOccurrence>(this), value as OccHarness);
                }

                base.PG_Harness = value;
            }
        }

        [Editable(
            Name = "pgnOutsideDiameter",
            Description = "pgdOutsideDiameter",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder OutsideDiameter
        {
            // Read from the library entity, so it changes only when the library reference changes.
            get { return CableLibEntity.OutsideDiameter.ValueHolder; }
        }


        [Editable(
            Name = "pgnProducedLength",
            Description = "pgdProducedLength",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder ProducedLength
        {
            get
            {
                // With fixed lengths the result is the next library length above the current
                // length, found by FindNearestFixedLength. Otherwise it is Length_VH, which
                // already includes the longest wire.
                if (CableLibEntity.FixedLengths)
                {
                    return FindNearestFixedLength();
                }
                else
                {
                    return this.Length_VH;
                }
            }
        }

        /// <summary>
        /// PG_SupplierID property
        /// type = DirectReference
        /// holder type = BaseOcc
        /// </summary>
        [Editable(
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlSupplierNr, QUADATO.Harness.Designer",
            Name = "pgnSupplierID",
            Description = "pgdSupplierID",
            Category = "pgcAdvanced")]
        public override BaseOccurrence PG_SupplierID
        {
            // Returns the cable itself as the object the supplier editor works on; assignments are
            // ignored.
            get { return this; }
            set { }
        }

        /// <summary>
        /// PG_ManufacturerID property
        /// type = DirectReference
        /// holder type = BaseOcc
        /// </summary>
        [Editable(
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlManufacturerNr, QUADATO.Harness.Designer",
            Name = "pgnManufacturerID",
            Description = "pgdManufacturerID",
            Category = "pgcAdvanced")]
        public override BaseOccurrence PG_ManufacturerID
        {
            // Returns the cable itself as the object the manufacturer editor works on; assignments
            // are ignored.
            get { return this; }
            set { }
        }


        public override float Radius
        {
            // Half the library outside diameter; for example, a diameter of 8.0 gives a radius of
            // 4.0. The setter ignores assignments.
            get { return (float)(CableLibEntity.OutsideDiameter.ValueHolder.NumVal * 0.5); }
            set {}
        }

        public override float MinBendCoeficient
        {
            // Uses the library minimum bend radius value directly as the coefficient.
            get { return (float)CableLibEntity.MinBendRadius.ValueHolder.NumVal; }
        }

        protected LibEntities.Cable CableLibEntity
        {
            // Uses as, so this is null when there is no library entity or when the entity is not a
            // Cable.
            get { return GetLibEntity() as LibEntities.Cable; }
        }

        /// <summary>
        /// Electrical options
        /// type = simple strings
        /// holder type = BaseOcc
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions",
            Name = "pgnElOptions",
            Description = "pgdElOptions",
            Category = "pgcAdvanced")]
        public override ExchElOptions ElOptions
        {
            get { return base.ElOptions; }
            set
            {
                // Sends the new options to every part reachable through visual relations, found
                // recursively by GetAllSlavedParts, before the base class stores them on the
                // cable.
                PropagateElOptions(GetAllSlavedParts(this), value);
                base.ElOptions = value;
            }
        }

        [Editable(
            Name = "pgnTwisted",
            Description = "pgdTwisted",
            Category = "pgcGeneral")]
        [ForceLoad]
        public bool IsTwisted
        {
            get
            {
                return _isTwisted;
            }
            set
            {
                // After storing the flag, the document is marked dirty and the organizer is told
                // that the occurrence changed.
                _isTwisted = value;

                SetDocumentDirty();

                // this will force recreation of cablewires
                _organizer.ChangeOccurrence(this);
            }
        }

        [Editable(
            Name = "pgnTwistFactor",
            Description = "pgdTwistFactor",
            Category = "pgcGeneral")]
        public float TwistFactor
        {
            get { return _twistFactor; }
            set
            {
                // Only marks the document dirty. Unlike IsTwisted, it does not notify the
                // organizer.
                _twistFactor = value;

                SetDocumentDirty();
            }
        }

        [Editable(
            Name = "pgnLibraryName",
            Description = "pgdLibraryName",
            Category = "pgcGeneral",
            ReadOnly = true)]
        public override string LibraryName
        {
            // Gives an empty string when there is no library entity or when its part number is
            // null.
            get { return GetLibEntity()?.PartNumber ?? string.Empty; }
        }

        [Editable(
            Name = "pgnLibraryVariant",
            Description = "pgdLibraryVariant",
            Category = "pgcGeneral",
            ReadOnly = true)]
        public override string LibraryVariant
        {
            get { return GetLibEntity()?.Variant ?? string.Empty; }
        }


		[Editable(
			Name = "pgnMaxVoltage",
			Description = "pgdMaxVoltage",
			Category = "pgcAdvanced",
			UnitClass = UNIT_CLASS.VOLTAGE
		)]
		public ValueHolder MaxVoltage
		{
			get
			{
				// Gives an empty ValueHolder when there is no library entity. Otherwise it reads
				// the entity's Voltage after casting it to Cable.
				var libEntity = this.GetLibEntity();
				if (libEntity != null)
				{
					return (libEntity as LibEntities.Cable).Voltage.ValueHolder;
				}
				return new ValueHolder();
			}
		}

		/// <summary>
		/// False when there is no library entity.
		/// </summary>
		public override bool IsVariant => this.GetLibEntity()?.IsVariant ?? false;

        /// <summary>
		/// Gets the length that should be taken into account when calculating insulation
		/// i.e. a length that is needed to free all the wires.
		/// </summary>
		/// <returns>Insulation length</returns>
		public ValueHolder GetInsulationLength()
		{
			// Uses the base length rather than the Length_VH override, so wires longer than the
			// cable do not affect it.
			return base.Length_VH;
		}

		/// <summary>
		/// Gets the top insulator of the parts in the library.
		/// </summary>
		public CableEntInsulator GetTopInsulator()
		{
			// Searches only the direct children of the library root and returns the first
			// insulator among them. Deeper children are not searched, and the result is null when
			// no direct child is an insulator.
			foreach (CableEntity ce in (GetLibEntity() as LibEntities.Cable).Root.Children)
			{
				CableEntInsulator ci = ce as CableEntInsulator;
				if (ci != null)
				{
					return ci;
				}
			}

			return null;
		}

		public IEnumerable<OccWire> GetWires()
		{
			// Gives an empty sequence when there is no organizer, so callers such as Length_VH can
			// loop over the result safely.
			if (_organizer == null)
			{
				return Enumerable.Empty<OccWire>();
			}
			return _organizer.GetSlavedOccs<OccWire, OccWire>(this);
		}

		public void UpdateLibEntity(GUIDVer gv)
		{
			// The ID and version are set first so that the Radius read below already comes from
			// the new Cable entity's diameter.
			this._libID = gv.GUID;
			this._libVersion = gv.Version;

			Style lastStyle = this.Style;
			float radius = this.Radius;

			//we set the style of the 3D parts because that depends from the library object
			foreach (R3DPolycylinderBendChecking cyl in this.GetPolycylinders())
			{
				cyl.Style = lastStyle;
				cyl.Radius = radius;
			}

			//then, the control paths
			UpdateCPRadius(true);
			UpdateMinBendRadius();
			SetStartEndVectors(true);
		}


		public override OccControlPath CreateCopy()
		{
			// The copy gets the same organizer, style, algorithm and rapid-prototype setting. It
			// does not get the library reference, twist settings or separation code.
			OccCableAH CableAH = new OccCableAH(_organizer);

			CableAH.Style = this.Style;
			CableAH.Algorithm = this.Algorithm;

			CableAH.RapidPrototype = this.RapidPrototype;

			return CableAH;
		}

		[Editable(
			Name = "pgnBom",
			Description = "pgdIncludedInBom",
			Category = "pgcAdvanced")]
		public override bool InBom
		{
			get { return this._inBom; }

			set
			{
				// Marks the document dirty before storing the value, then refreshes the tree-view
				// name.
				this.SetDocumentDirty();
				this._inBom = value;

				this.ResetTreeViewName();
			}
		}

		public override float UpdateRadius(bool useCPradius, OccSurfaceProtectionBase selectedShield)
		{
			// Both arguments are ignored; the result is always the library-derived Radius.
			return this.Radius;
		}

		public override bool ShowProperty(string name)
		{
            // These properties are always hidden for this class, whatever the base class would
            // decide.
            if (name == "CostPerItem" || name == "WeightPerItem" || name == "CostPerItem_RP" ||
                name == "WeightPerItem_RP" || name == "Translation_VH" || name == "Rotation_VH")
            {
                return false;
            }

            // Library name, variant and ERP number are always shown. They are checked before the
            // base rules.
            if (name == "LibraryName")
			{
				return true;
			}

			if (name == "LibraryVariant")
			{
				return true;
			}

			if (name == "ERPNumber")
			{
				return true;
			}

			//show depending on the OccCablePath twist
			if (name == "TwistFactor" && !this.IsTwisted)
			{
				return false;
			}
			return base.ShowProperty(name);
		}

        [Editable(
        Name = "pgnERPNumber",
        Description = "pgdERPNumber",
        Category = "pgcGeneral",
        UnitClass = UNIT_CLASS.STRING)]
        public override string ERPNumber
        {
            // Read-only; the value comes from GetERPNumber.
            get { return this.GetERPNumber(); }
        }

		/// <summary>
		/// Chooses the smallest library length strictly greater than the current length. For
		/// example, with a length of 1.2 and library lengths 1.0, 1.5 and 2.0, it returns a copy of
		/// 1.5. If no library length is greater, including an exact match, it returns a copy of
		/// Length_VH.
		/// </summary>
		private ValueHolder FindNearestFixedLength()
		{
			//round up the user defined length to the nearest fixed length available in the library.
			double userLength = this.Length_VH.NumVal;
			double minDiff = double.MaxValue;
			ValueHolder nearestLength = Length_VH.Clone();

			foreach (ValueHolder vh in CableLibEntity.Lengths)
			{
				if (userLength < vh.NumVal)
				{
					double currentDiff = vh.NumVal - userLength;

					if (currentDiff < minDiff)
					{
						minDiff = currentDiff;
						nearestLength = vh.Clone();
					}
				}
			}
			return nearestLength;
		}

		/// <summary>
		/// Walks visual relations depth-first and adds each part before its own descendants. A part
		/// reachable through two parents appears twice in the list.
		/// </summary>
		private List<BaseOccurrence> GetAllSlavedParts(BaseOccurrence occ)
		{
			List<BaseOccurrence> resultSet = new List<BaseOccurrence>();

			foreach(BaseOccurrence o in this._organizer.GetSlavedOccs(occ, RelationType.ut_visual))
			{
				resultSet.Add(o);
				resultSet.AddRange(GetAllSlavedParts(o));
			}
			return resultSet;
		}

        #region V53
        /// <summary>
        /// Always returns null, whatever ID is passed.
        /// </summary>
        public CableEntity GetLibEntitySubEntity(string LibID)
        {
                return null;
        }

        /// <summary>
        /// Always returns a new empty list.
        /// </summary>
        public List<OccSuperPin> GetSuperPins()
        {
            return new List<OccSuperPin>();
        }
        #endregion
    }

    #endregion DEPRECATED CLASS
}
