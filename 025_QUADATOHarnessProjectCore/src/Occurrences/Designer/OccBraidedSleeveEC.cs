/*
 * Represents a braided sleeve placed along a bundle. Diameter range, density and braid crossing
 * are read live from the library entity. The length correction starts as a copy of the library
 * default and is then held and serialized by the occurrence. GetLengthCorrection combines that
 * percentage with the sleeve length and the fill ratio of the first bundle the organizer reports
 * as master. The length correction is applied only once the bundle is fuller than the minimum of
 * the diameter range. Cutting transfers the length correction to a new sleeve of the same type.
 */
using System;
using System.Linq;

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
    /// Repräsentiert eine Geflochtene Hülle in einem Design.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsBraidedSleeveAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device, ApiName = "OccWdBraidedSleeveAccessory")]
    [SerializedClass("o3_brsleeveEC")]
    public class OccBraidedSleeveEC : OccSurfaceProtectionBaseEC, IUVPDOccBraidedSleeve
    {
        /// <summary>
        /// Stays null until LengthCorrection is first read or assigned. Once set, it takes
        /// precedence over the library default and is what gets persisted under the "_lc" key.
        /// </summary>
        [Serialized("_lc")]
        private ValueHolder _lengthCorrection;

        /// <summary>
        /// All constructors end in the four-argument one; without arguments the organizer and
        /// length are null, the library ID is empty and the version is 0.
        /// </summary>
        public OccBraidedSleeveEC() : this(null) { }
        public OccBraidedSleeveEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0, null) {}
        public OccBraidedSleeveEC(FlexBaseOrganizer organizer, string libID, int libVersion, ValueHolder length)
            : base(organizer, libID, libVersion, length)
        {
            _type = OCC_TYPE.wBRAIDED_SLEEWE;
        }

        #region follow UVP specifications
        /// <summary>
        /// Durchmesserbereich
        /// </summary>
        [ApiProperty(ApiName = "DiameterRange",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/DiameterRange/*",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.None, 
            IsReadOnly = true)]
        [Editable(
            Name = "pgnDiameterInterval",
            Description = "pgdDiameterInterval",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH
        )]
        public ValueHolder DiameterInterval
        {
            // Read on every access from the library entity, so this occurrence never holds its own
            // copy; the cast helper yields null when the library entity is not a BraidedSleeve.
            get { return GetLibEntityBraidedSleeve().Diameter.ValueHolder; }
        }

        /// <summary>
        /// Gestrickte Dichte
        /// </summary>
        [ApiProperty(ApiName = "KnittedDensity",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/KnittedDensity/*",
            PropertyType = "PercentProperty",
            DataRequest = ApiDataReaderRequest.None, 
            IsReadOnly = true)]
        [Editable(
            Name = "pgnDensity",
            Description = "pgdDensity",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.NUMBER
        )]
        public ValueHolder Density
        {
            get { return GetLibEntityBraidedSleeve().Density.ValueHolder; }
        }

        /// <summary>
        /// Anzahl Flechtekreuzungen
        /// </summary>
        [ApiProperty(ApiName = "BraidCrossing",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/BraidCrossing/*",
            PropertyType = "DecimalProperty",
            DataRequest = ApiDataReaderRequest.None, 
            IsReadOnly = true)]
        [Editable(
            Name = "pgnCrossing",
            Description = "pgdCrossing",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.NUMBER
        )]
        public ValueHolder Crossing
        {
            get { return GetLibEntityBraidedSleeve().Crossing.ValueHolder; }
        }

        /// <summary>
        /// Längenkorrektur
        /// </summary>
        [ApiProperty(ApiName = "LengthCorrection",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/LengthCorrection/*",
            PropertyType = "PercentProperty",
            DataRequest = ApiDataReaderRequest.None)]
        [Editable(
            Name = "pgnLengthCorrection",
            Description = "pgdLengthCorrection",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.PERCENT)]
        [ForceRefresh]
        public ValueHolder LengthCorrection
        {
            get
            {
                // The first read caches a Clone() of the library default, so later reads and edits
                // go through the occurrence's own field rather than back to the library.
                if (_lengthCorrection == null)
                {
                    _lengthCorrection = GetLibEntityBraidedSleeve().LengthCorrection.ValueHolder.Clone();
                }

                return _lengthCorrection;
            }
            set
            {
                // Only 0 to 100 inclusive is accepted; any other value, such as 120, is silently
                // dropped, keeping the previous value and leaving the document flag untouched.
                if (value.NumVal >= 0 && value.NumVal <= 100)
                {
                    _lengthCorrection = value;

                    SetDocumentDirty();

                    ResetTreeViewName();
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns an absolute length, not a percentage, and 0 when there is no bundle or the
        /// bundle is not filled beyond the diameter range minimum.
        /// </summary>
        public double GetLengthCorrection()
        {
            double correction = 0;

            var bundles = _organizer.GetMasterOccsIs<IOccBundle, OccBundle>(this);
            OccBundle bundle = bundles.FirstOrDefault();

            // The lower diameter bound expressed as a percentage of the nominal diameter, e.g.
            // lower 10 and nominal 20 give 50. A nominal of 0 makes this infinite or NaN, so the
            // check below fails and 0 is returned.
            double diameterRangeMinPercentage = DiameterInterval.NumVal_Lower * 100.0 / DiameterInterval.NumVal;
            if (bundle != null && bundle.FillRatio.NumVal > diameterRangeMinPercentage)
            {
                double currentFillRatio = (bundle.FillRatio.NumVal / 100.0);
                // Example: fill ratio 60 exceeds 50, so with Length 1000 and LengthCorrection 10
                // the result is 1000 × 0.6 × 0.1 = 60.
                correction = Length * currentFillRatio * (LengthCorrection.NumVal / 100.0);
            }

            return correction;
        }

        /// <summary>
        /// An as-cast, so it returns null instead of throwing when the library entity is of another
        /// type.
        /// </summary>
        private BraidedSleeve GetLibEntityBraidedSleeve()
        {
            return GetLibEntity() as BraidedSleeve;
        }

        /// <summary>
        /// The base transfer runs first. The length correction is copied as a clone only when the
        /// target is also a braided sleeve, and it still passes through the target setter's 0 to
        /// 100 check.
        /// </summary>
        public override void TransferPropertiesToTargetOccurrence(IOccPropertyTransfer targetOccurrence)
        {
            base.TransferPropertiesToTargetOccurrence(targetOccurrence);

            OccBraidedSleeveEC cutTarget = targetOccurrence as OccBraidedSleeveEC;
            if (cutTarget != null)
            {
                cutTarget.LengthCorrection = this.LengthCorrection?.Clone();
            }
        }
    }
}
