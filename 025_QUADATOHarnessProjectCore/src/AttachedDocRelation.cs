/*
 * Relation to an attached document, held as an ID and resolved on demand: GetObject looks the ID
 * up in the FlexAttachedDoc registry, so it yields null when no such document is registered.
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
    [SerializedClass("attdocrel")]
    public class AttachedDocRelation : QUADATO.Harness.Core.Relations.BaseRelation
    {
        /// <summary>
        /// The parameterless form, which CreateCloneInstance uses, presets the AOXRelation type;
        /// the other constructor takes its type from the caller.
        /// </summary>
        public AttachedDocRelation() : base()
        {
            this._relationType = QUADATO.Harness.Core.RelationType.AOXRelation;
        }
        public AttachedDocRelation(string id, QUADATO.Harness.Core.RelationType type)
            : base(id, type)
        {
        }

        public override object GetObject()
        {
            return FlexAttachedDoc.FindInstance(_ID);
        }
        
        protected override QUADATO.Harness.Core.Relations.BaseRelation CreateCloneInstance()
        { return new AttachedDocRelation(); }
    }
}
