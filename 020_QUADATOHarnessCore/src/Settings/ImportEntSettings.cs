using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.Core.Settings
{
    [Serializable]
    [SerializedClass("importentsett")]
    public class ImportEntSettings
    {
        #region -- Fields --

        /// <summary>
        /// EntityListGroup: Update option 
        /// </summary>
        [Serialized("update")]
        public bool Update;

        /// <summary>
        /// EntityListGroup: Import instructions - update changed elements
        /// </summary>
        [Serialized("chng")]
        protected bool _updateChanged;

        /// <summary>
        /// EntityListGroup: Import instructions - delete not in list
        /// </summary>
        [Serialized("delnl")]
        protected bool _delNL;

        /// <summary>
        /// EntityListGroup: Import instructions - check highest version
        /// </summary>
        [Serialized("hver")]
        protected bool _highestVersion;

        /// <summary>
        /// ConnCompListGroup: Import relations
        /// </summary>
        [Serialized("mand")]
        public bool Mandatory;

        /// <summary>
        /// ConnCompListGroup: Import relations
        /// </summary>
        [Serialized("opt")]
        public bool Optional;

        /// <summary>
        /// RapidProto Flag: Generate RapidProto Links
        /// </summary>
        [Serialized("rapid")]
        public bool RapidProto;

        /// <summary>
        /// Flag to set interpretation of captions and names: Importfile already distinguish between Case Sensitive(true) and Case Insensitive (false)
        /// </summary>
        [Serialized("caseS")]
        public bool CaseSensitive;

        #endregion

        #region -- Properties --

        /// <summary>
        /// Update and DeleteAll are always opposites, so an import either updates existing entries
        /// or first clears them all.
        /// </summary>
        public bool DeleteAll => !Update;

        /// <summary>
        /// EntityListGroup: Update option
        /// </summary>
        public bool UpdateChanged
        {
            // The stored flag only takes effect in update mode; with Update false this reads false
            // while _updateChanged keeps its value for when Update is switched back on.
            get { return Update && _updateChanged; }
            set { _updateChanged = value; }
        }

        /// <summary>
        /// EntityListGroup: Import instructions - delete all not in importfile
        /// </summary>
        public bool DeleteNotInLIst
        {
            get { return Update && _delNL; }
            set { _delNL = value; }
        }


        /// <summary>
        /// EntityListGroup: Check highest version
        /// </summary>
        public bool CheckHighestVersion
        {
            get { return Update && _highestVersion; }
            set { _highestVersion = value; }
        }

        /// <summary>
        /// ConnCompListGroup: Import relations  
        /// </summary>
        public LinkType LinkType
        {
            // Mandatory and Optional combine as bit flags: both set gives Mandatory | Optional,
            // neither gives None.
            get
            {
                var linkType = LinkType.None;

                if (Mandatory)
                {
                    linkType |= LinkType.Mandatory;
                }
                if (Optional)
                {
                    linkType |= LinkType.Optional;
                }
                return linkType;
            }
        }

        #endregion

        #region -- Clone & CreateInstance --

        /// <summary>
        /// copy import settings...
        /// </summary>
        public ImportEntSettings Clone()
        {
            // CreateInstance is virtual so a derived settings class gets a clone of its own type
            // before the fields are filled.
            ImportEntSettings cloned = CreateInstance();
            FillClone(cloned);
            return cloned;
        }

        protected virtual ImportEntSettings CreateInstance()
        {
            return new ImportEntSettings();
        }

        /// <summary>
        /// Derived classes override this together with CreateInstance and should call the base so
        /// these eight fields are still copied.
        /// </summary>
        protected virtual void FillClone(ImportEntSettings set)
        {
            set.Update = Update;
            // Passes the raw backing fields, not the gated properties, so a clone keeps the stored
            // sub-options even when Update is false; copying UpdateChanged instead would lose
            // them.
            set.UpdateChanged = _updateChanged;
            set.DeleteNotInLIst = _delNL;
            set.CheckHighestVersion = _highestVersion;
            set.Mandatory = Mandatory;
            set.Optional = Optional;
            set.RapidProto = RapidProto;
            set.CaseSensitive = CaseSensitive;
        }
        #endregion
    }
}
