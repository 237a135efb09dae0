/*
 * Saves and loads a string-keyed store of UI values in a per-application settings file. A lazily
 * created singleton keeps the values in a dictionary. BeforeSerialize copies them into the
 * serialized list of key/value pairs, and AfterDeserialize rebuilds the dictionary from that list.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.Core.Settings
{
	[Serializable]
    [SerializedClass("FormUISettings")]
    public class FormUISettings : SettingsBase, ICustomSerializable
	{

		private static FormUISettings _instance;

		[Serialized("items")]
		private List<KeyValue> _itemsser;
		protected Dictionary<string, object> _Items;

		protected override string GetFilePath()
		{
			// For example, an application name "App" gives "App.ui" in a "Settings" folder under
			// the temp directory.
			return FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), "Settings", ApplicationInfo.ApplicationName + ".ui");
		}

		protected override bool CanSave()
		{
			return true;
		}

		public FormUISettings()
		{
		}

		private FormUISettings(bool load)
        {
			// The store starts empty, and AfterDeserialize replaces it on a loaded object.
			this._Items = new Dictionary<string, object>();
			if (load)
			{
				LoadSingleton();
			}
		}

		/// <summary>
		/// Gets settings singleton
		/// </summary>
		public static FormUISettings Instance
		{
			get
			{
				if (_instance == null)
				{
					FormUISettings instance = new FormUISettings(true);
					// Keeps any instance assigned to _instance during LoadSingleton rather than
					// overwriting it.
					if (_instance == null)
					{
						_instance = instance;
					}

				}
				return _instance;
			}
		}

		protected override void SetInstance(object o)
		{
			_instance = (FormUISettings)o;
		}

		protected override object GetInstance()
        {
			return _instance;
        }

		public object this[string name]
		{
			get
			{
				return this.GetValue(name);
			}
			set
			{
				this.SetValue(name, value);
			}
		}

		public object GetValue(string name)
		{
			// An absent name and a stored null both return null.
			return (!this._Items.ContainsKey(name)) ? null : this._Items[name];
		}

		public void SetValue(string name, object value)
		{
			// Adds or overwrites, so the last value written for a name wins.
			this._Items[name] = value;
		}

		public void BeforeDeserialize()
		{
		}

		public void AfterSerialize()
		{
		}

		public void AfterDeserialize()
		{
			// Duplicate keys in the loaded list collapse, and the later entry wins.
			this._Items = new Dictionary<string, object>(this._itemsser.Count);
			foreach (KeyValue kv in this._itemsser)
			{
				this._Items[kv.Key] = kv.Value;
			}
		}

		public void BeforeSerialize()
		{
			this._itemsser = new List<KeyValue>(_Items.Count);
			foreach (KeyValuePair<string, object> keyValuePair in this._Items)
			{
				this._itemsser.Add(new KeyValue
				{
					Key = keyValuePair.Key,
					Value = keyValuePair.Value
				});
			}
		}

		public bool ShouldSerialize(string fieldName)
        {
			return true;
        }
    }
}
