using System;
using System.Collections.Generic;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.ProjectCore
{
	/// <summary>
	/// This class represents an electrical configuration in a harness project.
	/// </summary>
	[Serializable]
	[SerializedClass("eloptsconfig")]
	public class ElectricConfiguration
	{
		/// <summary>
		/// The ID of the electric configuration to be used in storing and finding this electric configuration in a CVDB.
		/// </summary>
		[Serialized("id",true)]
		private string _id;
		/// <summary>
		/// The name of the electric configuration.
		/// </summary>
		[Serialized("name",true)]
		private string _name;
		/// <summary>
		/// The material part name of the electric configuration.
		/// </summary>
		[Serialized("pname")]
		private string _partname;
		/// <summary>
		/// The description of the electric configuration.
		/// </summary>
		[Serialized("desc")]
		private string _description;
		/// <summary>
		/// The options of the electric configuration.
		/// </summary>
		[Serialized("lst")]
		private ElectricOptionList _elOptions;

		/// <summary>
		/// Default constructor
		/// </summary>
		public ElectricConfiguration()
		{
			_id = QUADATO.Harness.MathLib.Utils.GuidUtils.GenerateGUID();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">The name for the electric configuration</param>
		/// <param name="partname">The material part name for the electric configuration</param>
        /// <param name="description">The description for the electric configuration</param>
		/// <param name="elOptions">The available options for the electric configuration</param>
		public ElectricConfiguration(string name, string partname, string description, ElectricOptionList elOptions)
		{
			_id = QUADATO.Harness.MathLib.Utils.GuidUtils.GenerateGUID();
			_name = name;
			_partname = partname;
			_description = description;
			_elOptions = elOptions;
		}

		#region Properties

		/// <summary>
		/// Gets or sets the ID for this electric configuration.
		/// </summary>
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Gets or sets the name for this electric configuration
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Gets or sets the material part name for this electric configuration
		/// </summary>
		public string PartName
		{
			get { return _partname; }
			set { _partname = value; }
		}

		/// <summary>
		/// Gets or sets the description for this electric configuration
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Gets or sets the list of the electric options for this electric configuration
		/// </summary>
		public ElectricOptionList ElOptions
		{
			get { return _elOptions; }
			set { _elOptions = value; }
		}

		/// <summary>
		/// Converts to string.
		/// </summary>
		/// <returns>the name of this elctric configuration.</returns>
		public override string ToString()
		{
			return _name;
		}

		#endregion

		/// <summary>
		/// Generates a copy of this element
		/// </summary>
		/// <returns>A clone of this object</returns>
        public ElectricConfiguration Clone()
		{
			// The option list is deep-cloned so edits on the copy do not touch the original
			// options, and the ID is kept so both refer to the same configuration.
			return new ElectricConfiguration(_name, _partname, _description, _elOptions?.Clone()) { _id = this._id };
		}
	}

	/// <summary>
	/// ElectricConfigurationList contains a list of ElectricConfiguration objects.
	/// </summary>
	[Serializable]
	[SerializedClass("eloptsconfiglst")]
	public class ElectricConfigurationList : System.Collections.Generic.List<ElectricConfiguration>, IUpdatableReportable<ElectricConfiguration>
	{
		/// <summary>
		/// Deletes a electric configuration.
		/// </summary>
		/// <param name="what">the element to be deleted</param>
		public void Delete(ElectricConfiguration what)
		{
			this.Remove(what);
		}

		/// <summary>
		/// Adds an empty electric configuration
		/// Name: Configuration: + index
		/// Description: ""
		/// </summary>
		/// <returns>The electric configuration added to the list</returns>
		public ElectricConfiguration AddEmptyItem()
		{
			// Get a new unique name for configuration
			int ind = 0;
			string name = "";
			bool has_same = true;
			while (has_same)
			{
				ind++;
				has_same = false;
				// Unique naming works as for options: the first free "Configuration: n", with n
				// starting at 1 and names compared case-insensitively.
				name = Singleton<LRS>.Instance["Configuration", "Configuration"] + ": " + ind.ToString();
				foreach (ElectricConfiguration conf in this)
				{
					if (conf.Name != null && conf.Name.ToLower() == name.ToLower())
					{
						has_same = true;
						break;
					}
				}
			}

			// Create a new element
			ElectricConfiguration el_conf;
			// A new configuration starts with a copy of the current project's option list, so
			// later changes to its options do not affect the project list.
			if (FlexProject.CurrentProject != null)
			{
				el_conf = new ElectricConfiguration(name, "", "", FlexProject.CurrentProject.ElOptions.Clone());
			}
			else
			{
				// Without a current project, the configuration gets an empty list instead of null,
				// so Clone and option editing still work.
				el_conf = new ElectricConfiguration(name, "", "", new ElectricOptionList());
			}

			// Add it to the list
			this.Add(el_conf);

			return el_conf;
		}

		#region IUpdatableReportable<ElectricConfiguration> Members

		public System.Collections.Generic.IEnumerable<ElectricConfiguration> Iterator
		{
			get { return this; }
		}

		public event System.EventHandler DataChanged;

		/// <summary>
		/// Listeners are not raised by Add, Delete or AddEmptyItem themselves; callers must call
		/// this after changing the list.
		/// </summary>
		public void OnDataChange()
		{
			if (DataChanged != null)
				DataChanged(this, new System.EventArgs());
		}
		#endregion

		/// <summary>
		/// Generate a copy of this list
		/// </summary>
		/// <returns>A clone of this list</returns>
		public ElectricConfigurationList Clone()
		{
			ElectricConfigurationList copy = new ElectricConfigurationList();
			foreach (ElectricConfiguration eo in this)
			{
				copy.Add(eo.Clone());
			}
			return copy;
		}
	}
}
