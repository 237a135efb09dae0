using System;
using System.Collections.Generic;
using System.ComponentModel;

using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

using DevComponents.DotNetBar;

using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

using QUADATO.Harness.PlatformCore.Interfaces;

using System.Linq;
using System.Drawing;

//! Defining Designer-occurrences
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    ///  Occurrence representing an encapsulated Flat Cable in schematic
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsRibbonCableAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdRibbonCableAccessory")]
    [SerializedClass("o3_fcblEC")]
    public class OccFlatCableEC : BaseEncapsulatedOcc, IOccCable
    {
        /// <summary>
        ///  Cables only have a length value.
        /// </summary>
        [Serialized("vh")]
        protected ValueHolder _vh;

        //! ctor
        public OccFlatCableEC() : this(null)
        {
        }

        //! ctor
        public OccFlatCableEC(FlexBaseOrganizer organizer)
            : this(organizer, String.Empty, 0, null)
        {
        }

        //! ctor
        public OccFlatCableEC(FlexBaseOrganizer organizer, String libID, int libVersion, ValueHolder length)
            : base(organizer, libID, libVersion)
        {
            // When no length is given, _vh stays null, so Length_VH returns null until a value is
            // assigned.
            if (length != null)
            {
                // The length is cloned so that later edits through Length do not change the
                // caller's ValueHolder.
                _vh = length.Clone();
            }

            // The type is set after the base constructor has run, so this value replaces whatever
            // the base assigned.
            _type = OCC_TYPE.wFLATCABLE;
        }

        //! the cable length in the default length unit
        public ValueHolder RawLength_VH
        {
            // The value is built from the numeric length alone and labelled with the current
            // default length unit. The unit stored in _vh is not carried over.
            get { return new ValueHolder(ComputePartialLength(), QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)); }
        }

        /// <see cref="IFlexibleLength.ComputePartialLength" />
        public float ComputePartialLength()
        {
            // The length is narrowed from double to float for the flexible-length calculation.
            return (float)this.Length;
        }

        /// <see cref="IFlexibleLength.RecurseLength" />
        public float RecurseLength(IFlexibleLength slave, System.Collections.Generic.Dictionary<string, BaseOccurrence> used)
        {
            // A flat cable ends any length recursion: it returns its own length and ignores its
            // arguments.
            return (float)this.Length;
        }

        /// <summary>
        /// Number of wires in this cable
        /// </summary>
        [Editable(Name = "pgnWiresCount", Description = "pgdWiresCount", Category = "pgcGeneral")]
        public int OutsideDiameter
        {
            get
            {
                // This counts the wires through the library entity, so it needs a FlatCable
                // library entity to be present.
                return this.LibEntityCable.CountWires();
            }
        }

        /// <summary>
        /// length of the cable as produced by the manufacturer
        /// </summary>
        [ApiProperty(
            ApiName = "ManufacturedLength",
            PropertyType = ApiPropertyType.LengthProperty,
            DataRequest = ApiDataReaderRequest.Write,
            IsReadOnly = true,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/ManufacturedLength/*")]
        [Editable(Name = "pgnProducedLength", Description = "pgdProducedLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder ProducedLength
        {
            get
            {
                // With fixed lengths, the manufactured length is the nearest catalogue length that is not shorter.
                // Otherwise it is the drawn length itself.
                if (this.LibEntityCable.FixedLengths)
                {
                    return FindNearestFixedLength();
                }
                else
                    return Length_VH;
            }
        }

        //! PropertyGrid text
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        public MathLib.Styling.FlexColor PG_Color
        {
            // get from associated library entity
            get
            {
                return this.Color;
            }
        }

        /// <summary>
        ///  Length value property access.
        ///  When activating this occurrence and displaying the PropertyGrid the cable length is displayed as editable value.
        /// </summary>
        [ApiProperty(
            ApiName = "Length",
            PropertyType = ApiPropertyType.LengthProperty,
            DataRequest = ApiDataReaderRequest.Write,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Length/*")]
        [Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [QUADATO.Harness.Core.Attributes.ForceRefreshAttribute()]
        public ValueHolder Length_VH
        {
            get
            {
                return _vh;
            }

            set
            {
                // The document is marked dirty before the value is stored, even when the new value
                // is null.
                SetDocumentDirty();
                _vh = value;
            }
        }

        //! the cable length without rounding
        public ValueHolder NonRoundedLength_VH
        {
            get { return this.Length_VH; }
        }

        /// <summary>
        /// Number of wires in this cable
        /// </summary>
        [ApiProperty(
            ApiName = "NumberOfWires",
            PropertyType = ApiPropertyType.DecimalProperty,
            DataRequest = ApiDataReaderRequest.Write,
            IsReadOnly = true,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/NumberOfWires/*")]
        [Editable(Name = "pgnWireCount", Description = "pgdWireCount", Category = "pgcGeneral", ReadOnly=true)]
        public int WireCount
        {
            get
            {
                // The stored wire count is truncated toward zero when cast to int. For example,
                // 12.9 becomes 12.
                return (int)this.LibEntityCable.WireCount.ValueHolder.NumVal;
            }
        }

        /// <summary>
        /// the size of this cable's cross section
        /// </summary>
        [ApiProperty(
            ApiName = "Size",
            PropertyType = ApiPropertyType.TextProperty,
            DataRequest = ApiDataReaderRequest.Write,
            IsReadOnly = true,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Size/*")]
        [Editable(Name = "pgnFCSize", Description = "pgdFCSize", Category = "pgcGeneral", ReadOnly=true)]
        public String PG_FCSize
        {
            get
            {
                // The size is shown as the two display values joined by " x ", width first. For
                // example, a width of 20 and a height of 1 give "20 x 1".
                return LibEntityCable.Width.GetDisplayValue() + " x " + LibEntityCable.Height.GetDisplayValue();
            }
        }

        /// <summary>
        ///  access to color description over Property class.
        ///  Needed from the components database that has the property ID listed in the Component instance table.
        /// </summary>
        public Property Color
        {
            get
            {
                return this.LibEntityCable.Color;
            }
        }

        /// <summary>
        /// length of the cable as needed when drawing the cable.
        /// </summary>
        public virtual double Length
        {
            get
            {
                return this.Length_VH?.NumVal ?? 0;
            }

            set
            {
                // This writes into the existing holder; while there is none, one is made in the
                // default length unit, as the factory does. The document is marked dirty as by the
                // Length_VH setter.
                SetDocumentDirty();
                if (_vh == null)
                    _vh = new ValueHolder(0, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
                _vh.NumVal = value;
            }
        }

        //! The cable has no element class. The attached wire occurrences partially have one.
        public string ElClass
        {
            get { return String.Empty; }
            // Assignments are ignored on purpose, so the getter always returns an empty string.
            set { } // do not implement - see comment above.
        }

        //! Not used for Flat Cables
        public string SeparationCode
        {
            get { return String.Empty; }
            set { } // do not implement - see comment above.
        }

        /// <summary>
        ///  Access to the corresponding library entity (or null).
        ///  Converts to the class 'FlatCable'.
        /// </summary>
        private FlatCable LibEntityCable
        {
            get
            {
                // This yields null when the library entity is missing or is not a FlatCable.
                return this.GetLibEntity() as FlatCable;
            }
        }

        //! In case of fixed lengths the smallest fixed length not shorter than the requested length is chosen
        private QUADATO.Harness.Core.Props.ValueHolder FindNearestFixedLength()
        {
            // The starting value is a clone of the requested length. It is returned when no
            // catalogue length is at least as long, including when the list is empty.
            double requestedLength = Length_VH.NumVal;
            double bestDeltaAvailable = double.MaxValue;
            QUADATO.Harness.Core.Props.ValueHolder bestMatchedFixedLength = Length_VH.Clone();

            foreach (QUADATO.Harness.Core.Props.ValueHolder vh in LibEntityCable.Lengths)
            {
                // An exact match is accepted. For a requested 250 with lengths 100, 300 and 500,
                // the result is 300, and for a requested 300 it is 300.
                if (requestedLength <= vh.NumVal)
                {
                    double distanceInFuture = vh.NumVal - requestedLength;  // will always be >= 0

                    if (distanceInFuture < bestDeltaAvailable)
                    {
                        bestDeltaAvailable = distanceInFuture;
                        bestMatchedFixedLength = vh.Clone();
                    }
                }
            }

            return bestMatchedFixedLength;
        }

        public override bool ShowProperty(string name)
        {
            // Flat cables are priced and weighed per length unit, so the per-item fields are
            // hidden and the per-unit fields are shown.
            if ("CostPerItem" == name) return false;
            if ("WeightPerItem" == name) return false;
            if ("CostPerItem_RP" == name) return false;
            if ("WeightPerItem_RP" == name) return false;
            if ("CostPerUnit" == name) return true;
            if ("WeightPerUnit" == name) return true;
            // otherwise default: handled in ApiAttribute or not used for specific device type
            return base.ShowProperty(name);
        }


        /// <summary>
        ///  Is called by e.g. GraficalConnect when the replacement occurrence needs the original occurrences
        ///  properties. 
        /// </summary>
        public virtual void TransferPropertiesToTargetOccurrence(IOccPropertyTransfer targetOccurrence)
        {
            // copies length-value
            OccFlatCableEC occurrence = targetOccurrence as OccFlatCableEC;
            // The length is copied only when the target is a flat cable. Other targets are left
            // untouched. A null length is passed on as null.
            if (occurrence != null)
                occurrence.Length_VH = Length_VH != null ? Length_VH.Clone() : null;
        }

        /// <summary>
        ///  Method is necessary to avoid mapping problems. When resolving relations they are connected to mapped entities.
        /// </summary>
        /// <param name="LibID"></param>
        /// <returns></returns>
        public CableEntity GetLibEntitySubEntity(String LibID)
        {
            // This always returns null. There is no sub-entity for any LibID.
            return null;
        }

        /// <summary>
        /// get supple pins of this wire occurrence
        /// </summary>
        /// <returns></returns>
        public List<OccSuperPin> GetSuperPins()
        {
            // This always returns a new, empty list.
            List<OccSuperPin> rc = new List<OccSuperPin>();

            return rc;
        }

        /// <summary>
        /// encapsulated wires return null, because they have no precise real end points
        /// </summary>
        /// <param name="e1"></param>
        /// <param name="e2"></param>
        public void GetRealEndPoints(out OccOrientedControlPoint e1, out OccOrientedControlPoint e2)
        {
            // Both end points are always null, so callers must handle null for encapsulated
            // cables.
            e1 = null;
            e2 = null;
        }
    }
}
