/*
 * Places special electrical components in a harness designer, either rapid capacitors, fuses,
 * lights, resistors and splices or library special components, and runs automatic and
 * semi-automatic routing. Each entry point follows one pattern: PrepareDesigner, build one or more
 * designer commands, RunCommand, HpdAccessEnd, with any exception passed through
 * ExceptionResolver.ResolveAllExceptions. GetSpecialComponentCommand picks the placement command
 * from the definition's runtime type and otherwise falls back to the library part. On a wire host,
 * SetControlPathForCommand ties the command to the segment between two adjacent control points. On
 * any other host, a batch places a control point, splits the host there and links the split point
 * to the new component. The routing methods fill the designer's selection set before running a
 * route command.
 */
using QUADATO.Harness.API.DataStructures.RapidPrototypes;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.API.Common.Enums;
using System.Linq.Expressions;
using ApiCommon = QUADATO.Harness.API.Common;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Commands.Recordable;
using IOccWire = QUADATO.Harness.API.Occurrences.Interfaces.IOccWire;

namespace QUADATO.Harness.API.Projects.Documents
{
    public abstract partial class Designer : GraphicDocument
    {
        ///<summary>
        ///<para>Executes the command(s) necessary to place a special component. Which command(s) are actually executed depends on the rapid special component definition.</para>
        ///</summary>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ExceptionInfo"/>
        ///<exception cref="QUADATO.Harness.API.Exceptions.InvalidOperationException">Exception like this are thrown when there is problem with document manager.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.NotImplementedCaseException">Exception like this are thrown when some unimplemented that require upgrade are called.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ConversionFailedException">Exception like this are thrown when value conversion failed.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.InvalidPropertyValueException">Exception like this are thrown when set property value is not in valid range.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ArgumentNullException">Exception like this are thrown when a value is null, that is not allowed to be null.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.PartPlacementFailedException">Exception like this are thrown when placement of special component failed.</exception>
        private IRapidSpecialComponent PlaceRapidSpecialComponent(RapidSpecialComponentDefinition definition, TransformProperty<LengthProperty> position)
        {
            try
            {
                // Validation runs inside the try, so a null definition or position is reported
                // through the same resolver as every other failure.
                ApiCommon.Validations.ValidateNonNullArguments(() => new object[] { definition, position });
                FlexDesigner designer = PrepareDesigner();

                // The part is null here. If definition is a subtype other than the five rapid
                // types handled in GetSpecialComponentCommand, that method throws
                // PartPlacementFailedException.
                CmdD3DPlaceSpecialComponentBase cmd = GetSpecialComponentCommand(designer, definition, position, null);

                // The first three value holders of position are read as X, Y and Z and narrowed to
                // float. Rotation always comes from ZeroRotation, so the component is placed
                // unrotated. For example, a position of (12.5, 0, -3) becomes Vector3(12.5f, 0f,
                // -3f).
                ValueHolderList positionVhList = position.GetValueHolderList();
                ValueHolderList rotationVhList = ZeroRotation.GetValueHolderList();
                Vector3 posVec = new Vector3((float)positionVhList[0].NumVal, (float)positionVhList[1].NumVal, (float)positionVhList[2].NumVal);
                Vector3 rotVec = new Vector3((float)rotationVhList[0].NumVal, (float)rotationVhList[1].NumVal, (float)rotationVhList[2].NumVal);
                cmd.SetPosRot(posVec, rotVec, null, null);

                RunCommand(cmd);

                // Any status other than FINISHED_SUCCESSFUL is reported as a placement failure,
                // not as a null result.
                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new PartPlacementFailedException("Placement of rapid special electrical component failed.");
                }

                HpdAccessEnd(designer);
                // The created core occurrence is wrapped as an API occurrence. The result is null
                // when this document has no factory or when the wrapper is not an
                // IRapidSpecialComponent.
                return BaseOccsFactory.GetOccFactory(this)?.GetApiOccurrence(cmd.CreatedOccurrence) as IRapidSpecialComponent;
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        private BaseOccurrence PlaceSpecialComponent(RapidSpecialComponentDefinition definition,
            ISpecialComponentHost parentOcc,
            IControlPoint firstPoint,
            IControlPoint secondPoint,
            TransformProperty<LengthProperty> position,
            ApiLinkType linkType,
            API.LibraryParts.BaseLibraryPart part = null)
        {
            try
            {
                ApiCommon.Validations.ValidateNonNullArguments(() => new object[] { parentOcc, firstPoint, secondPoint, position });

                // Whether the host is a wire decides between the two placement strategies below. A
                // wire host is placed into directly; any other host is split first.
                bool isWireHost = parentOcc is IOccWire;
                // The control path is read before validation of the part: the wire a component is
                // placed into, or the host that is split at the placed point.
                OccControlPath controlPathHpdOcc = (parentOcc as BaseOccurrence).HpdAccessBegin(ApiDataReaderRequest.Common) as OccControlPath;
                // Definition is left out of the null check above because a library part alone is
                // enough. Only the case where both are missing is rejected.
                if (part == null && definition == null)
                {
                    throw new Exceptions.ArgumentNullException("Not possible to place non-rapid special components without library part defined");
                }

                FlexDesigner designer = PrepareDesigner();

                // All steps go into one CommandBatchMulticommand and are started by a single
                // RunCommand call below. Rendering stays enabled during the batch.
                CommandBatchMulticommand batchCmd = new CommandBatchMulticommand(new Core.Commands.Recordable.InputProvider());
                batchCmd.SupressRender = false;

                var cmd = GetSpecialComponentCommand(designer, definition, position, part);
                // ApiLinkType is cast straight to the core LinkType, so both enums must keep
                // matching numeric values.
                cmd.LinkType = (Core.LibEntities.Enums.LinkType)linkType;
                // The linked-parts dialog is turned off so placement from the API needs no user
                // interaction.
                cmd.ShowLinkedPartsDialog = false;

                if (isWireHost)
                {
                    // For a wire host, the component goes into the wire between firstPoint and
                    // secondPoint, and no split or link commands are added.
                    SetControlPathForCommand(cmd, controlPathHpdOcc, firstPoint, secondPoint);
                }
                ValueHolderList positionVhList = position.GetValueHolderList();
                ValueHolderList rotationVhList = ZeroRotation.GetValueHolderList();
                Vector3 posVec = new Vector3((float)positionVhList[0].NumVal, (float)positionVhList[1].NumVal, (float)positionVhList[2].NumVal);
                Vector3 rotVec = new Vector3((float)rotationVhList[0].NumVal, (float)rotationVhList[1].NumVal, (float)rotationVhList[2].NumVal);
                cmd.SetPosRot(posVec, rotVec, null, null);

                batchCmd.AddCommand(cmd);

                // For any other host, three more commands follow the placement in this order:
                // place a control point, split the host at it, then link the split point to the
                // component.
                if (!isWireHost)
                {
                    // The same position and link type are passed, so the new control point sits
                    // where the component was placed.
                    var cmdPlaceControlPoint = GetPlaceControlPointDynamicCommand(designer, parentOcc, firstPoint, secondPoint, position, linkType);
                    batchCmd.AddCommand(cmdPlaceControlPoint);

                    var splitBundleCmd = new CmdD3DSplitBundleDynamic(designer, false);
                    batchCmd.AddCommand(splitBundleCmd);
                    splitBundleCmd.BeforeExecute += (sender, args) =>
                    {
                        // The split command runs after the control point is placed: the host path is
                        // split at that point, which is only known once the previous command has
                        // executed (017's CmdD3DPoint2Point splits a bundle the same way, without
                        // dividing, before linking its point to a special component).
                        (sender as CmdD3DSplitBundleDynamic).SetAffectedOccurrences(cmdPlaceControlPoint.CreatedOccurrenceSorted.Occurrence.ID, controlPathHpdOcc);
                    };

                    var cmdPointToPoint = new CmdD3DPoint2PointDynamic(designer);
                    batchCmd.AddCommand(cmdPointToPoint);
                    // Bound at execution time, after the split has run: the split point goes into the
                    // placed component, so both halves of the host end on it.
                    cmdPointToPoint.BeforeExecute += (sender, args) => (sender as CmdD3DPoint2PointDynamic).SetSourceDestination(splitBundleCmd.CretatedControlPoint, cmd.CreatedOccurrence);
                }

                // The BeforeExecute handlers read results of earlier commands in the batch. They
                // therefore depend on the commands executing in the order they were added.
                RunCommand(batchCmd);

                HpdAccessEnd(designer);
                // The return value is the API wrapper for the placed component, or null when this
                // document has no factory.
                return BaseOccsFactory.GetOccFactory(this)?.GetApiOccurrence(cmd.CreatedOccurrence);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        private CmdD3DPlaceSpecialComponentBase GetSpecialComponentCommand(FlexDesigner designer,
            RapidSpecialComponentDefinition definition,
            TransformProperty<LengthProperty> position,
            API.LibraryParts.BaseLibraryPart part)
        {
            // The first matching type pattern wins. A null definition matches none of them,
            // because type patterns never match null, so control falls through to the library-part
            // check.
            switch (definition)
            {
                case RapidCapacitorDefinition capacitor:
                    return GetPlaceRapidCapacitorCommand(designer, capacitor, position);
                case RapidFuseDefinition fuse:
                    return GetPlaceRapidFuseCommand(designer, fuse, position);
                case RapidLightDefinition light:
                    return GetPlaceRapidLightCommand(designer, light, position);
                case RapidResistorDefinition resistor:
                    return GetPlaceRapidResistorCommand(designer, resistor, position);
                case RapidSpliceDefinition splice:
                    return GetPlaceRapidSpliceCommand(designer, splice, position);
            }

            // The part must be a BaseLibSpecialComponent. Its GUID and version are copied onto the
            // command so the command places exactly that library revision.
            if (part is API.LibraryParts.BaseLibSpecialComponent)
            {
                var placeSpecialComponentCmd = GetPlaceCommand(part, designer) as CmdD3DPlaceSpecialComponentBase;
                placeSpecialComponentCmd.PartGuidVer = new Core.Common.GUIDVer(part.GuidVer.GUID, part.GuidVer.Version);
                return placeSpecialComponentCmd;
            }

            // Reached when the definition is none of the five rapid types and no special-component
            // library part was given.
            throw new PartPlacementFailedException("Placement of special electrical component failed.");
        }

        private CmdD3DPlaceRPCapacitor GetPlaceRapidCapacitorCommand(FlexDesigner designer, RapidCapacitorDefinition definition, TransformProperty<LengthProperty> position)
        {
            // The cast needs GetHpdDefinition to return an RPCapacitorDefinition. A null
            // definition falls back to a default RapidCapacitorDefinition.
            var rapidCapacitorDefinition = (Core.DataStructures.RPCapacitorDefinition)(definition?.GetHpdDefinition() ?? new RapidCapacitorDefinition().GetHpdDefinition());
            return new CmdD3DPlaceRPCapacitor(designer, rapidCapacitorDefinition);
        }

        private CmdD3DPlaceRPFuse GetPlaceRapidFuseCommand(FlexDesigner designer, RapidFuseDefinition definition, TransformProperty<LengthProperty> position)
        {
            // Same pattern as the capacitor: a null definition falls back to a default fuse
            // definition before conversion to the core type.
            var rapidFuseDefinition = (Core.DataStructures.RPFuseDefinition)(definition?.GetHpdDefinition() ?? new RapidFuseDefinition().GetHpdDefinition());
            return new CmdD3DPlaceRPFuse(designer, rapidFuseDefinition);
        }

        private CmdD3DPlaceRPSplice GetPlaceRapidSpliceCommand(FlexDesigner designer, RapidSpliceDefinition definition, TransformProperty<LengthProperty> position)
        {
            // Same pattern for splices: a default RapidSpliceDefinition is used when none is
            // given.
            var rapidSpliceDefinition = (Core.DataStructures.RPSpliceDefinition)(definition?.GetHpdDefinition() ?? new RapidSpliceDefinition().GetHpdDefinition());
            return new CmdD3DPlaceRPSplice(designer, rapidSpliceDefinition);
        }

        private CmdD3DPlaceRPLight GetPlaceRapidLightCommand(FlexDesigner designer, RapidLightDefinition definition, TransformProperty<LengthProperty> position)
        {
            // Same pattern for lights: a default RapidLightDefinition is used when none is given.
            var rapidLightDefinition = (Core.DataStructures.RPLightDefinition)(definition?.GetHpdDefinition() ?? new RapidLightDefinition().GetHpdDefinition());
            return new CmdD3DPlaceRPLight(designer, rapidLightDefinition);
        }

        private CmdD3DPlaceRPResistor GetPlaceRapidResistorCommand(FlexDesigner designer, RapidResistorDefinition definition, TransformProperty<LengthProperty> position)
        {
            // Same pattern for resistors: a default RapidResistorDefinition is used when none is
            // given.
            var rapidResistorDefinition = (Core.DataStructures.RPResistorDefinition)(definition?.GetHpdDefinition() ?? new RapidResistorDefinition().GetHpdDefinition());
            return new CmdD3DPlaceRPResistor(designer, rapidResistorDefinition);
        }

        private void SetControlPathForCommand(CmdD3DPlaceSpecialComponentBase cmd,
            OccControlPath path,
            IControlPoint firstPoint,
            IControlPoint secondPoint)
        {
            // Virtual pins are replaced by the result of ReplacePinWithParent before their IDs are
            // looked up on the path.
            if (firstPoint is IOccVirtualPin)
            {
                firstPoint = ReplacePinWithParent(firstPoint);
            }

            if (secondPoint is IOccVirtualPin)
            {
                secondPoint = ReplacePinWithParent(secondPoint);
            }

            // These are the path's bend-checking polycylinder renderables. One of them is picked
            // below by the ID found for the control points.
            var controlPathBendChecking = path.GetAllResponsibleRenderables().OfType<QUADATO.Harness.Graphics.Renderables.Lib3D.R3DPolycylinderBendChecking>();
            // Each pair gives a renderable ID as Key and the point's index along it as Value. When
            // the point is not on the path, FirstOrDefault yields a default pair whose Key is
            // null.
            var firstBendChecking = path.GetOrderOfControlPoint(firstPoint.ID).FirstOrDefault();
            var secondBendChecking = path.GetOrderOfControlPoint(secondPoint.ID).FirstOrDefault();

            // Both points must lie on the same polycylinder. Two null keys are equal but are still
            // rejected, because neither point was found.
            if (firstBendChecking.Key != secondBendChecking.Key || (firstBendChecking.Key == null && secondBendChecking.Key == null))
                throw new NotSamePartOfPathException($"Some of the control points do not lie on control path {path.Name}.");

            // The indices must differ by exactly one. For example, 3 and 4 pass, while 3 and 5 or
            // 4 and 4 throw.
            if (Math.Abs(firstBendChecking.Value - secondBendChecking.Value) != 1)
                throw new ControlPointsAreNotNeighboringException("The control points are not adjacent to each other.");

            var selectedBendChecking = controlPathBendChecking.FirstOrDefault(pc => pc.ID == secondBendChecking.Key);
            // The segment is identified by the larger of the two indices. First 4 and second 3
            // give -1, so 4 is used; first 3 and second 4 also give 4.
            int selectedBendCheckingIndex = secondBendChecking.Value;
            if (selectedBendCheckingIndex - firstBendChecking.Value == -1)
                selectedBendCheckingIndex = firstBendChecking.Value;

            cmd.SetControlPath(path, selectedBendChecking, selectedBendCheckingIndex);
        }

        public void AutoRouteAllWires()
        {
            try
            {
                FlexDesigner designer = PrepareDesigner();

                // Routes every wire of the designer; no selection is involved.
                CmdD3DAutoRouteWires cmd = new CmdD3DAutoRouteWires(designer);
                RunCommand(cmd); //To get command status properly.

                HpdAccessEnd(designer);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        public void AutoRouteAllCables()
        {
            try
            {
                FlexDesigner designer = PrepareDesigner();

                // Same as the wire variant, but the command routes all cables.
                CmdD3DAutoRouteCables cmd = new CmdD3DAutoRouteCables(designer);
                RunCommand(cmd); //To get command status properly.

                HpdAccessEnd(designer);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///<para>Auto routes set of objects on involved nodes.</para>
        ///</summary>
        public void AutoRoute(IEnumerable<IAutoRoutable> objects)
        {
            try
            {
                ApiCommon.Validations.ValidateNonNullArgument(() => objects);

                FlexDesigner designer = PrepareDesigner();

                // The selection is cleared first because CmdD3DAutoRouteSelected routes whatever
                // is in SelectSet. An empty objects sequence still runs the command with an empty
                // selection.
                designer.SelectSet.Clear();

                foreach (var occurrence in objects)
                {
                    var occurrenceHpd = GetOccurrenceById(occurrence);
                    // A wire that is not Independent belongs to a cable and is refused. Such wires
                    // can only be routed together with their cable.
                    if (occurrenceHpd is OccWire cableWire && !cableWire.Independent)
                    {
                        throw new Exceptions.CannotRouteCableWireException($"Cable wire {cableWire.NameWithParent} cannot be route.");
                    }
                    designer.SelectSet.Add(occurrenceHpd);
                }

                CmdD3DAutoRouteSelected cmd = new CmdD3DAutoRouteSelected(designer);
                RunCommand(cmd); //To get command status properly.

                HpdAccessEnd(designer);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///<para>Performs semi-auto routing of objects between 2 specified end points</para>
        ///</summary>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ExceptionInfo"/>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ArgumentException">Exception like this are thrown when some argument is null or out of range.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.InvalidOperationException">Exception like this are thrown when there is problem with document manager.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ConversionFailedException">Exception is thrown when size definitions of cable can not be converted properly.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.NoDirectRoutingConnectionException">Exception like this are thrown when no direct routing path can be found.</exception>
        public void SemiAutoRoute(IEnumerable<IRoutable> objects, IEndPointBase startPoint, IEndPointBase endPoint)
        {
            try
            {
                ApiCommon.Validations.ValidateNonNullArguments(() => new object[] { objects, startPoint, endPoint });

                FlexDesigner designer = PrepareDesigner();

                designer.SelectSet.Clear();

                foreach (var wire in objects)
                {
                    // The same cable-wire rule as in AutoRoute applies to each object routed
                    // between the two end points.
                    var wireHpd = GetOccurrenceById(wire);
                    if (wireHpd is OccWire cableWire && !cableWire.Independent)
                    {
                        throw new Exceptions.CannotRouteCableWireException($"Cable wire {cableWire.NameWithParent} cannot be route.");
                    }
                    designer.SelectSet.Add(wireHpd);
                }

                // The end points are cast with as, so an end point whose occurrence is not an
                // OccOrientedControlPoint reaches the command as null.
                var startPointHpd = GetOccurrenceById(startPoint) as OccOrientedControlPoint;
                var endPointHpd = GetOccurrenceById(endPoint) as OccOrientedControlPoint;

                var cmd = new CmdD3dDynamicRouteSemiAuto(designer, startPointHpd, endPointHpd);
                // TestRoute runs before the command executes. A missing path therefore produces an
                // exception that names both end points, instead of a command that fails later.
                if (!cmd.TestRoute())
                    throw new NoDirectRoutingConnectionException(
                        $"No direct routing path found between end points {startPoint.Name} ({startPoint.ID}) and {endPoint.Name} ({endPoint.ID}).");

                RunCommand(cmd); //To get command status properly.

                HpdAccessEnd(designer);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }
    }
}
