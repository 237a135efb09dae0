using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using System;
using MathLib = QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Ocurrence of an abstract surface protection
    /// </summary>
    public abstract class OccSurfaceProtectionBaseEC : BaseEncapsulatedOcc, IOccDesignerSurfaceProtection, IExtendible, IOccPropertyTransfer
    {
        // Persistent Variables
        // -----------------------------------------------------------------
        /// <summary>
        /// Persistance key „vh“ for variable <c>_length</c>
        /// </summary>
        [Serialized("vh")]
        protected ValueHolder _length;

        /// <summary>
        /// constructor
        /// </summary>
        public OccSurfaceProtectionBaseEC() : this(null) { }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="organizer">organizer</param>
        public OccSurfaceProtectionBaseEC(FlexBaseOrganizer organizer) : this(organizer, String.Empty, 0, null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccSurfaceProtectionBaseEC"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="libID">The lib identifier.</param>
        /// <param name="libVersion">The lib version.</param>
        /// <param name="length">The length.</param>
        public OccSurfaceProtectionBaseEC(FlexBaseOrganizer organizer, String libID, int libVersion, ValueHolder length)
            : base(organizer, libID, libVersion)
        {
            // The given length is cloned so the caller's holder is not shared; with null the
            // length stays null until Length_VHRW or Length is set.
            if (length != null)
                _length = length.Clone();
        }

        #region Properties

        /// <summary>
        /// Throws if the library entity is missing or is not a surface protection.
        /// </summary>
        public Property Color
        {
            get
            {
                return LibEntity.Color;
            }
        }

        /// <summary>
        /// The library entity of the surface protection
        /// </summary>
        private BaseSurfaceProtection LibEntity
        {
            get { return GetLibEntity() as BaseSurfaceProtection; }
        }

        /// <summary>
        /// Returns the PG_Color property, since the designer also checks LibEntity and not PG_LibEntity of the Color property; this fixes
        /// display issues.
        /// </summary>
        /// <value>
        /// The PG color.
        /// </value>
        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*", PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        public FlexColor PG_Color
        {
            get { return this.Color; }
        }

        /// <summary>
        /// The value holder of the surface protections length
        /// </summary>
        public ValueHolder Length_VH
        {
            // Both length accessors return the same stored holder; no rounding is applied here.
            get { return NonRoundedLength_VH; }
        }

        /// <summary>
        /// The value holder of the surface protections length
        /// </summary>
        public ValueHolder NonRoundedLength_VH
        {
            get { return _length; }
        }

        /// <summary>
        /// Gets or sets the <see cref="ValueHolder"/> of the length.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        [ApiProperty(ApiName = "Length", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.ReadOnly)]
        [Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder Length_VHRW
        {
            get { return NonRoundedLength_VH; }
            set
            {
                // The new holder is stored by reference, not cloned; callers that keep editing it
                // change this occurrence too.
                SetDocumentDirty();
                this._length = value;
            }
        }

        /// <summary>
        /// Gets or sets the length of the surface protection.
		/// <see cref="Length_VH"/>
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        public virtual double Length
        {
            get { return Length_VHRW?.NumVal ?? 0; }
            // Writes into the existing holder; while there is none, one is made in the default
            // length unit, as the factory does. The document is marked dirty as by Length_VHRW.
            set
            {
                SetDocumentDirty();
                if (_length == null)
                    _length = new ValueHolder(0, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
                _length.NumVal = value;
            }
        }

        #endregion

        #region methods 

        /// <summary>
        /// A surface protection is priced like a long entitity thus a OccSurfaceProtectionBaseEG does not show the price of its weight but per unit.
        /// </summary>
        /// <param name="name">Name of the property that might be skipped</param>
        /// <returns>True if the property is visible</returns>
        public override bool ShowProperty(string name)
        {
            // A surface protection is priced by length: the per-item fields, including the _RP
            // variants, are hidden and the per-unit fields shown.
            if (name == "CostPerItem") return false;
            if (name == "WeightPerItem") return false;
            if (name == "CostPerItem_RP") return false;
            if (name == "WeightPerItem_RP") return false;
            if (name == "CostPerUnit") return true;
            if (name == "WeightPerUnit") return true;
            return base.ShowProperty(name);
        }
        #endregion // end meth

        #region IOccPropertyTransfer Members

        /// <summary>
        /// Transfers the properties to target occurrence.
        /// </summary>
        /// <param name="targetOccurrence">The target occurrence.</param>
        public virtual void TransferPropertiesToTargetOccurrence(IOccPropertyTransfer targetOccurrence)
        {
            // Only the length is carried over, and only to another surface protection; any other
            // target is ignored.
            OccSurfaceProtectionBaseEC target = targetOccurrence as OccSurfaceProtectionBaseEC;
            if (target != null)
            {                
                // Cloned so the source and target never share one length holder; a null length is
                // passed on as null.
                target.Length_VHRW = this.Length_VHRW?.Clone();
            }
        }

        #endregion
    }
}
