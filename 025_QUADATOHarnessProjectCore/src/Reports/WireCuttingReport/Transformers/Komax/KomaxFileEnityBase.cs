/*
 * Base class for Komax files that keep one entity per distinct Key. Entities are stored in a
 * dictionary, so repeated wires, seals or terminals collapse to whichever instance was added
 * first. TryAdd hands back that stored instance, which lets callers swap their own reference for
 * the shared one. Derived classes override Add so that it also emits an INI section.
 */
using System.Collections;
using System.Collections.Generic;


using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Komax
{
	public abstract class KomaxFileEnityBase<T> : KomaxFileBase, IEnumerable<T> where T : EntityBase
	{
		readonly Dictionary<string, T> _keys;

		protected KomaxFileEnityBase(string directory) : base(directory)
		{
			_keys = new Dictionary<string, T>();
		}

		public int Count
		{
			get
			{
				return _keys.Count;
			}
		}

		public T TryAdd(T item)
		{
			if (item == null)
				return null;

			// The key must already be set by the caller. Dictionary lookups throw on a null key.
			RedPillMod.Assert(!item.Key.IsNullOrWhiteSpace(), "john.doe", "Exported item '{0}' has no key !".FormatMe(item.Name));

			if (Contains(item.Key))
			{
				// This returns the instance stored earlier, not the argument, so duplicates are
				// neither added nor written again.
				return _keys[item.Key];
			}

			Add(item);

			return item;
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so calls should go through TryAdd or check
		/// Contains first. The base version returns null, while the overrides return the section
		/// they created.
		/// </summary>
		public virtual IniWriter.Section Add(T item)
		{
			_keys.Add(item.Key, item);
			return null;
		}

		public bool Contains(string itemKey)
		{
			return _keys.ContainsKey(itemKey);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _keys.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

	}
}
