/*
 * Defines a report entry: a row of named Property values tied to its source occurrence, document
 * IDs and library ID and version, plus an attribute that carries one Exposed flag. The property
 * dictionaries are not serialized themselves. BeforeSerialize copies them into StrPropList fields,
 * and AfterDeserialize rebuilds them and empties those lists, so the two calls must bracket each
 * save and load. Every by-name getter goes through GetProperty, which returns null for an unknown
 * column; each getter turns that into null, NaN or UNIT_CLASS.NONE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.RepEntry;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Common.Extensions;
using System.Linq.Expressions;

namespace QUADATO.Harness.ProjectCore.Report
{
	#region ExposeReportAttribute
	/// <summary>
	/// Attribute holding a single Exposed flag; the constructor argument always overwrites the
	/// field's true default.
	/// </summary>
	public class ExposeReportAttribute : Attribute
	{
		private bool _exposed = true;
		public ExposeReportAttribute(bool exposed)
		{
			_exposed = exposed;
		}

		public bool Exposed
		{
			get { return _exposed; }
			set { _exposed = value; }
		}
	}
	#endregion


	[Serializable]
	[SerializedClass("basereportentry")]
	public class BaseReportEntry : SelfControler<BaseReportEntry>, IWithRemovedFields
	{
		/// <summary>
		/// Live property maps keyed by column name; AfterDeserialize rebuilds them from the
		/// StrPropList fields below.
		/// </summary>
		[NonSerialized]
		protected Dictionary<string, Property> _properties;
		[NonSerialized]
		protected Dictionary<string, Property> _userDefinedProperties;

		/// <summary>
		/// Flattened copies of the two maps, filled only in BeforeSerialize and emptied again after
		/// loading.
		/// </summary>
		[Serialized("props")]
		protected StrPropList _ser_list;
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

		[NonSerialized]
		private FlexReport _report;


		[NonSerialized] 
		private List<string> _origPartNames;
		
		
		/// <summary>
		/// Allocates both maps and the document ID list; the other constructor chains here so the
		/// list exists before it adds the first ID.
		/// </summary>
		public BaseReportEntry()
		{
			_properties = new Dictionary<string, Property>();
			_userDefinedProperties = new Dictionary<string, Property>();
			_origDocIDs = new List<string>();

            _removedFieldHandler = new RemovedFieldHandler();
            // Registers the serialized key "origids", which no field of this class carries, with
            // the handler exposed through RemovedFieldHandler.
            this.AddRemovedField("origids", typeof (List<string>));
		}

		public BaseReportEntry(FlexReport report, BaseOccurrence origOcc, string origOccID, string origDocID, 
			OCC_TYPE origOccType, string libID, int libVersion) : this()
		{
			_report = report;
			_origOcc = BaseReporter.GetOccurrenceName(origOcc);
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

		public FlexReport ParentReport
		{
			get { return _report; }
			set { _report = value; }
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
		
		public List<string> OrigPartNames
		{
			get { return _origPartNames; }
			set { _origPartNames = value; }
		}

		public virtual void AfterFullLoaded()
		{
		}

		/// <summary>
		/// Moves a property to a new key, so {A:p} with (A, B) gives {B:p}; an existing newId entry
		/// is replaced, and a missing or null oldId entry leaves the map unchanged.
		/// </summary>
		public void ChangePropertyId(string oldId, string newId)
		{
			if (_properties == null)
			{
				return;
			}
			Property origProp;
			_properties.TryGetValue(oldId, out origProp);
			
			if (origProp != null)
			{
				_properties.Remove(oldId);
				_properties[newId] = origProp;
			}
		}

		public override void Dispose()
		{
			// ParentReport must be set, because the default constructor leaves it null; the entry
			// leaves its report before its maps are cleared.
			_report.RemoveOccurrence(this);

			_properties.Clear();
			_userDefinedProperties.Clear();

			base.Dispose();
		}

		/// <summary>
		/// Both lists are rebuilt from scratch on each call, so repeated saves do not accumulate
		/// pairs.
		/// </summary>
		public override void BeforeSerialize()
		{
			base.BeforeSerialize();

			_ser_list = new StrPropList();
			foreach (KeyValuePair<string, Property> pair in _properties)
			{
				_ser_list.Add(new StrProp(pair.Key, pair.Value));
			}

			_serializedUserDefinedProperties = new StrPropList();
			foreach (KeyValuePair<string, Property> pair in _userDefinedProperties)
			{
				_serializedUserDefinedProperties.Add(new StrProp(pair.Key, pair.Value));
			}
		}

		public override void AfterDeserialize()
		{
			base.AfterDeserialize();

			// ToDict keeps the last Property for a repeated key; the lists are then emptied,
			// leaving the data only in the dictionaries.
			_properties = _ser_list.ToDict();
			_userDefinedProperties = _serializedUserDefinedProperties.ToDict();

			_ser_list.Clear();
			_serializedUserDefinedProperties.Clear();
		}

		
	    readonly private RemovedFieldHandler _removedFieldHandler;
        public IVersionDeserializer RemovedFieldHandler { get { return _removedFieldHandler; }}



		/// <summary>
		/// Only Item entries count; every other ReportType gives false.
		/// </summary>
		public bool IsCountable
		{
			get { return this.Type == ReportType.Item; }
		}

		#region ToString

		/// <summary>
		/// Returns the OccName value, followed by a non-empty PartOf value in parentheses: "X1" and
		/// "J2" give "X1 (J2)". Without OccName it falls back to the base ToString.
		/// </summary>
		public override string ToString()
		{
			Property p;
			if (this.Properties.TryGetValue("OccName", out p))
			{
				temp.Clear();
				string partOf = string.Empty;

				Property proppo;
				if (this.Properties.TryGetValue("PartOf", out proppo))
				{
					partOf = proppo.ValueHolder.ToString();
				}

				temp.Append(p.ValueHolder.ToString());
			
				if (partOf.Length > 0)
				{
					temp.Append(" (").Append(partOf).Append(")");
				}
				return temp.ToString();
			}
			return base.ToString();
		}

		#endregion

		/// <summary>
		/// Gives UNIT_CLASS.NONE when the column has no property.
		/// </summary>
		public UNIT_CLASS GetUnitClass(string columnName)
		{
			var unitClass = GetProperty(columnName);
			
			return unitClass != null ? unitClass.PropDef.UnitClass.Type : UNIT_CLASS.NONE;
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

		public string GetStringValueByColumnName(string columnName)
		{
			return GetProperty(columnName)?.ValueHolder?.StrVal;
		}

		/// <summary>
		/// NaN marks a missing column or a missing value holder, so test it with double.IsNaN, not
		/// ==.
		/// </summary>
		public double GetFloatingPointValueByColumnName(string columnName)
		{
		    return GetProperty(columnName)?.ValueHolder?.NumVal ?? double.NaN;
		}

		public bool GetByColumnName => true;

	    private static StringBuilder temp = new StringBuilder(100);

        public string MasterID
        {
            // Computed on each read by wrapping this entry in a new AccessoryReportEntry.
            get { return new AccessoryReportEntry(this).MasterID; }
        }

		/// <summary>
		/// Index-based reads are not supported: this raises an assertion and returns null, and the
		/// floating-point variant below returns NaN.
		/// </summary>
		public string GetStringValueByColumnIndex(int columnIndex)
        {
            RedPillMod.Assert(false, "dev.user", "Attempt to read value of table column by column name. But only indices are available, use GetStringValueByIndex instead.");
            return null;
        }

		public double GetFloatingPointValueByColumnIndex(int columnIndex)
        {
            RedPillMod.Assert(false, "dev.user", "Attempt to read value of table column by column name. But only indices are available, use GetFloatingPointValueByIndex instead.");
            return double.NaN;
        }
    }
}
