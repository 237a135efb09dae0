/*
 * A relation with an id, type, order, supported actions and flags for tree visibility and
 * validity; GetObject returns the related object.
 */
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Relations
{
    public interface IRelation
    {
        string ID { get; set; }

        RelationType Type { get; set; }

        object GetObject();

        Int32 Order {get; set; }

        List<RelationAction> RelationSupportedActions { get; set; }

        bool TreeViewVisible { get; set; }

        bool IsValid { get; set; }

        IRelation Clone();
    }
}
