/*
 * Describes one difference found by the document comparer: the occurrence's names and type, its
 * change category and kind, old and new values as strings, IDs and an optional image. Three
 * constructors fill different subsets of these members.
 */
using System.Drawing;

namespace QUADATO.Harness.ProjectCore.Tools.DocComparer {
    public class CompareResultRow {
        public string      OccName            { get; set; }
        public string      FullOccName        { get; set; }
        public string      CustomPropertyName { get; set; }
        public OCC_TYPE    OccType            { get; set; }
        public ChangeCategoryEnum Category    { get; set; }
        public ChangeTypeEnum Change          { get; set; }
        public string OldValue                { get; set; }
        public string NewValue                { get; set; }
        /// <summary>
        /// Id and Idb are public fields that start as empty strings, so they are not null unless a
        /// caller assigns null.
        /// </summary>
        public string Id                      = string.Empty;
        public string Idb                     = string.Empty;
        public Bitmap Image                   { get; set; }
        public CompareResultRow() {}

        public CompareResultRow(string id, string occName, OCC_TYPE occType, ChangeCategoryEnum changeCategory, ChangeTypeEnum change, string oldvalue, string newValue, string fullOccName) {
            this.Id             = id;
            this.OccName        = occName;
            this.FullOccName    = fullOccName;
            this.Category       = changeCategory;
            this.OccType        = occType;
            this.Change         = change;
            this.OldValue       = oldvalue;
            this.NewValue       = newValue;

        }
        /// <summary>
        /// Sets the second ID Idb but not FullOccName, which stays null;
        /// FilterResultRowsDuplicities therefore treats all Replaced rows built here as sharing one
        /// name.
        /// </summary>
        public CompareResultRow(string id, string idb, string occName, OCC_TYPE occType, ChangeCategoryEnum changeCategory, ChangeTypeEnum change, string oldvalue, string newValue) {
            this.Id             = id;
            this.Idb            = idb;
            this.OccName        = occName;           
            this.Category       = changeCategory;
            this.OccType        = occType;
            this.Change         = change;
            this.OldValue       = oldvalue;
            this.NewValue       = newValue;
        }

        /// <summary>
        /// Records a custom property difference: it sets CustomPropertyName but not Change, so
        /// Change keeps its default Added, and Idb stays empty.
        /// </summary>
        public CompareResultRow(string id, string occName, OCC_TYPE occType, ChangeCategoryEnum changeCategory, string propertyName, string oldvalue, string newValue, string fullOccName) {
            this.Id = id;
            this.OccName = occName;           
            this.Category = changeCategory;
            this.OccType = occType;
            this.OldValue = oldvalue;
            this.NewValue = newValue;
            this.CustomPropertyName = propertyName;
            this.FullOccName = fullOccName;

        }
    }
}
