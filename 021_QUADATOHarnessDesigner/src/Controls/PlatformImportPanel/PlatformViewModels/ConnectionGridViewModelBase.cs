/*
 * Adds the grid columns shared by connection-like rows: a rapid-connection column and part-from
 * and part-to columns, each described by Reportable attributes.
 */
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public abstract class ConnectionGridViewModelBase : DeviceGridViewModelBase
    {
        #region Constructors

        protected ConnectionGridViewModelBase()
        {
        }

        protected ConnectionGridViewModelBase(BaseLine dataModel) : base(dataModel)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Overridden only to carry the column attribute; reads and writes go straight to the base
        /// property.
        /// </summary>
        [Reportable(null, "Designer", 40, AllowEditing = true, AllowResize = false, AllowSorting = false, ColumnImageName = "RapidConnection", TooltipLrsName = "Rapid")]
        public override bool IsRapid
        {
            get { return base.IsRapid; }

            set { base.IsRapid = value; }
        }

        /// <summary>
        /// Empty in this base class; subclasses that know their end parts override PartFrom and
        /// PartTo.
        /// </summary>
        [Reportable("PART_FROM", "Controls", 5, AllowSorting = false, TooltipLrsName = "PART_FROMTooltip")]
        public virtual string PartFrom => string.Empty;

        [Reportable("PART_TO", "Controls", 7, AllowSorting = false, TooltipLrsName = "PART_TOTooltip")]
        public virtual string PartTo => string.Empty;

        #endregion
    }
}
