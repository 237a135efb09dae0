/*
 * Extends ImportEntSettings with two bundle options stored under short serialized keys. Each
 * getter reports its option only while the base Update flag is also true. Cloning runs through
 * CreateInstance and FillClone, which copy the stored fields.
 */
using System;
using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.Core.Platform;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.Core.Settings
{
    [Serializable]
    [SerializedClass("imprtSettBndl")]
    public class ImportEntSettingsBndl : ImportEntSettings
    {
        #region Serialization / Properties
        [Serialized("chngB")]
        protected bool _updateBundles;
        [Serialized("delnlB")]
        protected bool _deleteBundlesNotInList;

        public bool UpdateChangedBndl
        {
            // With Update false and _updateBundles true this returns false, but the stored true is
            // kept and shows again once Update is true.
            get { return Update && _updateBundles; }
            set { _updateBundles = value; }
        }

        /// <summary>
        /// Eigenschaft beschreibt, ob die Einstellung zu verwenden ist
        /// </summary>
        public bool DeleteNotInListBundles
        {
            get { return Update && _deleteBundlesNotInList; }
            set { _deleteBundlesNotInList = value; }
        }

        /// <summary>
        /// Returning this subclass lets the casts in FillClone succeed on the new object.
        /// </summary>
        protected override ImportEntSettings CreateInstance()
        {
            return new ImportEntSettingsBndl();
        }

        /// <summary>
        /// Copies the raw fields rather than the getters, so a clone keeps the stored choices even
        /// while Update is false.
        /// </summary>
        protected override void FillClone(ImportEntSettings set)
        {
            base.FillClone(set);

            
            ((ImportEntSettingsBndl)set).UpdateChangedBndl = _updateBundles;
            ((ImportEntSettingsBndl)set).DeleteNotInListBundles = _deleteBundlesNotInList;
           
        }
        #endregion
    }
}
