using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Proxy for a 3D or 2D document.
    /// </summary>
    public abstract partial class Designer : GraphicDocument
    {
        /// <summary>
        /// Routes the given objects through the given bundles.
        /// </summary>
        /// <param name="bundles">Bundles through which the objects are routed.</param>
        /// <param name="objects">Objects to route.</param>
        /// <exception cref="ArgumentException"></exception>
        public void Route(IEnumerable<IRoutable> objects, IEnumerable<IBundle> bundles)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { objects, bundles });

                // Both sequences are materialised once so that every later check and the command
                // see the same items, even if the caller passed a lazy query.
                var objectsToRound = objects.ToArray();
                var bundlesToRound = bundles.ToArray();


                //check if all leading parts are distinct:
                //getting all leading paths as an enumerable of their parent leading parts' IDs
                var idsOfLpParts =
                    bundlesToRound.OfType<IOccLeadingPath>().Select(p => (p.GetParentLeadingPart() as Base3DOccurrence).ID).ToList();
                //if there are repeated IDs (leading paths come from the same leading part), cancel the operation
                if (idsOfLpParts.Count() != idsOfLpParts.Distinct().Count())
                {
                    throw new ArgumentException("Cannot use more leading paths from one leading part.");
                }
                
                //check if the objects do not overlap with bundles:
                var objectsIds = objectsToRound.Select(o => o.ID).ToList();
                // IDs rather than references are compared, so two proxies for the same occurrence
                // count as one bundle.
                var idsOfBundles = bundlesToRound.Select(b => b.ID).ToList();
                //if any of the objects is bundle through which the routing should be made -> cancel the operation
                //(otherwise the operation would not be possible to be executed)
                if (idsOfBundles.Any(bundleId => objectsIds.Any(objectId => objectId == bundleId)))
                {
                    throw new ArgumentException("Cannot route object through itself.");
                }

                //check if the array of bundles to route through contains duplicate bundles:
                if (bundlesToRound.Length != idsOfBundles.Distinct().Count())
                {
                    throw new ArgumentException("Cannot route objects more times through the same bundle.");
                }
                
                var designer = PrepareDesigner();

                //check if given bundles are not already routed through:
                foreach (var bundle in bundlesToRound)
                {
                    var bundleOcc = GetOccurrenceById(bundle);
                    // A bundle that already has one of the objects as a slave stops the whole call
                    // before the selection is touched; only the first such object is named in the
                    // message.
                    IRoutable routeThruObj = objectsToRound.FirstOrDefault(o => bundleOcc.HasSlave(GetOccurrenceById(o)));
                    if (routeThruObj != null)
                    {
                        throw new OccurrenceIsAlreadyRoutedException(
                            $"Routeable object: {routeThruObj.Name} is already routed through {bundle.Name}.");
                    }
                }

                // The routing command acts on the current selection, so it is cleared first and
                // then filled only with the objects to route.
                designer.SelectSet.Clear();

                foreach(var obj in objectsToRound)
                {
                    var bi = GetOccurrenceById(obj);
                    var w = bi as OccWire;
                    // Only wires inside a cable (not independent) are refused; any other routable
                    // occurrence is added to the selection unchanged.
                    if(w != null && !w.Independent)
                    {
                        throw new CannotRouteCableWireException("Cable wire " + w.NameWithParent + " cannot be route.");
                    }

                    designer.SelectSet.Add(bi);
                }

                // The bundles are handed to the command in the order the caller gave them.
                var bundlesToRoundThrough = new List<QUADATO.Harness.ProjectCore.IOccBundle>();
                foreach (var bundle in bundlesToRound)
                {
                    bundlesToRoundThrough.Add(GetOccurrenceById(bundle) as QUADATO.Harness.ProjectCore.IOccBundle);
                }
                var routingCommand = new CmdD3DDynamicRouteManual(designer, bundlesToRoundThrough);
                RunCommand(routingCommand);

                // Every path that gets past PrepareDesigner without throwing ends with
                // HpdAccessEnd; when a check throws first, the exception goes to the resolver
                // instead.
                HpdAccessEnd(designer);
            }
            catch (Exception ex)
            {
                // Any failure, including the argument checks above, is passed through the resolver
                // so callers see the API's own exception types.
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        
        /// <summary>
        /// Removes the specifiec routing regime between objects - causes separation of the selected objects from
        /// the object through which these routed objects are routed through.
        /// </summary>
        public void UnRoute(IEnumerable<ISegmentRoutable> objects)
        {
            try
            {
                Validations.ValidateNonNullArgument(() => objects);

                var designer = PrepareDesigner();

                // Unrouting also works on the selection, so earlier selections must not leak into
                // it.
                designer.SelectSet.Clear();

                foreach (var obj in objects)
                {
                    var bi = GetOccurrenceById(obj);
                    var w = bi as OccWire;
                    if (w != null && !w.Independent)
                    {
                        throw new CannotRouteCableWireException("Cable wire " + w.NameWithParent + " cannot be unroute.");
                    }

                    designer.SelectSet.Add(bi);
                }

                var unRoutingCommand = new CmdD3DUnroute(designer);
                RunCommand(unRoutingCommand);

                HpdAccessEnd(designer);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Merge two bundles in a shared point that is the end point of those two bundles.
        /// </summary>
        /// <param name="controlPoint"> Shared point, the point in which to bundle will be merged. Has to be the end point
        /// of those bundles, otherwise it would not be possible to merge using this method. </param>
        /// <exception cref="CannotMergeBundlesException"></exception>
        public void MergeBundlesInPoint(IOccSharedPoint controlPoint)
        {
            try
            {
                Validations.ValidateNonNullArgument(() => new object[] { controlPoint });

                var designer = PrepareDesigner();

                // throw exception if the shared point is not an end point of exactly two bundles
                if (controlPoint.Parents.OfType<IOccBundle>().Count() != 2)
                {
                    throw new CannotMergeBundlesException($"Provided shared point {controlPoint.Name} must be an end point of exactly two bundles, otherwise merging bundles will not be possible which is the case here.");
                }

                // The point is opened for reading as an oriented control point; if the proxy is
                // not a BaseOccurrence or the cast fails, null is passed on to the command.
                var bendingPoint = ((controlPoint as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Common)) as OccOrientedControlPoint;

                // just instantiating a command does not execute it -> the routing engine will start changing the project (2D, 3D)
                var mergeTwoBundlesCommand = new CmdD3DMergeBundlesDynamic(designer, bendingPoint);
                RunCommand(mergeTwoBundlesCommand);

                HpdAccessEnd(designer);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Split a bundle in a shared point into two bundles - one before and the other after the shared point.
        /// </summary>
        /// <param name="controlPoint"> Control point in which the we want to split the bundle. </param>
        /// <param name="bundleToSplit"> The actual bundle to split in the control point. </param>
        /// <exception cref="CannotSplitBundleException"></exception>
        public void SplitBundleInPoint(IOccContinuousControlPoint controlPoint, IOccBundle bundleToSplit)
        {
            try 
            {
                Validations.ValidateNonNullArgument(() => new object[] { controlPoint, bundleToSplit });

                var designer = PrepareDesigner();

                // Equals against the bundle's parents guarantees the point really lies on the
                // given bundle before the engine is asked to split it.
                if (controlPoint.Parents.OfType<IOccBundle>().FirstOrDefault(b => b.Equals(bundleToSplit)) == null) 
                {
                    throw new CannotSplitBundleException($"Provided control point {controlPoint.Name} is not on the provided bundle {bundleToSplit.Name}.");
                }

                // Here a plain control point is enough, unlike merging, which needs an oriented
                // one.
                var bendingPoint = ((controlPoint as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Common)) as OccControlPoint;
                var bundle = (bundleToSplit as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Common) as OccBundle;

                // just instantiating a command does not execute it -> the routing engine will start changing the project (2D, 3D)
                var splitTwoBundlesCommand = new CmdD3DSplitBundleDynamic(designer, bendingPoint, bundle);
                RunCommand(splitTwoBundlesCommand);

                HpdAccessEnd(designer);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        ///  Special function for the use in e.g. test suits. This functionality is not planned to be used in general
        ///  by APP.
        /// </summary>
        /// <param name="specialComponentOcc">To be removed special component (must be a parent of a bundle!)</param>
        /// <param name="position">Position of the point the routing will have after the special component is removed.</param>
        /// <returns>The corresponding shared point in the original bundle</returns>
        public IOccSharedPoint RemoveSpecialComponentFromBundle(ISpecialComponentBase specialComponentOcc, TransformProperty<LengthProperty> position)
        {
            try
            {
                Validations.ValidateNonNullArgument(() => new object[] { specialComponentOcc, position});

                // check if the provided occurrence has any parent bundle, if not throw new exception:
                var hasParentBundle = specialComponentOcc.Parents.OfType<IOccBundle>().Any();
                // Checked before PrepareDesigner, so a component with no bundle fails without
                // opening the designer.
                if (!hasParentBundle)
                {
                    throw new SpecialComponentHasNoBundleException($"Special component {specialComponentOcc.Name} has no parent bundle and therefore will not be removed from any bundle.");
                }
                
                var designer = PrepareDesigner();

                var apiSpecOcc = specialComponentOcc as BaseOccurrence;
                var occurrence = apiSpecOcc?.HpdAccessBegin(ApiDataReaderRequest.Common) as OccSpecialComponentBase;
                // The position is read as three value holders taken in order X, Y, Z and narrowed
                // from their numeric values to float for the 3D vector.
                var routingPoint = position.GetValueHolderList();
                var xyzPosition = new Vector3(
                    (float)routingPoint[0].NumVal, (float)routingPoint[1].NumVal, (float)routingPoint[2].NumVal);
                var removeSpecialComponentFromBundle = CmdD3dRemoveSpecialComponentFormBndl.RemoveFromBundle(
                    designer, occurrence, xyzPosition);
                // If the removal yields no result or no created shared point, the method returns
                // null instead of throwing.
                var eqsp = OccFactory.GetApiOccurrence(removeSpecialComponentFromBundle?.CreatedSharePoint) as IOccSharedPoint;

                HpdAccessEnd(designer);

                return eqsp;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Routes a segment (lying between two control points) through the given target.
        /// <exception cref="ArgumentException"></exception>
        /// </summary>
        /// <param name="segmentPoint1"> Starting control point of a segment. </param>
        /// <param name="segmentPoint2"> Ending control point of a segment. </param>
        /// <param name="routeTarget"> Target through which routing should be made. </param>
        /// <param name="secondLpEndpoint"> The endpoint of a leading part to be chosen if second lp is chosen. </param>
        public void RoutePathSegment(IControlPoint segmentPoint1, IControlPoint segmentPoint2, IOccurrence routeTarget, IOccLeadingPartEndPoint secondLpEndpoint = null)
        {
            // A control point on a cable is resolved to the cable's first sublayer only when that
            // sublayer is the top layer; otherwise the first segment-routable parent is used.
            Base3DOccurrence GetParentOccurrence(IControlPoint controlPoint)
            {
                if (controlPoint.Parents.OfType<ICableSublayer>().Any())
                {
                    var topSublayer = controlPoint.Parents.OfType<ICableSublayer>().First();
                    if (topSublayer.IsTopLayer)
                    {
                        return topSublayer as Base3DOccurrence;
                    }
                }

                return controlPoint.Parents.OfType<ISegmentRoutable>().FirstOrDefault() as Base3DOccurrence;
            }

            try
            {
                Validations.ValidateNonNullArguments(() => new[] { segmentPoint1, segmentPoint2, routeTarget });

                var parentOccurrence = GetParentOccurrence(segmentPoint1);
                // Opened with full data because the path's renderables and control point order are
                // read below.
                var parent = (parentOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Full) as OccControlPath;

                // This check comes after the read above, which uses the null-conditional and so
                // does not throw when no parent was found.
                if (parentOccurrence == null)
                {
                    throw new ArgumentException(
                         $"Segment between points {segmentPoint1.Name} and {segmentPoint2.Name} cannot be routed. Check if they lie on a segment routable occurrence (or its top layer if it is a cable).");
                }

                var apiTarget = routeTarget as Base3DOccurrence;
                var target = apiTarget?.HpdAccessBegin(ApiDataReaderRequest.Full);

                var polycylinders =
                    parent?.GetAllResponsibleRenderables().OfType<R3DPolycylinderBendChecking>();


                // Each lookup yields a pair of path part key and position; an unknown point gives
                // the default pair, with a null key.
                var firstIndex = parent.GetOrderOfControlPoint(segmentPoint1.ID).FirstOrDefault();
                var secondIndex = parent.GetOrderOfControlPoint(segmentPoint2.ID).FirstOrDefault();


                // these points do not lie on the parent path segment
                if ((firstIndex.Key != secondIndex.Key) || (firstIndex.Key == null && secondIndex.Key == null))
                {
                    throw new NotSamePartOfPathException($"Some of the control points do not lie on control path {parentOccurrence.Name}.");
                }

                // Only neighbours form one segment: positions 3 and 4 pass, 3 and 5 do not.
                if (Math.Abs(firstIndex.Value - secondIndex.Value) != 1)
                {
                    throw new ControlPointsAreNotNeighboringException("The control points are not adjacent to each other.");
                }

                // The segment is identified by its higher end, so points at positions 3 and 4
                // select segment 4.
                var parentOccurrenceIndex = Math.Max(firstIndex.Value, secondIndex.Value);

                // The source renderable is matched on the shared part key, which the check above
                // made equal for both points.
                var sourceSegment =
                    polycylinders?.FirstOrDefault(pc => pc.ID == secondIndex.Key);

                // Unlike the other operations, this one prepares the designer for writing, because
                // the command is run directly rather than through RunCommand.
                var designer = PrepareDesignerForWriting();
                var command = new CmdD3DAddWireToBundle(designer);

                command.SelectSourceObjects(parent, sourceSegment, parentOccurrenceIndex);

                // if the target is a bundle, check if the source objects + the target would be a valid combination
                // and if not, throw exception
                if (target is QUADATO.Harness.ProjectCore.IOccBundle && !CmdD3DAddWireToBundle.CanSelectStrong(parent, sourceSegment, target as QUADATO.Harness.ProjectCore.IOccBundle, designer))
                {
                    throw new ArgumentException($"Segment between points {segmentPoint1.Name} and {segmentPoint2.Name} can not be routed to {routeTarget.Name}. Check if the resulting routing would be valid.");
                }

                //if the target is not a bundle but the command can not select it (can select is not the same as can highlight)
                //throw exception
                if (!(target is QUADATO.Harness.ProjectCore.IOccBundle) && !command.CanSelect(target))
                {
                    throw new ArgumentException($"Segment between points {segmentPoint1.Name} and {segmentPoint2.Name} can not be routed to {routeTarget.Name}. Check if the resulting routing would be valid.");
                }

                // The leading part endpoint is optional; when absent, null is passed and the
                // command makes its own choice.
                var jalteviaPoint = (secondLpEndpoint as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Full) as OccEndPointLeadingPart;

                command.SelectTargetObjectAndRunCommand(target, true, jalteviaPoint);

                HpdAccessEnd(designer);

            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Method for connecting shield with an endpoint (pin/virtual pin/controlPoint)
        /// with using wire.
        /// </summary>
        /// <param name="shieldNode">node for shield (that belongs to OccCablesShieldGraph)</param>
        /// <param name="endPoint">IPinBase type (can be an occurrence IOccPin/IOccVirtualPin/IOccControlPoint) </param>
        public void ConnectShield(IOccShieldEnd shieldNode, IPinBase endPoint)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] {shieldNode, endPoint});

                var designer = PrepareDesigner();

                QUADATO.Harness.ProjectCore.IOccPin pin = null;
                OccControlPoint controlPoint = null;

                // Pins and virtual pins go in as pins; every other end point type is tried as a
                // control point, and exactly one of the two stays set.
                if (endPoint is IOccPin || endPoint is IOccVirtualPin)
                {
                    pin = (endPoint as BaseOccurrence)?.HpdAccessBegin(
                    ApiDataReaderRequest.Full) as QUADATO.Harness.ProjectCore.IOccPin;
                }
                else
                {
                    controlPoint = (endPoint as BaseOccurrence)?.HpdAccessBegin(
                    ApiDataReaderRequest.Full) as OccControlPoint;
                }
                    
                // Both being null means the end point could not be read as either kind.
                if(pin==null && controlPoint==null)
                {
                    throw new ArgumentException("Provided pin (ID=" + endPoint.ID + ") has wrong type.");
                }

                if (!((shieldNode as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Full) is OccNode node))
                {
                    throw new ArgumentException(GetWrongNodeTypeErrMessage(shieldNode.ID));
                }

                //node should belong to cable
                if (!designer.GetMasterOccs(node).OfType<OccCablesShieldGraph>().
                    Any(o => o.CanTransformToConductive()))
                {
                    throw new ArgumentException(GetWrongParentTypeErrMessage(shieldNode.ID));
                }

                //pin shouldn't be empty
                if (pin!=null && pin.GetConnectedWires().Any())
                {
                    throw new ArgumentException("Provided pin (ID=" + endPoint.ID + ") is occupied by another wire.");
                }

                //node shouldn't be in connected path segment
                if (node.IsEndPointOfConnectedCableShieldBranch())
                {
                    throw new ArgumentException("Provided shield end node (ID="+shieldNode.ID+") is already in connected path segment.");
                }

                var connectShieldWireCommand = new CmdD3DConnectShieldWire(designer, node, pin, controlPoint);

                //if it's impossible to highlight the target, then connection is invalid
                if (!connectShieldWireCommand.CanHighlightForApi(controlPoint ?? pin as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence))
                {
                    throw new ArgumentException("It is not possible to connect shield node (ID="+shieldNode.ID+") to provided pin (ID="+endPoint.ID+"). Resultant cable would be invalid.");
                }
                
                //otherwise, run commad
                RunCommand(connectShieldWireCommand);

                HpdAccessEnd(designer);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }
}
