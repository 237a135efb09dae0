using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Represents the BOM table settings.
    /// </summary>
    public class BomTableSetting: TableSetting
    {
        /// <summary>
        /// Both collections are the core objects taken as they are, so the row edits below change
        /// them in place and they are passed on unchanged by ToHpd; no PropertyChanged is raised
        /// for these edits.
        /// </summary>
        internal BOMTableColumnTypeSortSettings TypeSortSetting { get; set; }
        internal BOMNumberSettings BomNumberSetting { get; set; }
        
        internal BomTableSetting(TableDisplayConfigurationSettingsBOM hpdSetting) : base(hpdSetting)
        {
            TypeSortSetting = hpdSetting.TypeSortInfo;
            BomNumberSetting = hpdSetting.BOMNumberSettings;
        }
        
        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            DecorationController.CreateHpdDecoSet();
            // The table type and columns come from the base class; the type sort and numbering
            // collections are handed over as the same instances, not copies.
            return new TableDisplayConfigurationSettingsBOM(TableType, GetTableColumnsForHpD())
            {
                TitleText = _titleText.ToHpdStyle(),
                ContentText = _contentText.ToHpdStyle(),
                NoteText = _noteText.ToHpdStyle(),
                HeaderText = _headerText.ToHpdStyle(),
                BorderLine = _borderLine.ToHpdStyle(),
                GridLine = _gridLine.ToHpdStyle(),
                UseHeader = _useHeader,
                Autosize = _autoSize,
                UseNote = _useNote,
                UseTitle = _useTitle,
                HeaderOnBottom = _headerOnBottom,
                AutoFit = _autoFit,
                TableColumnSettings = TableColumnsTriplets.Clone(),
                TypeSortInfo = TypeSortSetting,
                BOMNumberSettings = BomNumberSetting,
                DecorationSet = DecorationController.HpDDecorationSet
            };
        }

        /// <summary>
        /// Modifies the order in which entity types are to be sorted when they are sorted by type.
        /// </summary>
        /// <param name="check">Indicates whether to sort by this entity type when the BOM is sorted by type. True for yes, false for sort only alphabetically.</param>
        /// <param name="name">Entity type. Possible values: color, connectordesignation, cable, componentdescription, componentmaterial, conductorelementdesignation, conductorelementpin, connectordesignation, device, function, location, penetrationelementdesignation, pinswitch, splice, terminaldesignation.</param>
        public void ModifyTypeSortRow(bool check, string name)
        {
            // Every exception, including the not-found case below, is passed through
            // ExceptionResolver, so callers see the resolved exception type, not ArgumentException
            // directly.
            try
            {
                // Names match exactly and case-sensitively; if several rows share a name, only the
                // first one is changed.
                var row = TypeSortSetting.FirstOrDefault(l => l.String1Value == name);
                if(row == null)
                    throw new ArgumentException("A row with name " + name + " was not found in the grid.");
                row.BoolValue = check;
            }
            catch(Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Modifies the order in which the entity types are to be sorted if they are sorted by type.
        /// </summary>
        /// <param name="index">Specifies the index value for 'Name'.</param>
        /// <param name="name">Entity type an index value is to be specified. Possible values: color, connectordesignation, cable, componentdescription, componentmaterial, conductorelementdesignation, conductorelementpin, connectordesignation, device, function, location, penetrationelementdesignation, pinswitch, splice, terminaldesignation.</param>
        public void MoveTypeSortRowToIndex(int index, string name)
        {
            try
            {
                var row = TypeSortSetting.FirstOrDefault(l => l.String1Value == name);
                // An unknown name is reported as an error rather than ignored, so a misspelled
                // type never silently does nothing.
                if(row == null)
                    throw new ArgumentException("A row with name " + name + " was not found in the grid.");

                // The index is handed straight to MoveTo with no range check here; out-of-range
                // handling depends on that collection.
                TypeSortSetting.MoveTo(index, row);
            }
            catch(Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Specifies the most common settings for an entity type.
        /// </summary>
        /// <param name="name">Entity type a number sign is to be specified for. Possible values: Color, ConnectorDesignation, Cable, ComponentDescription, ComponentMaterial, ConductorElementDesignation, ConductorElementPin, ConnectorDesignation, Device, Function, Location, PenetrationElementDesignation, PinSwitch, Splice, TerminalDesignation.</param>
        /// <param name="globalCounter">Specifies whether to number continuously across all pages for the entity type.</param>
        /// <param name="prefix">Sets a prefix for the item number.</param>
        /// <param name="suffix">Sets a suffix for the item number.</param>
        /// <param name="delimiter">Specifies the delimiter.</param>
        public void ModifyNumberSettingsRow(string name, bool globalCounter, string prefix, string suffix, string delimiter)
        {
            try
            {
                // Matched against TypeName with exact case, unlike the sort rows, which use
                // String1Value.
                var row = BomNumberSetting.FirstOrDefault(l => l.TypeName == name);

                // Null prefix, suffix and delimiter are stored as empty strings, so rows never
                // hold null text; for example null prefix and "-" delimiter store "" and "-".
                if(prefix == null)
                    prefix = string.Empty;
                if (suffix == null)
                    suffix = string.Empty;
                if (delimiter == null)
                    delimiter = string.Empty;

                // The lookup is checked only after the null defaults, but no row is changed until
                // the name has been found.
                if (row == null)
                    throw new ArgumentException("A row with name " + name + " was not found in the grid.");
                row.GlobalCounter = globalCounter;
                row.Prefix = prefix;
                row.Suffix = suffix;
                row.Delimiter = delimiter;
            }
            catch(Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
      
        /// <summary>
        /// Gets all rows of the 'Entity types' grid.
        /// </summary>
        public List<BomSortByTypeRow> GetSortByTypeRows()
        {
            // Returns new wrapper objects in the current sort order; the list is a snapshot, so
            // adding or removing items in it does not affect the setting.
            return TypeSortSetting.Select(row => new BomSortByTypeRow(row)).ToList();
        }

        /// <summary>
        /// Gets all rows of the 'Number of each type' grid.
        /// </summary>
        public List<BomItemNumberRow> GetItemNumbersRows()
        {
            return BomNumberSetting.Select(row => new BomItemNumberRow(row)).ToList();
        }
    }
}
