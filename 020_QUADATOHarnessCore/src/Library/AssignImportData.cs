/*
 * Holds a DataTable of imported rows and turns each row into a string array laid out in the order
 * of a caller-defined list of needed columns. Callers register the needed column names with
 * SetColumns, give each one a source column index with SetMapping, and then enumerate DataMapped.
 * When ProcessAllCellsAfter names one of the mapped columns, that column is replaced in the output
 * by every source column from its index to the end. ImportFailEntry is a plain record of a name, a
 * category and a failure text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUADATO.Harness.Core.Library
{
    public class ImportFailEntry
    {
        public string Name;
        public string Category;
        public string Failure;
        public ImportFailEntry(string name, string cat, string error)
        {
            this.Name = name;
            this.Category = cat;
            this.Failure = error;
        }
        public ImportFailEntry()
        {
        }
    }

    public class ImportMapping
    {
        DataTable _data;
        /// <summary>
        /// Maps each needed column name to a source column index in _data; -1 means the column has
        /// no source.
        /// </summary>
        Dictionary<string, int> _mapp;
        /// <summary>
        /// Insertion order here sets the order of DataMapped output and of GetMapping.
        /// </summary>
        List<string> _neededcols;

        public int Success = 0;
        public int Failed = 0;

        /// <summary>
        /// Set only through the write-only ProcessAllCellsAfter property.
        /// </summary>
        string _startCol;

        public ImportMapping()
        {
            _neededcols = new List<string>();
            _mapp = new Dictionary<string, int>();
        }

        public string ProcessAllCellsAfter
        {
            set { _startCol = value; }
        }
        public DataTable Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public IEnumerable<string[]> DataMapped
        {
            get
            {
                // The index list is built when enumeration starts, so mapping changes made before
                // enumerating take effect.
                List<int> idx = new List<int>(_neededcols.Count + 2);

                // With no start column, or one that is not a needed column, the output is exactly
                // the needed columns in order.
                if ((string.IsNullOrWhiteSpace(_startCol)) || (!_mapp.ContainsKey(_startCol)))
                {
                    foreach (string col in _neededcols)
                    {
                        // A -1 index is kept here and becomes an empty string in every row below.
                        idx.Add(_mapp[col]);
                    }
                }
                else
                {
                    // The needed columns come first, without the start column, followed by the
                    // start column's source index and every later source index not already used.
                    // Example: needed [A,B,C] mapped A=0, B=3, C=1, start C, 5 source columns:
                    // [0,3] then 1, 2, 4 gives [0,3,1,2,4].
                    foreach (string col in _neededcols)
                    {
                        if (col != _startCol)
                            idx.Add(_mapp[col]);
                    }
                    // If the start column is mapped to -1, the loop starts at -1, and that index
                    // also yields an empty string.
                    for (int i = _mapp[_startCol]; i < _data.Columns.Count; i++)
                    {
                        if (!idx.Contains(i))
                            idx.Add(i);
                    }

                }

                List<string> temp;

                // Lazy iterator: _data must be set before enumeration, and each enumeration reads
                // the table again.
                foreach (DataRow row in _data.Rows)
                {
                    temp = new List<string>();
                    foreach (int i in idx)
                    {
                        int ii = i;
                        // Indexes past the last source column give empty strings, so every array
                        // has the same width even when the mapping points beyond the table.
                        if (ii >= _data.Columns.Count)
                            ii = -1;
                        if (ii == -1)
                            temp.Add("");
                        else
                            temp.Add(row[ii].ToString());
                    }
                    yield return temp.ToArray();
                }

            }
        }
        /// <summary>
        /// Adds to the existing list rather than replacing it; newly added names start unmapped at
        /// -1.
        /// </summary>
        public void SetColumns(IEnumerable<string> NeededdataColumns)
        {
            _neededcols.AddRange(NeededdataColumns);
            foreach (string item in NeededdataColumns)
            {
                _mapp[item] = -1;
            }
        }
        public void SetMapping(IEnumerable<int> mapp)
        {
            int idx;
            // A null mapping is the identity: needed column i reads source column i.
            if (mapp == null)
            {
                for (idx = 0; idx < _neededcols.Count; ++idx)
                {
                    _mapp[_neededcols[idx]] = idx;
                }
            }
            else
            {
                // Values are assigned by position; extra values are ignored, and needed columns
                // beyond the end of the sequence keep their previous index.
                int colIdx = 0;
                foreach (int item in mapp)
                {
                    if (colIdx >= _neededcols.Count)
                        break;
                    _mapp[_neededcols[colIdx]] = item;
                    colIdx++;
                }
            }
        }
        /// <summary>
        /// Returns the indexes in needed-column order; for example, needed [A,B] with A=2 and B
        /// unmapped gives [2,-1].
        /// </summary>
        public int[] GetMapping()
        {
            int[] outp = new int[_mapp.Count];
            int i = 0;
            foreach (string item in _neededcols)
            {
                outp[i] = _mapp[item];
                i++;
            }

            return outp;
        }
        /// <summary>
        /// Returns the keys of the mapping dictionary, so each name appears once.
        /// </summary>
        public IEnumerable<string> GetNeededCols()
        {
            return _mapp.Keys;
        }

    }
}
