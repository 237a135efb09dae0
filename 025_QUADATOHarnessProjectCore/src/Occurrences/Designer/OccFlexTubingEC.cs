/*
 * Represents flexible protective tubing in a design. Outside diameter, inside diameter and bend
 * radius factor come live from the FlexTubing library entity through the private LibEntity
 * accessor. The maximum fill ratio is the one value the occurrence keeps itself: it is copied from
 * the library on first read, clamped to 0 to 100 on write, and persisted. Every accepted write
 * marks the document dirty and refreshes the tree view name. When tubing is cut, the fill ratio is
 * handed on to a target occurrence of the same type.
 */
using System;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Repräsentiert eine Schutzschlauchart in einem Design.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsFlexibleTubingAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device, ApiName = "OccWdFlexibleTubingAccessory")]
    [SerializedClass("o3_flextubeEC")]
    public class OccFlexTubingEC : OccSurfaceProtectionBaseEC, IUVPDOccFlexTubing
    {
        /// <summary>
        /// Null until FillRatioMax_VH is first read or assigned; it then overrides the library fill
        /// ratio and is serialized under "fillrat". It is protected, so derived types can reach it
        /// directly without going through the clamping setter.
        /// </summary>
        [Serialized("fillrat")]
        protected ValueHolder _maxFillRatio;

        /// <summary>
        /// Constructor chain mirrors the other surface protection occurrences: everything ends in
        /// the four-argument constructor, with null organizer and length, an empty library ID and
        /// version 0 as defaults.
        /// </summary>
        public OccFlexTubingEC() : this(null) { }
        public OccFlexTubingEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0, null) {}
        public OccFlexTubingEC(FlexBaseOrganizer organizer, string libID, int libVersion, ValueHolder length)
            : base(organizer, libID, libVersion, length)
        {
            _type = OCC_TYPE.wFLEXTUBING;
        }

        #region follow UVP specifications
        /// <summary>
        ///Außendurchmesser( max.)
        /// </summary>
        [ApiProperty(ApiName = "OutsideDiameter",
            DocumentationFile="../../Documentation/docsOccProperties.xml",
            DocumentationPath="docs/members[@name='Properties']/OutsideDiameter/*",
            PropertyType="LengthProperty",
            DataRequest=ApiDataReaderRequest.None, 
            IsReadOnly = true)]
        [Editable(
            Name = "pgnOutsideDiameter",
            Description = "pgdOutsideDiameter",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH
        )]
        public ValueHolder OutsideDiameter_VH
        {
            // Wraps the OuterDiameter property so the editor and the API receive a ValueHolder
            // rather than a Property.
            get { return OuterDiameter.ValueHolder; }
        }

        /// <summary>
        /// Innendurchmesser( min.)
        /// </summary>
        [ApiProperty(ApiName = "InsideDiameter",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/InsideDiameter/*",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.None,
            IsReadOnly = true)]
        [Editable(
            Name = "pgnInnerDiameter",
            Description = "pgdInnerDiameter",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH
        )]
        public ValueHolder InnerDiameter_VH
        {
            get { return InnerDiameter.ValueHolder; }
        }

        /// <summary>
        ///Minimalbiegeradius-Faktor
        /// </summary>
        [ApiProperty(ApiName = "MinBendingRadiusFactor",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/MinBendingRadiusFactor/*",
            PropertyType = "DecimalProperty",
            DataRequest = ApiDataReaderRequest.None, 
            IsReadOnly = true)]
        [Editable(
            Name = "pgnMaxBendRadius",
            Description = "pgdMaxBendRadius",
            Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.RATIO
        )]
        public ValueHolder MinBendRadius_VH
        {
            // Although named a bend radius, this exposes the library BendRadius value, which the
            // API and the editor label as a factor with a ratio unit.
            get { return MinBendRadius.ValueHolder; }
        }

        /// <summary>
        ///Füllrate( max.)
        /// </summary>
        [ApiProperty(ApiName = "FillRatio",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/FillRatio/*",
            PropertyType = "PercentProperty",
            DataRequest = ApiDataReaderRequest.None, 
            IsReadOnly = true)]
        [Editable(
            Name = "pgnFillRatioMax",
            Description = "pgdFillRatioMax",
            Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.PERCENT,
            ReadOnly = true
        )]
        [ForceRefresh]
        public ValueHolder FillRatioMax_VH
        {
            get
            {
                // On the first read the library fill ratio is cloned into the field, so every
                // later read returns the occurrence's own value.
                if(_maxFillRatio == null)
                {
                    _maxFillRatio = LibEntity.FillRatio.ValueHolder.Clone();
                }

                return _maxFillRatio;
            }
            set
            {
                // Unlike the braided sleeve's range check, out-of-range input is clamped rather
                // than rejected, and the clamp writes into the passed object itself. For example,
                // 130 is stored as 100 and 5 below zero as 0.
                if(value.NumVal > 100.0)
                {
                    value.NumVal = 100.0;
                }

                if(value.NumVal < 0.0)
                {
                    value.NumVal = 0.0;
                }
                
                _maxFillRatio = value;

                // Reached on every assignment, because clamping guarantees the value is always
                // accepted.
                SetDocumentDirty();

                ResetTreeViewName();
            }
        }
        #endregion

        /// <summary>
        /// Innendurchmesser
        /// </summary>
        public Property InnerDiameter
        {
            // This and the two properties below read from the library entity on every access;
            // nothing here is cached or serialized.
            get
            {
                return LibEntity.InnerDiameter;
            }
        }

        /// <summary>
        /// Außendurchmesser
        /// </summary>
        public Property OuterDiameter
        {
            get
            {
                return LibEntity.OuterDiameter;
            }
        }

        /// <summary>
        /// Minimaler Biegeradius als Faktor
        /// </summary>
        public Property MinBendRadius
        {
            get
            {
                return LibEntity.BendRadius;
            }
        }

        /// <summary>
        /// Resolves the library entity on each access via an as-cast, so it is null when the entity
        /// is not a FlexTubing.
        /// </summary>
        private FlexTubing LibEntity 
        { 
            get
            {
                return GetLibEntity() as FlexTubing;
            }
        }

        /// <summary>
        /// After the base transfer, only a target of the same type receives a clone of the maximum
        /// fill ratio, which the target setter clamps again.
        /// </summary>
        public override void TransferPropertiesToTargetOccurrence(IOccPropertyTransfer targetOccurrence)
        {
            base.TransferPropertiesToTargetOccurrence(targetOccurrence);

            OccFlexTubingEC cutTarget = targetOccurrence as OccFlexTubingEC;
            if (cutTarget != null)
            {
                cutTarget.FillRatioMax_VH = this.FillRatioMax_VH?.Clone();
            }
        }
    }
}
