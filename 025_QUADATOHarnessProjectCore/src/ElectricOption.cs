using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.ProjectCore
{
	/// <summary>
	/// Defines a single element for the restraint list.
	/// </summary>
	[Serializable]
	[SerializedClass("elopt")]
	public class ElectricOption
	{
		/// <summary>
		/// The ID of the electric option to be used in storing and finding this electric option in a CVDB.
		/// </summary>
		[Serialized("id", true)]
		private string _id;
		/// <summary>
		/// The name of the electric option.
		/// </summary>
		[Serialized("name", true)]
		private string _name;
		/// <summary>
		/// The description of the electric option.
		/// </summary>
		[Serialized("desc")]
		private string _description;
		/// <summary>
		/// Whether this electric option is in use in current electric configuration.
		/// </summary>
		[Serialized("used")]
		private bool _isUsed;
		/// <summary>
		/// Default constructor
		/// </summary>
		public ElectricOption()
		{
			// Every new option gets a fresh ID; Clone overwrites it afterwards to keep the
			// original identity.
			_id = QUADATO.Harness.MathLib.Utils.GuidUtils.GenerateGUID();
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="name">the name for this electric option</param>
		/// <param name="description">the description for the element</param>
		public ElectricOption(string name, string description)
		{
			_id = QUADATO.Harness.MathLib.Utils.GuidUtils.GenerateGUID();
			_name = name;
			_description = description;
		}

		#region Properties

		/// <summary>
		/// Gets or sets the ID for this electric option.
		/// </summary>
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Gets or sets the name for this electric option.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Gets or sets the description for this electric option.
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// IsUsed specifies whether or not this electric option is in use in current electric configuration.
		/// </summary>
		public bool IsUsed
		{
			get { return _isUsed; }
			set { _isUsed = value; }
		}
		#endregion

		#region Methods for electric option's uses

		/// <summary>
		/// Generate a copy of this element
		/// </summary>
		/// <returns>A clone of this element</returns>
		public ElectricOption Clone()
		{
			// The clone keeps the same Id, so the copy and the original are treated as the same
			// option wherever options are matched by ID.
			return new ElectricOption(_name, _description) { IsUsed = this.IsUsed, Id = _id };
		}

		/// <summary>
		/// When a string object needs to be converted to a string, it returns a correctly formatted string to display
		/// </summary>
		/// <returns>The formatted string</returns>
		public override string ToString()
		{
			// For example, a name "A" with description "B" shows as "A [B]", and an empty
			// description shows just "A".
			return _name + (string.IsNullOrEmpty(_description) ? "" : " [" + _description + "]");
		}

		/// <summary>
		/// static value corresponds to the paramter all (0)
		/// </summary>
		public const int All = 0;
		#endregion
	}

	/// <summary>
	/// ElectricOptionList is a family of ElectricOption.
	/// </summary>
	[Serializable]
	[SerializedClass("eloptlst")]
	public class ElectricOptionList : System.Collections.Generic.List<ElectricOption>, IUpdatableReportable<ElectricOption>
	{
		/// <summary>
		/// Generate a copy of this list
		/// </summary>
		/// <returns>A clone of this list</returns>
		public ElectricOptionList Clone()
		{
			ElectricOptionList copy = new ElectricOptionList();
			foreach (ElectricOption eo in this)
			{
				copy.Add(eo.Clone());
			}
			return copy;
		}

		/// <summary>
		/// Deletes an electric option.
		/// </summary>
		/// <param name="what">the element to be deleted</param>
		public void Delete(ElectricOption what)
		{
			// Remove uses the element's default equality, which here is reference identity, so a
			// clone of an item will not remove the original.
			this.Remove(what);
		}

		/// <summary>
		/// Adds an empty electric option
		/// Name: Option: + index
		/// Description: ""
		/// </summary>
		/// <returns>added element</returns>
		public ElectricOption AddEmptyItem()
		{
			// The index starts at 1 and rises until no existing name matches, so names fill the
			// first free gap, e.g. "Option: 2" when 1 and 3 exist.
			int ind = 0;
			string name = "";
			bool has_same = true;

			// Get a new unique name for option
			while (has_same)
			{
				ind++;
				has_same = false;
				// The label comes from the localized resource with "Option" as fallback, so
				// uniqueness is checked only against names in the current language.
				name = Singleton<LRS>.Instance["Option", "Option"] + ": " + ind.ToString();
				foreach (ElectricOption eo in this)
				{
					// Names are compared case-insensitively using the current culture's lowercase
					// rules, and null names are skipped.
					if (eo.Name != null && eo.Name.ToLower() == name.ToLower())
					{
						has_same = true;
						break;
					}
				}
			}

			// Create a new element
			ElectricOption option = new ElectricOption(name, "");

			// Add it to the list
			this.Add(option);

			return option;
		}
		#region IUpdatableReportable<ElectricOption> Members

		public System.Collections.Generic.IEnumerable<ElectricOption> Iterator
		{
			get { return this; }
		}

		public event System.EventHandler DataChanged;

		public void OnDataChange()
		{
			if (DataChanged != null)
				DataChanged(this, new System.EventArgs());
		}
		#endregion
	}
}
