/*
 * Holds the serialized state of a report: two relation holders, report settings, the reporter, the
 * entry list, a legacy preview flag and an old-to-new ID map kept for cloning. The owning
 * FlexReport must be set, through the constructor or SetParentOrganizer, before any call that
 * reads its entries, since they come from the report rather than from _reportEntries. Before
 * serialization the entry list is rebuilt from the report. After a full load the entries and the
 * reporter are notified and older compatibility versions are migrated. Both renumber methods apply
 * an old-to-new ID map to the entries and to both relation holders.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.ProjectCore
{
    #region Report Entities

    [Serializable]
    [SerializedClass("reportdata")]
    public class FlexReportData : IFlexSerializable, ICustomSerializable, IDisposable, IWithRemovedFields
    {
        internal const string REPORT_DATA = "content";

        #region Serialized data

        [Serialized("lastupd")]
        protected DateTime _lastUpdated;

        [Serialized("rorg")]
        protected RelationHolder2 _relOrg_Rep;

        [Serialized("rrep")]
        protected RelationHolder2 _relRep_Rep;

        [Serialized("settings")]
        protected ReportSettings _settings = null;

		[Serialized("extpreview")]
		protected bool _extPreview = false;

        [Serialized("reporter")]
        protected IReporter _reporter = null;

        [Serialized("repentr")]
        protected BaseReportEntryList _reportEntries;

        [Serialized("etag")]
        protected bool _etag = false;

		// used for cloning
        [Serialized("onids")]
        private Dictionary<string, string> _oldNewSourceIDs;

        #endregion

        #region FOR COMPATIBILITY ONLY
        /// <summary>
        /// Not serialized; it is filled only by the removed-field callback registered in the
        /// constructor, when older data still carries a "ds" field.
        /// </summary>
        [NonSerialized]
        protected List<ReportSource> _dataSource;
        #endregion


        #region Constructor

        public FlexReportData()
        {
            _relRep_Rep = new RelationHolder2();
            _relOrg_Rep = new RelationHolder2();
            _dataSource = null;
            _reportEntries = new BaseReportEntryList();
            _extPreview = false;
            _settings = new ReportSettings();
            _removedFieldHandler = new RemovedFieldHandler();

            // When deserialized data contains the removed "ds" field, its value is cast into
            // _dataSource; a value of any other type leaves _dataSource null.
            this.AddRemovedField("ds", typeof(List<ReportSource>), deserializedValue =>
            {
                _dataSource = deserializedValue as List<ReportSource>;
            }, null);
        }

        public FlexReportData(FlexReport report): this()
        {
            _report = report;
        }

        #endregion

        #region Public Properties

        public Dictionary<string, string> OldNewSourceIDs
        {
            get { return _oldNewSourceIDs; }
            set { _oldNewSourceIDs = value; }
        }

        public DateTime LastUpdated
        {
            get { return _lastUpdated; }
            set { _lastUpdated = value; }
        }

        public IReporter Reporter
        {
            get { return _reporter; }
            set { _reporter = value; }
        }

        public RelationHolder2 RelRep_Rep
        {
            get { return _relRep_Rep; }
            set { _relRep_Rep = value; }
        }

        public RelationHolder2 RelOrg_Rep
        {
            get { return _relOrg_Rep; }
            set { _relOrg_Rep = value; }
        }

        public List<ReportSource> DataSources
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// Applies a ready-made old-to-new ID map. Each entry found under an old ID is given its
        /// new ID, then both relation holders are renumbered with the whole map, including keys
        /// that matched no entry. The same map is returned.
        /// </summary>
        internal Dictionary<string, string> RenumberBackOrganizerOccurrences(Dictionary<string, string> repRenum)
        {
            foreach (var kv in repRenum)
            {
                var re = BaseReportEntry.FindInstance(kv.Key);
                if (re != null)
                {
                    re.ChangeID(kv.Value);
                }
            }

            _relRep_Rep.ReNumber(repRenum);
            _relOrg_Rep.ReNumber(repRenum);

            return repRenum;
        }

		/// <summary>
		/// Gives every entry of the owning report a new ID through RenumberItem and renumbers both
		/// relation holders with only those pairs. The addRenum pairs are then appended to the
		/// returned map but are not applied to the holders. An addRenum key equal to an entry's old
		/// ID makes Dictionary.Add throw.
		/// </summary>
		internal Dictionary<string, string> RenumberOrganizerOccurrences(Dictionary<string, string> addRenum)
        {
            var dict = new Dictionary<string, string>();
            // Iterates a separate copy, so ID changes made by RenumberItem cannot alter the
            // collection being enumerated.
            var entries = new Dictionary<string, BaseReportEntry>(GetReportEntries());

            foreach (var re in entries.Values)
            {
                // Captured before RenumberItem, so the map key is the ID the entry had on entry.
                var id = re.ID;
                var ren = re.RenumberItem();

                dict.Add(id, ren);
            }

            _relRep_Rep.ReNumber(dict);
            _relOrg_Rep.ReNumber(dict);

            if (addRenum != null)
            {
                foreach (var kv in addRenum)
                {
                    dict.Add(kv.Key, kv.Value);
                }
            }

            return dict;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Points this data, the reporter when it is a BaseReporter, and each entry in
        /// _reportEntries at the given report.
        /// </summary>
        public void SetParentOrganizer(FlexReport rep)
        {
            _report = rep;

            var fr = _reporter as BaseReporter;
            if (fr != null)
                fr.ParentReport = rep;

            foreach (var re in _reportEntries)
            {
                re.ParentReport = rep;
            }
        }

        #endregion


        #region Special Properties

        public ReportSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        #endregion


		/// <summary>
		/// Entries are notified first, then the reporter. Data with compatibility major below 3
		/// copies the stored preview flag into the report's common properties. Data below 10.5
		/// renames each entry's "LibName" property id to "PartNumber": 10.4 is migrated, 10.5 is
		/// not.
		/// </summary>
		internal void AfterFullLoaded(FlexReport rep)
		{
            foreach (var re in _reportEntries)
            {
				re.AfterFullLoaded();
            }

			_reporter.AfterFullLoaded();

			if (rep.CompatibilityVersion.Major < 3)
			{
				rep.CommonProps.ExtPreview = _extPreview;
			}

            if (rep.CompatibilityVersion < new Version(10, 5))
			{
				_reportEntries.ForEach(re =>
				{
					re.ChangePropertyId("LibName", "PartNumber");
				});
			}
        }


        #region Virtual Methods

        /// <summary>
        /// Returns at once when no owning report is set, so a second call does nothing because the
        /// first one nulls _report. Otherwise it disposes every entry the report returns, then both
        /// holders, and clears all references.
        /// </summary>
        public virtual void Dispose()
        {
			if (_report == null)
				return;
			
            foreach (var re in GetReportEntries()) 
            {
                re.Value.Dispose();                
            }

            if (_relRep_Rep != null)
            {
                _relRep_Rep.Dispose();
            }

            if (_relOrg_Rep != null)
            {
                _relOrg_Rep.Dispose();
            }

            _relRep_Rep = null;
            _relOrg_Rep = null;
            _report = null;

            _reportEntries.Clear();
            _reportEntries = null;

            _settings = null;
            _reporter = null;
            _dataSource = null;
        }

        /// <summary>
        /// Builds an ID-to-entry map from the owning report's entries. It needs _report to be
        /// non-null, and two entries with the same ID make Add throw.
        /// </summary>
        private IDictionary<string, BaseReportEntry> GetReportEntries()
        {
            Dictionary<string, BaseReportEntry> entries = new Dictionary<string, BaseReportEntry>();
            

            foreach (var re in _report.GetAllReportEntries())
            {
                entries.Add(re.ID, re);
            }

            return entries;
        }

        #endregion

        public void BeforeDeserialize()
        {
        }

        public void AfterSerialize()
        {
        }

        public void AfterDeserialize()
        {
        }

        /// <summary>
        /// Replaces the loaded list with the report's current entries, so the saved content
        /// reflects the report as it is now.
        /// </summary>
        public void BeforeSerialize()
        {
            _reportEntries = new BaseReportEntryList();

            foreach (var re in GetReportEntries())
            {
                _reportEntries.Add(re.Value);
            }
        }

        /// <summary>
        /// No field is ever skipped.
        /// </summary>
        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }

        public IVersionDeserializer RemovedFieldHandler { get { return _removedFieldHandler; } }
        #region Private Fields

        [NonSerialized]
        private FlexReport _report;
        private readonly RemovedFieldHandler _removedFieldHandler;
        #endregion

    }

	#endregion

	#region Report Entries


    /// <summary>
    /// A report entry list for serialization.
    /// </summary>
    [SerializedClass("brel")]
    public class BaseReportEntryList : List<BaseReportEntry>
    {
        public BaseReportEntryList() { }
        public BaseReportEntryList(IEnumerable<BaseReportEntry> e) : base(e) { }
    }

    [SerializedClass("rell")]
    public class ReportEntryLightList : List<ReportEntryLight>
    {
        public ReportEntryLightList() { }
        public ReportEntryLightList(BaseReportEntryList reportEntryList)
        {
            reportEntryList.ForEach(re =>
            {
                Add(new ReportEntryLight(re));
            });
        }

        public ReportEntryLightList(IEnumerable<ReportEntryLight> e) : base(e) { }
    }

    #endregion
}
