/*
 * Tracks a tentative selection of groups as a difference from the initial selection. _changed
 * holds groups whose state now differs, _closed holds groups fixed by SetState, and _prefered
 * holds soft suggestions that SetState discards. CloneState copies every collection, so clones can
 * change independently. Clear sets all collections to null, so methods that read them fail
 * afterwards.
 */
using System;
using QUADATO.Harness.Common.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
	class SelectionState : ICloneable
	{
		private HashSet<SelectionGroup> _initialySel;
		private HashSet<SelectionGroup> _changed;
		private HashSet<SelectionGroup> _closed;
		private Dictionary<SelectionGroup, bool> _prefered;

		public SelectionState(IEnumerable<SelectionGroup> selected)
		{
			_initialySel = new HashSet<SelectionGroup>(selected);
			_changed = new HashSet<SelectionGroup>();
			_closed = new HashSet<SelectionGroup>();
			_prefered = new Dictionary<SelectionGroup, bool>();
		}

		public bool WasSelected(SelectionGroup g)
		{
			return _initialySel.Contains(g);
		}
		public bool IsSelected(SelectionGroup g)
		{
			// Initial state XOR changed: a group initially selected and listed in _changed reads
			// as deselected.
			return WasSelected(g) ^ IsChanged(g);
		}
		private bool IsChanged(SelectionGroup g)
		{
			return _changed.Contains(g);
		}
		public bool IsDefined(SelectionGroup g)
		{
			return _closed.Contains(g);
		}

		public bool? GetPreferedState(SelectionGroup g)
		{
			bool state;
			return _prefered.TryGetValue(g, out state) ? state : null;
		}

		/// <summary>
		/// Lists the hard changes first, then preferences that are not already changed and differ
		/// from the initial state. Example: initial {X}, SetState(X,false), PreferState(Y,true)
		/// yields (X,false), (Y,true). The result is a deferred query over live collections.
		/// </summary>
		public IEnumerable<Tuple<SelectionGroup, bool>> GetChangeSet()
		{
			return _changed.EmptyIfNull().Select(g => new Tuple<SelectionGroup, bool>(g, !WasSelected(g))).Concat(
					_prefered.EmptyIfNull().WhereNot(kvp => _changed.Contains(kvp.Key))
							 .Where(kvp => kvp.Value ^ WasSelected(kvp.Key))
							 .Select(kvp => Tuple.Create(kvp.Key, kvp.Value)));
		}

		public void PreferState(SelectionGroup g, bool state)
		{
			_prefered[g] = state;
		}
		public void SetState(SelectionGroup g, bool state)
		{
			// Setting a group back to its initial state removes it from _changed, but it stays
			// closed.
			if (WasSelected(g) ^ state)
				AddChanged(g);
			else
				_changed.Remove(g);
			AddClosed(g);
		}
		private void AddChanged(SelectionGroup g)
		{
			_changed.Add(g);
		}

		private void AddClosed(SelectionGroup g)
		{
			_closed.Add(g);
			_prefered.Remove(g);
		}


		public void Clear()
		{
			_initialySel = null;
			_prefered = null;
			_changed = null;
			_closed = null;
		}

		public object Clone()
		{
			return CloneState();
		}

		public SelectionState CloneState()
		{
			return new SelectionState(_initialySel) { _changed = new HashSet<SelectionGroup>(_changed), _closed = new HashSet<SelectionGroup>(_closed), _prefered = new Dictionary<SelectionGroup, bool>(_prefered) };
		}
	}

}
