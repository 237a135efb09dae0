/*
 * Finds and repairs inconsistent relations between wires, cable top layers and splices held by the
 * organizer. Each correction method first collects the offending items into an array or list. If
 * it found any, it reports them through RedPillMod.FailByPET, then changes the organizer's
 * relations and returns true; otherwise it returns false and changes nothing.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using System.Linq;
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib;
namespace QUADATO.Harness.ProjectCore
{
	public abstract partial class FlexDesigner : FlexBaseDesigner
	{
		public new abstract partial class FlexDesignerData : FlexBaseDesigner.FlexBaseDesignerData
		{
			private bool CorrectMissingCableWireSpliceRelation()
			{
				// Each node of a cable wire yields its connected pin, and a virtual pin is
				// replaced by its MetaPin. A triple is kept only when that pin is a splice not
				// already among the wire's slaved occurrences.
				var bad = _organizer.GetOrganizerOccurrences().OfType<OccWire>()
					.Where(w => w.IsPartofCable)
					.SelectMany(w =>
						w.GetNodes()
						.Select(n => Tuple.Create<OccWire, OccNode, IOccPin>(w, n, n.GetConnectedIOccPin(false))))
					.Select(t => t.Item3 is OccVirtualPin ? Tuple.Create<OccWire, OccNode, IOccPin>(t.Item1, t.Item2, t.Item3.MetaPin) : t)
					.Where(t => t.Item3 is OccSplice)
					.Where(t => !_organizer.GetSlavedOccs(t.Item1).Contains((BaseOccurrence)(object)t.Item3))
					.ToArray();
				if (bad.IsNullOrEmpty())
					return false;

				// The report groups the triples by wire, giving one line per wire that lists the
				// splice names joined by commas.
				RedPillMod.FailByPET(
					("Missing relations between Cable wire and Splice were added:\n"
					+ bad.GroupBy(t => t.Item1)
					.Select(g => "{0}: {1}".FormatMe(g.Key.NameWithParent, g.Select(t => t.Item3.Name).Aggregate(", ")))
					.Aggregate("\n")));
				// A node reaching the same splice twice gives two triples, so the same relation
				// may be added twice.
				bad.ForEach(t => _organizer.AddOccOccRelation(t.Item1, (BaseOccurrence)(object)t.Item3, RelationType.BindingMeasuringpoint, 0, RelationActionDefaults.ControlPoint, false));
				return true;
			}

			/// <summary>
			/// Combines the special components slaved directly to the wire with those reached
			/// through slaved virtual pins, dropping virtual pins that have none.
			/// </summary>
			private IEnumerable<OccSpecialComponentBase> GetWireSplices(OccWire w)
				=>
					_organizer.GetSlavedOccsIs<OccSpecialComponentBase>(w).Concat(
						_organizer.GetSlavedOccsIs<OccVirtualPin>(w).Select(vp => vp.SpecialComponent).WhereNotNull());

			public bool CorrectWireSpliceRelationType()
			{
				// Only wires outside cables count; each keeps its slave relations of the
				// connection-point type whose object is a splice.
				var bad = (
							  from w in _organizer.GetOrganizerOccurrences().OfType<OccWire>()
							  where !w.IsPartofCable
							  select new Tuple<OccWire, IRelation[]>(w, _organizer.GetSlaveRelationsOcc(w).Where(r => r.Type == RelationType.WireConnectionSpliceConnectionPoint && r.GetObject() is OccSplice).ToArray())
							  into t
							  where t.Item2.Any()
							  select t)
						  .ToList();
				if (bad.IsEmpty())
					return false;

				RedPillMod.FailByPET(
					("Fixed Wire--Splice wrong relation type:\n"
					+ bad.OrderBy(t => t.Item1.Name)
					.Select(t => "{0}: {1}".FormatMe(t.Item1.Name, t.Item2.Select(r => r.GetObject()).OfType<BaseOccurrence>().Select(bo => bo.Name).Aggregate(", ")))
					.Aggregate("\n")));
				// Retypes the existing relation objects in place rather than replacing them.
				bad.ForEach(t => t.Item2.ForEach(r => r.Type = RelationType.BindingMeasuringpoint));
				return true;
			}

			private bool CorrectSuperfluousCableTopLayerSpliceRelation()
			{
				// Forked cables whose top entity is not a subpart graph are skipped. A splice is
				// superfluous when its ID is not a point in that graph's indexer.
				var bad = (from tl in _organizer.GetOrganizerOccurrences().OfType<OccCableForked>().Select(c => c.GetTopCableEntity()).OfType<OccCablesSubpartGraph>()
						   from sp in _organizer.GetSlavedOccsIs<OccSplice>(tl)
						   select new Tuple<OccCablesSubpartGraph, OccSplice>(tl, sp))
					.Where(t => !t.Item1.Indexer.ContainsPoint(t.Item2.ID)).ToArray();

				if (bad.IsEmpty())
					return false;

				RedPillMod.FailByPET(
					("Removed superfluous Cable Top Layer--Splice relations:\n"
					+ bad.GroupBy(t => t.Item1)
					.OrderBy(g => g.Key.NameWithParent)
					.Select(g => "{0}: {1}".FormatMe(g.Key.NameWithParent, g.Select(s => s.Item2.Name).Aggregate(", ")))
					.Aggregate("\n")));
				bad.ForEach(t => _organizer.RemoveOccRelations(t.Item1, t.Item2));
				return true;
			}
		}
	}
}
