/*
 * Turns relation signals (delete, modify, create) reaching a control path into lists of
 * DynamicCommandItem, and builds and maintains the polycylinder renderables drawn through its
 * control points. SendSignal picks a branch from the action and the type of prevInvoker. Deletions
 * go through SendSignal_CPDelete. Moves and most creations go through
 * SendSignal_HandleCPTranslation, which asks GetUpdateDimsCommands for dimension refreshes. All of
 * this reads and writes Indexer, which maps control point IDs to polycylinder IDs with an order
 * and a validity flag. Relations are held by _organizer, and deletion state by the active command
 * session. The polycylinder methods keep Indexer, the special renderables and the internal
 * relations in step with each other.
 */
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.MathLib.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public abstract partial class OccControlPath : BaseMultiGraphOcc, IControlPath
    {
        #region Events Signalization

        /// <summary>
        /// Each branch either fills retcmds and sets the out values, or breaks and leaves the
        /// defaults. The result is an empty list when no branch matches. Actions other than
        /// Deleted, Modify, Create and Nothing are handed whole to the base class, which sets the
        /// out values itself.
        /// </summary>
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder
            , object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // Every out value gets a default first, because many branches break out early without
            // touching them. outContinue therefore stays false unless a branch sets it on purpose.
            outData = null;
            outAction = default(RelationAction);
            outContinue = false;
            outForcedInvoker = null;

            List<DynamicCommandItem> retcmds = new List<DynamicCommandItem>();
            ActionData ad = new ActionData();
            // This is true only when a session exists and already has this occurrence scheduled
            // for deletion. The null checks make it false when there is no manager or no active
            // session.
            bool deleteOperationActive = CmdSessionManager.Instance != null && CmdSessionManager.Instance.ActiveSession != null && CmdSessionManager.Instance.ActiveSession.IsOccScheduledForDelete(ID);

            switch (action)
            {
                case RelationAction.Deleted:
                    // The empty block is deliberate. When the invoking end-point leading part
                    // reports this path in its leading path, deletion yields no commands and the
                    // out defaults stand.
                    if (prevInvoker is OccEndPointLeadingPart jaltevia && jaltevia.IsInLeadingPath(this))
                    { }
                    else
                    if (prevInvoker is IOccBundle)
                    {
                        // A bundle that does not contain this path ends the handling here with no
                        // commands.
                        if (!IsInBundle(((BaseOccurrence)prevInvoker).ID))  //invoked by parent bundle??
                            break;
                        //we must handle real end points instead
                        IOccBundle bundle = prevInvoker as IOccBundle;
                        OccOrientedControlPoint cpStart;
                        OccOrientedControlPoint cpEnd;
                        // Relations to whichever real end points exist are invalidated first.
                        // Building the transfer data needs both IDs, so a missing end point stops
                        // the handling after that invalidation.
                        bundle.GetRealEndPoints(out cpStart, out cpEnd);
                        if (cpStart != null)
                            _organizer.SetRelationsValidity(this, cpStart, RelationType.ControlPoint, false);
                        if (cpEnd != null)
                            _organizer.SetRelationsValidity(this, cpEnd, RelationType.ControlPoint, false);
                        if (cpStart == null || cpEnd == null)
                            break;

                        OccBundle.TransferOutData td = new OccBundle.TransferOutData(bundle, this, cpStart.ID, cpEnd.ID);
                        retcmds.Add(new DynamicCommandItem(this, DynamicCommands.BundlePassToParentBundle, td));
                        // Only when this path is itself a bundle with at least two control points
                        // do the first and last points get rotation signals. outContinue is passed
                        // by ref, so those calls decide whether propagation goes on.
                        if(Utils.ObjectIs<IOccBundle>(this))
                        {
                            var cplist = GetAllControlPoints();
                            //end points rotation
                            if (cplist.Count > 1)
                            {
                                retcmds.AddRange(OccBundle.SendSignalEndPointRotation(this, FindInstance(cplist[0]), action, ref outContinue, true));    
                                retcmds.AddRange(OccBundle.SendSignalEndPointRotation(this, FindInstance(cplist[cplist.Count - 1]), action, ref outContinue, true));
                            }                            
                        }
                    }
                    else if (Utils.IsTypeof<OccSpecialComponentBase>(prevInvoker) && Utils.IsTypeof<OccBundle>(this))
                    {
                        OccBundle.MergeSPData td;
                        td.SpliceID = ((OccSpecialComponentBase)prevInvoker).ID;
                        td.BundleID_1 = ID;
                        // Finds another bundle, not this one, that masters the deleted special
                        // component. If it can be merged, a merge command is queued. If it cannot,
                        // the deletion is handled like any control point deletion. If no such
                        // bundle exists, the control point construct is reassigned and Deleted
                        // propagates onward.
                        var parentbnd = _organizer.GetMasterOccs<OccBundle, BaseOccurrence>((OccSpecialComponentBase)prevInvoker).Except(this).FirstOrDefault();
                        if (parentbnd != null)
                        {
                            td.BundleID_2 = parentbnd.ID;
                            if (((OccBundle)this).CanBeMergedWith(parentbnd, prevInvoker as OccSpecialComponentBase))
                            {
                                retcmds.Add(new DynamicCommandItem(this, DynamicCommands.BundleMergeWithParent, td));
                            }
                            else
                            {
                                retcmds.AddRange(SendSignal_CPDelete(origInvoker, forcedInvoker, prevInvoker,
                                action, relHolder, data, ref outForcedInvoker, ref outContinue, ref outAction,
                                ref outData, useSnapshot));
                            }
                        }
                        else
                        {
                            retcmds.Add(new DynamicCommandItem(this, DynamicCommands.AssignControlPointConstruct, null));
                            outAction = RelationAction.Deleted;
                            outContinue = true;
                        }
                    }
                    else if (!deleteOperationActive
                        && (Utils.ObjectIs<OccPointLeadingPart>(prevInvoker) || Utils.ObjectIs<OccEndPointLeadingPart>(prevInvoker)))
                    {
                        retcmds.AddRange(SendSignal_CPDelete(origInvoker, forcedInvoker, prevInvoker,
                        action, relHolder, data, ref outForcedInvoker, ref outContinue, ref outAction,
                        ref outData, useSnapshot));
                    } else if (Utils.ObjectIs<OccControlPoint>(prevInvoker))
                    {
                        // When this path is already scheduled for deletion, it only lets the
                        // signal continue and adds no commands.
                        if (deleteOperationActive)
                        {
                            outContinue = true;
                        }
                        else
                        {
                            retcmds.AddRange(SendSignal_CPDelete(origInvoker, forcedInvoker, prevInvoker,
                        action, relHolder, data, ref outForcedInvoker, ref outContinue, ref outAction,
                        ref outData, useSnapshot));
                            // SendSignal_CPDelete sets outAction to Deleted only in its last
                            // branch, where a bundle has lost its last usable points. Only then is
                            // this path queued for deletion in the session.
                            if (outAction != RelationAction.Deleted)
                                break;
                            RedPillMod.Assert(CmdSessionManager.Instance != null && CmdSessionManager.Instance.ActiveSession != null,
                                "dev.user", "Control Path - Send Signal: No active session !");
                            CmdSessionManager.Instance.ActiveSession.OccsToDelete.Add(ID);
                        }
                    }
                    break;

                case RelationAction.Modify:
                    // Reacts only to control points this path holds. The action data records the
                    // point and every cylinder index of that point; the second argument to
                    // GetCylsOfPoint is false here, where the deletion path passes true. The
                    // translation handler then emits the path change and the dimension updates.
                    if (prevInvoker is OccControlPoint && HasControlPoint((prevInvoker as OccControlPoint).ID))
                    {
                        ad.action = action;
                        ad.controlPointID = (prevInvoker as BaseOccurrence).ID;
                        ad.cylinderIndices = Indexer.GetCylsOfPoint((prevInvoker as OccControlPoint).ID, false);
                        retcmds.AddRange(SendSignal_HandleCPTranslation(prevInvoker as OccControlPoint, ad));
                        // Nothing with continue set lets the signal travel on without asking the
                        // next receiver to act again.
                        outAction = RelationAction.Nothing;
                        outContinue = true;
                    }
                    break;
                case RelationAction.Create:
                    // Qualifying cases: an oriented point or point leading part held by this path,
                    // unless this is a bundle with no parent bundle at that point (a super pin
                    // inside a cables subpart graph is exempt from that exclusion). Any end-point
                    // leading part or point leading part also qualifies, as does a multilayer end
                    // point whose master subentity is another occurrence.
                    if (((prevInvoker is OccOrientedControlPoint || prevInvoker is OccPointLeadingPart)
                        && HasControlPoint((prevInvoker as OccControlPoint).ID)
                        && !(Utils.ObjectIs<IOccBundle>(this) && this.GetParentBundlesFromPoint<IOccBundle>(prevInvoker as OccControlPoint, true).Count <= 0
                        && !(Utils.ObjectIs<OccCablesSubpartGraph>(this) && Utils.ObjectIs<OccSuperPin>(prevInvoker)))) ||
                        (prevInvoker is OccEndPointLeadingPart)
                        || (prevInvoker is OccPointLeadingPart)
                        || (prevInvoker is OccMultiLayerEndPoint && ((OccMultiLayerEndPoint)prevInvoker).GetMasterSubentity() != this))
                        //exception for OccSuperPin graph (OccCablesSubpartGraph occurrence) !!!
                    {
                        // Qualifying creations produce a single path modification with the Create
                        // action and no dimension updates.
                        ad.action = action;
                        ad.controlPointID = (prevInvoker as BaseOccurrence).ID;
                        ad.cylinderIndices = Indexer.GetCylsOfPoint((prevInvoker as OccControlPoint).ID, false);
                        retcmds.Add(new DynamicCommandItem(this, DynamicCommands.CmdModifyPath, ad));
                        outAction = RelationAction.Nothing;
                        outContinue = true;
                    }
                    else if ((prevInvoker is OccControlPoint && HasControlPoint((prevInvoker as OccControlPoint).ID)))
                    {
                        // Any other held control point that was created is treated as a move. Its
                        // action is relabelled Modify so the same translation handling and
                        // dimension refresh apply.
                        ad.action = RelationAction.Modify;
                        ad.controlPointID = (prevInvoker as BaseOccurrence).ID;
                        ad.cylinderIndices = Indexer.GetCylsOfPoint((prevInvoker as OccControlPoint).ID, false);
                        retcmds.AddRange(SendSignal_HandleCPTranslation(prevInvoker as OccControlPoint, ad));
                        outAction = RelationAction.Nothing; outContinue = true;
                    }
                    break;

                case RelationAction.Nothing:
                    break;

                default:
                    return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data,
                        out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            }
            return retcmds;
        }

        /// <summary>
        /// Works out what removing the control point prevInvoker means for this path. The out
        /// values arrive by ref, so they change only in branches that decide the outcome. The
        /// outcomes are: reconnect into a parent bundle, shorten the path and possibly promote a
        /// new end point, or, for a bundle with too few usable points, invalidate the whole bundle.
        /// </summary>
        protected List<DynamicCommandItem> SendSignal_CPDelete(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder
            , object data, ref object outForcedInvoker, ref bool outContinue, ref RelationAction outAction, ref object outData, bool useSnapshot)
        {
            OccControlPoint cp = prevInvoker as OccControlPoint;
            List<DynamicCommandItem> retcmds = new List<DynamicCommandItem>();
            ActionData ad = new ActionData();
            ad.action = RelationAction.Deleted;
            ad.controlPointID = cp.ID;
            ad.cylinderIndices = Indexer.GetCylsOfPoint(cp.ID, true);
            // Stops with no commands unless the point is still listed in at least one of its own
            // cylinders, read with the same flag.
            if (ad.cylinderIndices.Keys.SelectMany(cylID => Indexer.GetPointsOfCyl(cylID, true)).Where(cpID => cpID == ad.controlPointID).Any() == false)
            {
                return retcmds;
            }
            //disconnect signal of children
            Indexer.SetValidity(GetFirstPair(ad.cylinderIndices).Key, ad.controlPointID, false);

            // Only the first cylinder of the point is used. Its point list is read after the
            // deleted point was marked invalid. The count includes only IDs that resolve to
            // control points other than point leading parts. Example: an end point, a leading part
            // and another end point give 2, and the list is kept. An end point and a leading part
            // give 1, and the list is cleared, so the final else branch runs.
            var points = Indexer.GetPointsOfCyl(GetFirstPair(ad.cylinderIndices).Key, true);
            int validPoints = 0;
            foreach (var pointId in points)
            {
                OccControlPoint point = FindInstance(pointId) as OccControlPoint;
                if (point != null && !(point is OccPointLeadingPart))
                    ++validPoints;
            }
            if (validPoints < 2)
                points.Clear();    //there is not any single valid control point of this bundle - obsolote

            // When the point also belongs to parent bundles, only the first one is used. The point
            // is reconnected there at the order that bundle's own Indexer gives it, and none of
            // the shortening logic below runs.
            var cpparents = this.GetParentIBundlesFromPoint<OccControlPath>(cp, false).ToList();
            if (cpparents.Count > 0)
            {
                OccControlPath.ReconnectData td;
                td.CylinderOccID = ID;
                td.PointIDTo = td.PointIDFrom = ad.controlPointID;
                td.CylinderRndID = GetFirstPair(Indexer.GetCylsOfPoint(td.PointIDFrom, true)).Key;
                td.ParentBundleID = cpparents[0].ID;
                if (cpparents[0] != null)
                {
                    td.BundlePointOrder = GetFirstPair(cpparents[0].Indexer.GetCylsOfPoint(td.PointIDFrom, true)).Value;
                    retcmds.Add(new DynamicCommandItem(this, DynamicCommands.ReconnectControlPoint, td));
                }
            }
            else
            if (points.Count >= 2)
            {
                //convert cp to leading terminal
                retcmds.Add(new DynamicCommandItem(this, DynamicCommands.CmdModifyPath, ad));

                // With at least two usable points left, the path is modified to drop the point. A
                // plain path stops there. A bundle goes on, because its end point may need
                // replacing.
                if (!(this is IOccBundle))
                {
                    return retcmds;
                }
                // cylid and kvp both come from the first cylinder of the point. kvp.Value is the
                // order the deleted point had in it.
                string cylid = GetFirstPair(ad.cylinderIndices).Key;
                OccControlPoint newEndpoint = null;
                int idx;
                var kvp = GetFirstPair(ad.cylinderIndices);


                //if deleted cp is master is followed by OccLeadingPart cp-s until we hit opposite endpoint - delete them all !

                if (kvp.Value == 0)    //leading endpoint is deleted
                {
                    // The deleted point was the leading end. The scan walks forward from index 0
                    // past points that are leading parts or already scheduled for deletion,
                    // deleting and invalidating the leading parts. Example: [LP, LP, P, Q] deletes
                    // both LPs and stops on P at index 2. The scan never moves past the last
                    // index.
                    newEndpoint = FindInstance(points[idx = 0]) as OccControlPoint;
                    while (idx < points.Count - 1 && (newEndpoint is OccPointLeadingPart ||
                        CmdSessionManager.Instance.ActiveSession.IsOccScheduledForDelete(newEndpoint.ID)))
                    {
                        if (newEndpoint is OccPointLeadingPart)
                        {
                            retcmds.Add(new DynamicCommandItem(newEndpoint, DynamicCommands.CmdDeleteOcc, ID));
                            Indexer.SetValidity(cylid, newEndpoint.ID, false);
                        }
                        newEndpoint = FindInstance(points[++idx]) as OccControlPoint;
                    }

                }
                else if (kvp.Value == points.Count)   //trailing endpoint is deleted
                {
                    // A trailing end is recognised when the point's order equals the size of the
                    // list read after its invalidation. The scan then walks backwards the same way
                    // and stops no lower than index 0. An order matching neither end leaves
                    // newEndpoint null.
                    newEndpoint = FindInstance(points[idx = points.Count - 1]) as OccControlPoint;
                    while (idx > 0 && (newEndpoint is OccPointLeadingPart ||
                        CmdSessionManager.Instance.ActiveSession.IsOccScheduledForDelete(newEndpoint.ID)))
                    {
                        if (newEndpoint is OccPointLeadingPart)
                        {
                            retcmds.Add(new DynamicCommandItem(newEndpoint, DynamicCommands.CmdDeleteOcc, ID));
                            Indexer.SetValidity(cylid, newEndpoint.ID, false);
                        }
                        newEndpoint = FindInstance(points[--idx]) as OccControlPoint;
                    }

                }
                // A middle point, a failed lookup, or a special component reached by the scan ends
                // the handling here without a conversion.
                if (newEndpoint == null || newEndpoint is OccSpecialComponentBase)
                    return retcmds;

                // The new end takes the multilayer form only when the deleted point was a
                // multilayer end point; otherwise it becomes a plain end point.
                OccControlPoint.ConvertActionData.ConversionType conversionType = OccControlPoint.ConvertActionData.ConversionType.ToEndPoint;
                if (Utils.ObjectIs<OccMultiLayerEndPoint>(prevInvoker))
                    conversionType = OccControlPoint.ConvertActionData.ConversionType.ToMultilayerEndPoint;
                retcmds.Add(new DynamicCommandItem(this, DynamicCommands.CmdConvertControlPoint,
                    new OccControlPoint.ConvertActionData(newEndpoint.ID, conversionType, cylid, true, true)));
                // An OccBundle also asks to reconnect its attachments. It passes the IDs of every
                // control path it masters.
                if(Utils.IsTypeof<OccBundle>(this))
                {//updating Bundle attachments
                    retcmds.Add(new DynamicCommandItem(this, DynamicCommands.DeleteBundle_ReconnectAttachments, 
                        _organizer.GetSlavedOccsIs<OccControlPath>(this).Select(path => path.ID)));
                }

                //Additionally - if we passing through spliced branching, add hanging path to patch after delete
                if (prevInvoker is OccSharedPoint || prevInvoker is OccSpecialComponentBase || prevInvoker is OccEndPointLeadingPart)
                {
                    // Each child path mastered by this one that does not hold the deleted point
                    // gets a validation command. The command carries the point ID and the bundles
                    // that master both the deleted point and that child.
                    var oldparents = _organizer.GetMasterOccsIs<IOccBundle, IOccBundle>((BaseOccurrence)prevInvoker);
                    IEnumerable<IOccBundle> childparents;
                    foreach (var child in _organizer.GetSlavedOccsIs<OccControlPath, OccControlPath>(this))
                    {
                        childparents = _organizer.GetMasterOccsIs<IOccBundle, IOccBundle>(child);
                        if (!_organizer.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(child).Contains((OccControlPoint)prevInvoker))
                        {
                            retcmds.Add(new DynamicCommandItem(child, DynamicCommands.CmdValidatePath,
                                new Tuple<string, List<IOccBundle>>(ad.controlPointID, oldparents.Intersect(childparents).ToList())));
                        }
                    }
                }
            }
            else
            {
                // Reached when no parent bundle exists and fewer than two usable points remain.
                // Only a bundle reacts. It drops its construct and invalidates relations from
                // every master and to every slaved control point. It then reports Deleted with
                // continue, which SendSignal uses to schedule it for deletion. A plain path
                // returns no commands.
                if (this is IOccBundle) //hmmm so deleted cp was single valid, as we collected points?
                {
                    retcmds.Add(new DynamicCommandItem(this, DynamicCommands.AssignControlPointConstruct, false));
                    //618- set validity to parent relations multicable harness where we are occurring as slave
                    foreach (var parent in _organizer.GetMasterOccs(this))
                    {
                        _organizer.SetRelationsValidity(parent, this, false);
                    }
                    //and to attached control points !!!
                    foreach (var cpoint in _organizer.GetSlavedOccsIs<OccControlPoint>(this))
                    {
                        _organizer.SetRelationsValidity(this, cpoint, false);
                    }
                    outAction = RelationAction.Deleted;
                    outContinue = true;
                }
            }
            return retcmds;
        }

        /// <summary>
        /// This iterator is lazy, so Indexer is read while the caller enumerates. Path modification
        /// comes first. Then, for each cylinder of the point, the segments one step beyond its
        /// neighbours get dimension updates. Example: order 3 in six points updates pairs (1,2) and
        /// (5,4). Order 1 has no previous pair, since it needs order above 1. Order 4 has no next
        /// pair, since it needs order below 4.
        /// </summary>
        private IEnumerable<DynamicCommandItem> SendSignal_HandleCPTranslation(OccControlPoint cp, ActionData actionData)
        {
            yield return new DynamicCommandItem(this, DynamicCommands.CmdModifyPath, actionData);

            foreach (var kvp in actionData.cylinderIndices)//<cylýndrID, index> pair
            {
                var cpids = Indexer.GetPointsOfCyl(kvp.Key, false);
                if (kvp.Value > 1)
                {
                    //prev segment
                    foreach (var item in GetUpdateDimsCommands(FindInstance(cpids[kvp.Value - 2]) as OccControlPoint,
                        FindInstance(cpids[kvp.Value - 1]) as OccControlPoint))
                            yield return item;
                }
                if (kvp.Value < cpids.Count - 2)
                {
                    //next segment
                    foreach (var item in GetUpdateDimsCommands(FindInstance(cpids[kvp.Value + 2]) as OccControlPoint,
                        FindInstance(cpids[kvp.Value + 1]) as OccControlPoint))
                        yield return item;
                }
            }
        }

        /// <summary>
        /// Yields nothing when either point is null or no common dimension exists. Only the first
        /// common dimension is refreshed, child side before parent side.
        /// </summary>
        private IEnumerable<DynamicCommandItem> GetUpdateDimsCommands(OccControlPoint cp1, OccControlPoint cp2)
        {
            if (cp1 != null && cp2 != null)
            {
                var common = cp1.GetCommonDimensionsWith(cp2).FirstOrDefault();
                if (common != null)
                {
                    yield return new DynamicCommandItem(common, DynamicCommands.PseudoDimensionSetUpdate,
                        DoUpdateOn.Child); //references may be obsolete by this point - update on child side
                    yield return new DynamicCommandItem(common, DynamicCommands.PseudoDimensionSetUpdate,
                        DoUpdateOn.Parent);
                }
            }
        }

        /// <summary>
        /// Only Modify continues, and it is passed on as Nothing. Every other action stops here and
        /// is echoed back unchanged. The forced invoker is passed through as is.
        /// </summary>
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action,
            RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            outContinue = action == RelationAction.Modify;
            outAction = outContinue ? RelationAction.Nothing : action;
            outData = null;
            outForcedInvoker = forcedInvoker;
        }

        #endregion

        /// <summary>
        /// Builds a new list on every call by appending several kinds of slaved occurrences and the
        /// active dimensions in a fixed order. Nothing removes entries that appear under more than
        /// one kind.
        /// </summary>
        public virtual IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            List<BaseOccurrence> output = new List<BaseOccurrence>();
            //as changed Connect here into general control point, going node commercial data downstream,
            //we must ensure we did not return SharedPoint twice!
            output.AddRange(_organizer.GetSlavedOccs<OccNonOrientedControlPoint, BaseOccurrence>(this));
            output.AddRange(_organizer.GetSlavedOccs<OccEndPoint, BaseOccurrence>(this));
            output.AddRange(_organizer.GetSlavedOccs<OccMultiLayerEndPoint, BaseOccurrence>(this));
            output.AddRange(_organizer.GetSlavedOccsIs<OccTie, BaseOccurrence>(this));
            output.AddRange(GetActiveDimensions());
            output.AddRange(_organizer.GetSlavedOccs<OccSharedPoint, BaseOccurrence>(this));
            output.AddRange(_organizer.GetSlavedOccs<OccSpecialComponentBase, BaseOccurrence>(this));//includes OccPointLeadingPart,OccPointLeadingPart
            return output;
        }
        /// <summary>
        /// Transformations act on exactly the same set that is returned for graphical sub-objects.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
        {
            return GetAllGraphicalSuborderedObjects();
        }

        /// <summary>
        /// Points are added in list order and registered in Indexer under the new cylinder ID. Null
        /// points and points Indexer already knows are skipped entirely, so they add neither
        /// geometry nor relations. With Interpolation, a non-oriented point's own radius replaces
        /// InterpolationRadius when it is set and not near zero. Example: default 5 and override 12
        /// give 12, while override 0 gives 5. Other algorithms use radius 0 and always intersect
        /// the point.
        /// </summary>
        public virtual R3DPolycylinderBendChecking CreatePolycylinder(float radius, float minBendRadiusCoef, IEnumerable<OccControlPoint> cpList,
            bool setvectors)
        {
            R3DPolycylinderBendChecking pCylinder = new R3DPolycylinderBendChecking(radius, Algorithm, RndParams)
            { MinBendRadiusRequired = minBendRadiusCoef, BendHighlighting = this.BendHighlighting };
            pCylinder.Style = Style;
            foreach (OccControlPoint cp in cpList)
            {
                if (cp == null)
                    continue;
                if (!Indexer.ContainsPoint(cp.ID))
                {
                    Indexer.AddControlPoint(cp.ID, pCylinder.ID);
                    if (Algorithm == PathInterpolationAlg.Interpolation)
                    {
                        float radiusOverride = InterpolationRadius;
                        if (Utils.ObjectIs<OccNonOrientedControlPoint>(cp) && ((OccNonOrientedControlPoint)cp).PathInterpolationRadius_VH != null
                            && !(((OccNonOrientedControlPoint)cp).PathInterpolationRadius_VH.NumVal.IsCloseToZero()))
                        {   //bending radius of control path base
                            radiusOverride = (float)((OccNonOrientedControlPoint)cp).PathInterpolationRadius_VH.NumVal;
                        }
                        pCylinder.AddControlPoint(cp.Center, radiusOverride, cp.ShouldIntersectPoint(this));
                    }
                    else
                    {
                        pCylinder.AddControlPoint(cp.Center, 0, true);
                    }

                    AddRelationInternal(cp);
                }
            }
            // The renderable is registered after all points are added. Start and end vectors are
            // set only on request, and only after that registration, because they are looked up by
            // cylinder ID.
            AddSpecialRenderable(pCylinder);
            if (setvectors)
            {
                SetStartEndVectors(pCylinder.ID); //set start and end 
            }
            return pCylinder;
        }
        /// <summary>
        /// Chains through the params and enumerable overloads to a cylinder with no points, using
        /// the path's Radius and MinBendCoeficient and leaving vectors unset.
        /// </summary>
        public virtual R3DPolycylinderBendChecking CreatePolycylinder()
        {
            return CreatePolycylinder(new OccControlPoint[] { });
        }
        public R3DPolycylinderBendChecking CreatePolycylinder(params OccControlPoint[] cplist)
        {
            return CreatePolycylinder(cplist as IEnumerable<OccControlPoint>);
        }
        public R3DPolycylinderBendChecking CreatePolycylinder(IEnumerable<OccControlPoint> cplist)
        {
            return CreatePolycylinder(Radius, MinBendCoeficient, cplist, false);
        }

        /// <summary>
        /// Only registers the renderable; Indexer and relations are left untouched.
        /// </summary>
        public virtual void AddPolycylinder(R3DPolycylinderBendChecking pCyl)
        {
            AddSpecialRenderable(pCyl);
        }

        /// <summary>
        /// The control points are collected before Indexer forgets the cylinder, and each relation
        /// is removed afterwards, so every point the cylinder held loses its relation.
        /// </summary>
        public virtual void RemovePolycylinder(R3DPolycylinderBendChecking pCyl)
        {
            RemoveSpecialRenderable(pCyl);
            var cplist = this.GetControlPoints(pCyl.ID);//can not be done with idList (from indexer) because we can
            //remove cylinder from occurrence and only then obtain the id list -> nullPointerException
            Indexer.RemoveCylinder(pCyl.ID);
            foreach (OccControlPoint cp in cplist)
            {
                RemoveRelationInternal(cp);
            }
        }

        /// <summary>
        /// Maps each point ID to its position in the cylinder's point list. Example: [a, b, c]
        /// gives a:0, b:1, c:2. An ID listed twice would make Dictionary.Add throw.
        /// </summary>
        public virtual Dictionary<string, int> GetCylinderPath(string polycylinderID, bool onlyValid)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();
            int i = 0;
            foreach (string cpId in Indexer.GetPointsOfCyl(polycylinderID, onlyValid))
            {
                dict.Add(cpId, i++);
            }
            return dict;
        }

        /// <summary>
        /// Returns a new list of the points read with the flag set to true, so the caller can
        /// change it without altering what Indexer returned.
        /// </summary>
        public virtual List<string> GetControlPointIDs(string polycylinderID)
        {
            List<string> cpIDs = new List<string>();
            cpIDs.AddRange(Indexer.GetPointsOfCyl(polycylinderID, true));
            return cpIDs;
        }

        public R3DPolycylinderBendChecking GetCylinderbyControlPoint(OccControlPoint controlPoint)
        {
            if (controlPoint == null)
                return null;
            return GetCylinderbyControlPoint(controlPoint.ID);
        }

        /// <summary>
        /// Returns null for an unknown point. Otherwise it returns the first cylinder of the point,
        /// and the as cast also gives null when the found renderable is not bend-checking.
        /// </summary>
        public virtual R3DPolycylinderBendChecking GetCylinderbyControlPoint(string controlPointID)
        {
            if (!Indexer.ContainsPoint(controlPointID))
            {
                return null;
            }
            else
            {
                return RenderableConfig.Find(GetFirstPair(Indexer.GetCylsOfPoint(controlPointID, true)).Key) as R3DPolycylinderBendChecking;
            }
        }

        /// <summary>
        /// -1 marks a point Indexer does not know; otherwise the result is the point's order within
        /// its first cylinder.
        /// </summary>
        public virtual int GetControlPointOrder(string controlPointID)
        {
            if (!Indexer.ContainsPoint(controlPointID))
            {
                return -1;
            }
            else
            {
                return GetFirstPair(Indexer.GetCylsOfPoint(controlPointID, true)).Value;
            }
        }

        /// <summary>
        /// The base length is 0 when either point is null, but each super pin still adds its
        /// maximal addon length. Example: a real length of 100 with a super pin addon of 20 at one
        /// end gives 120.
        /// </summary>
        public float GetSegmentLength(OccControlPoint pt1, OccControlPoint pt2)
        {
            float retval = 0;
            if (pt1 != null && pt2 != null)
            {
                retval = GetLengthBetweenControlPointsReal(pt1.ID, pt2.ID);
            }
            if (Utils.ObjectIs<OccSuperPin>(pt1))
            {
                retval += ((OccSuperPin)pt1).GetMaximalAddonLength(this); //was plus 20 mm patch
            }
            if (Utils.ObjectIs<OccSuperPin>(pt2))
            {
                retval += ((OccSuperPin)pt2).GetMaximalAddonLength(this); //was plus 20mm patch
            }
            return retval;
        }

        /// <summary>
        /// Unlike GetSegmentLength, this returns -1 when either point is null, so a missing point
        /// can be told apart from a zero length.
        /// </summary>
        public float GetSegmentLengthRaw(OccControlPoint pt1, OccControlPoint pt2)
        {
            if (pt1 != null && pt2 != null)
            {
                return GetLengthBetweenControlPointsRaw(pt1.ID, pt2.ID);
            }
            return -1;
        }
    }
}
