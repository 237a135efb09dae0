/*
 * Declares the workbook members the add-in uses: its identity, its worksheets, its named ranges
 * and its custom document properties. Each property exposes a name and a value and can be deleted
 * on its own.
 */
namespace IxreVio.Excel.Interface
{
    using System.Collections.Generic;
    using IxreVio.Excel.Enumerations;

    public interface IWorkbook
    {
        string Name { get; }

        string FullName { get; }

        IWorksheets Worksheets { get; }

        IDocumentProperties CustomDocumentProperties { get; }

        IEnumerable<string> GetNames();

        IExcelRange GetNamedRange(string name);

        void DeleteName(string name);

        IExcelApplication Application { get; }
    }

    public interface IDocumentProperties : IEnumerable<IDocumentProperty>
    {
        /// <summary>
        /// Add takes the property's value as a string, together with its type.
        /// </summary>
        IDocumentProperty Add(string name, bool linkToContent, OfficeDocumentProperties type, string value);
    }

    public interface IDocumentProperty
    {
        string Name { get; }

        string Value { get; set; }

        void Delete();
    }
}
