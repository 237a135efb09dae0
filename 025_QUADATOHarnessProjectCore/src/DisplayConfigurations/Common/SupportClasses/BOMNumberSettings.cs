/*
 * Keeps per-type BOM numbering rules as an ordered list of rows, each holding a type key, its
 * display name, prefix, suffix, delimiter and a global-counter flag. The list implements the
 * reportable interfaces so it can be shown, reordered and reported on. InitFromTableTypes rebuilds
 * it from a sorted type dictionary, and Clone copies it row by row. A row persists the type key
 * but not its display name, which is looked up again in the LRS table after deserialisation.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using System;
using System.Collections.Generic;
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses
{
    [SerializedClass("BOMNumberSettings")]
	public class BOMNumberSettings : List<BOMNumberSettingsRow>, IUpdatableReportable<BOMNumberSettingsRow>, IReportable<BOMNumberSettingsRow>, IReordableReportable<BOMNumberSettingsRow>
	{
		
		public event EventHandler DataChanged;

		public BOMNumberSettings()
		{
		}

		public BOMNumberSettings(SortedDictionary<string, string> typeNames)
		{
			InitFromTableTypes(typeNames);
		}

		/// <summary>
		/// The index refers to positions after removal: for [A,B,C], MoveTo(2, A) removes A to give
		/// [B,C] and inserts at 2, giving [B,C,A]. A row not yet in the list is simply inserted.
		/// </summary>
		public void MoveTo(int index, BOMNumberSettingsRow what)
		{
			Remove(what);
			Insert(index, what);
		}

        public IEnumerable<BOMNumberSettingsRow> Iterator => this;
        
        public void OnDataChange()
        {
            DataChanged?.Invoke(this, new EventArgs());
        }

		/// <summary>
		/// Each row is rebuilt through the copy constructor; DataChanged subscribers are not
		/// carried over to the new list.
		/// </summary>
		public BOMNumberSettings Clone()
		{
			BOMNumberSettings ret = new BOMNumberSettings();
			foreach (BOMNumberSettingsRow row in Iterator)
			{
				ret.Add(new BOMNumberSettingsRow(row));
			}
			return ret;
		}

		/// <summary>
		/// Replaces all rows. The dictionary key becomes the row's TypeName and the value its Type,
		/// and rows follow the dictionary's sorted key order.
		/// </summary>
		public void InitFromTableTypes(SortedDictionary<string, string> typeName)
		{
			Clear();
			foreach (KeyValuePair<string, string> type in typeName)
			{
				Add(new BOMNumberSettingsRow(type.Value, type.Key));
			}
		}

		/// <summary>
		/// Matches on the display name TypeName, not on Type; returns the first match or null,
		/// skipping null entries.
		/// </summary>
		public BOMNumberSettingsRow GetBOMNumberSettingsRowByType(string typeName)
		{
			foreach (BOMNumberSettingsRow item in this)
			{
				if (item != null && item.TypeName == typeName)
				{
					return item;
				}
			}
			return null;
		}

		public void Delete(BOMNumberSettingsRow what)
		{
		}

		public BOMNumberSettingsRow AddEmptyItem()
		{
			return null;
		}

		public string[] GetVisibleColumns()
		{
			return new string[0];
		}
	}

	[SerializedClass("BOMNumberSettingsRow")]
    public class BOMNumberSettingsRow : ICustomSerializable, IWithRemovedFields
	{
		private readonly RemovedFieldHandler _removedFieldHandler;

		[Serialized("t")]
		protected string _type;

		/// <summary>
		/// Not serialised; AfterDeserialize rebuilds it from _type.
		/// </summary>
		protected string _typeName;

		[Serialized("p")]
		protected string _prefix;

		[Serialized("s")]
		protected string _suffix;

		[Serialized("d")]
		private string _delimiter;

		[Serialized("c")]
		protected bool _globalCounter;

		/// <summary>
		/// Every string starts empty and the global counter on; the field n is declared removed for
		/// data that still carries it.
		/// </summary>
		public BOMNumberSettingsRow()
		{
			_type = string.Empty;
			_typeName = string.Empty;
			_prefix = string.Empty;
			_suffix = string.Empty;
			_delimiter = string.Empty;
			_globalCounter = true;

			_removedFieldHandler = new RemovedFieldHandler();

			this.AddRemovedField("n", typeof (string));
		}

		public BOMNumberSettingsRow(string type, string typeName)
			: this(type, typeName, string.Empty, string.Empty, string.Empty, globalCounter: true)
		{
		}

		public BOMNumberSettingsRow(string type, string typeName, string prefix, string suffix, string delimiter, bool globalCounter)
            : this()
		{
			_type = type;
			_typeName = typeName;
			_prefix = prefix;
			_suffix = suffix;
			_delimiter = delimiter;
			_globalCounter = globalCounter;
		}

		/// <summary>
		/// Copies all six values, including the unpersisted TypeName.
		/// </summary>
		public BOMNumberSettingsRow(BOMNumberSettingsRow bomNrSettingsRow)
			: this(bomNrSettingsRow.Type, bomNrSettingsRow.TypeName, bomNrSettingsRow.Prefix, bomNrSettingsRow.Suffix, bomNrSettingsRow.Delimiter, bomNrSettingsRow.GlobalCounter)
		{
		}

		public string Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public string TypeName
		{
			get
			{
				return _typeName;
			}
			set
			{
				_typeName = value;
			}
		}

		public string Prefix
		{
			get
			{
				return _prefix;
			}
			set
			{
				_prefix = value;
			}
		}

		public string Suffix
		{
			get
			{
				return _suffix;
			}
			set
			{
				_suffix = value;
			}
		}

		public string Delimiter
		{
			get
			{
				return _delimiter;
			}
			set
			{
				_delimiter = value;
			}
		}

		public bool GlobalCounter
		{
			get
			{
				return _globalCounter;
			}
			set
			{
				_globalCounter = value;
			}
		}

        public void BeforeSerialize()
        {
        }
        public void AfterSerialize()
        {
        }

        public void BeforeDeserialize()
        {
        }

        public void AfterDeserialize()
		{
			// Restores the display name from the Studio LRS table, with _type as both key and
			// fallback argument.
			_typeName = Singleton<LRS>.Instance["Studio", _type, _type];
		}
		public bool ShouldSerialize(string fieldName)
		{
			return true;
		}

		public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;
	}
}
