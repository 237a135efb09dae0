/*
 * Holds the serializable content of an organizer: its occurrences, three relation holders between
 * occurrences, organizers and renderings, custom views, camera and language data. The live
 * occurrences come from the parent organizer. They are copied into the serialized list only in
 * BeforeSerialize, and the loaded list is handed back through SetParentOrganizer, then
 * AfterFullLoaded and AfterAddToGraphicControl. Renumbering methods map old IDs to new ones and
 * push that map into the relation holders and custom views so references stay consistent. Dispose
 * needs the organizer to be set, because it reaches the occurrences through it.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using QUADATO.Harness.Core.Serialization.Interfaces;

namespace QUADATO.Harness.ProjectCore
{
    public abstract class FlexOrganizerData : IFlexSerializable, IWithRemovedFields
    {
        internal const string ORGANIZER_DATA = "content";
        [Serialized("cview")]
        protected ObservableCollection<CustomView> _customViews;
        [Serialized("reoccrnd")]
        protected RelationHolder2 _relOcc_Rend;
        [Serialized("reorgocc")]
        protected RelationHolder2 _relOrg_Occ;
        [Serialized("reoccocc")]
        protected RelationHolder2 _relOcc_Occ;
        [Serialized("camera")]
        protected Graphics.Camera _camera;
        /// <summary>
        /// Filled from the organizer only in BeforeSerialize or by deserialization, so between
        /// saves it can lag behind the organizer's current occurrences.
        /// </summary>
        [Serialized("occs")]
        protected List<BaseOccurrence> _occurrences;
        [Serialized("extpreview")]
        protected bool _extPreview;
        [Serialized("lng")]
        protected int _langId;
        [Serialized("ltag")]
        protected int _ltag;

        /// <summary>
        /// Not persisted and set by the constructor or SetParentOrganizer. GetAllOccurrences and
        /// Dispose work through it.
        /// </summary>
        [NonSerialized]
        protected FlexBaseOrganizer _organizer;

        /// <summary>
        /// Accumulated with OR in AfterFullLoaded, so once any correction reports a change it stays
        /// true.
        /// </summary>
        [NonSerialized]
        protected bool _dataModifiedDuringLoading;

        private RemovedFieldHandler _removedFieldHandler;

        /// <summary>
        /// The camera and occurrence list stay null here, and a language ID of -1 marks that no
        /// language has been saved yet.
        /// </summary>
        public FlexOrganizerData()
        {
            _relOcc_Occ = new RelationHolder2();
            _relOcc_Rend = new RelationHolder2();
            _relOrg_Occ = new RelationHolder2();
            _extPreview = false;
            _langId = -1;
            _customViews = new ObservableCollection<CustomView>();
            _removedFieldHandler = new RemovedFieldHandler();
        }

        public FlexOrganizerData(FlexBaseOrganizer organizer)
            : this() 
        {
            _organizer = organizer;
        }
        public ObservableCollection<CustomView> CustomViews
        {
            get { return _customViews; }
            set { _customViews = value; }
        }
        public Graphics.Camera Camera
        {
            get { return _camera; }
            set { _camera = value; }
        }
        public RelationHolder2 RelOcc_Occ
        {
            get { return _relOcc_Occ; }
            set { _relOcc_Occ = value; }
        }
        public RelationHolder2 RelOrg_Occ
        {
            get { return _relOrg_Occ; }
            set { _relOrg_Occ = value; }
        }
        public RelationHolder2 RelOcc_Rend
        {
            get { return _relOcc_Rend; }
            set { _relOcc_Rend = value; }
        }
        public bool DataModifiedDuringLoading
        {
            get { return _dataModifiedDuringLoading; }
        }
        public int LastSavedLanguageId
        {
            get { return _langId; }
            set { _langId = value; }
        }

        internal int LTag
        {
            get { return _ltag; }
        }

        /// <summary>
        /// Null entries are skipped, and a duplicate ID makes Dictionary.Add throw, so occurrence
        /// IDs must be unique within the organizer.
        /// </summary>
        internal Dictionary<string, BaseOccurrence> GetAllOccurrences()
        {
            Dictionary<string, BaseOccurrence> allOccs = new Dictionary<string, BaseOccurrence>();

            foreach (var el in _organizer.GetOrganizerOccurrences())
            {
                if (el != null)
                {
                    allOccs.Add(el.ID, el);
                }
            }

            return allOccs;
        }

        /// <summary>
        /// Relation holders get only the map of the occurrences' own IDs, while occurrences and
        /// custom views also get the merged addRenum entries. For example, occurrence A renumbered
        /// to B with addRenum {X: Y} renumbers relations with {A: B}, but AfterRenumber and the
        /// views see {A: B, X: Y}. An addRenum key equal to an old occurrence ID throws.
        /// </summary>
        internal Dictionary<string, string> RenumberOrganizerOccurrences(Dictionary<string, string> addRenum)
        {
            Dictionary<string, string> occRenum = new Dictionary<string, string>();
            // Taken before renumbering, so its keys are the old IDs while each element's ID
            // changes during the loop.
            Dictionary<string, BaseOccurrence> allOccs = GetAllOccurrences();

            

            string oldId;
            string newId;
            foreach (var el in allOccs.Values)
            {
                oldId = el.ID;
                newId = el.RenumberItem();
                occRenum.Add(oldId, newId);
            }

            _relOcc_Occ.ReNumber(occRenum);
            _relOcc_Rend.ReNumber(occRenum);
            _relOrg_Occ.ReNumber(occRenum);

            foreach (var el in addRenum)
            {
                occRenum.Add(el.Key, el.Value);
            }

            // Runs only after every occurrence has its new ID, so each can resolve references to
            // the others through the complete map.
            foreach (var el in allOccs.Values)
            {
                el.AfterRenumber(occRenum);
            }

            foreach (var cv in _customViews)
            {
                cv.ReNumberAndClean(occRenum);
            }

            return occRenum;
        }

        /// <summary>
        /// Each key is looked up as a live occurrence ID and changed to its value. Keys with no
        /// live instance are skipped, but the whole map is still applied to relations and custom
        /// views. AfterRenumber is not called on this path.
        /// </summary>
        internal Dictionary<string, string> RenumberBackOrganizerOccurrences(Dictionary<string, string> occRenum)
        {
            foreach (var pair in occRenum)
            {
                BaseOccurrence occ = SelfControler<BaseOccurrence>.FindInstance(pair.Key);
                if (occ != null) occ.ChangeID(pair.Value);
            }

            _relOcc_Occ.ReNumber(occRenum);
            _relOcc_Rend.ReNumber(occRenum);
            _relOrg_Occ.ReNumber(occRenum);

            foreach (var cv in _customViews)
            {
                cv.ReNumberAndClean(occRenum);
            }

            return occRenum;
        }

        /// <summary>
        /// A null newid makes the occurrence generate its own ID, otherwise newid is used as given.
        /// Only the three relation holders are updated, not the custom views. A null occurrence
        /// yields an empty string.
        /// </summary>
        internal string RenumberOccurrence(BaseOccurrence occ, string newid)
        {
            if (occ != null)
            {
                Dictionary<string, string> occRenum = new Dictionary<string, string>();
                string oldId = occ.ID;

                if (newid == null) occ.RenumberItem();
                else occ.ChangeID(newid);
                occRenum.Add(oldId, occ.ID);

                _relOcc_Occ.ReNumber(occRenum);
                _relOcc_Rend.ReNumber(occRenum);
                _relOrg_Occ.ReNumber(occRenum);

                return occ.ID;
            }
            return string.Empty;
        }

        /// <summary>
        /// Only graph occurrences get the two graphics flags. Every occurrence gets the parent
        /// organizer before BeforeDeserailizeGraphics is called on it.
        /// </summary>
        internal virtual void SetParentOrganizer(FlexBaseOrganizer org, bool graphLoaded, bool graphAttached)
        {
            _organizer = org;
            if (_occurrences != null)
            {
                foreach (var occ in _occurrences)
                {
                    if(occ is BaseGraphOcc)
                    {
                        occ._graphicsAttached = graphAttached;
                        occ.GraphicLoaded = graphLoaded;
                    }
                    occ.ParentOrganizer = org;
                    occ.BeforeDeserailizeGraphics();
                }
            }
        }

        /// <summary>
        /// Each occurrence finishes loading first, then the shared custom property name list is
        /// sorted. Organizers with compatibility major version below 3 move the stored preview flag
        /// into the common properties. Content correction runs only when graphics were loaded.
        /// </summary>
        internal virtual void AfterFullLoaded(FlexBaseOrganizer org, bool graphicsLoaded)
        {
            Log.StartTaskGroup("AfterFullLoaded");
            foreach (var occ in _occurrences)
            {
                occ.AfterFullLoaded(graphicsLoaded);
            }
            Log.EndTaskGroup();

            Log.StartTaskGroup("sort");
            BaseOccurrence.CustomPropsNames.Sort();
            Log.EndTaskGroup();

            if (org.CompatibilityVersion.Major < 3)
            {
                org.CommonProps.ExtPreview = _extPreview;
            }

            if (!graphicsLoaded) return;

            _dataModifiedDuringLoading |= CorrectContentData();
        }

        /// <summary>
        /// Hook for subclasses to repair loaded content; returning true marks the data as modified
        /// during loading.
        /// </summary>
        protected virtual bool CorrectContentData()
        {
            return false;
        }

        internal virtual void AfterAddToGraphicControl(FlexBaseOrganizer org)
        {
            Log.StartTaskGroup("AfterAddToGraphicControl");
            foreach (var occ in _occurrences)
            {
                occ.AfterAddToGraphicControl();
            }
            Log.EndTaskGroup();
        }

        #region IFlexSerializable Members

        public void BeforeDeserialize()
        {
        }

        public void AfterSerialize()
        {
        }

        public virtual void AfterDeserialize()
        {
        }

        /// <summary>
        /// Rebuilds the serialized list from the organizer's live occurrences and lets each prepare
        /// itself, so the saved list matches the organizer at save time.
        /// </summary>
        public virtual void BeforeSerialize()
        {
            _occurrences = new List<BaseOccurrence>();
            foreach (var kvp in GetAllOccurrences())
            {
                _occurrences.Add(kvp.Value);
                kvp.Value.BeforeSerialize();
            }
        }
        #endregion

        #region IWithRemovedFields Members
        public virtual bool ShouldSerialize(string fieldName)
        {
            return true;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Returns at once when no organizer is attached, which also makes a second call do
        /// nothing, since the organizer is cleared below. Every occurrence is flagged for fast
        /// disposal in a first pass before any of them is disposed in the second pass.
        /// </summary>
        public virtual void Dispose()
        {
            if (_organizer == null) return;

            foreach (var el in GetAllOccurrences())
            {
                el.Value.__fastDispose = true;
            }

            foreach (var el in GetAllOccurrences())
            {
                el.Value.Dispose();
            }

            this._relOcc_Occ.Dispose();
            this._relOcc_Rend.Dispose();
            this._relOrg_Occ.Dispose();

            this._relOcc_Occ = null;
            this._relOcc_Rend = null;
            this._relOrg_Occ = null;
            // Unhooks the camera from its graphic control before dropping the reference.
            if (this._camera != null) this._camera.GraphicControl = null;
            this._camera = null;
            this._organizer = null;

            if (this._occurrences != null) this._occurrences.Clear();
            this._occurrences = null;
        }

        public IVersionDeserializer RemovedFieldHandler
        {
            get { return _removedFieldHandler; }
        }
        #endregion
    }
}
