/*
 * Positions harness and subharness occurrences on a nailboard by translating them. Arrange and
 * ArrangeAfterUpdate branch on the arrange type read in the constructor. With Retrace, each
 * subharness is moved to the control point position stored in its designer. Otherwise, bounding
 * boxes are stacked downward below an anchor box and centered on its x. ArrangeAfterUpdate first
 * uses the nested matcher to separate subharnesses that match the pre-update state, which stay
 * where they are, from new ones, which are stacked below them. Every move goes through
 * MoveHarness, and decorations are updated or realigned afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers
{
    public class HarnessArranger
    {
        /// <summary>
        /// Decides whether a subharness after an update corresponds to one recorded before it,
        /// comparing point and control path IDWs rather than object identity.
        /// </summary>
        private class OldToNewSubharnessMatcher
        {
            /// <summary>
            /// Cache of point IDWs keyed by subharness ID, so repeated checks of the same
            /// subharness skip re-scanning its children.
            /// </summary>
            private Dictionary<string, HashSet<string>> _subHarnessPoints;

            public OldToNewSubharnessMatcher()
            {
                _subHarnessPoints = new Dictionary<string, HashSet<string>>();
            }

            /// <summary>
            /// Tries three tests in order and returns at the first hit: an old main point among the
            /// new subharness's points, then any old point among them, then a shared control path
            /// IDW. With removeIfFound the matched old entry or IDWs are consumed, so a later
            /// subharness cannot claim the same old data.
            /// </summary>
            public bool IsWithinOldSubharnesses(SubharnessesMainPathsList oldSubharnesses, HashSet<string> oldMainPathIDWs, OccNSubHarness newSubharness, bool isSingleWireHarness, bool removeIfFound)
            {
                var controlPoints = GetSubharnessPointsIDWs(newSubharness, isSingleWireHarness);

                // First test: a new subharness's point equals an old entry's main point.
                var mainPointsMatch = oldSubharnesses.FindIndex(old => controlPoints.Any(cpoint => cpoint == old.MainPointIDW));

                if (mainPointsMatch < 0)
                {
                    // Second test, used only when no main point matched: any of the old entry's
                    // points appears among the new points.
                    mainPointsMatch = oldSubharnesses.FindIndex(old => old.AllPoints.Any(oldPoint => controlPoints.Contains(oldPoint)));
                }

                if (mainPointsMatch >= 0)
                {
                    if (removeIfFound)
                    {
                        // Removing the matched entry makes matching one-to-one across the caller's
                        // loop.
                        oldSubharnesses.RemoveAt(mainPointsMatch);
                    }

                    return true;
                }

                // Third test: control paths nested anywhere under the subharness, compared by IDW
                // with the old main path set. IntersectWith leaves only the shared IDWs.
                var subharnessControlPathsIDWs = GetSubharnessesControlPaths(newSubharness).Select(cpath => cpath.IDW).ToHashSet();
                subharnessControlPathsIDWs.IntersectWith(oldMainPathIDWs);

                if (subharnessControlPathsIDWs.Any())
                {
                    if (removeIfFound)
                    {
                        // Only the IDWs that matched are removed, and the rest stay available for
                        // other subharnesses.
                        oldMainPathIDWs.RemoveWhere((item) => subharnessControlPathsIDWs.Contains(item));
                    }

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Depth-first walk over all descendants. Each control path is yielded before any
            /// control paths nested inside it.
            /// </summary>
            private IEnumerable<OccNControlPath> GetSubharnessesControlPaths(BaseOccurrence subharness)
            {
                foreach (BaseOccurrence child in subharness.Children)
                {
                    if (child is OccNControlPath controlPath)
                    {
                        yield return controlPath;
                    }

                    foreach (var innerChild in GetSubharnessesControlPaths(child))
                    {
                        yield return innerChild;
                    }
                }
            }

            /// <summary>
            /// The cache key is only the subharness ID, so the isSingleWireHarness flag of the
            /// first call for an ID decides the cached set.
            /// </summary>
            private HashSet<string> GetSubharnessPointsIDWs(OccNSubHarness newSubharness, bool isSingleWireHarness)
            {
                if (_subHarnessPoints.TryGetValue(newSubharness.ID, out var ids))
                {
                    return ids;
                }

                // Control points and flat points always count. Pins and wire nodes count only for
                // single-wire subharnesses, and a wire node contributes its pin's IDW instead of
                // its own, so it matches records that hold the pin.
                var idws = newSubharness.Children.Where(child => child is OccNControlPoint || child is OccNFlatPoint ||
                    (isSingleWireHarness && (child is OccNPin || child is OccNWireNode)))
                    .Cast<OccBaseNailWork>().Select(point => point is OccNWireNode ocnWN ? ocnWN.Pin.IDW : point.IDW).ToHashSet();

                _subHarnessPoints[newSubharness.ID] = idws;

                return idws;
            }
        }

        private FlexNailboard _nailboard;
        /// <summary>
        /// Chosen once in the constructor; it decides which arrange routine Arrange and
        /// ArrangeAfterUpdate run.
        /// </summary>
        private ArrangeType _arrangetype;
        private IEnumerable<FlexDesigner> _designers;
        private Flex2DDrawingInputs _drawingInputs;
        /// <summary>
        /// Set together by LockHarnessByIDW and read only by ArrangeWorkspace. Harnesses whose IDW
        /// is listed are kept fixed as the anchor.
        /// </summary>
        private List<string> _idwLockList;
        private bool _useLock;
        /// <summary>
        /// The arrange type comes from the first harness in the drawing inputs. Unknown is treated
        /// as Layout, so only an explicit Retrace selects the designer-based path.
        /// </summary>
        public HarnessArranger(FlexNailboard nailboard, Flex2DDrawingInputs drawingInputs, IEnumerable<FlexDesigner> designers = null)
        {
            this._nailboard = nailboard;
            _useLock = false;
            _drawingInputs = drawingInputs;
            _arrangetype = _drawingInputs.Harnesses.FirstOrDefault().Value.DesignerArrangeType;
            _arrangetype = _arrangetype == ArrangeType.Unknown ? ArrangeType.Layout : _arrangetype;
            _designers = designers;
        }

        /// <summary>
        /// Each call replaces the previous lock list rather than extending it.
        /// </summary>
        public void LockHarnessByIDW(IEnumerable<string> idwsp)
        {
            _useLock = true;
            _idwLockList = new List<string>();
            _idwLockList.AddRange(idwsp);
        }

        /// <summary>
        /// Retrace goes to the designer-based placement; every other type goes to the bounding-box
        /// stacking.
        /// </summary>
        public void Arrange()
        {
            if (_arrangetype == ArrangeType.Retrace)
            {
                ArrangeForWorkdesk();
            }
            else
            {
                ArrangeWorkspace();
            }
        }

        /// <summary>
        /// Builds one (occurrence, box) pair per subharness, or per harness when it has none, and
        /// stacks them below the first entry or below the locked group. Returns without moving
        /// anything if the first harness occurrence is itself marked Retrace.
        /// </summary>
        private void ArrangeWorkspace()
        {
            List<Pair<OccNSubHarness, Box>> hrnsBBox = new List<Pair<OccNSubHarness, Box>>();

            var harOccs = _nailboard.GetOrganizerOccurrences(typeof(OccNHarness));
            if (harOccs.Any() && ((harOccs.FirstOrDefault() as OccNHarness)?.ArrangeHarnessType == ArrangeType.Retrace))
                return;


            Box hrnsBox;
            foreach (OccNHarness harOcc in harOccs)
            {
                var occSubhrns = _nailboard.GetSlavedOccs<OccNSubHarness>(harOcc);

                if (occSubhrns.Any())
                {
                    foreach (OccNSubHarness hrns in occSubhrns)
                    {
                        // A subharness without a direct bundle child is measured by its whole
                        // harness box; otherwise only its own subharness box is used.
                        if (IsHrnsSingleWire(hrns))
                        {
                            hrnsBox = hrns.GetHarnessBoundingBox();
                            hrnsBBox.Add(new Pair<OccNSubHarness, Box>(hrns, hrnsBox));
                        }
                        else
                        {
                            hrnsBox = hrns.GetSubHarnessBoundingBox();
                            hrnsBBox.Add(new Pair<OccNSubHarness, Box>(hrns, hrnsBox));
                        }
                    }

                }
                else
                {
                    // A harness with no slaved subharnesses is arranged as one unit, passed where
                    // a subharness is expected.
                    hrnsBox = harOcc.GetHarnessBoundingBox();
                    hrnsBBox.Add(new Pair<OccNSubHarness, Box>(harOcc, hrnsBox));
                }
            }

            // Locking takes effect only if at least one IDW was given; an empty lock list falls
            // back to plain stacking.
            if (_useLock && _idwLockList.Any())
            {
                arrangeWithLockOption(hrnsBBox);
            }
            else
            {
                ArrangeUnderFirstHarness(hrnsBBox);
            }


            // Decoration sets are updated after all moves so they follow the new positions.
            var decOccs = _nailboard.GetOrganizerOccurrencesIs<OccNDecorationSet, OccNDecorationSet>();
            foreach(var decOcc in decOccs)
            {
                decOcc.Update();
            }
        }

        /// <summary>
        /// Same dispatch as Arrange. The old state is used only by the workspace path; Retrace
        /// ignores it.
        /// </summary>
        public void ArrangeAfterUpdate(SubharnessesMainPathsList oldSubharnesses, HashSet<string> oldMainPathIDWs)
        {
            if (_arrangetype == ArrangeType.Retrace)
            {
                ArrangeForWorkdesk();
            }
            else
            {
                ArrangeAfterUpdateWorkspace(oldSubharnesses, oldMainPathIDWs);
            }
        }

        /// <summary>
        /// Subharnesses matched to the old state count as moved by the user and are left in place.
        /// The rest are stacked under the union box of the matched ones.
        /// </summary>
        private void ArrangeAfterUpdateWorkspace(SubharnessesMainPathsList oldSubharnesses, HashSet<string> oldMainPathIDWs)
        {
            var allSubharnesses = _nailboard.GetOrganizerOccurrences().OfType<OccNSubHarness>().WhereNot(subharness => subharness is OccNHarness).ToList();

            var movedByUserSubharnesses = new List<OccNSubHarness>();
            var movedByAutoSubharnesses = new List<OccNSubHarness>();
            var matcher = new OldToNewSubharnessMatcher();

            foreach (OccNSubHarness newSubharness in allSubharnesses)
            {
                // removeIfFound is true, so each old entry can be matched by at most one new
                // subharness; the iteration order of allSubharnesses therefore decides who wins a
                // shared entry.
                if (matcher.IsWithinOldSubharnesses(oldSubharnesses, oldMainPathIDWs, newSubharness, IsHrnsSingleWire(newSubharness), true))
                {
                    movedByUserSubharnesses.Add(newSubharness);
                }
                else
                {
                    movedByAutoSubharnesses.Add(newSubharness);
                }
            }

            Box existedBeforeSubHarnesses = GetBoxOfSubharnesses(movedByUserSubharnesses);

            // No matched subharness has a valid box. If the new ones do not overlap each other
            // they are left as they are; otherwise they are stacked from a zero box.
            if (!existedBeforeSubHarnesses.IsValid())
            {
                if (!DoSubharnessesIntersect(movedByAutoSubharnesses)) return;

                existedBeforeSubHarnesses = Box.Zero;
            }

            // Sorting by the single-wire flag (false before true) places subharnesses with bundles
            // first and single-wire ones below them. List.Sort is unstable, so order within each
            // group may change.
            movedByAutoSubharnesses.Sort((OccNSubHarness a, OccNSubHarness b) => IsHrnsSingleWire(a).CompareTo(IsHrnsSingleWire(b)));

            // Boxes are measured before any move, so MoveSubHarnessesByBoundingBox computes every
            // offset from the original geometry.
            var cachedBoxes = CacheBoxesOfSubharnesses(movedByAutoSubharnesses);
            MoveSubHarnessesByBoundingBox(movedByAutoSubharnesses, cachedBoxes, existedBeforeSubHarnesses);

            AlignDecorations();
        }

        /// <summary>
        /// For each subharness not moved by the user and having bundles, finds a Retrace designer
        /// for its harness and translates the subharness by the offset between the designer's
        /// control point and its own first control point. Single-wire subharnesses are stacked
        /// below the union of the moved boxes afterwards.
        /// </summary>
        private void ArrangeForWorkdesk()
        {
            if(_designers == null && _drawingInputs == null) { return; }

            Box existedBeforeSubHarnesses = Box.Invalid;

            List<OccNSubHarness> occSuhbarnesses = _nailboard.GetOrganizerOccurrences().OfType<OccNSubHarness>().WhereNot(subharness => subharness is OccNHarness).ToList();

            foreach (OccNSubHarness newSub in occSuhbarnesses.Where(hrns => !hrns.MovedByUser && !IsHrnsSingleWire(hrns)))
            {
                // Links the nailboard harness to drawing-input harness data by matching HarnessID
                // with the harness IDW; the designer is then found by DesignerID and must itself
                // be Retrace.
                WHarness harness = _drawingInputs.Harnesses.Values.FirstOrDefault(hrns => hrns.HarnessID == newSub.GetHarness().IDW);

                FlexDesigner des = _designers.FirstOrDefault(designer => designer.ID == harness.DesignerID && designer.GetArrangeType() == ArrangeType.Retrace);

                if (des != null)
                {
                    bool openflag = false;
                    // The designer is read in full only when it is not already. openflag records
                    // that this method opened it, so only then is it closed again below.
                    if(des.ReaderStatus != DataReaderStatus.Full)
                    {
                        openflag = des.Read(DataReaderRequest.Full);
                    }

                    OccNControlPoint oldControlPoint = newSub.Children.FirstOrDefault(ch => ch is OccNControlPoint) as OccNControlPoint;

                    if(oldControlPoint != null)
                    {
                        OccControlPoint newControlPoint = des.GetOccurrenceByID(oldControlPoint.IDW) as OccControlPoint;

                        if(newControlPoint != null)
                        {
                            // Example: a designer point at (10, 5, 0) and a nailboard point at (4,
                            // 8, 0) give the vector (6, -3, 0), which is applied to the whole
                            // subharness.
                            Vector3 vector = newControlPoint.Center - oldControlPoint.Center;

                            MoveHarness(_nailboard, newSub, vector, true);

                            // The box is measured after the move so the single-wire subharnesses
                            // stack under the new positions.
                            Box newSubharnessBoundingBox = GetSubHarnessBox(newSub);

                            if(newSubharnessBoundingBox.IsValid())
                            {
                                existedBeforeSubHarnesses.Add(newSubharnessBoundingBox);
                            }

                            if(openflag)
                            {
                                // Read-only is captured before being cleared because it decides
                                // whether the backup is deleted after release.
                                bool readOnly = des.IsOpenAsReadOnly;
                                des.IsOpenAsReadOnly = false;
                                des.IsOpened = false;
                                des.DisposeData();
                                des.Release();
                                if(!readOnly)
                                    des.DeleteBackup();
                            }
                                
                        } // if(newControlPoint != null)
                    } // if(oldControlPoint != null)
                } // if(des != null)

            } // foreach (OccNSubHarness newSub in occSuhbarnesses.Where(hrns => !hrns.MovedByUser && !IsHrnsSingleWire(hrns)))

            // Only single-wire subharnesses not moved by the user are stacked; the others were
            // already placed above.
            List<OccNSubHarness> movableSubHarnesses = occSuhbarnesses.Where(hrns => !hrns.MovedByUser && IsHrnsSingleWire(hrns)).ToList();

            MoveSubHarnessesByBoundingBox(movableSubHarnesses, CacheBoxesOfSubharnesses(movableSubHarnesses), existedBeforeSubHarnesses);

            AlignDecorations();
        }

        /// <summary>
        /// Stacks subharnesses top to bottom, each centered horizontally on
        /// existedBeforeSubHarnesses with its top at the current pushByY. Subharnesses without a
        /// cached box are skipped.
        /// </summary>
        private void MoveSubHarnessesByBoundingBox(List<OccNSubHarness> harnesses,
            Dictionary<string, Box> cachedHarnessBoxes,
            Box existedBeforeSubHarnesses
        )
        {
            // With a non-empty list, stacking starts at the bottom edge of the existing box.
            float pushByY = harnesses.Count <= 0
                ? 0.5f * cachedHarnessBoxes.Values.Select((box) => box.Height).Sum()
                : existedBeforeSubHarnesses.min.y;

            foreach (OccNSubHarness subharness in harnesses)
            {
                if (!cachedHarnessBoxes.TryGetValue(subharness.ID, out Box subHarnessBox)) continue;

                // Example: existing center x 50, pushByY 0, box center x 20, max.y 30, min.y 10
                // give the vector (30, -30, 0).
                Vector3 vector = new Vector3(existedBeforeSubHarnesses.Center.x - subHarnessBox.Center.x, pushByY - subHarnessBox.max.y, 0);

                MoveHarness(_nailboard, subharness, vector, true);
                // Continuing the example, the moved bottom is 10 - 30 = -20, so the next
                // subharness's top goes to -20. Min keeps pushByY from moving upward.
                pushByY = Math.Min(subHarnessBox.min.Y + vector.y, pushByY);
            }

        }

        /// <summary>
        /// Realigns every decoration set held directly by a decorable occurrence on the nailboard,
        /// after the moves.
        /// </summary>
        private void AlignDecorations()
        {
            if (_nailboard == null) return;

            foreach (IDecorableOccurrence node in _nailboard.GetOrganizerOccurrences().OfType<IDecorableOccurrence>())
            {
                foreach (OccNDecorationSet decorationSet in node.Children.OfType<OccNDecorationSet>())
                {
                    decorationSet.DecorationManager?.AlignDecorations(node);
                }
            }
        }

        /// <summary>
        /// Checks every pair once: the outer loop runs from the last index down, and the inner loop
        /// covers the lower indices. Returns true at the first overlapping pair. Invalid boxes
        /// never count, and fewer than two valid boxes give false.
        /// </summary>
        private bool DoSubharnessesIntersect( List<OccNSubHarness> newlyCreatedSubHarnesses)
        {

            List<OccNSubHarness> arrangableSubharnesses = new List<OccNSubHarness>(newlyCreatedSubHarnesses);

            bool foundIntersection = false;
            Dictionary<string, Box> cachedBoxes = new Dictionary<string, Box>();
            for (int i = arrangableSubharnesses.Count - 1; i >= 0; i--)
            {
                // Boxes are cached by ID so a subharness met in several pairs is measured only
                // once.
                Box bBoxSh1 = cachedBoxes.ContainsKey(arrangableSubharnesses[i].ID) ? cachedBoxes[arrangableSubharnesses[i].ID] : GetSubHarnessBox(arrangableSubharnesses[i]);
                if (!bBoxSh1.IsValid()) continue;

                cachedBoxes[arrangableSubharnesses[i].ID] = bBoxSh1;

                for (int j = 0; j < i; j++)
                {
                    Box bBoxSh2 = cachedBoxes.ContainsKey(arrangableSubharnesses[j].ID) ? cachedBoxes[arrangableSubharnesses[j].ID] : GetSubHarnessBox(arrangableSubharnesses[j]);
                    if (!bBoxSh2.IsValid()) continue;
                    cachedBoxes[arrangableSubharnesses[j].ID] = bBoxSh2;

                    if (bBoxSh1.Intersects(bBoxSh2))
                    {
                        foundIntersection = true;
                        break;
                    }
                }

                if (foundIntersection)
                    break;
            }

            return foundIntersection;
        }

        /// <summary>
        /// Union of all valid subharness boxes; stays Box.Invalid when none is valid, which the
        /// caller tests with IsValid.
        /// </summary>
        private Box GetBoxOfSubharnesses(IEnumerable<OccNSubHarness> subharnesses)
        {
            Box existedBeforeSubHarnesses = Box.Invalid;

            foreach (OccNSubHarness subHrns in subharnesses)
            {
                Box bBoxActual = GetSubHarnessBox(subHrns);
                if (bBoxActual.IsValid())
                {
                    existedBeforeSubHarnesses.Add(bBoxActual);
                }
            }

            return existedBeforeSubHarnesses;
        }

        /// <summary>
        /// ToDictionary throws on duplicate subharness IDs. Invalid boxes are dropped afterwards,
        /// so callers skip those subharnesses through TryGetValue.
        /// </summary>
        private Dictionary<string, Box> CacheBoxesOfSubharnesses(IEnumerable<OccNSubHarness> subHarnesses)
        {
            Dictionary<string, Box> cachedHarnessBoxes = subHarnesses
            .ToDictionary(sh => sh.ID, GetSubHarnessBox);
            cachedHarnessBoxes.RemoveWhere(box => !box.IsValid());

            return cachedHarnessBoxes;
        }

        private Box GetSubHarnessBox(OccNSubHarness subharness)
        {
            if (IsHrnsSingleWire(subharness)) return subharness.GetHarnessBoundingBox();
            // The filter keeps every occurrence except invisible control points, so hidden control
            // points do not enlarge the box.
            return subharness.GetSubHarnessBoundingBox((OccBaseNailboard occ) => !(occ is OccNControlPoint) || occ.Visible);
        }

        /// <summary>
        /// Counts as single-wire when no direct child is a bundle; a subharness with no children at
        /// all also qualifies.
        /// </summary>
        private bool IsHrnsSingleWire(OccNSubHarness subHrns)
        {
            return !subHrns.Children.Any(ch => ch is OccNBundle);
        }

        /// <summary>
        /// Merges the boxes of all locked harnesses into one entry placed first, with a null
        /// occurrence. ArrangeUnderFirstHarness never moves index 0, so the locked group stays
        /// fixed and the others stack beneath it.
        /// </summary>
        private void arrangeWithLockOption(List<Pair<OccNSubHarness, Box>> hrnsBBox)
        {
            List<Pair<OccNSubHarness, Box>> hrnsBBoxList = new List<Pair<OccNSubHarness, Box>>();

            Box lockedHarnessBox = new Box(Point3.Invalid, Point3.Invalid);
            foreach (var hrnsBBoxItem in hrnsBBox)
            {
                if (_idwLockList.Contains(hrnsBBoxItem.First.IDW))
                {
                    lockedHarnessBox.Add(hrnsBBoxItem.Second);
                }
                else
                {
                    hrnsBBoxList.Add(hrnsBBoxItem);
                }
            }

            var newHrnsBBoxList = new List<Pair<OccNSubHarness, Box>>();
            newHrnsBBoxList.Add(new Pair<OccNSubHarness, Box>(null, lockedHarnessBox));
            newHrnsBBoxList.AddRange(hrnsBBoxList);

            ArrangeUnderFirstHarness(newHrnsBBoxList);

        }

        /// <summary>
        /// With fewer than two entries nothing moves. Entry 0 is the fixed anchor, and each later
        /// entry is centered on its x and placed with its top at YStart.
        /// </summary>
        private void ArrangeUnderFirstHarness(List<Pair<OccNSubHarness, Box>> hrnsBBox)
        {
            if (hrnsBBox.Count > 1)
            {
                var centerX = hrnsBBox[0].Second.Center.X;
                // Stacking begins at the anchor's bottom edge.
                var YStart = hrnsBBox[0].Second.min.Y;

                for (int index = 1; index < hrnsBBox.Count; index++)
                {
                    Vector3 vector = new Vector3();
                    vector.X = centerX - hrnsBBox[index].Second.Center.X;
                    // Example: anchor min.y 0 and center x 10, and a box with center x 4, max.y 20
                    // and height 5 give the vector (6, -20). YStart then becomes -5 for the next
                    // entry.
                    vector.Y = YStart - hrnsBBox[index].Second.max.Y;

                    MoveHarness(_nailboard, hrnsBBox[index].First, vector, false);

                    YStart -= hrnsBBox[index].Second.Height;
                }
                // Wire node renderables recompute their points once, after all translations.
                _nailboard.GetOrganizerOccurrences().OfType<OccNWireNode>().ForEach(wn =>
                {
                    (wn.GetRenderable() as R2DWireNode)?.FixPoints();
                });
            }
        }

        /// <summary>
        /// The parameter shadows the field of the same name, so the nailboard passed in is the one
        /// used. Only direct decorable children are updated, and only when updateDecorations is
        /// true.
        /// </summary>
        public void MoveHarness(FlexNailboard _nailboard, OccNSubHarness hrns, Vector3 vector, bool updateDecorations = false)
        {
            // The translation is sent through the nailboard's relation mechanism, keyed by the
            // subharness ID, rather than by changing coordinates here.
            _nailboard.InvokeRelatedObjectsOcc(hrns, hrns.ID, RelationAction.Translation, vector);

            if (updateDecorations)
            {
                foreach (IDecorableOccurrence child in hrns.Children.OfType<IDecorableOccurrence>())
                {
                    child.DecorationOccurrence?.Update();
                }
            }
        }
    }
}
