/*
 * Tracks two sets of active dimensions for an undoable edit: the new dimensions being introduced
 * and the old ones being replaced. Each dimension added to a set has its one-level relations
 * captured into that set's snapshot dictionary, and its graphics are attached or detached by
 * default. RestoreOld and RestoreNew swap which set is live in the designer and then replay the
 * matching snapshot. Dispose ends the holder's life: it nulls every field, so any later call fails
 * with a NullReferenceException.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    public class ActiveDimensionHolder
    {
        private FlexDesigner _designer;
        private List<OccActiveDimensionBase> _dims;

        private Dictionary<BaseOccurrence, Core.Relations.RelSnapshot> _dimRels;
        private List<OccActiveDimensionBase> _oldDims;
        private Dictionary<BaseOccurrence, Core.Relations.RelSnapshot> _oldDimRels;

        public ActiveDimensionHolder(FlexBaseOrganizer designer)
        {
            // Null when the organizer is not a FlexDesigner; only AddAndAttach and DetachAndRemove
            // check for that.
            _designer = designer as FlexDesigner;
            _dims = new List<OccActiveDimensionBase>();
            _dimRels = new Dictionary<BaseOccurrence, Core.Relations.RelSnapshot>();
            _oldDims = new List<OccActiveDimensionBase>();
            _oldDimRels = new Dictionary<BaseOccurrence, Core.Relations.RelSnapshot>();
        }

        public int OldCount
        {
            get { return _oldDims.Count; }
        }

        public int NewCount
        {
            get { return _dims.Count; }
        }

        public void AddNewAD(IEnumerable<OccActiveDimensionBase> adims, bool attachGraphics = true)
        {
            foreach (OccActiveDimensionBase adim in adims.Evaluate())
            {
                AddNewAD(adim, attachGraphics);
            }
        }

        /// <summary>
        /// A dimension is held at most once across both sets, so one already in either list is
        /// ignored without taking a new snapshot.
        /// </summary>
        public void AddNewAD(OccActiveDimensionBase adim, bool attachGraphics)
        {
            if (_dims.Contains(adim) || _oldDims.Contains(adim)) { return; }

            _dims.Add(adim);
            // The designer returns the dictionary to keep, so the field is reassigned rather than
            // assumed to be updated in place.
            _dimRels = _designer.CreateRelationSnaphotOcc1Level(adim, _dimRels);
            
            if (attachGraphics)
            {
                AddAndAttach(adim);
            }
        }

        public void AddOldAD(IEnumerable<OccActiveDimensionBase> adims, bool detachGraphics = true)
        {
            foreach (OccActiveDimensionBase adim in adims.Evaluate())
            {
                AddOldAD(adim, detachGraphics);
            }
        }

        public void AddOldAD(OccActiveDimensionBase adim, bool detachGraphics)
        {
            if (_dims.Contains(adim) || _oldDims.Contains(adim)) { return; }

            _oldDims.Add(adim);
            _oldDimRels = _designer.CreateRelationSnaphotOcc1Level(adim, _oldDimRels);

            if (detachGraphics)
            {
                DetachAndRemove(adim);
            }
        }

        public void RestoreOld()
        {
            Restore(_dims, _oldDims, _oldDimRels);
        }

        public void RestoreNew()
        {
            Restore(_oldDims, _dims, _dimRels);
        }

        /// <summary>
        /// Only one side's dimensions are disposed; the other side is left alive for whoever still
        /// uses it.
        /// </summary>
        public void Dispose(bool disposeNew)
        {
            System.Collections.IEnumerable addToDispose;
            if (disposeNew) { addToDispose = _dims; } else { addToDispose = _oldDims; }
            foreach (OccActiveDimensionBase b in addToDispose)
            {
                b.Dispose();
            }

            _dims = null;
            _dimRels = null;
            _oldDims = null;
            _oldDimRels = null;
            _designer = null;
        }

        /// <summary>
        /// Pairs consecutive points: for points A, B, C it yields A–B, then B–C, and fewer than two
        /// points yield nothing. The sequence is deferred, so dimensions are only created during
        /// enumeration, and enumerating it twice creates them twice.
        /// </summary>
        public IEnumerable<OccActiveDimensionBase> CreateDimensionsForPoints(IEnumerable<OccControlPoint> points, IActiveDimensionable path)
        {
            OccControlPoint first = null;
            foreach (OccControlPoint cp in points)
            {
                if (first == null)
                {
                    first = cp;
                }
                else
                {
                    yield return OccActiveDimensionControlPath.CreateDimension(_designer, (BaseOccurrence)path, first, cp);
                    first = cp;
                }
            }
        }

        public IEnumerable<OccActiveDimensionBase> GetDimensionsOfPoints(IEnumerable<OccControlPoint> points, IActiveDimensionable path)
        {
            // Distinct collapses a dimension shared by two neighbouring points into one entry.
            IEnumerable<OccActiveDimensionBase> ret = points.SelectMany(cp => cp.GetAssociatedDimensions()).Distinct();
            if (path != null)
            {
                // With a path given, only control-path dimensions on that exact path remain;
                // without one, dimensions of every type are kept.
                ret = ret.OfType<OccActiveDimensionControlPath>().Where(d => d.GetPath<IActiveDimensionable>() == path);
            }

            return ret.Evaluate();
        }

        private void AddAndAttach(OccActiveDimensionBase adim)
        {
            // Registering only when not yet registered lets the same dimension be attached again
            // after an earlier restore.
            if (_designer != null && !_designer.IsOccRegistered(adim))
            {
                _designer.AddOccurrence(adim);
            }

            adim.AttachGraphics(null);
        }
        private void DetachAndRemove(OccActiveDimensionBase adim)
        {
            // Graphics are detached before the occurrence is unregistered, the reverse order of
            // AddAndAttach.
            adim.DetachGraphics();
            
            if (_designer != null && _designer.IsOccRegistered(adim))
            {
                _designer.RemoveOccurrence(adim);
            }
        }

        /// <summary>
        /// Removals run before additions, and the relation snapshot is replayed last, once the
        /// right dimensions are registered again.
        /// </summary>
        private void Restore(IEnumerable<OccActiveDimensionBase> toRemove, IEnumerable<OccActiveDimensionBase> toAdd, Dictionary<BaseOccurrence, Core.Relations.RelSnapshot> toRestore)
        {
            foreach (OccActiveDimensionBase adim in toRemove)
            {
                DetachAndRemove(adim);
            }

            foreach (OccActiveDimensionBase adim in toAdd)
            {
                AddAndAttach(adim);
            }

            _designer.RestoreRelationSnapshotOcc(toRestore, _designer);
        }
    }
}
