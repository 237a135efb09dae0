using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public static class TableTools
    {
        /// <summary>
        /// Liefert den Tabelleninhalt in der n x (m+1) Matrix zurück. Erste Zeile sind die Spaltenköpfe.
        /// </summary>
        /// <param name="tableOcc">Table</param>
        /// <param name="report">Report</param>
        /// <returns></returns>
        public static string[,] GetTableContent(ITranslateableTableOccurrence tableOcc, ReportEntryLightList report)
        {
            //1. Spaltenheader holen
            int rows = report.Count;
            // Matrices here are column-major: [column, row], row 0 being the header.
            string[] headerRow = tableOcc.TableColumns.GetHeader();

            // No columns means an empty table even if report rows exist.
            if (headerRow.Length == 0) return new string[0, 0];


            if (rows > 0)
            {
                //2. Reportdaten nach Matrix kopieren
                string[,] retMatrix = new string[headerRow.Length, rows + 1];

                //Kopfzeile erste Zeile in Matrix kopieren 
                for (int i = 0; i < headerRow.Length; i++)
                {
                    retMatrix[i, 0] = headerRow[i];
                }
                    
                //anzuzeigende Eigenschaften holen
                var columnsToShow = tableOcc.TableColumns.GetVisibleColumns().ToList();

                //Reportdaten ab zweite Zeile in Matrix kopieren
                for (int i = 0; i < rows; i++) //ReportEntrie loop
                {
                    // Assumes the visible columns line up with the header, one to one.
                    for (int j = 0; j < columnsToShow.Count; j++) //columnsToShow loop
                    {
                        if (report[i].Properties.ContainsKey(columnsToShow[j]))
                        {
                            retMatrix[j, i + 1] = OccNTable.FormatPropertyForUI(report[i].Properties[columnsToShow[j]]);
                        }
                        else if (report[i].UserDefinedProperties.ContainsKey(columnsToShow[j]))
                        {
                            retMatrix[j, i + 1] = OccNTable.FormatPropertyForUI(report[i].UserDefinedProperties[columnsToShow[j]]);
                        }

                        // The row number column is filled after lookup so it overrides any
                        // property of that name; e.g. the third report row shows "3".
                        if (columnsToShow[j] == "RowNr")
                        {
                            retMatrix[j, i + 1] = (i + 1).ToString();
                        }
                    }
                }
                return retMatrix;
            }
            else
            {
                //wenn keine Daten, dann nur kopfzeile anzeigen
                if (tableOcc.TableConfigurationUI != null && tableOcc.TableConfigurationUI.TSettings.UseHeader)
                {
                    string[,] retMatrix = new string[headerRow.Length, 1];
                    for (int i = 0; i < headerRow.Length; i++)
                    {
                        retMatrix[i, 0] = headerRow[i];
                    }
                    return retMatrix;
                }
                else
                    return new string[0, 0];
            }
        }

        /// <summary>
        /// Liefert den Tabelleninhalt in einer transformierten (n x m) Liste zurück. Erste Zeile sind die Spaltenköpfe.
        /// </summary>
        /// <param name="tableOcc">Table</param>
        /// <param name="report">Report</param>
        /// <returns></returns>
        public static List<string[]> GetTableContentTransposed(ITranslateableTableOccurrence tableOcc, ReportEntryLightList report)
        {
            // Turns [column, row] into a list of rows, header row first.
            string[,] tableStr = GetTableContent(tableOcc, report);

            if (tableStr != null && tableStr.GetLength(0) > 0 && tableStr.GetLength(1) > 0)
            {

                int cols = tableStr.GetLength(0);
                List<string[]> ret = new List<string[]>();

                //matrix in liste umwandeln und transformieren
                for (int i = 0; i < tableStr.GetLength(1); i++)
                {
                    string[] temp = new string[cols];
                    for (int j = 0; j < tableStr.GetLength(0); j++)
                    {
                        temp[j] = tableStr[j, i];
                    }
                    ret.Add(temp);
                }

                return ret;
            }
            else
            {
                return new List<string[]>();
            }
        }

        /// <summary>
        /// Liefert den Tabelleninhalt in der n x m Matrix zurück nach sortierung. Erste Zeile sind die Spaltenköpfe.
        /// </summary>
        /// <param name="tableOcc">Table</param>
        /// <param name="report">Report</param>
        /// <param name="sortCol">sortierte Spalte</param>
        /// <param name="sortOrder">Sortierrichtung</param>
        /// <returns></returns>
        public static string[,] GetTableContentSorted(ITranslateableTableOccurrence tableOcc, ReportEntryLightList report, int sortCol, SortedOrder sortOrder)
        {
            List<string[]> ret = GetTableContentTransposed(tableOcc, report);

            // Header is taken off before sorting and put back after, so it never moves.
            if (ret.Count > 1) // getable laufend nummerieren, und header extrahieren 
            {
                //head wegschneiden
                var head = ret[0];

                //index von der rownr ermitteln.
                var visibleColumns = tableOcc.TableColumns.GetVisibleColumns().ToList();
                int rowNrAt = -1;

                for (int i = 0; i < visibleColumns.Count; i++)
                {
                    if (visibleColumns[i] == "RowNr")
                    {
                        rowNrAt = i;
                        break;
                    }
                }

                //Zeilenheader vom rest trennen
                ret.RemoveAt(0);

                //sortieren
                CompareRow cr = new CompareRow(sortCol, sortOrder);
                // Sorting shuffles rows, so row numbers are rewritten afterwards.
                ret.Sort(cr);
                ret.Insert(0, head);

                //zeilen nummerieren
                if (rowNrAt >= 0)
                {
                    int nrRow = 1;
                    // Starts at 1 to skip the header; e.g. five data rows get 1 to 5 in sorted
                    // order.
                    for (int i = 1; i < ret.Count; i++)
                    {
                        ret[i][rowNrAt] = nrRow.ToString();
                        nrRow++;
                    }
                }

                // Moving the header happens after numbering so the numbers still count from the
                // top data row.
                if (tableOcc.TableConfigurationUI.TSettings.HeaderOnBtm)
                {
                    head = ret[0];
                    ret.RemoveAt(0);
                    ret.Add(head);
                }

                // Back to the column-major layout GetTableContent produces.
                string[,] matrix = new string[ret[0].Length, ret.Count];

                //liste in matrix umwandeln
                for (int i = 0; i < matrix.GetLength(0); i++)
                {
                    for (int j = 0; j < matrix.GetLength(1); j++)
                    {
                        matrix[i, j] = ret[j][i];
                    }
                }

                return matrix;
            }
            else if (ret.Count > 0)
            {
                // Only the header row exists; it is returned unsorted.
                string[,] matrix = new string[ret[0].Length, 1];

                for (int i = 0; i < matrix.GetLength(0); i++)
                {
                    matrix[i, 0] = ret[0][i];
                }

                return matrix;
            }
            else
            {
                return new string[0, 0];
            }
        }
    }
}
