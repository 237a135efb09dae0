/*
 * Caches change sets per tree node and per target check state. Add replaces any earlier entry for
 * the same pair. It stores the sequence as given, so a deferred query is evaluated only when read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
	internal class StateChangeCache
	{
		private readonly Dictionary<TreeNodeBase, Dictionary<bool, IEnumerable<Tuple<SelectionGroup, bool>>>> _dict;

		public StateChangeCache()
		{
			_dict = new Dictionary<TreeNodeBase, Dictionary<bool, IEnumerable<Tuple<SelectionGroup, bool>>>>();
		}

		public void Add(TreeNodeBase node, bool state, IEnumerable<Tuple<SelectionGroup, bool>> changeSet)
		{
			Dictionary<bool, IEnumerable<Tuple<SelectionGroup, bool>>> dict;
			if (!_dict.TryGetValue(node, out dict))
			{
				dict = new Dictionary<bool, IEnumerable<Tuple<SelectionGroup, bool>>>();
				_dict.Add(node, dict);
			}
			if (dict.ContainsKey(state)) dict.Remove(state);
			dict.Add(state, changeSet);
		}

		public IEnumerable<Tuple<SelectionGroup, bool>> GetChangeSet(TreeNodeBase node, bool state)
		{
			IEnumerable<Tuple<SelectionGroup, bool>> changeSet;
			TryGetChangeSet(node, state, out changeSet);
			return changeSet;
		}

		/// <summary>
		/// On a miss it returns false and sets an empty sequence, so GetChangeSet cannot tell a
		/// miss from an empty cached set.
		/// </summary>
		public bool TryGetChangeSet(TreeNodeBase node, bool state, out IEnumerable<Tuple<SelectionGroup, bool>> changeSet)
		{
			Dictionary<bool, IEnumerable<Tuple<SelectionGroup, bool>>> dict;
			if (!_dict.TryGetValue(node, out dict) ||
				!dict.TryGetValue(state, out changeSet))
			{
				changeSet = Enumerable.Empty<Tuple<SelectionGroup, bool>>();
				return false;
			}
			return true;
		}

		public void Clear()
		{
			_dict.Clear();
		}
	}
}
