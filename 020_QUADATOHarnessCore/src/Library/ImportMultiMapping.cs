/*
 * Maps each needed column name to one or more source column indices for a DataTable import, with
 * Success and Failed counters for callers. SetColumns must run before SetMapping, because mapping
 * values are matched to needed columns by position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Library
{
    public class ImportMultiMapping
    {
        DataTable _data;
        Dictionary<string, List<int>> _mapp;
        List<string> _neededcols;
        public int Success;
        public int Failed;
        private string _startCol;



		public ImportMultiMapping() {
			_neededcols = new List<string>();
			_mapp = new Dictionary<string, List<int>>();
		}

		/// <summary>
		/// Only stored; nothing shown here reads it.
		/// </summary>
		public string ProcessAllCellsAfter {
			set {
				_startCol = value;
			}
		}

        public DataTable Data
        {
            get { return _data; }
            set { _data = value; }
        }

		public void SetColumns(IEnumerable<string> NeededdataColumns) {
			// Appends, so repeated calls accumulate columns.
			_neededcols.AddRange(NeededdataColumns);
		}

        public void SetMapping(IEnumerable<int> mapp) {
			int i;
			
            // Without a mapping each needed column maps to its own position, e.g. columns A, B, C
            // give A:[0], B:[1], C:[2].
            if (mapp == null)
            {
                for (i = 0; i < _neededcols.Count; i++) {
                    _mapp[_neededcols[i]] = new List<int>() {i};
                }

                return;
            }

			int j = 0;

            // Values pair with needed columns in order; for needed A, B, C and mapping {4, 2}, A
            // gets [4], B gets [2] and C stays unmapped. Extra values are ignored, and a repeated
            // column name appends to its existing list.
            foreach (int k in mapp)
            {
                if (j >= _neededcols.Count) {
                    return;//zbytek již není potřeba načítat, žádné sloupce nejsou povinné
                }

                var l = _mapp.TryGet(_neededcols[j]);

                if (l == null)
                {
                    _mapp[_neededcols[j]] = new List<int>() {k};
                }
	            else
	            {
		            l.Add(k);
	            }

                j++;
            }

        }

        public IEnumerable<string> GetNeededCols()
        {
            return _neededcols;
        }

    }
}
