using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using System;
using MathLib = QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Occurrence of a wrap tape
	/// </summary>
	[Serializable, SerializedClass("o3_wrapEC"), ApiClass(ApiName = "OccWsWrapTapeAccessory", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer), ApiClass(ApiName = "OccWdWrapTapeAccessory", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
    public class OccWrapTapeEC : OccSurfaceProtectionBaseEC, IUVPDOccWrapTape
    {
        // Persistent Variables
        // -----------------------------------------------------------------
        /// <summary>
        /// Persistantkey „lapl“ for variable <c>_overlapL</c>
        /// </summary>
        [Serialized("lapl")]
        protected ValueHolder _overlapL;

        /// <summary>
        /// Persistantkey „lapp“ for variable <c>_overlapP</c>
        /// </summary>
        [Serialized("lapp")]
        protected ValueHolder _overlapP;

        /// <summary>
        /// Initializes a new instance of the <see cref="OccWrapTapeEC"/> class.
        /// </summary>
        public OccWrapTapeEC() : this(null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccWrapTapeEC"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        public OccWrapTapeEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0, null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccWrapTapeEC"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="libID">The lib identifier.</param>
        /// <param name="libVersion">The lib version.</param>
        /// <param name="length">The length.</param>
        public OccWrapTapeEC(FlexBaseOrganizer organizer, String libID, int libVersion, ValueHolder length)
            : base(organizer, libID, libVersion, length)
        {
			// Set after the base constructor, which assigns the generic "other" type.
			_type = OCC_TYPE.wWRAP_TAPE;
        }

        #region Properties

        /// <summary>
        /// Thickness ValueHolder.
        /// </summary>
        /// <value>
        /// The thickness as ValueHoler.
        /// </value>
        [Editable(Name = "pgnThickness", Description = "pgdThickness", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Thickness_VH
        {
            get
            {
                return this.Thickness.ValueHolder;
            }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        [ApiProperty(ApiName = "Width", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Width/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
        [Editable(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Width_VH
        {
            get
            {
                return this.Width.ValueHolder;
            }
        }

        /// <summary>
        /// Gets or sets the overlap length of the wrap tape
        /// </summary>
        /// <value>
        /// The overlap length value holder.
        /// </value>
        [ApiProperty(ApiName = "OverlappingLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OverlappingLength/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.ReadOnly)]
        [Editable(Name = "pgnOverlapLength", Description = "pgdOverlapLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefreshAttribute]
        public ValueHolder OverlapL_VH
        {
            get
            {
                return _overlapL;
            }
            set
            {
                // Setting the length stores it and recomputes the ratio; the ratio setter does the
                // reverse, so both stay in step.
                this.SetOverlapP(value);
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        /// <summary>
        /// Gets or sets the overlap ratio of the wrap tape
        /// </summary>
        /// <value>
        /// The overlap ratio value holder.
        /// </value>
        [ApiProperty(ApiName = "OverlapRatio", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OverlapRatio/*", PropertyType = "PercentProperty", DataRequest = ApiDataReaderRequest.ReadOnly)]
        [Editable(Name = "pgnOverlapRatio", Description = "pgdOverlapRatio", Category = "pgcGeneral", UnitClass = UNIT_CLASS.PERCENT)]
        [ForceRefreshAttribute]
        public ValueHolder OverlapP_VH
        {
            get
            {
                return _overlapP;
            }
            set
            {
                // Setting the ratio clamps it and recomputes the overlap length from the tape
                // width.
                this.SetOverlapL(value);
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        /// <summary>
        /// the valueholder to be set keeps the verlap value and not the ratio
        /// </summary>
        /// <param name="newValP">The new primary ValueHolder</param>
        private void SetOverlapL(ValueHolder newValP)
        {
            // The first ratio set clones the incoming holder; later sets copy only the number into
            // the existing holder.
            if (_overlapP == null)
            {
                _overlapP = newValP.Clone();
            }
            else
            {
                _overlapP.NumVal = newValP.NumVal;           
            }
            // The ratio is clamped to 0 through 99 percent, so a tape always advances by at least
            // 1% of its width per turn.
            if (newValP.NumVal < 0)
            {
                _overlapP.NumVal = 0;
            }
            if (newValP.NumVal > 99)
            {
                _overlapP.NumVal = 99;
            }

            // Overlap length is the ratio share of the tape width, e.g. 25% of a 20 mm tape gives
            // 5 mm.
            double newOv = (_overlapP.NumVal / 100d) * Width.ValueHolder.NumVal;
            // Old data is cleared before the new length is written; a missing length holder is
            // created first.
            if (_overlapL == null)
            {
                _overlapL = new ValueHolder(0);
            }
            _overlapL.ClearData();
            _overlapL.NumVal = newOv;               
        }

        /// <summary>
        /// the valueholder to be set keeps the overlapp and not its lenght
        /// </summary>
        /// <param name="newValL">The new primary ValueHolder</param>
        private void SetOverlapP(ValueHolder newValL)
        {
            ValueHolder newValLv = newValL;
            ValueHolder width = this.Width.ValueHolder;
            // The incoming holder is stored by reference, so clamping below changes the caller's
            // object as well.
            this._overlapL = newValL;
            {
                if (newValLv.NumVal < 0)
                {

                    this._overlapL.NumVal = 0;
                }
                // The length is clamped to 0 through the tape width.
                if (newValLv.NumVal > width.NumVal)
                {
                    this._overlapL.NumVal = width.NumVal;
                }
                if (_overlapP == null)
                {
                    _overlapP = new ValueHolder(0);
                }
                // The ratio uses the unclamped input, e.g. 5 mm on a 20 mm tape gives 25%; a zero
                // width yields infinity or NaN.
                _overlapP.NumVal = (newValLv.NumVal / width.NumVal) * 100d;
            }
        }

        /// <summary>
        /// Gets or sets the width of the surface protection without its personal overlap
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public Property Width
        {
            get
            {
                // Throws if the library entity is missing or is not a WrapTape.
                return LibEntity.Width;
            }
        }

        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        /// <value>
        /// The thickness.
        /// </value>
        [ApiProperty(ApiName = "Thickness", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Thickness/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
        public Property Thickness
        {
            get
            {
                return LibEntity.Thickness;
            }
        }

        /// <summary>
        /// wrap tape library entity.
        /// </summary>
        private WrapTape LibEntity
        {
            get { return GetLibEntity() as WrapTape; }
        }

        #endregion

        #region IOccPropertyTransfer interface
        /// <summary>
        /// Transfers the properties to target occurrence.
        /// </summary>
        /// <param name="targetOccurrence">The target occurrence.</param>
        public override void TransferPropertiesToTargetOccurrence(IOccPropertyTransfer targetOccurrence)
        {
            // Length goes first, then both overlap values are copied through the setters so each
            // one recomputes the other on the target.
            base.TransferPropertiesToTargetOccurrence(targetOccurrence);
            OccWrapTapeEC target = targetOccurrence as OccWrapTapeEC;
            if (target != null)
            {
                target.OverlapL_VH = this.OverlapL_VH?.Clone();
                // The ratio is set last, so on the target the length is recomputed from it and the
                // tape width.
                target.OverlapP_VH = OverlapP_VH?.Clone();
            }
        }
        #endregion

    }
}
