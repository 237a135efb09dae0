/*
 * Relation to a revision held as an ID. GetObject looks it up in the FlexRevision registry on
 * every call, giving null when no revision is registered under that ID.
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
    [SerializedClass("revrel")]
    public class RevisionRelation : QUADATO.Harness.Core.Relations.BaseRelation
    {
        public RevisionRelation() : base()
        {
            this._relationType = QUADATO.Harness.Core.RelationType.AOXRelation;
        }
        public RevisionRelation(string id, QUADATO.Harness.Core.RelationType type)
            : base(id, type)
        {
        }

        public override object GetObject()
        {
            return FlexRevision.FindInstance(_ID);
        }
        
        /// <summary>
        /// Returns a fresh RevisionRelation so that a clone keeps this type.
        /// </summary>
        protected override QUADATO.Harness.Core.Relations.BaseRelation CreateCloneInstance()
        { return new RevisionRelation(); }
    }
}
