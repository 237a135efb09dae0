/*
 * Relation whose ID may name either an organizer or a report. GetObject tries the
 * FlexBaseOrganizer registry first and falls back to FlexReport only on a miss.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Reflection;
using System;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore
{
    [System.Serializable]
    [SerializedClass("orgrel")]
    public class OrganizerRelation : QUADATO.Harness.Core.Relations.BaseRelation
    {
        /// <summary>
        /// The parameterless form presets the AOXRelation type; the two-argument form takes the
        /// type from the caller.
        /// </summary>
        public OrganizerRelation() : base()
        {
            this._relationType = QUADATO.Harness.Core.RelationType.AOXRelation;
        }
        public OrganizerRelation(string id, QUADATO.Harness.Core.RelationType type)
            : base(id, type)
        {
        }
        
        public override object GetObject()
        {
            object o = FlexBaseOrganizer.FindInstance(_ID);
            if (o == null)
            {
                o = FlexReport.FindInstance(_ID);
            }
            // A miss in both registries is reported through RedPillMod.Assert before the result is
            // returned.
            RedPillMod.Assert(o != null, "alex.doe", "Related object not found!");
            return o;
        }
        protected override QUADATO.Harness.Core.Relations.BaseRelation CreateCloneInstance()
        { return new OrganizerRelation(); }
    }
}
