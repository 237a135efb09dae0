/*
 * Realigns a rebuilt nailboard layout with the previous one, so that the elements keep the places
 * they had before. Old elements are looked up by IDW and matched to new ones by IDW, then by name
 * or by wire endpoints. Each matched pair gives a translation vector, which is applied to the new
 * elements and to their slaved occurrences. Flat cables move their sub-harness through a Transform
 * relation, and control points drive shifts across a whole harness. An obsolete path matches
 * sub-harnesses by the work bunches they share, and BOM annotations are then re-pointed from old
 * ballooned elements to their new counterparts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;

namespace QUADATO.Harness.ProjectCore
{
    public partial class FlexNailboard : Flex2DDrawing
    {
        /// <summary>
        /// For each new flat cable this finds the old cable with the same IDW and moves the first
        /// sub-harness that is master of the new cable, using the offset between the two cables'
        /// bounding-box centers. SingleOrDefault throws if two old entries share that IDW. A cable
        /// with no old match, or with no renderable on either side, is left where it is.
        /// </summary>
        private void RepositionFlatCables(List<OccBaseNailboard> newOccs, Dictionary<string, OccBaseNailWorkBunch> oldOccsW, Flex2DDrawingInputs nailInps)
        {
            foreach (var occ in newOccs)
            {
                if (occ is OccNFlatCable)
                {
                    OccNFlatCable newCable = occ as OccNFlatCable;
                    OccNFlatCable oldCable = oldOccsW.Values.SingleOrDefault(s => s.IDW == newCable.IDW) as OccNFlatCable;
                    if (oldCable != null)
                    {
                        var OldHarnessBBox = oldCable.GetRenderable()?.BoundingBox;
                        var NewHarnessBBox = newCable.GetRenderable()?.BoundingBox;

                        if (OldHarnessBBox.HasValue && NewHarnessBBox.HasValue)
                        {
                            // The offset is built from the centers of the new and old boxes, so a
                            // cable that did not move gives a zero vector.
                            Vector3 vecOff = new Vector3(NewHarnessBBox.Value.Center, OldHarnessBBox.Value.Center);
                            //передвигаем подсхемы
                            var sh = this.GetMasterOccsIsExact<OccNSubHarness>(newCable).FirstOrDefault();
                            // Only the first master sub-harness is transformed; with none, nothing
                            // moves.
                            if (sh != null)
                                InvokeRelatedObjectsOcc(sh, sh.ID, RelationAction.Transform, vecOff, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works harness by harness. For the layout and unknown arrange types it shifts control
        /// points, leading elements and their slaved items so that the matched control points come
        /// back to their old centers, and then restores single wires. Other arrange types go
        /// through the obsolete sub-harness matching, but only when that setting is on and both the
        /// new and old harness exist.
        /// </summary>
        private void RepositionControlPoints(List<OccBaseNailboard> newOccs, Dictionary<string, OccBaseNailWorkBunch> oldOccsW, Flex2DDrawingInputs nailInps)
        {
            // Name fallback: this takes the first old occurrence with the same Name, but only if
            // no new work item already has that old occurrence's IDW. This stops an old element
            // that is still present by IDW from being claimed a second time by name.
            OccBaseNailWorkBunch FindOccurrenceByName(OccBaseNailboard newOccP, List<OccBaseNailboard> newOccsP, Dictionary<string, OccBaseNailWorkBunch> oldOccsP)
            {
                OccBaseNailWorkBunch newOccSameName = oldOccsP.Values.FirstOrDefault(item => item.Name == newOccP.Name);
                if (newOccSameName != null && newOccsP.OfType<OccBaseNailWork>().All(newOccItem => newOccItem.IDW != newOccSameName.IDW))
                {
                    return newOccSameName;
                }
                return null;
            }

            // Only new control points whose IsPassedUpd flag is unset get an old match: first by
            // IDW key, then by name. Every other item returns null.
            OccBaseNailWorkBunch FindOldOccurrence(OccBaseNailboard newOccP, Dictionary<string, OccBaseNailWorkBunch> oldOccsP, List<OccBaseNailboard> newOccsP)
            {
                if (!newOccP.IsPassedUpd && newOccP is OccNControlPoint)
                {
                    // IDW
                    OccBaseNailWorkBunch oldOcc;
                    if (oldOccsP.TryGetValue((newOccP as OccNControlPoint).IDW, out oldOcc))
                    {
                        return oldOcc;
                    }
                    // Имя
                    if ((oldOcc = FindOccurrenceByName(newOccP, newOccsP, oldOccsP)) != null)
                    {
                        return oldOcc;
                    }
                }
                
                return null;
            }

            // Groups the new occurrences by the ID of their harness. Occurrences that have no
            // harness are never repositioned by this method.
            Dictionary<string, List<OccBaseNailboard>> newHarnOccs = new Dictionary<string, List<OccBaseNailboard>>();
            foreach (var occ in newOccs)
            {
                OccNHarness harness = occ.GetHarness();
                if (harness != null)
                {
                    if (!newHarnOccs.ContainsKey(harness.ID))
                        {
                            newHarnOccs.Add(harness.ID, new List<OccBaseNailboard>());                        
                        }
                    
                    newHarnOccs[harness.ID].Add(occ);
                }
            }

            foreach (var item in newHarnOccs)
            {
                OccNHarness occ = SelfControler<BaseOccurrence>.FindInstance(item.Key) as OccNHarness;
                // The new harness is resolved by ID through SelfControler, and its old counterpart
                // is looked up by IDW; either one may be null.
                OccNHarness oldOcc = (occ != null && oldOccsW.ContainsKey(occ.IDW)) ? oldOccsW[occ.IDW] as OccNHarness : null;

                // A harness that is missing from the inputs counts as Unknown, so it takes the
                // layout path below.
                ArrangeType ar = (occ != null && nailInps.Harnesses.ContainsKey(occ.IDW)) ? nailInps.Harnesses[occ.IDW].DesignerArrangeType : ArrangeType.Unknown;
                
                if (occ != null && oldOcc != null)
                {
                    // Scale is copied from the old harness before any positions are changed.
                    occ.UpdateHarnessScale(oldOcc);
                }
                
                if (ar == ArrangeType.Layout || ar == ArrangeType.Unknown)
                {
                    // New layout type

                    var newOccList = item.Value;
                    FlexNailboard.OldNewControlPointPair pair;

                    // Flags are cleared first, because FindOldOccurrence only considers items
                    // whose IsPassedUpd is unset.
                    ResetOccPassedUpd();

                    // Wire redraws are suspended during the many translations below and are done
                    // once after the loop.
                    R2DWire.CanUpdate = false;

                    do
                    {
                        pair = new FlexNailboard.OldNewControlPointPair();

                        // This is a sentinel: a rate at or below it can never be chosen.
                        int max_rate = -1000000;
                        foreach (var newOccItem in newOccList)
                        {
                            // Despite its name, newOccPoint holds the old match. The full newOccs
                            // list is passed in, so the name check sees the IDWs of every harness,
                            // not just this one.
                            OccNControlPoint newOccPoint = FindOldOccurrence(newOccItem, oldOccsW, newOccs) as OccNControlPoint;
                            if (newOccPoint != null)
                            {
                                int newRate = newOccPoint.GetUpdateRate(oldOccsW);
                                // The highest rate wins; on a tie, the earlier item in the list is
                                // kept.
                                if (newRate > max_rate)
                                {
                                    max_rate = newRate;
                                    pair = new FlexNailboard.OldNewControlPointPair() { OldPoint = newOccPoint, NewPoint = newOccItem as OccNControlPoint };
                                }
                            }
                        }

                        if (pair.OldPoint != null && pair.NewPoint != null)
                        {
                            // The move takes the new point onto the old center. Example: an old
                            // center of (10,5) and a new center of (4,5) give a move of (6,0).
                            Vector3 moveV = (pair.OldPoint.Center - pair.NewPoint.Center).ToVector3();

                            // Every control point and leading element in this harness that has not
                            // yet passed moves by the same vector, which keeps their relative
                            // layout. Items that have already passed keep the place they were
                            // given in an earlier round.
                            foreach (var newOccItem in newOccList)
                            {
                                if (newOccItem is OccNControlPoint || newOccItem is OccNLeadingElement)
                                {
                                    if (!newOccItem.IsPassedUpd)
                                    {
                                        if (moveV.Length > 0)
                                        {
                                            newOccItem.TransformBy(moveV);
                                        }
                                        // Slaved nailboard occurrences follow their master by the
                                        // same vector.
                                        var slaves = GetSlavedOccs(newOccItem, RelationType.Slaved);
                                        foreach (var slave in slaves)
                                        {
                                            if (slave is OccBaseNailboard)
                                            {
                                                (slave as OccBaseNailboard).TransformBy(moveV);
                                            }
                                        }
                                    }
                                }
                            }

                            // The chosen point is then positioned against the old data. The
                            // do-while runs again and stops only on a round in which no item in
                            // the list still yields an unpassed old match.
                            pair.NewPoint.UpdatePosition(null, null, oldOccsW);
                        }
                    }
                    while (pair.NewPoint != null);

                    R2DWire.CanUpdate = true;

                    // Перерисовываем все проводки
                    foreach (var newOccItem in GetOrganizerOccurrencesIs<OccNWireBase, OccNWireBase>())
                    {
                        // This redraws every wire in the organizer, not only the wires of this
                        // harness, now that updates are allowed again.
                        newOccItem.Update2DRenderable();
                    }

                    foreach (var newOccItem in newOccList)
                    {
                        // Control points that never found a match are positioned with an empty old
                        // dictionary, so no old data guides them.
                        if (!newOccItem.IsPassedUpd && newOccItem is OccNControlPoint)
                        {
                            ((OccNControlPoint)newOccItem).UpdatePosition(null, null, new Dictionary<string, OccBaseNailWorkBunch>());
                        }

                        // A single wire takes its old wire's position only if the old wire with
                        // the same IDW was also a single wire.
                        if (newOccItem is OccNWireBase && ((OccNWireBase)newOccItem).IsSingleWire() 
                            && oldOccsW.ContainsKey(((OccNWireBase)newOccItem).IDW))
                        {
                            OccNWireBase oldProvod = oldOccsW[((OccNWireBase)newOccItem).IDW] as OccNWireBase;
                            if (oldProvod != null && oldProvod.IsSingleWire())
                            {
                                ((OccNWireBase)newOccItem).UpdateSingleWirePosition(oldProvod);
                            }
                        }
                    }

                    newOccList = null;
                }
                else if (Settings.Obsolete_UpdateSubharnessPositions && occ != null && oldOcc != null)
                {
                    // Old layout type

                    /* Cписок согласезнных подсхем
                    * большим весом наделяем подхемы с наибольшим числом жил и вариантов
                    */
                    List<Tuple<float, int, OccNSubHarness, OccNSubHarness>> TempSubHarn = new List<Tuple<float, int, OccNSubHarness, OccNSubHarness>>();

                    // For each pair of new and old sub-harness, this records the share of the new
                    // sub-harness's work bunches whose IDW also sits under the old one, the new
                    // bunch count, and both sub-harnesses. Example: 3 of 4 new bunches found under
                    // the old one gives 0.75; a new sub-harness with no bunches scores 0.
                    // ToDictionary throws if two bunches share an IDW.
                    foreach (var itemNewSubHarness in GetSlavedOccs<OccNSubHarness, OccNSubHarness>(occ))
                    {
                        // Словарь проводов, которые можно поместить в подхемы
                        Dictionary<string, OccBaseNailWorkBunch> newWorkBunchesHash = GetSlavedOccsIs<OccBaseNailWorkBunch, OccBaseNailWorkBunch>(itemNewSubHarness)
                            .ToDictionary(wb => wb.IDW);

                        foreach (var itemOldSubHarness in GetSlavedOccs<OccNSubHarness, OccNSubHarness>(oldOcc))
                        {
                            int counter = 0;
                            foreach (var newWBitem in GetSlavedOccsIs<OccBaseNailWorkBunch, OccBaseNailWorkBunch>(itemOldSubHarness))
                            {
                                if (newWorkBunchesHash.ContainsKey(newWBitem.IDW))
                                {
                                    counter++;
                                }
                            }

                            TempSubHarn.Add(new Tuple<float, int, OccNSubHarness, OccNSubHarness>
                                (
                                    newWorkBunchesHash.Count > 0 ? (float)counter / newWorkBunchesHash.Count : 0,
                                    newWorkBunchesHash.Count,
                                    itemNewSubHarness,
                                    itemOldSubHarness
                                ));
                        }

                        newWorkBunchesHash = null;
                    }

                    /* Сортировка согласованных подсхем по убыванию
                    * 1. Сравниваем процентное отношение и возвращаем место тому элементу, у которого оно больше
                    * 2. Процент равный, значит сравниваем по количеству проводов и возвращаем место элементу, у которого их больше
                    * 3. Значит они равны, возвращем ноль
                    */
                    TempSubHarn.Sort(CompareSubHarnesses);

                    // Словарь сопоставленных подсхем на каждой итерации
                    Dictionary<string, OccNSubHarness> ConcertedHashSubHarn = new Dictionary<string, OccNSubHarness>();

                    // The sorted list is walked greedily, so each sub-harness is paired at most
                    // once and the best-scoring pairs claim both sides first. New and old IDs
                    // share one dictionary, so an ID already claimed on either side blocks every
                    // later tuple that uses it.
                    foreach (var subHarnPair in TempSubHarn)
                    {
                        /* Каждая тройка это согласованные между собой подсхемы, расчитанные выше,
                        * а также, эти подсхемы не должны ранее сопоставляться между собой
                        */
                        if (!ConcertedHashSubHarn.ContainsKey(subHarnPair.Item3.ID) && !ConcertedHashSubHarn.ContainsKey(subHarnPair.Item4.ID))
                        {
                            ConcertedHashSubHarn.Add(subHarnPair.Item3.ID, subHarnPair.Item3);
                            ConcertedHashSubHarn.Add(subHarnPair.Item4.ID, subHarnPair.Item4);

                            // Вспомогательные переменные для поиска точек, которые будут перетаскивать подсхемы по новой схеме
                            OccNBasePoint findPoint = null;
                            int result;
                            // This is the same sentinel as in the layout path: only rates above it
                            // select an anchor.
                            int maxRate = -1000000;

                            // Все точки одной подсхемы
                            List<OccBaseNailboard> slavedOccs = new List<OccBaseNailboard>(GetSlavedOccsIs<OccBaseNailboard, OccBaseNailboard>(subHarnPair.Item3));

                            /* Определяем главные точки, которые будут перетягивать все остальные точки подсхемы
                            * возвращается подсхема с наибольшим рейтингом (то есть, схожая подсхема старого макета)
                            */
                            foreach (var itemSlavedOcc in slavedOccs)
                            {
                                if (itemSlavedOcc is OccNBasePoint)
                                {
                                    OccBaseNailWorkBunch tryOld;
                                    // Only base points that have an old counterpart by IDW are
                                    // rated. The best one becomes the anchor that drags the whole
                                    // sub-harness.
                                    if (oldOccsW.TryGetValue((itemSlavedOcc as OccNBasePoint).IDW, out tryOld))
                                    {
                                        result = (itemSlavedOcc as OccNBasePoint).GetUpdateRate(oldOccsW);
                                        if (result > maxRate)
                                        {
                                            maxRate = result;
                                            findPoint = (OccNBasePoint)itemSlavedOcc;
                                        }
                                    }
                                }
                            }

                            // The sub-harness is translated only when the anchor's old counterpart
                            // is a control point. Otherwise, including when no anchor was found,
                            // the wires are restored one by one below.
                            if (findPoint != null && oldOccsW[findPoint.IDW] is OccNControlPoint)
                            {
                                // The vector takes the anchor from its new center to its old
                                // center, and every slaved item gets the same shift.
                                Vector3 moveV = (((OccNBasePoint)oldOccsW[findPoint.IDW]).Center - findPoint.Center).ToVector3();
                                
                                // Перетсавляем всю подисхему параллельным переносом чтобы найденная точка была на сопоставлялась со своим аналогом в ожидаемом положении
                                foreach (var itemSlavedOcc in slavedOccs)
                                {
                                    // Wire nodes are not translated here themselves; only the
                                    // other slaved items and the items slaved to them are moved.
                                    if (!(itemSlavedOcc is OccNWireNode))
                                    {
                                        itemSlavedOcc.TransformBy(moveV);                                        
                                        var slaves = GetSlavedOccs(itemSlavedOcc, RelationType.Slaved);
                                        foreach (var slave in slaves)
                                        {
                                            if (slave is OccBaseNailboard)
                                            {
                                                (slave as OccBaseNailboard).TransformBy(moveV);
                                            }
                                        }
                                    }
                                }
                            }
                            else // Если узлы подсхемы не управляемы, то перерасчитваем положения проводов. Проблема перенесенных подсхем разрешается 
                            {
                                foreach (var itemSlavedOcc in slavedOccs)
                                {
                                    // A single wire whose IDW still exists takes its old position.
                                    // One whose IDW is gone is matched by its endpoints instead.
                                    if (itemSlavedOcc is OccNWireBase && ((OccNWireBase)itemSlavedOcc).IsSingleWire() 
                                        && oldOccsW.ContainsKey(((OccNWireBase)itemSlavedOcc).IDW))
                                    {
                                        OccNWireBase oldProvod = oldOccsW[((OccNWireBase)itemSlavedOcc).IDW] as OccNWireBase;
                                        if (oldProvod != null && oldProvod.IsSingleWire())
                                        {
                                            ((OccNWireBase)itemSlavedOcc).UpdateSingleWirePosition(oldProvod);
                                        }
                                    }
                                    else if (itemSlavedOcc is OccNWireBase && ((OccNWireBase)itemSlavedOcc).IsSingleWire())
                                    {
                                        UpdateReplacedSingleWirePosition(oldOccsW, itemSlavedOcc);
                                    }
                                }
                            }

                            // The user-moved flag is carried over from the matched old
                            // sub-harness.
                            subHarnPair.Item3.MovedByUser = subHarnPair.Item4.MovedByUser;
                        }
                    }

                    ConcertedHashSubHarn = null;
                }
            }
        }

        /// <summary>
        /// Restores a single wire that has lost its IDW match by finding an old single wire that
        /// joins the same two points, compared by the IDW of each endpoint.
        /// </summary>
        private void UpdateReplacedSingleWirePosition(Dictionary<string, OccBaseNailWorkBunch> oldOccsW, OccBaseNailboard newOcc)
        {
            OccNWire newProv = newOcc as OccNWire;
            // Both endpoints are read from MyPoints at indexes 0 and 1 and resolved to live
            // occurrences through SelfControler.
            OccBaseNailWork newPoint1 = SelfControler<BaseOccurrence>.FindInstance(newProv.MyPoints[0]) as OccBaseNailWork;
            OccBaseNailWork newPoint2 = SelfControler<BaseOccurrence>.FindInstance(newProv.MyPoints[1]) as OccBaseNailWork;

            foreach (var item in oldOccsW)
            {
                if (item.Value is OccNWire)
                {
                    var oldProv = item.Value as OccNWire;
                    if (oldProv.IsSingleWire())
                    {
                        OccBaseNailWork oldPoint1 = SelfControler<BaseOccurrence>.FindInstance(oldProv.MyPoints[0]) as OccBaseNailWork;
                        OccBaseNailWork oldPoint2 = SelfControler<BaseOccurrence>.FindInstance(oldProv.MyPoints[1]) as OccBaseNailWork;
                        // The endpoints must match in the same order, so a wire whose ends were
                        // swapped is not matched. The first old wire that matches is applied and
                        // the search stops.
                        if (newPoint1.IDW == oldPoint1.IDW && newPoint2.IDW == oldPoint2.IDW)
                        {
                            newProv.UpdateSingleWirePosition(oldProv);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts tuples by share in descending order, then by bunch count in descending order, and
        /// returns 0 for equal keys; List.Sort does not keep the order of equal items. Example:
        /// (0.75, 4) comes before (0.75, 2), which comes before (0.5, 10).
        /// </summary>
        private int CompareSubHarnesses(Tuple<float, int, OccNSubHarness, OccNSubHarness> subHrns1, Tuple<float, int, OccNSubHarness, OccNSubHarness> subHrns2)
        {
            if (subHrns1.Item1 > subHrns2.Item1) return -1;
            else if (subHrns1.Item1 < subHrns2.Item1) return 1;

            if (subHrns1.Item2 > subHrns2.Item2) return -1;
            else if (subHrns1.Item2 < subHrns2.Item2) return 1;

            return 0;
        }

        /// <summary>
        /// Re-targets each BOM annotation in the organizer whose ballooned element is a derived
        /// drawing occurrence, so that it points at the matching element in the new set.
        /// Annotations with no match keep their old target.
        /// </summary>
        private void RelinkBomAnnotations(List<OccBaseNailboard> newOccs, Dictionary<string, OccBaseNailboard> oldOccs)
        {
            foreach (var ba in GetOrganizerOccurrences().OfType<OccNBOMAnnotation>())
            {
                var ballooned = ba.BalloonedOccurrence as OccBaseNailboard;
                if (ballooned != null)
                {
                    var derived = ballooned as IDerivedDrawingOccurrence;
                    if (derived != null)
                    {
                        // A match is looked for by IDW among the new derived occurrences. The
                        // relation to the stale element is removed before the relation to the new
                        // one is created.
                        var newP = newOccs.OfType<IDerivedDrawingOccurrence>().FirstOrDefault(item => item.IDW == derived.IDW) as BaseOccurrence;
                        if (newP != null)
                        {
                            RemoveOccRelations(ba, ballooned);
                            BOMAnnotationUtilities.CreateBalloonedOccurrenceRelation(this, ba, newP);
                        }
                        else if (oldOccs.ContainsValue(ballooned))
                        {
                            // Восстановление связи для тех проводов, которые ранее снеслись, а сейчас являются див. пакетами
                            var newProv = newOccs.FirstOrDefault(item => item.Name == ballooned.Name);
                            // This is the fallback for elements from the old set that found no IDW
                            // match: the first new occurrence with the same name takes the
                            // annotation.
                            var pointer = newProv as BaseOccurrence;
                            if (newProv != null)
                            {
                                RemoveOccRelations(ba, ballooned);
                                BOMAnnotationUtilities.CreateBalloonedOccurrenceRelation(this, ba, pointer);
                            }
                        }
                    }
                }
            }
        }
    }
}
