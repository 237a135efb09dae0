/*
 * Holds a lightweight copy of a report entry that has no parent report, along with the pair and
 * list types both entry classes use to persist their property dictionaries, and two decorative
 * entry types. ReportEntryLight uses the same serialized keys as BaseReportEntry and the same
 * cycle of flattening before a save and rebuilding after a load. It implements IFlexSerializable
 * directly rather than inheriting. It can be built from a BaseReportEntry, cloning every Property,
 * or from an occurrence type.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Report
{
	[Serializable]
	[SerializedClass("repl")]
	public class ReportEntryLight: IFlexSerializable
	{
		/// <summary>
		/// Separates the three parts of the key built by GetLibKey.
		/// </summary>
		private const string LibKeySeparator = "#";
		
		/// <summary>
		/// Same maps and serialized keys as BaseReportEntry, so both classes store properties in
		/// the same StrPropList form.
		/// </summary>
		[NonSerialized]
		protected Dictionary<string, Property> _properties;
		[NonSerialized]
		protected Dictionary<string, Property> _userDefinedProperties;

		[Serialized("props")]
		protected StrPropList _serializedProperties;
		[Serialized("cprops")]
		protected StrPropList _serializedUserDefinedProperties;
		[Serialized("origid")]
		protected string _origID;
		[Serialized("origocc")]
		protected string _origOcc = string.Empty;
		[Serialized("origocctyp")]
		protected OCC_TYPE _origOccType;
		[Serialized("type")]
		protected ReportType _type;
		[Serialized("libid")]
		protected string _libID = string.Empty;
		[Serialized("libver")]
		protected int _libVersion;
		[Serialized("hdr")]
		protected bool _isHeader;
		[Serialized("vis")]
		protected bool _visible = true;
		[Serialized("sort")]
		protected bool _sortable = true;

        [Serialized("docids")]
        protected List<string> _origDocIDs;

		public ReportEntryLight()
		{
			_properties = new Dictionary<string, Property>();
			_userDefinedProperties = new Dictionary<string, Property>();
			_origDocIDs = new List<string>();
		}

		/// <summary>
		/// Does not chain to the default constructor. Each Property is cloned, so later edits here
		/// do not reach the source entry. A null OrigDocIDs on the source leaves _origDocIDs null,
		/// and ParentReport and OrigPartNames are not copied.
		/// </summary>
		public ReportEntryLight(BaseReportEntry repEntry)
		{
			_properties = new Dictionary<string, Property>();
			repEntry.Properties.ForEach(kvp => _properties.Add(kvp.Key, kvp.Value.Clone()));

			_userDefinedProperties = new Dictionary<string, Property>();
			repEntry.UserDefinedProperties.ForEach(kvp => _userDefinedProperties.Add(kvp.Key, kvp.Value.Clone()));

			if (repEntry.OrigDocIDs != null)
			{
				_origDocIDs = new List<string>(repEntry.OrigDocIDs);
			}
			
			_origID = repEntry.OrigID;
			_visible = repEntry.Visible;
			_origOcc = repEntry.OrigOcc;
			_origOccType = repEntry.OrigOccType;
			_type = repEntry.Type;
			_libVersion = repEntry.LibVersion;
			_libID = repEntry.LibID;
			_isHeader = repEntry.IsHeader;
			_sortable = repEntry.Sortable;
		}
		
		/// <summary>
		/// Uses the type's Name as the occurrence name, where BaseReportEntry uses
		/// BaseReporter.GetOccurrenceName on an instance.
		/// </summary>
		public ReportEntryLight(Type origOcc, string origOccID, string origDocID, 
			OCC_TYPE origOccType, string libID, int libVersion) : this()
		{
			_origOcc = origOcc.Name;
			_origID = origOccID;
			_origOccType = origOccType;
			_libID = libID;
			_libVersion = libVersion;
			_origDocIDs.Add(origDocID);
		}

		public int LibVersion
		{
			get { return _libVersion; }
			set { _libVersion = value; }
		}
        
		public List<string> OrigDocIDs
		{
			get { return _origDocIDs; }
			set { _origDocIDs = value; }
		}

		public string LibID
		{
			get { return _libID; }
			set { _libID = value; }
		}

		public bool Sortable
		{
			get { return _sortable; }
			set { _sortable = value; }
		}

		public bool IsHeader
		{
			get { return _isHeader; }
			set { _isHeader = value; }
		}

		public ReportType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public string OrigOcc
		{
			get { return _origOcc; }
			set { _origOcc = value; }
		}

		public OCC_TYPE OrigOccType
		{
			get { return _origOccType; }
			set { _origOccType = value; }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		public Dictionary<string, Property> Properties
		{
			get { return _properties; }
			set { _properties = value; }
		}

		public Dictionary<string, Property> UserDefinedProperties
		{
			get { return _userDefinedProperties; }
			set { _userDefinedProperties = value; }
		}

		public string OrigID
		{
			get { return _origID; }
			set { _origID = value; }
		}

   
		
		/// <summary>
		/// Rebuilds both lists from scratch on each call, so repeated saves do not accumulate
		/// pairs.
		/// </summary>
		public void BeforeSerialize()
		{
			_serializedProperties = new StrPropList();
			foreach (KeyValuePair<string, Property> pair in _properties)
			{
				_serializedProperties.Add(new StrProp(pair.Key, pair.Value));
			}
            
			_serializedUserDefinedProperties = new StrPropList();
			foreach (KeyValuePair<string, Property> pair in _userDefinedProperties)
			{
				_serializedUserDefinedProperties.Add(new StrProp(pair.Key, pair.Value));
			}   
		}

		/// <summary>
		/// Reverses BeforeSerialize; a key repeated in a list keeps its last Property, and both
		/// lists are emptied afterwards.
		/// </summary>
		public void AfterDeserialize()
		{
			_properties = _serializedProperties.ToDict();
			_userDefinedProperties = _serializedUserDefinedProperties.ToDict();
			_serializedProperties.Clear();
			_serializedUserDefinedProperties.Clear();
		}

		public void AfterSerialize()
		{

		}

		public void BeforeDeserialize()
		{
		}

		/// <summary>
		/// Every field is written; there is no per-field filtering.
		/// </summary>
		public bool ShouldSerialize(string fieldName)
		{
			return true;
		}

		/// <summary>
		/// Builds LibID#LibVersion#supplier, with supplier "0" when SupplierID is missing or empty.
		/// LibID "L" at version 3 with no supplier gives "L#3#0"; with supplier "S7" it gives
		/// "L#3#S7".
		/// </summary>
		public string GetLibKey()
		{
			string supplierValue = Properties.ContainsKey("SupplierID") ? 
				Properties["SupplierID"].ValueString() : String.Empty;
            if (String.IsNullOrEmpty(supplierValue))
                supplierValue = "0";
			return LibID + LibKeySeparator + LibVersion + LibKeySeparator + supplierValue;
		}

		public string GetStringValueByColumnName(string columnName)
		{
		    return GetProperty(columnName)?.ValueHolder?.StrVal;
		}

        private Property GetProperty(string columnName)
        {
            Property val;
            if (!Properties.TryGetValue(columnName, out val))
            {
                return null;
            }
            return val;
        }
	}

	/// <summary>
	/// Serializable key and value pair holding one dictionary entry inside a StrPropList.
	/// </summary>
	[Serializable]
	[SerializedClass("strprop")]
	public class StrProp
	{
		/// <summary>
		/// Leaves K and V null until they are assigned.
		/// </summary>
		public StrProp()
		{
		}

		public StrProp(string k, Property p)
		{
			K = k;
			V = p;
		}

		[Serialized("k")]
		public string K;

		[Serialized("v")]
		public Property V;
	}

	[Serializable]
	[SerializedClass("strproplist")]
	public class StrPropList : List<StrProp>
	{
		/// <summary>
		/// Rebuilds a dictionary from the pairs. A later pair overwrites an earlier one with the
		/// same key, so [(A,p1),(A,p2)] gives {A:p2}, and an empty list gives an empty dictionary.
		/// </summary>
		public Dictionary<string, Property> ToDict()
		{
			Dictionary<string, Property> dict = new Dictionary<string, Property>();
			foreach (StrProp p in this)
			dict[p.K] = p.V;
			return dict;
		}
	}

	#region ReSum, Reblank
	/// <summary>
	/// Decorative summary entry with no library: it passes an empty LibID and int.MinValue as the
	/// version.
	/// </summary>
	[Serializable]
	[SerializedClass("resum")]
	public class ReSum: BaseReportEntry, IDecorativeReportEntry
	{
		public ReSum()
		{
		}

		public ReSum(FlexReport report, BaseOccurrence origOcc, string origOccID, string origDocID, 
			OCC_TYPE origOccType) : base(report, origOcc, origOccID, origDocID, origOccType, string.Empty, int.MinValue)
		{
		}
	}

	/// <summary>
	/// Decorative blank entry, built with the same empty LibID and int.MinValue version as ReSum.
	/// </summary>
	[Serializable]
	[SerializedClass("reblank")]
	public class ReBlank: BaseReportEntry, IDecorativeReportEntry
	{
		public ReBlank()
		{
		}

		public ReBlank(FlexReport report, BaseOccurrence origOcc, string origOccID, 
			string origDocID, OCC_TYPE origOccType) : base(report, origOcc, origOccID, 
				origDocID, origOccType, string.Empty, int.MinValue)
		{
		}
	}
	#endregion
}
