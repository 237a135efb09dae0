/*
 * Relation to a variant held as its ID. GetObject looks it up in the FlexVariant registry on each
 * call and returns null when no variant is registered under that ID.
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
    [SerializedClass("variantrel")]
    public class VariantRelation : QUADATO.Harness.Core.Relations.BaseRelation
    {
        public VariantRelation() : base()
        {
            this._relationType = QUADATO.Harness.Core.RelationType.AOXRelation;
        }
        public VariantRelation(string id, QUADATO.Harness.Core.RelationType type)
            : base(id, type)
        {
        }

        public override object GetObject()
        {
            return FlexVariant.FindInstance(_ID);
        }

        /// <summary>
        /// Returns a fresh VariantRelation so that a clone keeps this type.
        /// </summary>
        protected override QUADATO.Harness.Core.Relations.BaseRelation CreateCloneInstance()
        { return new VariantRelation(); }
    }
}
