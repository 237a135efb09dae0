/*
 * Builds a tree of occurrence groupings: each node holds one main occurrence plus linked and
 * subordered child nodes and constraints, and the specialized nodes add pins, superpins, clip
 * points or leading paths. The flattening properties walk this tree recursively, concatenating
 * child results and dropping nulls and duplicates. Removal walks the same lists, dropping any
 * child node whose main occurrence matches and recursing into the nodes that remain. Dispose can
 * dispose every collected occurrence first, then clears the lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Organization.Support
{
	public abstract class SortedOccsConnectorBase : SortedOccurrencesCS
	{
		public List<SortedOccsPin>	Pins		{ get; set; }
		public List<SortedOccsSuperpin>	Superpins	{ get; set; }

		/// <summary>
		/// Pins and superpins contribute their whole subtrees ahead of the base results; a null
		/// list counts as empty.
		/// </summary>
		public override IEnumerable<BaseOccurrence> AllOccurrencesButMainSubordered =>
			(from sp in Pins.EmptyIfNull() from bo in sp.AllOccurrences select bo)
			.Concat(from sp in Superpins.EmptyIfNull() from bo in sp.AllOccurrences select bo)
			.Concat(base.AllOccurrencesButMainSubordered)
			.WhereNotNull()
			.Distinct();

		public override IEnumerable<BaseOccurrence> AllAttachedParts =>
			base.AllAttachedParts.Concat(Pins.EmptyIfNull().SelectMany(pin => pin.AllAttachedParts))
			.Concat(Superpins.EmptyIfNull().SelectMany(spin => spin.AllAttachedParts));

		/// <summary>
		/// Pin and superpin lists are pruned before the base lists, each pass recursing into the
		/// nodes that survive it.
		/// </summary>
		public override void RemoveOccurrenceRec(BaseOccurrence occ2remove)
		{
			RemoveOccurrenceRec(Pins, occ2remove);
			RemoveOccurrenceRec(Superpins, occ2remove);
			base.RemoveOccurrenceRec(occ2remove);
		}
		public override void Dispose(bool disposeOccs)
		{
			// The base call runs while Pins and Superpins are still set, so with disposeOccs true
			// their occurrences are still reached through AllOccurrences and disposed too.
			base.Dispose(disposeOccs);
			Superpins = null;
			Pins = null;
		}
	}
	public class SortedOccsConnector : SortedOccsConnectorBase
	{
		public bool HasSimplePins =>
			!Pins.IsNullOrEmpty();

		/// <summary>
		/// These flags test only the main occurrence of each superpin node, not deeper descendants.
		/// </summary>
		public bool HasRoundedSuperpin =>
			GetSuperpinOccs().ExactType<OccSuperPin>().Any();

		public bool HasFlatSuperpin =>
			GetSuperpinOccs().ExactType<OccFlatSuperPin>().Any();

		public bool HasFlatInline =>
			GetSuperpinOccs().ExactType<OccInLineSuperPin>().Any();

		private IEnumerable<BaseOccurrence> GetSuperpinOccs() =>
			Superpins.EmptyIfNull().Select(ssp => ssp.Occurrence);
	}

	public class SortedOccsSuperpin : SortedOccsConnectorBase
	{
	}

	public class SortedOccsPin : SortedOccurrences
	{
		public IOccPin	Pin	=>
			Occurrence as IOccPin;
	}

	public class SortedOccsSplice : SortedOccurrencesDim
	{
		public List<SortedOccsPin> Pins	{ get; set; }

		public override IEnumerable<BaseOccurrence>	AllOccurrencesButMainSubordered => (from p in Pins.EmptyIfNull() from bo in p.AllOccurrences select bo).Concat(base.AllOccurrencesButMainSubordered).WhereNotNull().Distinct();

		public override
		void RemoveOccurrenceRec(BaseOccurrence occ2remove)
		{
			RemoveOccurrenceRec(Pins, occ2remove);
			base.RemoveOccurrenceRec(occ2remove);
		}

		public override
		void Dispose(bool disposeOccs)
		{
			base.Dispose(disposeOccs);
			Pins = null;
		}
	}

	public class SortedOccsConnectionPin : SortedOccsConnectorBase
	{
		public Core.LibEntities.AsmMpList Mapping { get; set; }

		/// <summary>
		/// Returns an empty sequence when there is no mapping; otherwise it resolves each mapping
		/// entry to a pin occurrence on a matching connector.
		/// </summary>
		public IEnumerable<BaseOccurrence> GetMappedPins(IEnumerable<SortedOccsConnector> connectors)
		{
			if (Mapping == null)
			{
				return Enumerable.Empty<BaseOccurrence>();
			}
			// The lookup is keyed by __OriginalRendID over every connector's main occurrence, with
			// that occurrence placed before its superpins' occurrences, so on a shared ID the
			// connector itself comes first.
			var carriers = connectors.SelectMany(c => c.Superpins.GetOccs().Prepend(c.Occurrence)).ToLookup(bo => bo.__OriginalRendID, bo => bo);

			return
				Mapping.Select(m =>
				{
					// A GUID absent from the lookup gives an empty group, so FirstOrDefault yields
					// null and the entry is skipped, as is a carrier that is not an OccConnector.
					if (!(carriers[m.CnnGUID].FirstOrDefault() is OccConnector cc))
					{
						return null;
					}
					// Only the first pin with an equal Name is taken; unmatched entries become
					// null and are filtered out, so the result can be shorter than Mapping.
					return cc.Pins.Cast<BaseOccurrence>().FirstOrDefault(p => p.Name == m.PinName);
				}).WhereNotNull();
		}
	}
	public class SortedOccsControlPoint : SortedOccurrencesDim
	{
	}
	public class SortedOccsLeadingPart : SortedOccurrencesCS
	{
		public List<OccPointLeadingPart>				ClipPoints	{ get; set; }
		public List<SortedOccsVirtualPath>				LeadingPaths	{ get; set; }
		/// <summary>
		/// Gathers end points from every leading path plus direct subordered nodes whose main
		/// occurrence is an end point.
		/// </summary>
		public IEnumerable<OccEndPointLeadingPart>		EndPoints	=> 
			LeadingPaths.EmptyIfNull().SelectMany(vp => vp.EndPoints).Concat(Subordered.Select(s => s.Occurrence).OfType<OccEndPointLeadingPart>());
		public override IEnumerable<BaseOccurrence>		AllOccurrencesButMainSubordered => 
			ClipPoints.EmptyIfNull<BaseOccurrence>().Concat(LeadingPaths.EmptyIfNull().SelectMany(lp => lp.AllOccurrences))
			.Concat(base.AllOccurrencesButMainSubordered)
			.WhereNotNull()
			.Distinct();

		public override IEnumerable<BaseOccurrence>		AllAttachedParts => 
			base.AllAttachedParts.Concat(ClipPoints.EmptyIfNull<BaseOccurrence>())
			.Concat(LeadingPaths.EmptyIfNull().SelectMany(lp => lp.AllAttachedParts));

		public override
		void RemoveOccurrenceRec(BaseOccurrence occ2remove)
		{
			// The cast gives null for anything that is not a clip point.
			ClipPoints.RemoveSafe(occ2remove as OccPointLeadingPart);
			RemoveOccurrenceRec(LeadingPaths, occ2remove);
			base.RemoveOccurrenceRec(occ2remove);
		}

		public override
		void Dispose(bool disposeOccs)
		{
			base.Dispose(disposeOccs);
			ClipPoints = null;
			LeadingPaths = null;
		}
	}

	public class SortedOccsVirtualPath : SortedOccurrences
	{
		public IEnumerable<OccEndPointLeadingPart>	EndPoints => 
			Subordered.Select(so => so.Occurrence).OfType<OccEndPointLeadingPart>();
	}

	public class SortedOccsAttachedParts: SortedOccurrences
	{
	}

	public class SortedOccsPart: SortedOccurrencesCS
	{
	}

	[DebuggerDisplay("{DebuggerDisplay}")]
	public class SortedOccurrences : IEnumerable<BaseOccurrence>, IDebuggerDisplayable
	{
		public BaseOccurrence				Occurrence	{ get; set; }
		public List<SortedOccurrences>	Linked	{ get; set; }
		public List<SortedOccurrences>	Subordered	{ get; set; }
		public List<BaseOccConstraint>	Constraints	{ get; set; }
		/// <summary>
		/// The main occurrence comes first, followed by every descendant; each occurrence appears
		/// once.
		/// </summary>
		public IEnumerable<BaseOccurrence>	AllOccurrences => 
			Occurrence.ToOneItemArray().Concat(AllOccurrencesButMain).WhereNotNull().Distinct();

		public IEnumerable<BaseOccurrence>	AllOccurrencesButMain => 
			Subordered.EmptyIfNull().SelectMany(sub => sub.AllOccurrences)
			.Concat(AllOccurrencesButMainSubordered.EmptyIfNull())
			.WhereNotNull().Distinct();

		/// <summary>
		/// Overridable hook where subclasses add their extra child lists to the flattened set.
		/// </summary>
		public virtual IEnumerable<BaseOccurrence>	AllOccurrencesButMainSubordered => 
			Linked.EmptyIfNull().SelectMany(l => l.AllOccurrences).Concat(Constraints.EmptyIfNull())
			.WhereNotNull().Distinct();

		/// <summary>
		/// Linked nodes contribute their main occurrence and their own attached parts; subordered
		/// nodes add only their attached parts, not their main occurrence. No Distinct is applied,
		/// so repeats can appear.
		/// </summary>
		public virtual IEnumerable<BaseOccurrence>	AllAttachedParts =>
			Linked.EmptyIfNull().Select(l => l.Occurrence)
			.Concat(Linked.EmptyIfNull().SelectMany(sub => sub.AllAttachedParts))
			.Concat(Subordered.EmptyIfNull().SelectMany(sub => sub.AllAttachedParts));

		public virtual string						DebuggerDisplay => "Occ: {0}".FormatMe(Occurrence);

		public virtual void Dispose(bool		disposeOccs)
		{
			if (disposeOccs)
			{
				AllOccurrences.ForEach(o => o.Dispose());
			}
			Occurrence = null;
			Linked = null;
			Subordered = null;
		}

		public virtual
		void RemoveOccurrenceRec(BaseOccurrence occ2remove)
		{
			RemoveOccurrenceRec(Subordered, occ2remove);
			RemoveOccurrenceRec(Linked, occ2remove);
			Constraints.RemoveSafe(occ2remove as BaseOccConstraint);
		}

		protected static
		void RemoveOccurrenceRec<T>(List<T> list, BaseOccurrence occ2remove) where T : SortedOccurrences
		{
			if (list == null || occ2remove == null) return;

			// The object cast forces a reference comparison. Matching nodes are removed before the
			// recursion below, so their subtrees are dropped without being visited.
			list.RemoveAll(so => (object) so.Occurrence == occ2remove);
			list.ForEach(sub => sub.RemoveOccurrenceRec(occ2remove));
		}

		public IEnumerator<BaseOccurrence> GetEnumerator()
		{
			return AllOccurrences.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public static
		explicit	operator BaseOccurrence(SortedOccurrences sorted)
		{
			return	sorted?.Occurrence;
		}

		/// <summary>
		/// Conversion to a node goes through GetStructure, and the conversion back returns the main
		/// occurrence; null maps to null both ways.
		/// </summary>
		public static
		implicit	operator	SortedOccurrences(BaseOccurrence occ)
		{
			return	occ?.GetStructure();
		}

		/// <summary>
		/// Pre-order walk: the action runs on this node before its subordered children. Linked
		/// nodes are not visited, and null children are skipped.
		/// </summary>
		public void	ForEachRecursive(Action<SortedOccurrences> act)
		{
			if (act == null) return;

			act(this);
			Subordered.EmptyIfNull().WhereNotNull().ForEach(so => so.ForEachRecursive(act));
		}
	}
}
