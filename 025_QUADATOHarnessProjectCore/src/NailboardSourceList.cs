/*
 * Keeps the nailboard's inputs as plain maps. For each harness it maps designer IDs to recorded
 * change times, with side maps for harness names, harness arrange types and designer names. The
 * electrical configuration, electrical options and update time are kept as well. The IDataSource
 * view in _dataSources is derived rather than serialized: UpdateIDataSources rebuilds it after
 * every change and after deserialization, so any new method that edits the maps must call it too.
 * Set rebuilds everything from drawing inputs, and MutateData rewrites every key through an
 * old-to-new ID map.
 */
using QUADATO.Harness.Common.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore
{
    [Serializable]
    [SerializedClass("nailsrc")]
    public class NailboardSourceList : ICustomSerializable, IDataSources, IDisposable
    {
        /// <summary>
        /// Outer key is a harness ID, or a designer ID for a deleted harness. The inner map goes
        /// from designer ID to the change time recorded for it.
        /// </summary>
        [Serialized("hwrks")]
        private Dictionary<string, Dictionary<string, DateTime>> _hwrks;

        /// <summary>
        /// Keyed the same way as _hwrks. Add, remove and MutateData keep the two in step.
        /// </summary>
        [Serialized("hnames")]
        private Dictionary<string, string> _hrnNames;

        [Serialized("harrs")]
        private Dictionary<string, ArrangeType> _hrnArranges;

        /// <summary>
        /// Designer ID to designer name. This map is shared by all harnesses and is never cleared
        /// by RemoveHarnessSourceByID.
        /// </summary>
        [Serialized("wnames")]
        private Dictionary<string, string> _wrkNames;

        [Serialized("elcfg")]
        private string _elCfg;

        [Serialized("lstupdated")]
        private DateTime _lastUpdated;

        [Serialized("elopt")]
        private ElectricOptionList _elOpts;

        /// <summary>
        /// Rebuilt from the maps and never edited in place.
        /// </summary>
        [NonSerialized]
        protected List<IDataSource> _dataSources;

        /// <summary>
        /// Returns the live map, so a caller's edits change the state without rebuilding
        /// _dataSources.
        /// </summary>
        public Dictionary<string, Dictionary<string, DateTime>> HarnessWorks { get { return _hwrks; } }
        public string ElectricalConfigurationID { get { return _elCfg; } }
        public DateTime LastUpdated { get { return _lastUpdated; } }
        public ElectricOptionList ElOptions { get { return _elOpts; } }

        public NailboardSourceList()
        {
            _hrnNames = new Dictionary<string, string>();
            _hrnArranges = new Dictionary<string, ArrangeType>();
            _wrkNames = new Dictionary<string, string>();
            _hwrks = new Dictionary<string, Dictionary<string, DateTime>>();
            _elCfg = null;
            _elOpts = new ElectricOptionList();
            _lastUpdated = DateTime.Now;
        }

        /// <summary>
        /// The maps are stored as given, not copied. Clone passes in fresh outer copies.
        /// </summary>
        public NailboardSourceList(Dictionary<string, string> hrnNames, Dictionary<string, ArrangeType> hrnArranges, Dictionary<string, string> wrkNames,
            Dictionary<string, Dictionary<string, DateTime>> hwrks, string elCfg, ElectricOptionList elOpts, DateTime lastUpdated)
        {
            _hrnNames = hrnNames;
            _hrnArranges = hrnArranges;
            _wrkNames = wrkNames;
            _hwrks = hwrks;
            _elCfg = elCfg;
            _elOpts = elOpts;
            _lastUpdated = lastUpdated;
            UpdateIDataSources();
        }

        /// <summary>
        /// Later calls that touch the maps, including UpdateIDataSources, would hit the nulls and
        /// throw NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            _hwrks = null;
            _hrnNames = null;
            _hrnArranges = null;
            _wrkNames = null;
            _elOpts = null;
        }

        public void Set(Dictionary<string, FlexDesigner> works, Flex2DDrawingInputs nailInps)
        {
            // Reset empties every map first, so the result reflects only these inputs.
            Reset();
            foreach (WHarness harn in nailInps.Harnesses.Values)
            {
                // A used harness whose designer is in works is added normally. A used harness
                // whose designer is missing is recorded as deleted. Unused harnesses are skipped.
                if (harn.Use && works.ContainsKey(harn.DesignerID))
                {
                    var w = new List<FlexDesigner>();
                    w.Add(works[harn.DesignerID]);
                    // If no occurrence is found, or it is not an OccHarness, this yields null and
                    // AddHarness adds nothing.
                    var occH = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(harn.HarnessID) as Occurrences.Designer.OccHarness;
                    AddHarness(occH, w);
                }
                else if (harn.Use && !works.ContainsKey(harn.DesignerID))
                {
                    var w = new List<string>();
                    w.Add(harn.DesignerID);
                    AddDeletedHarness(harn, w);
                }
            }

            // These are set after the harnesses are added. The options are a clone, so the list
            // keeps its own copy of the project's options.
            _elCfg = nailInps.SelectedElConfig;
            _elOpts = FlexProject.CurrentProject.ElOptions.Clone();
            _lastUpdated = DateTime.Now;
            UpdateIDataSources();
        }

        public string GetHarnessName(string harnessID)
        {
            if (!_hrnNames.ContainsKey(harnessID))
                return string.Empty;
            return _hrnNames[harnessID];
        }

        public ArrangeType GetHarnessArrangeType(string harnessID)
        {
            // Unknown harnesses report Retrace, not Unknown.
            if (!_hrnArranges.ContainsKey(harnessID))
                return ArrangeType.Retrace;
            return _hrnArranges[harnessID];
        }

        public string GetDesignerName(string workID)
        {
            if (!_wrkNames.ContainsKey(workID))
                return string.Empty;
            return _wrkNames[workID];
        }

        public void AddHarness(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccHarness hrns, List<FlexDesigner> works)
        {
            // A null harness or one already present is ignored, so the first add wins and is never
            // updated. A rebuild still follows.
            if (hrns != null && !_hwrks.ContainsKey(hrns.ID))
            {
                ArrangeType arr = ArrangeType.Unknown;
                var hrnIDW = new Dictionary<string, DateTime>();
                foreach (var wrk in works)
                {
                    // Duplicate designers are skipped. The arrange type comes from the first
                    // designer that reports something other than Unknown. Example: works [A, A, B]
                    // with A giving Unknown gives {A: tA, B: tB} and B's type.
                    if (!hrnIDW.ContainsKey(wrk.ID))
                    {
                        hrnIDW.Add(wrk.ID, wrk.CommonProps.LastModified);
                        if (arr == ArrangeType.Unknown)
                            arr = wrk.GetArrangeType();
                        if (!_wrkNames.ContainsKey(wrk.ID))
                            _wrkNames.Add(wrk.ID, wrk.Name);
                    }
                }
                // works must not be empty: an empty inner map makes First() in UpdateIDataSources
                // throw.
                _hwrks.Add(hrns.ID, hrnIDW);
                _hrnNames.Add(hrns.ID, hrns.Name);
                _hrnArranges.Add(hrns.ID, arr);
            }
            UpdateIDataSources();
        }

        public void AddDeletedHarness(WHarness hrns, List<string> worksIDs)
        {
            if (!_hwrks.ContainsKey(hrns.DesignerID))
            {
                ArrangeType arr = ArrangeType.Unknown;
                var hrnIDW = new Dictionary<string, DateTime>();
                foreach (var wrkid in worksIDs)
                {
                    if (!hrnIDW.ContainsKey(wrkid))
                    {
                        // The designer no longer exists, so the current time stands in as its
                        // change time.
                        hrnIDW.Add(wrkid, DateTime.Now);
                        if (arr == ArrangeType.Unknown)
                            arr = hrns.DesignerArrangeType;
                        if (!_wrkNames.ContainsKey(wrkid))
                            _wrkNames.Add(wrkid, hrns.DesignerName);
                    }
                }
                // Keyed by DesignerID, not HarnessID, matching the presence check above.
                _hwrks.Add(hrns.DesignerID, hrnIDW);
                // The designer's name is also stored as the harness name for this entry.
                _hrnNames.Add(hrns.DesignerID, hrns.DesignerName);
                _hrnArranges.Add(hrns.DesignerID, arr);

            }
            UpdateIDataSources();
        }

        public void GetHarnessOriginInfo(Occurrences.Nailboard.OccNHarness occNHarness, out string designerID, out string designerName)
        {
            designerID = string.Empty;
            designerName = string.Empty;
            // The indexer throws KeyNotFoundException when occNHarness.IDW is not a key. The
            // designer reported is whichever inner entry enumerates first.
            var workList = _hwrks[occNHarness.IDW];
            if (workList != null && workList.Count > 0)
            {
                var wrkKeyValue = workList.FirstOrDefault();
                designerID = wrkKeyValue.Key;
                designerName = GetDesignerName(designerID);
            }
        }

        /// <summary>
        /// Removes the source.
        /// </summary>
        /// <param name="hIDW">The harness identifier.</param>
        public void RemoveHarnessSourceByID(string hIDW)
        {
            // Removing a missing key returns false and does not throw.
            _hwrks.Remove(hIDW);
            _hrnNames.Remove(hIDW);
            _hrnArranges.Remove(hIDW);
            HarnessWorks.Remove(hIDW);
            UpdateIDataSources();
        }

        public void MutateData(Dictionary<string, string> mutatedData)
        {
            // New maps are built because keys can change, and a Dictionary key cannot be renamed
            // in place. Example: map {H1→H9, D1→D7} turns {H1:{D1:t}} into {H9:{D7:t'}}.
            var nwrks = new Dictionary<string, Dictionary<string, DateTime>>();
            foreach (var keyValue in _hwrks)
            {
                string hrn = null;
                // Keys absent from the map are kept. If two old keys map to the same new key, the
                // later Add throws ArgumentException.
                if (!mutatedData.TryGetValue(keyValue.Key, out hrn))
                    hrn = keyValue.Key;
                var nwrs = new Dictionary<string, DateTime>();

                foreach (var keyValue2 in keyValue.Value)
                {
                    string w = null;
                    if (!mutatedData.TryGetValue(keyValue2.Key, out w))
                        w = keyValue2.Key;
                    var lm = keyValue2.Value;
                    // Freshness is checked with the old harness and designer IDs through a
                    // temporary NBSource. Only when that entry was current and the renamed
                    // designer exists is the time replaced with the designer's current one.
                    if (Flex2DDrawing.IsUpToDate(new NBSource(keyValue.Key, string.Empty, DerivationSourceDataType.HarnessOrCableUnit, keyValue2.Key, string.Empty, DerivationSourceDataType.Designer,
                        string.Empty, ArrangeType.Unknown, lm)) && SelfControler<FlexBaseOrganizer>.FindInstance(w) != null)
                        lm = SelfControler<FlexBaseOrganizer>.FindInstance(w).CommonProps.LastModified;
                    nwrs.Add(w, lm);
                }
                nwrks.Add(hrn, nwrs);
            }
            _hwrks = nwrks;

            var nhrnNames = new Dictionary<string, string>();
            foreach (var keyValue in _hrnNames)
            {
                string hrn = null;
                if (!mutatedData.TryGetValue(keyValue.Key, out hrn))
                    hrn = keyValue.Key;
                nhrnNames.Add(hrn, keyValue.Value);
            }
            _hrnNames = nhrnNames;

            var nhrnArranges = new Dictionary<string, ArrangeType>();
            foreach (var keyValue in _hrnArranges)
            {
                string hrn = null;
                if (!mutatedData.TryGetValue(keyValue.Key, out hrn))
                    hrn = keyValue.Key;
                nhrnArranges.Add(hrn, keyValue.Value);
            }
            _hrnArranges = nhrnArranges;

            var nwrkNames = new Dictionary<string, string>();
            foreach (var keyValue in _wrkNames)
            {
                string w = null;
                if (!mutatedData.TryGetValue(keyValue.Key, out w))
                    w = keyValue.Key;
                string name = keyValue.Value;
                // Designer names are refreshed from the live designer when one is found under the
                // new ID. Otherwise the stored name is kept.
                if (SelfControler<FlexBaseOrganizer>.FindInstance(w) != null)
                    name = SelfControler<FlexBaseOrganizer>.FindInstance(w).Name;
                nwrkNames.Add(w, name);
            }
            _wrkNames = nwrkNames;

            UpdateIDataSources();
        }

        public bool ShouldSerialize(string fieldName)
        {
            // Every field marked for serialization is written.
            return true;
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
            // _dataSources is not serialized, so it has to be rebuilt from the loaded maps.
            UpdateIDataSources();
        }

        private void Reset()
        {
            _hwrks = new Dictionary<string, Dictionary<string, DateTime>>();
            _hrnNames = new Dictionary<string, string>();
            _hrnArranges = new Dictionary<string, ArrangeType>();
            _wrkNames = new Dictionary<string, string>();
            _elCfg = null;
            _elOpts = new ElectricOptionList();
            // Unlike the constructor, this resets to the default DateTime. Set overwrites it
            // afterwards.
            _lastUpdated = new DateTime();
            UpdateIDataSources();
        }

        private void UpdateIDataSources()
        {
            // A new list is assigned rather than the old one cleared, so a sequence already
            // returned by GetSources keeps the earlier snapshot.
            _dataSources = new List<IDataSource>();
            foreach (var keyValue in _hwrks)
            {
                // Each harness becomes one NBSource. Its parent is the first designer in its inner
                // map, carrying that designer's recorded time. All sources share _elCfg.
                var wKeyValue = keyValue.Value.First();
                var ds = new NBSource(keyValue.Key, GetHarnessName(keyValue.Key), DerivationSourceDataType.HarnessOrCableUnit,
                    wKeyValue.Key, GetDesignerName(wKeyValue.Key), DerivationSourceDataType.Designer, _elCfg, GetHarnessArrangeType(keyValue.Key), wKeyValue.Value);
                _dataSources.Add(ds);
            }
        }
        #region IDataSources
        public IEnumerable<IDataSource> GetSources()
        {
            return _dataSources;
        }
        #endregion

        public NailboardSourceList Clone()
        {
            // The outer maps are copied, but the inner designer-time maps are shared between the
            // original and the clone.
            return new NailboardSourceList(new Dictionary<string, string>(_hrnNames), new Dictionary<string, ArrangeType>(_hrnArranges), new Dictionary<string, string>(_wrkNames),
                new Dictionary<string, Dictionary<string, DateTime>>(_hwrks), _elCfg, _elOpts.Clone(), _lastUpdated);
        }

    }
}
