using QUADATO.Harness.MathLib;
using HPD = QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;
using HPD2 = QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.Common {
    /// <summary>
    /// Class that represent BOM Item numbering data
    /// </summary>
    public class BomItemNumberRow {
        /// <summary>
        /// Copies one core numbering row; later changes to this object are not written back by this
        /// class.
        /// </summary>
        internal BomItemNumberRow( HPD.BOMNumberSettingsRow row ) {
            // Name comes from the row's TypeName and is read-only, so it identifies which type the
            // row numbers.
            Name = row.TypeName;
            GlobalCounter = row.GlobalCounter;
            Prefix = row.Prefix;
            Suffix = row.Suffix;
            Delimiters = row.Delimiter;
        }

        /// <summary>
        /// Name of row
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Global Counter property
        /// </summary>
        public bool GlobalCounter { get; set; }

        /// <summary>
        /// Prefix
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// Suffix
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// Delimiters
        /// </summary>
        public string Delimiters { get; set; }
    }

    /// <summary>
    /// Class that represent BOM Sort by Type data
    /// </summary>
    public class BomSortByTypeRow {
        /// <summary>
        /// Only the bool and the first string of the core row are carried over.
        /// </summary>
        internal BomSortByTypeRow( HPD2.BoolStringString row ) {
            Checked = row.BoolValue;
            Name = row.String1Value;
        }

        /// <summary>
        /// Checked
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; }
    }
}
