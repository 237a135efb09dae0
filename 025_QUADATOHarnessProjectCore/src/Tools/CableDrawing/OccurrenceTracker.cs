/*
 * Records which occurrences a cable drawing held at a chosen moment so that occurrences added
 * afterwards can be told apart and looked up. The constructor takes a first snapshot,
 * CaptureCurrentState merges in anything added since, and the lookup methods search the current
 * occurrences not in that snapshot. Lookup by IDW falls back to the whole drawing, preferring
 * matches in the given cable unit.
 */
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public class OccurrenceTracker
    {
        /// <summary>
        /// Snapshot of occurrences treated as already present; membership is tested through
        /// _comparer, not by reference.
        /// </summary>
        private List<BaseOccurrence> _existedBefore;
        private FlexCableDrawing _cableDrawing;
        private IEqualityComparer<BaseOccurrence> _comparer;
        private string _cuID;
        private List<ICableDrawingDerrivedOcc> _organizerOccurences;

        /// <summary>
        /// A null drawing leaves _cableDrawing unset, so Initialized stays false and
        /// CaptureCurrentState does nothing; a null or empty cuID becomes an empty string, which
        /// disables the cable-unit step in GetAddedOccurrenceByIDW.
        /// </summary>
        public OccurrenceTracker(FlexCableDrawing cableDrawing, string cuID)
        {
            _existedBefore = new List<BaseOccurrence>();
            _organizerOccurences = new List<ICableDrawingDerrivedOcc>();
            _comparer = new OccurrenceIDComparer();            
            _cuID = cuID.IsNullOrEmpty() ? string.Empty : cuID;
            if (cableDrawing != null)
            {
                _existedBefore.AddRange(cableDrawing.GetOrganizerOccurrences());
                _cableDrawing = cableDrawing;
            }
        }

        private bool Initialized
        {
            get
            {
                return _cableDrawing != null &&
                    _existedBefore != null &&
                    _comparer != null;
            }
        }

        private bool IsCUSet
        {
            get
            {
                return !_cuID.IsNullOrEmpty();
            }
        }

        /// <summary>
        /// Appends only occurrences the comparer does not find in the snapshot, so repeated calls
        /// add no duplicates.
        /// </summary>
        public void CaptureCurrentState()
        {
            if (Initialized)
            {                
                _existedBefore.AddRange(_cableDrawing.GetOrganizerOccurrences().Except(_existedBefore, _comparer));
                _organizerOccurences = _cableDrawing.GetOrganizerOccurrences().Except(_existedBefore, _comparer).OfType<ICableDrawingDerrivedOcc>().ToList();
            }
        }

        public BaseOccurrence GetAddedOccurrenceByID(string id)
        {
            var currentOccurrences = _cableDrawing.GetOrganizerOccurrences().Except(_existedBefore, _comparer);
            return currentOccurrences.FirstOrDefault(occ => { return occ.ID == id; });
        }

        /// <summary>
        /// Searches three places in order and returns the first hit: the captured derived
        /// occurrences, then occurrences with this IDW whose cable unit ID equals _cuID (only when
        /// one was given), then any occurrence in the drawing with this IDW.
        /// </summary>
        public BaseOccurrence GetAddedOccurrenceByIDW(string idw)
        {
            var found = _organizerOccurences.FirstOrDefault(occ => { return occ.IDW == idw; }) as BaseOccurrence;

            if (found != null)
            {
                return found;
            }

            if (IsCUSet)
            {
                found = _cableDrawing.GetOccurrencesByIDW(idw).FirstOrDefault(occ =>
                {
                    var tmpCU = occ.GetCableUnit();
                    return tmpCU != null && tmpCU.ID == _cuID;
                })as BaseOccurrence;

                if (found != null)
                {
                    return found;
                }
            }

            return _cableDrawing.GetOccurrenceByIDW(idw) as BaseOccurrence;
        }

        public FlexCableDrawing CableDrawing
        {
            get
            {
                return _cableDrawing;
            }
        }
    }
}
