using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxreVio.Excel.Interface;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Zelle, die überprüft wird.
    /// Wo und welche Tabelle ist egal, Hauptsache dass eine IRange ist
    /// </summary>
    internal class CellWithValidation
    {
        /// <summary>
        /// Die Zelle
        /// </summary>
        private readonly IExcelRange _cell;

        /// <summary>
        /// Alter werte
        /// </summary>
        private readonly string _oldValue;

        /// <summary>
        /// Die Liste 
        /// </summary>
        private readonly List<string> _listItems = new List<string>();

        /// <summary>
        /// Trennstriechen
        /// </summary>
        private readonly string _listSeparator;

        /// <summary>
        /// Erstellen von Verbindung
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="listItems">Die Liste</param>
        public CellWithValidation(IExcelRange cell, IEnumerable<string> listItems)
        {
            // Keeps the cell itself, so later writes go to the live worksheet cell.
            _cell = cell;
            // The old text is normalized the same way as the list items so that SetValue can
            // compare the two.
            _oldValue = TextReplacer.ReplaceCommaWithSingleLowerQuoteChar(_cell.Text, false);
            // Excel expects its list-validation source in the locale list separator, so it is read
            // from the application rather than hard-coded.
            _listSeparator = _cell.Worksheet.Parent.Application.GetInternational(ApplicationInternational.ListSeparator);
            foreach (string item in listItems)
            {
                // Commas inside items are replaced because a comma could otherwise be taken as a
                // separator in the validation source.
                var localItem = TextReplacer.ReplaceCommaWithSingleLowerQuoteChar(item, true);
                _listItems.Add(localItem);
            }
        }

        /// <summary>
        /// Schreibt die Liste mit Strichen
        /// </summary>
        /// <returns></returns>
        private string GetDelimitedList()
        {
            var buffer = new StringBuilder();

            // Every item, the last included, is followed by the separator; for items A and B with
            // ";" the result is "A;B;".
            foreach (var item in _listItems)
            {
                buffer.Append(item);
                buffer.Append(_listSeparator);
            }

            // An empty list still produces a one-separator source, so Validation.Add never
            // receives an empty formula.
            if (buffer.Length < 1)
            {
                buffer.Append(string.Empty);
                buffer.Append(_listSeparator);
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Fügt die Prüfung hinzu
        /// </summary>
        public void AddDataValidationList()
        {
            string delimitedList = GetDelimitedList();
            // Any existing validation is deleted first, because a cell holds only one validation.
            _cell.Validation.Delete();
            // Stop style rejects any entry that is not in the list.
            _cell.Validation.Add(DVType.List, DVAlertStyle.Stop, delimitedList, FormatConditionOperator.Equal);
            _cell.Validation.IgnoreBlank = true;
            _cell.Validation.InCellDropdown = true;
        }

        /// <summary>
        /// Fügt die Prüfung auf den Bereich mit dem definierten Namen hinzu. 
        /// </summary>
        /// <param name="referendedRangeName">Name des zu prüfenden Bereichs</param>
        public void AddDataValidationReferencedList(string referendedRangeName)
        {
            _cell.Validation.Delete();
            // The leading "=" makes Excel read the source as a range name instead of a literal
            // item list.
            _cell.Validation.Add(DVType.List, DVAlertStyle.Stop, "=" + referendedRangeName, FormatConditionOperator.Equal);
            _cell.Validation.IgnoreBlank = true;
            _cell.Validation.InCellDropdown = true;
        }

        /// <summary>
        /// Versucht den Wert in die Zelle einzuschreiben
        /// </summary>
        /// <param name="value">Der Wert</param>
        public void SetValue(string value)
        {
            // An empty value only clears the cell when the old value was not a list item, so a
            // valid selection is kept; a non-empty value is always written.
            if (!string.IsNullOrEmpty(value) || _listItems.Contains(_oldValue) == false)
            {
                _cell.Value = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Setzt den Wert in die Zelle ohne Berüksichtigung 
        /// der Liste
        /// </summary>
        /// <param name="value">Der Wert</param>
        public void ForceSetValue(string value)
        {
            // Writes without checking the list, so null is passed on unchanged.
            _cell.Value = value;
        }
    }
}
