/*
 * Builds an OccurrenceGraph from an organizer's relations. Each given occurrence acts as a master,
 * and each of its slave relations becomes a directed edge from master to slave, labelled with the
 * relation type.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public class OccurrenceGraphConstructor
    {
        private readonly FlexBaseOrganizer _org;

        public OccurrenceGraphConstructor(FlexBaseOrganizer org)
        {
            this._org = org;
        }

        public FlexBaseOrganizer Organizer { get { return _org; } }

        public OccurrenceGraph CreateGraph()
        {
            // Without arguments, every occurrence the organizer reports is used as a master.
            return this.CreateGraph(_org.GetOrganizerOccurrences());
        }

        public OccurrenceGraph CreateGraph(IEnumerable<IOccurrence> occs)
        {
            var graph = new OccurrenceGraph();

            // Pairs each master with each relation the organizer returns for it, then adds one
            // edge per pair and tags it with that relation's type.
            occs.SelectMany(master => this._org.GetSlaveRelationsOcc(master).Select(r => new Tuple<IOccurrence, IRelation>(master, r)))
                    .ForEach(t =>
                    {
                        var slave = t.Item2.GetObject() as IOccurrence;
                        graph.AddEdge(t.Item1, slave).RelationType = t.Item2.Type;
                    });

            return graph;
        }
    }
}
