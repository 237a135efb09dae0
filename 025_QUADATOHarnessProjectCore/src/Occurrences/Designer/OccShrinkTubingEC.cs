/*
 * Represents shrink tubing in a design. Diameters before and after shrinking are read live from
 * the library entity. The occurrence itself holds the length correction, two overlap lengths and a
 * flag saying whether the component is overlapped. The overlap lengths and the total length are
 * kept in step both ways. Setting the length splits it into two equal overlaps. Setting either
 * overlap rewrites the length as the sum of both. The overlap properties are shown only when a
 * parent is a connector or special component, and they are copied to cut targets only in that
 * case.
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
    /// Repräsentiert einen Schrumpfschlauch in einem Design.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsShrinkTubingAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device, ApiName = "OccWdShrinkTubingAccessory")]
    [SerializedClass("o3_shrinktubEC")]
    public class OccShrinkTubingEC : OccSurfaceProtectionBaseEC, IOccShrinkTubing, IUVPDOccShrinkTubing
    {
        /// <summary>
        /// Null until first read or assigned; it then overrides the library default and is
        /// serialized under "_lc".
        /// </summary>
        [Serialized("_lc")]
        private ValueHolder _lengthCorrection;

        [Serialized("ol1")]
        protected ValueHolder _overlapLengthOuter;
        [Serialized("ol2")]
        protected ValueHolder _overlapLengthInner;
        /// <summary>
        /// Initialised to true, so a newly created tubing counts as overlapped until someone
        /// changes it.
        /// </summary>
        [Serialized("olC")]
        protected bool _componentOverlapped = true;

        public OccShrinkTubingEC() : this(null) {}
        public OccShrinkTubingEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0, null) {}
        public OccShrinkTubingEC(FlexBaseOrganizer organizer, string libID, int libVersion, ValueHolder length)
            : base(organizer, libID, libVersion, length)
        {
            _type = OCC_TYPE.wSHRINK_TUBING;
        }

        #region follow UVP specifications
        /// <summary>
        ///Durchmesser vor dem Schrumpfen
        /// </summary>
        [ApiProperty(ApiName = "Diameter",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Diameter/*",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.None, 
            IsReadOnly = true)]
        [Editable(
            Name = "pgnBeforeShrink",
            Description = "pgdBeforeShrink",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH
        )]
        public ValueHolder BeforeShrink
        {
            get { return GetLibEntityShrinkTube().BeforeShrink.ValueHolder; }
        }

        /// <summary>
        ///Durchmesser nach dem Schrumpfen
        /// </summary>
        [ApiProperty(ApiName = "ShrinkDiameter",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/ShrinkDiameter/*",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.None, 
            IsReadOnly = true)]
        [Editable(
            Name = "pgnShrinkDiameter",
            Description = "pgdShrinkDiameter",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH
        )]
        public ValueHolder ShrinkDiameter
        {
            get { return GetLibEntityShrinkTube().ShrinkDiameter.ValueHolder; }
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
            UnitClass = UNIT_CLASS.PERCENT
        )]
        [ForceLoad]
        public ValueHolder LengthCorrection
        {
            get
            {
                // The first read caches a Clone() of the library default, so later reads use the
                // occurrence's own value.
                if(_lengthCorrection == null)
                {
                    _lengthCorrection = GetLibEntityShrinkTube().LengthCorrection.ValueHolder.Clone();
                }

                return _lengthCorrection;
            }
            set
            {
                // Accepts from -100 to 100 inclusive, so a negative correction shortens the
                // length. Anything outside that range is silently ignored without marking the
                // document dirty.
                if(value.NumVal >= -100 && value.NumVal <= 100)
                {
                    _lengthCorrection = value;

                    SetDocumentDirty();

                    ResetTreeViewName();
                }
            }
        }
        #endregion

        #region HarnessMaster Specifications

        /// <summary>
        /// Überlappungslänge am Außenleiter/Gehäuse
        /// </summary>
        [Editable(
            Name = "pgnOverlapLengthOuter",
            Description = "pgdOverlapLengthOuter",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH
        )]
        [ForceRefresh]
        public ValueHolder OverlapLengthOuter
        {
            get
            {
                // Without an explicit value, each overlap defaults to half of Length_VH, e.g.
                // length 40 gives 20 on each side.
                if(_overlapLengthOuter == null)
                {
                    _overlapLengthOuter = Length_VH.Clone();
                    _overlapLengthOuter.NumVal = Length_VH.NumVal / 2.0;
                }

                return _overlapLengthOuter;
            }
            set
            {
                // Negative overlaps are rejected silently, leaving both the overlap and the length
                // unchanged.
                if (value.NumVal < 0)
                    return;
                
                _overlapLengthOuter = value;

                // wenn die Schrumpfungslänge angegeben wird, dann wir die
                // Längenberechnung einfach rückwärts durchgeführt ---> Länge = Schrumpfungslänge
                if(_length != null)
                {
                    _length.ClearData();
                    _length.NumVal = (OverlapLengthOuter.NumVal + OverlapLengthInner.NumVal);
                }

                SetDocumentDirty();
            }
        }

        /// <summary>
        /// Überlappungslänge am Innenleiter/Gehäuse
        /// </summary>
        [Editable(
            Name = "pgnOverlapLengthInner",
            Description = "pgdOverlapLengthInner",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH
        )]
        [ForceRefresh]
        public ValueHolder OverlapLengthInner
        {
            get
            {
                // Same lazy half-length default as the outer overlap.
                if (_overlapLengthInner == null)
                {
                    _overlapLengthInner = Length_VH.Clone();
                    _overlapLengthInner.NumVal = Length_VH.NumVal / 2.0;
                }

                return _overlapLengthInner;
            }
            set
            {
                if (value.NumVal < 0)
                    return;

                _overlapLengthInner = value;

                // wenn die Schrumpfungslänge angegeben wird, dann wir die
                // Längenberechnung einfach rückwärts durchgeführt ---> Länge = Schrumpfungslänge
                if (_length != null)
                {
                    _length.ClearData();
                    _length.NumVal = (OverlapLengthOuter.NumVal + OverlapLengthInner.NumVal);
                }

                SetDocumentDirty();
            }
        }

        [Editable(
            Name = "pgnLength",
            Description = "pgdLength",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH
        )]
        [ForceRefresh]
        public override ValueHolder Length_VHRW
        {
            get { return base.Length_VHRW; }
            set
            {
                // The base stores the new length first, because the halves below are taken from
                // _length.
                base.Length_VHRW = value;

                // Both halves come from a clone of the new length, cleared and given half its
                // value, e.g. 50 gives 25.
                ValueHolder halfLength = _length.Clone();
                double halfValue = halfLength.NumVal / 2.0;
                halfLength.ClearData();
                halfLength.NumVal = halfValue;

                // Each overlap setter rewrites _length as outer plus inner. After the outer
                // assignment the length is briefly 25 plus the old inner overlap. After the inner
                // assignment it is 25 + 25 = 50 again, matching the value just set. Each overlap
                // gets its own Clone() call.
                OverlapLengthOuter = halfLength.Clone();
                OverlapLengthInner = halfLength.Clone();

                SetDocumentDirty();
            }
        }

        /// <summary>
        /// Ist das Bauteil umgeschlagen
        /// </summary>
        [Editable(
            Name = "pgnComponentOverlapped",
            Description = "pgdComponentOverlapped",
            Category = "pgcGeneral"
        )]
        public bool ComponentOverlapped
        {
            get { return _componentOverlapped; }
            set 
            {
                _componentOverlapped = value; 
                SetDocumentDirty();
            }
        }
        #endregion

        /// <summary>
        /// A plain percentage of the length that does not depend on any bundle, e.g. Length 200
        /// with correction -10 gives -20.
        /// </summary>
        public double GetLengthCorrection()
        {
            return Length * (LengthCorrection.NumVal / 100.0);
        }

        /// <summary>
        /// True when at least one parent is a connector or a special component; with no parents the
        /// result is false.
        /// </summary>
        public bool IsOnOvelappableObject()
        {
            return Parents.Any(occ =>
                occ is OccConnector
                ||
                occ is OccSpecialComponentBase);
        }

        private ShrinkTubing GetLibEntityShrinkTube()
        {
            return GetLibEntity() as ShrinkTubing;
        }

        /// <summary>
        /// The base class can still hide any property. Past that check, the three overlap-related
        /// properties depend on the parent check and everything else is shown.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            if (!base.ShowProperty(name))
                return false;

            if (name == nameof(OverlapLengthOuter))
                return IsOnOvelappableObject();

            if (name == nameof(OverlapLengthInner))
                return IsOnOvelappableObject();

            if (name == nameof(ComponentOverlapped))
                return IsOnOvelappableObject();
            
            return true;
        }

        /// <summary>
        /// Runs after the base transfer. The overlap values and flag are copied only when this
        /// tubing sits on an overlappable parent. Because each overlap setter recomputes the target
        /// length, the target's length ends as the sum of the source overlaps, replacing any length
        /// copied earlier. The length correction is copied in every case.
        /// </summary>
        public override void TransferPropertiesToTargetOccurrence(IOccPropertyTransfer targetOccurrence)
        {
            base.TransferPropertiesToTargetOccurrence(targetOccurrence);

            OccShrinkTubingEC cutTarget = targetOccurrence as OccShrinkTubingEC;
            if (cutTarget != null)
            {
                if (IsOnOvelappableObject())
                {
                    cutTarget.OverlapLengthOuter = this.OverlapLengthOuter?.Clone();
                    cutTarget.OverlapLengthInner = this.OverlapLengthInner?.Clone();
                    cutTarget.ComponentOverlapped = this.ComponentOverlapped;
                }

                cutTarget.LengthCorrection = this.LengthCorrection?.Clone();
            }
        }
    }
}
