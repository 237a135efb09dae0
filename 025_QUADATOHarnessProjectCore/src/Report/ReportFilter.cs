using System;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// Filter for report entries
    /// </summary>
    public class ReportFilter : IDisposable
    {
        private List<Type> _filteredTypes;

        private bool _positivFilter;

        private List<string> _filteredIDs;

        private bool _inBomFilter;

        private bool _includeCableUnitsOccs;

        private bool _includeHarnessOccs;
        /// <summary>
        /// Konstructor
        /// </summary>
        public ReportFilter()
        {
            _filteredIDs = new List<string>();
            _filteredTypes = new List<Type>();
            _positivFilter = true;
        }
        /// <summary>
        /// Konstructor
        /// </summary>
        /// <param name="filteredTypes"></param>
        /// <param name="positivFilter"></param>
        /// <param name="filterByInBOMProperty"></param>
        public ReportFilter(List<Type> filteredTypes, bool positivFilter, bool filterByInBOMProperty)
            : this()
        {
            // filterByInBOMProperty is not stored, so InBomFilter stays false until it is set
            // through the property.
            _positivFilter = positivFilter;
            // The given types are copied into the filter's own list, so Dispose clearing that list
            // leaves the caller's list untouched.
            _filteredTypes.AddRange(filteredTypes);
        }
        /// <summary>
        /// Gets/Sets a <seealso cref="Boolean"/> value indicating whether to filter by InBom
        /// </summary>
        public bool InBomFilter { get { return _inBomFilter; } set { _inBomFilter = value; } }
        /// <summary>
        /// Gets/Sets a <seealso cref="List{T}"/> of <seealso cref="String"/>
        /// </summary>
        public List<string> FilteredIDs { get { return _filteredIDs; } set { _filteredIDs = value; } }
        /// <summary>
        /// Gets/Sets a <seealso cref="Boolean"/> value indicating whether filtering should be positiv
        /// </summary>
        public bool PositivFilter { get { return _positivFilter; } set { _positivFilter = value; } }
        /// <summary>
        /// Gets/Sets a <seealso cref="List{T}"/> of <seealso cref="System.Type"/> that are filtered by
        /// </summary>
        public List<Type> FilteredTypes { get { return _filteredTypes; } set {_filteredTypes = value;} }
        /// <summary>
        /// Gets/Sets a <seealso cref="Boolean"/> value indicating whether a CableUnitOccurrence should be included
        /// </summary>
        public bool IncludeCableUnitsOccs { get { return _includeCableUnitsOccs;} set { _includeCableUnitsOccs = value; }}
        /// <summary>
        ///  Gets/Sets a <seealso cref="Boolean"/> value indicating whether a HarnessOccurrence should be included
        /// </summary>
        public bool IncludeHarnessOccs {get{return _includeHarnessOccs;} set { _includeHarnessOccs = value; } }
        /// <summary>
        /// Checks whether the object <paramref name="obj"/> passes the filter
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual bool CheckValidity(object obj)
        {
            // In positive mode an object passes only if its exact runtime type is listed
            // (subclasses do not match), its ID is listed when IDs are given, and it is in the BOM
            // when InBomFilter is set. An empty type list therefore rejects everything.
            if (_positivFilter)
            {
                // check if object is definitely not in FilteredTypes List
                if (!_filteredTypes.Contains(obj.GetType()))
                    return false;
                // Objects that are not occurrences have no ID or BOM flag, so passing the type
                // check is enough for them.
                var occ = obj as BaseOccurrence;
                if (occ == null)
                    return true;
                // A null or empty ID list means no ID restriction, not that every ID is rejected.
                if ((_filteredIDs != null) && (_filteredIDs.Count > 0) && !_filteredIDs.Contains(occ.ID))
                    return false;
                // Reaching this point with InBomFilter set and InBom false falls through to the
                // final return false.
                if ((!_inBomFilter) || (occ.InBom))
                    return true;
            }
            else
            {
                // check if object is in FilteredTypes List
                if (_filteredTypes.Contains(obj.GetType()))
                    return false;

                var occ = obj as BaseOccurrence;
                if (occ == null)
                    return true;
                if ((_filteredIDs != null) && (_filteredIDs.Count > 0) && _filteredIDs.Contains(occ.ID))
                    return false;

                // The BOM flag works the same way in both modes. It only ever narrows the result
                // and is never inverted by PositivFilter.
                if ((!_inBomFilter) || (occ.InBom))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Call this method at the end of report generation or whenever it disposes
        /// </summary>
        public void Dispose()
        {
            // Clears the list in place, so after disposal CheckValidity rejects everything in
            // positive mode and excludes no type in negative mode. The ID list is kept.
            _filteredTypes.Clear();
        }
    }
}
