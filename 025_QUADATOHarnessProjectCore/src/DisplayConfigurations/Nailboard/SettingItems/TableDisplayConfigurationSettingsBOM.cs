/*
 * Table display settings for the BOM table, adding type-sorting and numbering settings to the base
 * table settings. Both are built in Init from the harness workspace type names and deep-copied in
 * CloneMe.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using System;
using System.Diagnostics.CodeAnalysis;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;


namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [SerializedClass("tableDisplayConfigurationSettingsBOM")]
    public class TableDisplayConfigurationSettingsBOM : TableDisplayConfigurationSettings
    {
        [Serialized("tsi")]
        protected BOMTableColumnTypeSortSettings _typeSortInfo;

        [Serialized("bns")]
        protected BOMNumberSettings _bomNumberSettings;
        
         /// <summary>
         /// A null template yields fresh settings for OccNBOMTable with BOMTableCols(true).
         /// Otherwise the template's own CloneMe fills a new BOM instance. A plain
         /// TableDisplayConfigurationSettings template copies only the base settings, leaving the
         /// sort and number settings as the constructor left them, while a BOM template copies
         /// those too. The as-cast returns null if the template's CloneMe returns another type.
         /// </summary>
         public static TableDisplayConfigurationSettingsBOM CloneFromTableDisplayConfigurationSettings(TableDisplayConfigurationSettings template) {
            if (template == null) {
                return new TableDisplayConfigurationSettingsBOM(typeof(OccNBOMTable), new BOMTableCols(true));
            }

            TableDisplayConfigurationSettingsBOM bomTable = new TableDisplayConfigurationSettingsBOM(typeof(OccNBOMTable), new BOMTableCols(true));
            return template.CloneMe(bomTable) as TableDisplayConfigurationSettingsBOM;
        }

        public TableDisplayConfigurationSettingsBOM() {}
		public TableDisplayConfigurationSettingsBOM(Type type, TableColumns tableColumns) : base(type, tableColumns) { }
		public TableDisplayConfigurationSettingsBOM(string uvcName) : base(uvcName) { }

		[Editable(
			Editor = "QUADATO.Harness.AppCore.Controls.BOMTableColumnTypeSortSettingsEditor, QUADATO.Harness.AppCore",
			Name = "pgnTypeSorting",
			Description = "pgdTypeSorting",
			Category = "pgcStyleSet")]
		public BOMTableColumnTypeSortSettings TypeSortInfo { get { return _typeSortInfo; } set { _typeSortInfo = value; } }


		[Editable(
			Editor = "QUADATO.Harness.AppCore.Controls.BOMNumberSettingsEditor, QUADATO.Harness.AppCore",
			Name = "pgnBOMNumberSettings",
			Description = "pgdBOMNumberSettings",
			Category = "pgcStyleSet")]
		public BOMNumberSettings BOMNumberSettings { get { return _bomNumberSettings; } set { _bomNumberSettings = value; } }

		/// <summary>
		/// base.Init runs first. Both objects are then built, each from its own call to
		/// FlexDesigner.GetWorkspaceTypesNamesForHarness.
		/// </summary>
		public override void Init()
		{
			base.Init();
            _typeSortInfo = new BOMTableColumnTypeSortSettings(FlexDesigner.GetWorkspaceTypesNamesForHarness());
			_bomNumberSettings = new BOMNumberSettings(FlexDesigner.GetWorkspaceTypesNamesForHarness());
		}
		/// <summary>
		/// Creates an instance with the same _uvcName and copies everything into it through
		/// CloneMe.
		/// </summary>
		public override object Clone() {
			return CloneMe(new TableDisplayConfigurationSettingsBOM(_uvcName));
		}

        /// <summary>
        /// Returns null for a null target. Sort and number settings are cloned only into a BOM
        /// target, and that requires both fields to be non-null. Any other target receives just the
        /// base copy.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
		{
			if (item == null)
				return item;

			if (item is TableDisplayConfigurationSettingsBOM)
			{
				(item as TableDisplayConfigurationSettingsBOM).TypeSortInfo	= _typeSortInfo.Clone();
				(item as TableDisplayConfigurationSettingsBOM).BOMNumberSettings	= _bomNumberSettings.Clone();
			}

			return base.CloneMe(item);
		}

	}
}
