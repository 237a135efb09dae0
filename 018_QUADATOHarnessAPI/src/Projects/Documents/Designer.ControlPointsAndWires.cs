/*
 * Merges control points, places control points, labels and cable ties between two adjacent control
 * points of a control path or ribbon cable, and places wires between pins. Each entry point runs
 * its body inside a try/catch that passes any exception through ExceptionResolver, gets a
 * FlexDesigner, builds an actuator command and runs it. Placement flows from
 * PlaceLibraryControlPoint to GetControlPointOccurrence, which asks GetPlacingCommand to pick the
 * ribbon or the ordinary command builder, runs the command and turns the created occurrence into
 * an API object. Both builders turn the position into a Point3 and require the two points to be
 * direct neighbours on one branch or renderable. HpdAccessEnd is called on the designer only after
 * a command has run, so a thrown exception leaves that call out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Occurrences.Interfaces;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;
using IOccWire = QUADATO.Harness.API.Occurrences.Interfaces.IOccWire;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Abstract Designer.
    /// </summary>
    public abstract partial class Designer : GraphicDocument
    {
        #region Public Methods

        /// <summary>
        /// Merge two control points to one.
        /// </summary>
        /// <param name="mergedPoint">Merged point.</param>
        /// <param name="destinationPoint">Destination point (the merged point will be moved onto destinationPoint).</param>
        public void MergeControlPoints(IControlPoint mergedPoint, IControlPoint destinationPoint)
        {
            // Validation errors, the not-a-control-point check and command failures all reach the
            // caller through ExceptionResolver.
            try
            {
                Validations.ValidateNonNullArguments(() => new[]
                {
                    mergedPoint,
                    destinationPoint
                });

                // The writing variant of the designer is used here because the merge changes the
                // document; HpdAccessEnd below ends that access after the command has run.
                FlexDesigner flexDesigner = PrepareDesignerForWriting();

                // Get actuator occurrences
                OccControlPoint mergedPointActuatorOcc = flexDesigner.GetOccurrenceByID(mergedPoint.ID) as OccControlPoint;
                // An ID that resolves to no occurrence, or to one that is not an OccControlPoint,
                // gives null here through the `as` cast.
                OccControlPoint destinationPointActuatorOcc = flexDesigner.GetOccurrenceByID(destinationPoint.ID) as OccControlPoint;
                // The check covers both arguments, so a single non-control-point rejects the whole
                // merge.
                if (mergedPointActuatorOcc == null || destinationPointActuatorOcc == null)
                {
                    throw new ArgumentException("Arguments are not control points.");
                }

                CmdD3DMergeControlPointsDynamic mergeCpCmd = new CmdD3DMergeControlPointsDynamic(flexDesigner, mergedPointActuatorOcc, destinationPointActuatorOcc);
                // The command is built before the check because the selection rules are asked of
                // the command itself through CanSelectOccurrence.
                CheckInputDataForMergeCps(mergeCpCmd, mergedPointActuatorOcc, destinationPointActuatorOcc);
                flexDesigner.CommandInvoker.ExecuteCommand(mergeCpCmd);

                HpdAccessEnd(flexDesigner);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Place control point between two control points.
        /// </summary>
        /// <param name="parentOcc">Parent occurrence.</param>
        /// <param name="firstPoint">First Control point .</param>
        /// <param name="secondPoint">Second Control point.</param>
        /// <param name="position">Position.</param>
        /// <param name="part">Part.</param>
        /// <param name="linkType">Link type.</param>
        /// <returns>Placed <see cref="IControlPoint"/>.</returns>
        internal IControlPoint PlaceLibraryControlPoint(IControlPath parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, TransformProperty<LengthProperty> position, BaseLibraryPart part, ApiLinkType linkType)
        {
            try
            {
                // The designer is only prepared here; GetControlPointOccurrence ends the designer
                // access once placement has succeeded.
                FlexDesigner designer = PrepareDesigner();
                return GetControlPointOccurrence(designer, parentOcc, firstPoint, secondPoint, part, position, linkType);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Get output command.
        /// </summary>
        /// <param name="designer">Designer.</param>
        /// <param name="parentOcc">Parent occurrence.</param>
        /// <param name="firstPoint">First Control point .</param>
        /// <param name="secondPoint">Second Control point.</param>
        /// <param name="position">Position.</param>
        /// <param name="linkType">Link type.</param>
        /// <returns>Output <see cref="CmdD3DPlaceControlPointDynamic"/>.</returns>
        internal CmdD3DPlaceControlPointDynamic GetPlaceControlPointDynamicCommand(FlexDesigner designer, IControlPath parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, TransformProperty<LengthProperty> position, ApiLinkType linkType)
        {
            // Because no part is passed, either builder falls through to a plain
            // CmdD3DPlaceControlPointDynamic; the command is returned without being run, and the
            // link type is already set if it is a browse command.
            return GetPlacingCommand(designer, parentOcc, firstPoint, secondPoint, null, position, linkType) as CmdD3DPlaceControlPointDynamic;
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Builds the placement command for a non-ribbon path: it resolves the path, swaps virtual
        /// pins for their wrappers, checks that both points sit next to each other on the same
        /// renderable, then picks the insertion index.
        /// </summary>
        private CmdD3DPlaceControlPointBase GetPlaceControlPointCommand(FlexDesigner designer, IControlPath parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, TransformProperty<LengthProperty> position, ApiLinkType linkType, BaseLibraryPart part = null)
        {
            Validations.ValidateNonNullArguments(() => new object[]
            {
                parentOcc,
                firstPoint,
                secondPoint,
                position
            });

            // This resolves to null when parentOcc is not a BaseOccurrence or the accessed
            // occurrence is not an OccControlPath.
            ProjectCore.Occurrences.Designer.OccControlPath parentOccPath = (((parentOcc as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Full)) as OccControlPath);

            //If the parent is cable, take the first control path.
            if (parentOccPath is OccCable cable)
            {
                // A cable is handled through its top cable entity, which is the path whose control
                // point order is read below.
                parentOccPath = cable.GetTopCableEntity() as OccControlPath;
            }

            if (firstPoint is IOccVirtualPin)
            {
                // A virtual pin is replaced by its first IVirtualPinsWrapper parent, so the order
                // lookup below uses the wrapper's ID.
                firstPoint = ReplacePinWithParent(firstPoint);
            }

            if (secondPoint is IOccVirtualPin)
            {
                secondPoint = ReplacePinWithParent(secondPoint);
            }

            // Only bend-checking polycylinder renderables are kept; the renderable for the command
            // is picked from these by ID.
            IEnumerable<R3DPolycylinderBendChecking> renderables = parentOccPath.GetAllResponsibleRenderables().OfType<R3DPolycylinderBendChecking>();

            ValueHolderList xyz = position.GetValueHolderList();
            // Components 0, 1 and 2 of the position are taken as x, y and z and narrowed to float.
            Point3 point3 = new Point3((float)xyz[0].NumVal, (float)xyz[1].NumVal, (float)xyz[2].NumVal);

            // Each order entry pairs a renderable ID (Key) with the point's index (Value); only
            // the first entry is used, and a point not on the path gives a default pair whose Key
            // is null.
            var pointOrderFirst = parentOccPath.GetOrderOfControlPoint(firstPoint.ID).FirstOrDefault();
            var pointOrderSecond = parentOccPath.GetOrderOfControlPoint(secondPoint.ID).FirstOrDefault();

            //point does not respond to any renderable from path.
            if (pointOrderFirst.Key != pointOrderSecond.Key || pointOrderFirst.Key == null && pointOrderSecond.Key == null)
            {
                // Thrown when the points lie on different renderables, when only one lies on the
                // path, or when neither does.
                throw new NotSamePartOfPathException(string.Format("Some of the control points do not lie on control path {0}.", parentOcc.Name));
            }

            // there is no other controlPoint between point1 and point2 
            if (Math.Abs(pointOrderFirst.Value - pointOrderSecond.Value) != 1)
            {
                // Indices 3 and 4 pass; 3 and 5, or 3 and 3, are rejected.
                throw new ControlPointsAreNotNeighboringException("The control points are not adjacent to each other.");
            }

            // The index is the larger of the two orders: first 3 and second 4 keeps 4, while first
            // 4 and second 3 gives -1 below and switches to 4.
            int indexOfPoint = pointOrderSecond.Value;
            // The second point's key equals the first's after the check above; the result is null
            // if no bend-checking renderable has that ID.
            var renderable = renderables.FirstOrDefault(pc => pc.ID == pointOrderSecond.Key);

            if (indexOfPoint - pointOrderFirst.Value == (-1)) //right order needed - first index + 1
            {
                indexOfPoint = pointOrderFirst.Value;
            }

            if (part != null)
            {
                // Labels and cable ties get their own placement commands, and any other part type
                // falls through to a plain control point.
                switch (part)
                {
                    case LibLabel _:
                        return new CmdD3DPlaceLabelDynamic(designer, null, GetHpDGuidVer(part), parentOccPath, renderable, indexOfPoint, point3);
                    case LibCableTie _:
                        return new CmdD3DPlaceTieDynamic(designer, null, GetHpDGuidVer(part), parentOccPath, renderable, indexOfPoint, point3);
                    default:
                        break;
                }
            }

            return new CmdD3DPlaceControlPointDynamic(designer, parentOccPath, renderable, point3, indexOfPoint);
        }

        /// <summary>
        /// The ribbon variant searches every branch of both points for a shared one and passes both
        /// point IDs to the command in path order.
        /// </summary>
        private CmdD3DPlaceControlPointBase GetPlaceRibbonControlPointCommand(FlexDesigner designer, IOccRibbonCable parentOcc, IRibbonControlPoint firstPoint, IRibbonControlPoint secondPoint, TransformProperty<LengthProperty> position, BaseLibraryPart part = null)
        {
            Validations.ValidateNonNullArguments(() => new object[]
            {
                parentOcc,
                firstPoint,
                secondPoint,
                position
            });

            // The parent is accessed with a full data request and cast to OccFlatCable.
            OccFlatCable occFlatCable = (((parentOcc as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Full)) as OccFlatCable);

            ValueHolderList xyz = position.GetValueHolderList();
            Point3 point3 = new Point3((float)xyz[0].NumVal, (float)xyz[1].NumVal, (float)xyz[2].NumVal);

            // Both orders share the same branch key, so pointOrder1.Key below names the branch for
            // every command.
            var branchOrderId = FindOrderedControlPointsOnBranch(occFlatCable, firstPoint.ID, secondPoint.ID);
            var pointOrder1 = branchOrderId.Item1;
            var pointOrder2 = branchOrderId.Item2;

            // there is no other controlPoint between point1 and point2 
            if (Math.Abs(pointOrder1.Value - pointOrder2.Value) != 1)
            {
                throw new ControlPointsAreNotNeighboringException("The control points are not adjacent to each other.");
            }

            // With orders 5 and 4 the index becomes 5 and the points are swapped, so the command
            // always receives the lower-index point first.
            int indexOfPoint = pointOrder2.Value;

            if (indexOfPoint - pointOrder1.Value == (-1)) //right order needed - first index + 1
            {
                indexOfPoint = pointOrder1.Value;
                var temp = firstPoint;
                firstPoint = secondPoint;
                secondPoint = temp;
            }

            if (part != null)
            {
                switch (part)
                {
                    case LibLabel _:
                        return new CmdD3DPlaceLabelDynamic(designer, null, GetHpDGuidVer(part), occFlatCable, pointOrder1.Key, point3, indexOfPoint, firstPoint.ID, secondPoint.ID);
                    case LibCableTie _:
                        return new CmdD3DPlaceTieDynamic(designer, null, GetHpDGuidVer(part), occFlatCable, pointOrder1.Key, point3, indexOfPoint, firstPoint.ID, secondPoint.ID);
                    default:
                        break;
                }
            }

            return new CmdD3DPlaceControlPointDynamic(designer, occFlatCable, pointOrder1.Key, point3, indexOfPoint, firstPoint.ID, secondPoint.ID);
        }

        /// <summary>
        /// Returns the first pair of orders, one per point, that share a branch key; the first
        /// point's entries form the outer loop, so if several branches are shared the order of its
        /// entries decides which one is used.
        /// </summary>
        private (KeyValuePair<string, int>, KeyValuePair<string, int>) FindOrderedControlPointsOnBranch(OccFlatCable occ, string firstPointId, string secondPointId)
        {
            foreach (var order1 in occ.GetOrderOfControlPoint(firstPointId))
            {
                foreach (var order2 in occ.GetOrderOfControlPoint(secondPointId))
                {
                    if (order1.Key == order2.Key)
                    {
                        return (order1, order2);
                    }
                }
            }
            // Thrown when there is no shared branch, including when either point has no order
            // entries at all.
            throw new NotSamePartOfPathException("Some of the control points do not lie on the same control path.");
        }

        private GUIDVer GetHpDGuidVer(BaseLibraryPart part)
        {
            // Builds a GUIDVer for the command from the library part's GUID and version.
            return new GUIDVer(part.GuidVer.GUID, part.GuidVer.Version);
        }

        private IControlPoint GetControlPointOccurrence(FlexDesigner designer, IControlPath parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, BaseLibraryPart part, TransformProperty<LengthProperty> position, ApiLinkType linkType)
        {
            // The command is built and run here, unlike GetPlaceControlPointDynamicCommand, which
            // only builds it.
            CmdD3DPlaceControlPointBase cmd = GetPlacingCommand(designer, parentOcc, firstPoint, secondPoint, part, position, linkType);

            RunCommand(cmd);

            // Any status other than FINISHED_SUCCESSFUL is reported as a failed placement, and in
            // that case HpdAccessEnd is not called.
            if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
            {
                throw new PartPlacementFailedException("Placement of control point failed.");
            }

            HpdAccessEnd(designer);
            // The result is null if there is no occurrence factory for this document or if the
            // created occurrence does not map to an IControlPoint.
            return BaseOccsFactory.GetOccFactory(this)?.GetApiOccurrence(cmd.CreatedOccurrenceSorted.Occurrence) as IControlPoint;
        }

        private CmdD3DPlaceControlPointBase GetPlacingCommand(FlexDesigner designer, IControlPath parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, BaseLibraryPart part, TransformProperty<LengthProperty> position, ApiLinkType linkType)
        {
            CmdD3DPlaceControlPointBase cmd;
            //for ribbon cables control points needs to have ribbon control points as inputs
            if (parentOcc is IOccRibbonCable occFlat)
            {
                // On a ribbon cable both points must be ribbon control points; the message names
                // the first point that is not.
                if (!(firstPoint is IRibbonControlPoint firstRibbonCp))
                {
                    throw new ArgumentException($"{parentOcc.Name} is a ribbon cable but {firstPoint.Name} is not a ribbon control point");
                }

                if (!(secondPoint is IRibbonControlPoint secondRibbonCp))
                {
                    throw new ArgumentException($"{parentOcc.Name} is a ribbon cable but {secondPoint.Name} is not a ribbon control point");
                }

                cmd = GetPlaceRibbonControlPointCommand(designer, occFlat, firstRibbonCp, secondRibbonCp, position, part);
            }
            else
            {
                cmd = GetPlaceControlPointCommand(designer, parentOcc, firstPoint, secondPoint, position, linkType, part);
            }

            // Only browse-based commands take a link type; the cast maps the API enum to the core
            // enum by its numeric value.
            if (cmd is CmdD3DPlaceControlPointBrowseBase browseCmd)
            {
                browseCmd.LinkType = (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType;
            }

            return cmd;
        }

        private IControlPoint ReplacePinWithParent(IControlPoint point)
        {
            // Returns null when the point has no IVirtualPinsWrapper parent.
            return point.Parents.OfType<IVirtualPinsWrapper>()
                .FirstOrDefault();
        }

        private void CheckInputDataForMergeCps(CmdD3DMergeControlPointsDynamic cmd, OccControlPoint sourceCp, OccControlPoint destinationCp)
        {
            // Each point is checked separately so the message can say whether the merged or the
            // destination point was refused.
            if (!cmd.CanSelectOccurrence(sourceCp))
            {
                throw new ArgumentException("Merged point " + sourceCp.Name + " cannot be used for this command.");
            }

            if (!cmd.CanSelectOccurrence(destinationCp))
            {
                throw new ArgumentException("Destination point " + destinationCp.Name + " cannot be used for this command.");
            }
        }

        #endregion

        public IOccWire PlaceWire(LibWire wire, IPinBase pin1, IPinBase pin2, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            // An empty list places the wire with no middle control points.
            return PlaceWireInternal(wire, pin1, pin2, new List<TransformProperty<LengthProperty>>(), linkType);
        }

        public IOccWire PlaceWire(LibWire wire, IPinBase pin1, IPinBase pin2, List<TransformProperty<LengthProperty>> controlPointsPositions, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            // The positions become the wire's middle control points through PrepareDataPlaceWire.
            return PlaceWireInternal(wire, pin1, pin2, controlPointsPositions, linkType);
        }

        private IOccWire PlaceWireInternal(LibWire wire, IPinBase pin1, IPinBase pin2, List<TransformProperty<LengthProperty>> controlPointsPositions, ApiLinkType linkType)
        {
            try
            {
                // Only the wire is null-checked here; the pins and positions are handled by
                // PrepareDataPlaceWire.
                Validations.ValidateNonNullArgument(() => wire);

                DataPlaceWire data = PrepareDataPlaceWire(pin1, pin2, controlPointsPositions);
                FlexDesigner designer = PrepareDesigner();
                // The library entity is looked up by GUID and version and must be a Wire; any
                // other entity type is rejected.
                if (!(GetLibEntityFromLibrary(wire.GuidVer.GUID, wire.GuidVer.Version) is Wire wireLibEntity))
                {
                    throw new ArgumentException($"Part with guid {wire.GuidVer.GUID} and version {wire.GuidVer.Version} is not a wire.");
                }

                // Start and end pins, the end control points and the middle positions all come
                // from the prepared data, so the command gets them in the order
                // PrepareDataPlaceWire resolved.
                CmdD3DPlaceWireWithCPsDynamic cmd = new CmdD3DPlaceWireWithCPsDynamic(designer, wireLibEntity, data.StartPin, data.EndPin, data.StartCp, data.MiddleCPsPositions, data.EndCp, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                RunCommand(cmd);
                // The result is null if the command's output is not an IOccWire.
                return GetCmdResult(cmd) as IOccWire;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }
    }
}
