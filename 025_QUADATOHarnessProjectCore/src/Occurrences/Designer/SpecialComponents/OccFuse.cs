/*
 * Represents a fuse occurrence carrying a rated current and a response time. Each value exists
 * twice: once read-only from the linked library Fuse entity, and once as a serialized, editable
 * local Property used when RapidPrototype is set. RatedCurrent_VH and TimeToRespond_VH pick the
 * source that matches the mode, and ShowProperty shows only that pair in the editor.
 * FillCustomReportProperties writes the library pair into a report dictionary. Both constructors
 * set the type to wFuse and call Init.
 */
using System.Collections.Generic;

using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Common;
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents
{
    [SerializedClass("o3_fuse")]
    public class OccFuse : OccSpecialComponentBase, IOccFuse
    {
        [Serialized("ratedcurrent_rp")] 
        protected Property _ratedCurrentRP;

        [Serialized("timetorespond_rp")] 
        protected Property _timeToRespondRP;

        public OccFuse()
            : base()
        {
            _type = OCC_TYPE.wFuse;
            Init();
        }

        public OccFuse(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _type = OCC_TYPE.wFuse;
            Init();
        }

        /// <summary>
        /// The local rated current is built from the shared MAX_CURRENT definition and the response
        /// time from TIME_TO_RESPOND. After any constructor runs, both fields are non-null.
        /// </summary>
        private void Init()
        {
            this._ratedCurrentRP = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_CURRENT), true);
            this._timeToRespondRP = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.TIME_TO_RESPOND), true);
        }

        [Editable("pgnRatedCurrent", "pgdRatedCurrent", "pgcGeneral", UNIT_CLASS.CURRENT, ReadOnly = true)]
        public ValueHolder RatedCurrent
        {
            // Null when no Fuse entity is linked or the entity lacks a rated current.
            get => (  FuseEntity?.RatedCurrent)?.ValueHolder;
        }

        [Editable("pgnRatedCurrent", "pgdRatedCurrent", "pgcGeneral", UNIT_CLASS.CURRENT, ReadOnly = false)]
        public ValueHolder RatedCurrent_RP
        {
            // The getter tolerates a null field and returns null, but the setter dereferences the
            // field directly.
            get => _ratedCurrentRP?.ValueHolder;
            set => _ratedCurrentRP.ValueHolder = value;
        }

        [Editable("pgnResponseTime", "pgdResponseTime", "pgcGeneral", UNIT_CLASS.TIME, ReadOnly = true)]
        public ValueHolder TimeToRespond
        {
            get => (  FuseEntity?.TimeToRespond)?.ValueHolder;
        }

        [Editable("pgnResponseTime", "pgdResponseTime", "pgcGeneral", UNIT_CLASS.TIME, ReadOnly = false)]
        public ValueHolder TimeToRespond_RP
        {
            get => _timeToRespondRP?.ValueHolder;
            set => _timeToRespondRP.ValueHolder = value;
        }

        public ValueHolder RatedCurrent_VH
        {
            // Example: with RapidPrototype false this returns the library RatedCurrent, which is
            // null if LibEntity is not a Fuse.
            get
            {
                if (RapidPrototype)
                {
                    return RatedCurrent_RP;
                }
                else
                {
                    return RatedCurrent;
                }
            }
        }

        public ValueHolder TimeToRespond_VH
        {
            get
            {
                if (RapidPrototype)
                {
                    return TimeToRespond_RP;
                }
                else
                {
                    return TimeToRespond;
                }
            }
        }

        /// <summary>
        /// Null whenever the linked library entity is missing or is not a Fuse.
        /// </summary>
        private Fuse FuseEntity
        {
            get => LibEntity as Fuse;
        }

        public override bool ShowProperty(string name)
        {
            // The editor shows the library pair outside rapid-prototype mode and the _RP pair
            // inside it. Names not listed here are decided by the base class.
            if (name == "RatedCurrent" || name == "TimeToRespond")
            {
                return !RapidPrototype;
            }
            else if (name == "RatedCurrent_RP" || name == "TimeToRespond_RP")
            {
                return RapidPrototype;
            }
            else
            {
                return base.ShowProperty(name);
            }
        }
        public override void FillCustomReportProperties(Dictionary<string, Property> properties)
        {
            // Both keys are added with Dictionary.Add, which throws if the caller's dictionary
            // already contains them. Null values are passed through when no Fuse entity is linked.
            properties.Add("RatedCurrent", new Property(UNIT_CLASS.CURRENT, RatedCurrent));
            properties.Add("TimeToRespond", new Property(UNIT_CLASS.TIME, TimeToRespond));
        }

    }
}
