using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.DataStructures.RapidPrototypes;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore;
using ProjectCore = QUADATO.Harness.ProjectCore;
using LibParts = QUADATO.Harness.API.LibraryParts;
using API = QUADATO.Harness.API;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IOccCapacitor = QUADATO.Harness.API.Occurrences.Interfaces.IOccCapacitor;
using IOccFuse = QUADATO.Harness.API.Occurrences.Interfaces.IOccFuse;
using IOccLight = QUADATO.Harness.API.Occurrences.Interfaces.IOccLight;
using IOccResistor = QUADATO.Harness.API.Occurrences.Interfaces.IOccResistor;
using IOccSplice = QUADATO.Harness.API.Occurrences.Interfaces.IOccSplice;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Represents graphic document which can contain wires, special components entities
    /// </summary>
    public abstract partial class Designer : GraphicDocument
    {
        #region private support functions
        /// <summary>
        /// Checks if location of both pins is the same.
        /// </summary>
        /// <param name="connection">Cable connection</param>
        /// <returns>True or false value</returns>
        private bool IsConnectedToOnePin(Connection connection)
        {
            var pin1 = connection.Pin1;
            var pin2 = connection.Pin2;

            // Both pins are required here, and a missing pin throws. The ribbon variant below
            // returns false instead.
            if (pin1 == null || pin2 == null)
            {
                throw new Exceptions.ArgumentException("Connection invalid - at least one pin in connection is null.");
            }

            // get parent group for every pin:
            var parent1 = pin1.Parents.FirstOrDefault(p => p is IOccGroupedPin || p is ISpecialComponentBase) as IPinBase;
            var parent2 = pin2.Parents.FirstOrDefault(p => p is IOccGroupedPin || p is ISpecialComponentBase) as IPinBase;

            // True when the pins are the same pin, share a grouped-pin or special-component
            // parent, or one pin is itself the parent of the other. Workspace and workdesk
            // connection pins are left out of the shared-parent rule, so two pins under one of
            // those still count as separate. The null-safe comparison would make two parentless
            // pins look equal, which is why at least one parent must be non-null.
            if(pin1.ID == pin2.ID ||
                (parent1?.ID == parent2?.ID && (parent1 != null || parent2 != null) && !(parent1 is Occurrences.Workspace.OccWsConnectionPin) && !(parent1 is Occurrences.Workdesk.OccWdConnectionPin)) ||
                (pin1 is IOccGroupedPin groupedPin1 && groupedPin1.ID == parent2?.ID) || 
                (pin2 is IOccGroupedPin groupedPin2 && groupedPin2.ID == parent1?.ID) ||
                (pin1 is ISpecialComponentBase component1 && component1.ID == parent2?.ID) ||
                (pin2 is ISpecialComponentBase component2 && component2.ID == parent1?.ID)
                )
                return true;

            return false;
        }

        /// <summary>
        /// Checks if location of both pins is the same.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns></returns>
        private bool IsConnectedToOneRibbonPin(Connection connection)
        {
            var pin1 = connection.Pin1;
            var pin2 = connection.Pin2;

            // Unlike the grouped-pin check, an incomplete connection is simply reported as not
            // connected.
            if (pin2 == null || pin1 == null)
                return false;
            // The same pin on both ends counts as one ribbon pin even without a ribbon parent.
            if (pin1.ID == pin2.ID)
                return true;

            var parent1 = pin1.Parents.FirstOrDefault(p => p is IOccRibbonPin) as IPinBase;
            var parent2 = pin2.Parents.FirstOrDefault(p => p is IOccRibbonPin) as IPinBase;
            // If both parents are null, the IDs compare equal, so the inner check keeps pins
            // without a ribbon parent from matching.
            if (parent1?.ID == parent2?.ID)
                if (parent1 != null || parent2 != null)
                    return true;

            return false;
        }

        /// <summary>
        /// Connects the cable latent wires to the connection.
        /// </summary>
        /// <param name="placedCable">Cable occurrence to which latent wires are being connected</param>
        /// <param name="connections">List of connections.</param>
        /// <param name="designer">FlexDesigner Instance</param>
        private void ConnectCableLatentWires(OccCableForked placedCable, Dictionary<string, Connection> connections, FlexDesigner designer)
        {
            // The list is taken before any command runs, so wires that change while being
            // connected do not affect which wires are visited.
            var latentWires = placedCable.ChildrenFlat().OfType<OccLatentWire>().ToList();
            foreach (var latentWire in latentWires)
            {
                // Once there are no connections left to look up, the remaining wires are skipped.
                // The dictionary is not emptied here, so this only ends the loop when it was empty
                // from the start.
                if (connections.Count == 0)
                    return;

                // Connections are keyed by the latent wire's library ID. A wire with no entry
                // stays unconnected, and two wires sharing a library ID both take the same
                // connection.
                if (!connections.TryGetValue(latentWire.LibID, out Connection connection))
                    continue;
                // A connection with only one end is skipped rather than half-connected.
                if (connection.Pin1 == null || connection.Pin2 == null)
                    continue;

                // The lookup result is cast with 'as', so an ID that does not resolve to a pin
                // reaches the command as null.
                ProjectCore.IOccPin pin1 = GetOccurrenceById(connection.Pin1) as ProjectCore.IOccPin;
                ProjectCore.IOccPin pin2 = GetOccurrenceById(connection.Pin2) as ProjectCore.IOccPin;

                QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3DLatentWireActivateDynamic cmdConnectWire = 
                    new QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3DLatentWireActivateDynamic(
                        designer, 
                        latentWire, 
                        pin1, 
                        pin2, 
                        false);
                // One command runs per wire, so wires connected before a failing command stay
                // connected.
                RunCommand(cmdConnectWire);
            }
        }

        /// <summary>
        /// Gets list of temporary branch infos.
        /// </summary>
        /// <param name="apiBranches">API's List of RibbonCableInputBranchInfos</param>
        /// <returns>HPD List of TemporaryBranchInfos </returns>
        private List<TemporaryBranchInfo> GetHpdBranchesInfo(List<RibbonCableInputBranchInfo> apiBranches)
        {
            // Each API branch maps one to one to a temporary branch, in the same order. Start and
            // end points that are not base occurrences, or that do not resolve to a control point,
            // become null.
            return apiBranches.Select(b => new TemporaryBranchInfo(
                (int)(b.FirstWireIndex.Value),
                (int)(b.WireCount.Value),
                ((b.StartingPoint as BaseOccurrence)?.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full)) as OccControlPoint,
                ((b.EndPoint as BaseOccurrence)?.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full)) as OccControlPoint,
                CreateRibbonCableControlPointsPositions(b.BranchControlPoints))
            ).ToList();
        }
        #endregion

        #region BaseMethods

        #region Complex entities

        /// <summary>
        /// Creates and places a new complex entity.
        /// </summary>
        /// <param name="occurrences">Additional occurrences in place position.</param>
        /// <returns>Occurrence representation of the created complex entity.</returns>
        /// <exception cref="ArgumentException">Thrown when passed complex entities are null.</exception>
        /// <exception cref="ApiException">Throw when anything went wrong.</exception>
        public IOccComplexEntity AddNewComplexEntity(IEnumerable<IComplexEntityAddable> occurrences = null)
        {
            try
            {
                // The parameter defaults to null, but null is rejected here, so callers must pass
                // a collection even if it is empty.
                Common.Validations.ValidateNonNullArgumentsWithCollections(() => new[] { occurrences });

                // The designer must be prepared before the create command runs, and it is released
                // right after, before entities are added.
                var hpdDesigner = PrepareDesigner();
                // A copy is taken so children can be removed below without changing the caller's
                // collection.
                var hpdOccs = occurrences.ToList();

                //create complex entities
                var cmdAddComplexEnt = new QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities.CmdD3DComplexEntityCreateDynamic(hpdDesigner);
                RunCommand(cmdAddComplexEnt);

                // unlock designer after command to write to ssot
                HpdAccessEnd(hpdDesigner);

                // Instantiate an api complex entity from the newly-created hpd component
                var apiDemand = OccFactory.GetApiOccurrence(cmdAddComplexEnt.Occurrence) as IOccComplexEntity;

                // Avoid a non-deterministic behavior. A child occurrence might or might not be child of its parent,
                // therefore we need to remove all the children from the input list to prevent the adding of children to the parent.
                foreach (var parentOfChild in hpdOccs.Where(o => o is IOccAssemblyBase).ToList())
                {
                    // A child is dropped when its parent is also in the input, so it is added only
                    // through that parent. Only occurrences that are assemblies are treated as
                    // parents.
                    foreach (var child in parentOfChild.Children.Where(c => hpdOccs.Any(o => o.ID == c.ID)))
                        hpdOccs.Remove(child as IComplexEntityAddable);
                }

                // add the selected occurrences to the newly created complex entity
                foreach (var hpdOccurrence in hpdOccs)
                    hpdOccurrence.AddToComplexEntity(apiDemand);

                return apiDemand;
            }
            catch (Exception ex)
            {
                // Every failure is rethrown through the resolver, so callers see API exceptions
                // rather than raw ones.
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Export selected complex entities.
        /// </summary>
        /// <param name="entities">Complex entities to export.</param>
        /// <param name="path">Path which complex entities should be exported.</param>
        /// <exception cref="ArgumentException">Thrown when passed complex entities are null or path is null or empty.</exception>
        public void ExportComplexEntity(IEnumerable<IOccComplexEntity> entities, string path)
        {
            try
            {
                // Only null is checked here. An empty path is left to the export command.
                Common.Validations.ValidateNonNullArgument(() => entities);
                Common.Validations.ValidateNonNullArgument(() => path);

                var hpdEntities = new List<OccComplexEntity>();

                foreach (var entity in entities)
                {
                    // A single null entry aborts the whole export before anything is written.
                    if (entity == null)
                    {
                        throw new Exceptions.ArgumentException("Collections of entities contains at least one null entity.");
                    }

                    // Entities whose underlying occurrence cannot be accessed are skipped silently
                    // rather than failing the export.
                    var entity1 = (entity as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (entity1 != null)
                    {
                        // Access is ended right after the reference is taken, so the export works
                        // with references that are no longer held open.
                        hpdEntities.Add(entity1 as OccComplexEntity);
                        (entity as BaseOccurrence).HpdAccessEnd(entity1);
                    }
                }

                // The designer is prepared only after the entity list is built, so it is not held
                // while entities are being read.
                var designer = PrepareDesigner();
                try
                {
                    //export complex entity
                    var cmdExportComplexEnt = new QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities.CmdD3DComplexEntityExportSilent(designer, hpdEntities, path);
                    RunCommand(cmdExportComplexEnt);
                }
                finally
                {
                    HpdAccessEnd(designer);
                }
            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Import complex entities from path.
        /// </summary>
        /// <param name="path">Path, where from complex entity should be imported.</param>
        /// <returns>Occurrences of successfully imported complex entities.</returns>
        /// <exception cref="ArgumentException">Thrown when passed path is null or empty.</exception>
        /// <exception cref="FileLoadException">Thrown when validation of imported complex entity failed.</exception>
        /// <exception cref="ProjectCore.Exceptions.DocumentImportFailedException">Thrown when import failed.</exception>
        public IEnumerable<IOccComplexEntity> ImportComplexEntity(string path)
        {
            try
            {
                Common.Validations.ValidateNonNullArgument(() => path);

                var designer = PrepareDesigner();
                var cmdImportCE = new QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities.CmdD3DComplexEntityImportSilent(designer, path);
                try
                {
                    RunCommand(cmdImportCE);
                }
                finally
                {
                    // The designer is released before the results are converted.
                    HpdAccessEnd(designer);
                }

                // The conversion is deferred, so API occurrences are created only when the result
                // is enumerated, and again on each enumeration. An entry that is not a complex
                // entity becomes null.
                return cmdImportCE.CreatedOccurrences.Select(o => OccFactory.GetApiOccurrence(o) as IOccComplexEntity);
            }
            catch (System.Exception ex)
            {
                // File-load and import-failure exceptions pass through unchanged. All other
                // exceptions are resolved as usual.
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(FileLoadException), typeof(ProjectCore.Exceptions.DocumentImportFailedException));
            }
        }
        #endregion

        #region Splice
        /// <summary>
        /// Places the splice.
        /// </summary>
        /// <param name="part">The part of wich the splice is derived from.</param>
        /// <param name="parentOcc">The bundle occurrence onto which the new wire is being connected to.</param>
        /// <param name="firstPoint">The first control point out from two in a splice. Splice has two control points.</param>
        /// <param name="secondPoint">The second control point out from two in a splice. Splice has two control points.</param>
        /// <param name="position">The position.</param>
        /// <param name="linkType">Link type (mandatory, optional, asymmetric).</param>
        /// <returns> New occurrence of splice</returns>
        public IOccSplice PlaceSplice(LibParts.LibSplice part, Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, ApiProperties.TransformProperty<ApiProperties.LengthProperty> position, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            // The result is cast with 'as', so the caller gets null if the placed component is not
            // a splice. The same applies to the other typed placements below.
            return PlaceSpecialComponentOnBundle(parentOcc, firstPoint, secondPoint, position, part, linkType) as IOccSplice;
        }
        #endregion

        #region Fuse
        /// <summary>
        /// Places the fuse.
        /// </summary>
        /// <param name="part">The part of wich the fuse is derived from.</param>
        /// <param name="parentOcc">The bundle occurrence onto which the new wire is being connected to.</param>
        /// <param name="firstPoint">The first control point out from two in a fuse. Fuse has two control points.</param>
        /// <param name="secondPoint">The second control point out from two in a fuse. Fuse has two control points.</param>
        /// <param name="position">The position.</param>
        /// <param name="linkType">Link type (mandatory, optional, asymmetric).</param>
        /// <returns> New occurrence of fuse</returns>
        public IOccFuse PlaceFuse(LibParts.LibFuse part, Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, ApiProperties.TransformProperty<ApiProperties.LengthProperty> position, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            return PlaceSpecialComponentOnBundle(parentOcc, firstPoint, secondPoint, position, part, linkType) as IOccFuse;
        }
        #endregion

        #region Light
        /// <summary>
        /// Places the light.
        /// </summary>
        /// <param name="part">The part of wich the light is derived from.</param>
        /// <param name="parentOcc">The bundle occurrence onto which the new wire is being connected to.</param>
        /// <param name="firstPoint">The first control point out from two in a light. Light has two control points.</param>
        /// <param name="secondPoint">The second control point out from two in a light. Light has two control points.</param>
        /// <param name="position">The position.</param>
        /// <param name="linkType">Link type (mandatory, optional, asymmetric).</param>
        /// <returns> New occurrence of light</returns>
        public IOccLight PlaceLight(LibParts.LibLight part, Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, ApiProperties.TransformProperty<ApiProperties.LengthProperty> position, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            return PlaceSpecialComponentOnBundle(parentOcc, firstPoint, secondPoint, position, part, linkType) as IOccLight;
        }
        #endregion

        #region Capacitor
        /// <summary>
        /// Places the capacitor.
        /// </summary>
        /// <param name="part">The part of wich the capacitor is derived from.</param>
        /// <param name="parentOcc">The bundle occurrence onto which the new wire is being connected to.</param>
        /// <param name="firstPoint">The first control point out from two in a capacitor. Capacitor has two control points.</param>
        /// <param name="secondPoint">The second control point out from two in a capacitor. Capacitor has two control points.</param>
        /// <param name="position">The position.</param>
        /// <param name="linkType">Link type (mandatory, optional, asymmetric).</param>
        /// <returns> New occurrence of capacitor</returns>
        public IOccCapacitor PlaceCapacitor(LibParts.LibCapacitor part, Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, ApiProperties.TransformProperty<ApiProperties.LengthProperty> position, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            return PlaceSpecialComponentOnBundle(parentOcc, firstPoint, secondPoint, position, part, linkType) as IOccCapacitor;
        }
        #endregion

        #region Resistor
        /// <summary>
        /// Places the resistor.
        /// </summary>
        /// <param name="part">The part of wich the resistor is derived from.</param>
        /// <param name="parentOcc">The bundle occurrence onto which the new wire is being connected to.</param>
        /// <param name="firstPoint">The first control point out from two in a resistor. Resistor has two control points.</param>
        /// <param name="secondPoint">The second control point out from two in a resistor. Resistor has two control points.</param>
        /// <param name="position">The position.</param>
        /// <returns> New occurrence of resistor</returns>
        /// <param name="linkType">Link type (mandatory, optional, asymmetric).</param>
        public IOccResistor PlaceResistor(LibParts.LibResistor part, Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, ApiProperties.TransformProperty<ApiProperties.LengthProperty> position, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            return PlaceSpecialComponentOnBundle(parentOcc, firstPoint, secondPoint, position, part, linkType) as IOccResistor;
        }
        #endregion

        #region Special components

        /// <summary>
        /// Places the special component.
        /// </summary>
        /// <param name="parentOcc">The bundle occurrence onto which the special component is being connected.</param>
        /// <param name="firstPoint">The first control point out from two.</param>
        /// <param name="secondPoint">The second control point out from two.</param>
        /// <param name="position">The position (keye-in).</param>
        /// <param name="part">The part.</param>
        /// <param name="linkType">Type of link (Mandatory, Optional, Asymmetric).</param>
        /// <returns>New occurrence of special component</returns>
        internal ISpecialComponentBase PlaceSpecialComponentOnBundle(Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, 
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position, LibParts.BaseLibSpecialComponent part, ApiLinkType linkType)
        {
            // A null definition together with a library part selects placement from the part. The
            // rapid overloads pass a definition and no part.
            return PlaceSpecialComponent(null, parentOcc, firstPoint, secondPoint, position, linkType, part) as ISpecialComponentBase;
        }
        #endregion

        #region Rapid special components

        #region Rapid capacitor
        /// <summary>
        /// Places the rapid capacitor (no special component).
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="position">The position (key-in).</param>
        /// <returns> New occurrence of rapid capacitor</returns>
        public IOccRapidCapacitor PlaceRapidCapacitor(RapidCapacitorDefinition definition,
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position)
        {
            // This overload takes no host bundle or control points, and delegates to the separate
            // rapid placement path.
            return this.PlaceRapidSpecialComponent(definition, position) as IOccRapidCapacitor;
        }

        /// <summary>
        /// Places the rapid capacitor.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="parentOcc">The bundle occurrence onto which the rapid capacitor is being connected.</param>
        /// <param name="firstPoint">The first control point out from two.</param>
        /// <param name="secondPoint">The second control point out from two.</param>
        /// <param name="position">The position (key-in).</param>
        /// <returns>New occurrence of rapid capacitor</returns>
        public IOccRapidCapacitor PlaceRapidCapacitor(RapidCapacitorDefinition definition, Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint,
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position)
        {
            // Rapid components are always placed with link type None, so they have no mandatory,
            // optional or asymmetric link. The other rapid overloads follow the same rule.
            return PlaceSpecialComponent(definition, parentOcc, firstPoint, secondPoint, position, ApiLinkType.None) as IOccRapidCapacitor;
        }
        #endregion

        #region Rapid fuse
        /// <summary>
        /// Places the rapid fuse (no special component).
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="position">The position (key-in).</param>
        /// <returns> New occurrence of rapid fuse</returns>
        public IOccRapidFuse PlaceRapidFuse(RapidFuseDefinition definition,
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position)
        {
            return this.PlaceRapidSpecialComponent(definition, position) as IOccRapidFuse;
        }

        /// <summary>
        /// Places the rapid fuse.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="parentOcc">The bundle occurrence onto which the rapid fuse is being connected.</param>
        /// <param name="firstPoint">The first control point out from two.</param>
        /// <param name="secondPoint">The second control point out from two.</param>
        /// <param name="position">The position (key-in).</param>
        /// <returns>New occurrence of rapid fuse</returns>
        public IOccRapidFuse PlaceRapidFuse(RapidFuseDefinition definition, Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint,
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position)
        {
            return PlaceSpecialComponent(definition, parentOcc, firstPoint, secondPoint, position, ApiLinkType.None) as IOccRapidFuse;
        }
        #endregion

        #region Rapid light
        /// <summary>
        /// Places the rapid light (no special component).
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="position">The position (key-in).</param>
        /// <returns> New occurrence of rapid light</returns>
        public IOccRapidLight PlaceRapidLight(RapidLightDefinition definition,
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position)
        {
            return this.PlaceRapidSpecialComponent(definition, position) as IOccRapidLight;
        }

        /// <summary>
        /// Places the rapid light.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="parentOcc">The bundle occurrence onto which the rapid light is being connected.</param>
        /// <param name="firstPoint">The first control point out from two.</param>
        /// <param name="secondPoint">The second control point out from two.</param>
        /// <param name="position">The position (key-in).</param>
        /// <returns>New occurrence of rapid light</returns>
        public IOccRapidLight PlaceRapidLight(RapidLightDefinition definition, Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint,
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position)
        {
            return PlaceSpecialComponent(definition, parentOcc, firstPoint, secondPoint, position, ApiLinkType.None) as IOccRapidLight;
        }
        #endregion

        #region Rapid resistor
        /// <summary>
        /// Places the rapid resistor (no special component).
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="position">The position (key-in).</param>
        /// <returns> New occurrence of rapid resistor</returns>
        public IOccRapidResistor PlaceRapidResistor(RapidResistorDefinition definition,
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position)
        {
            return this.PlaceRapidSpecialComponent(definition, position) as IOccRapidResistor;
        }

        /// <summary>
        /// Places the rapid resistor.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="parentOcc">The bundle occurrence onto which the rapid resistor is being connected.</param>
        /// <param name="firstPoint">The first control point out from two.</param>
        /// <param name="secondPoint">The second control point out from two.</param>
        /// <param name="position">The position (key-in).</param>
        /// <returns>New occurrence of rapid resistor</returns>
        public IOccRapidResistor PlaceRapidResistor(RapidResistorDefinition definition, Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint,
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position)
        {
            return PlaceSpecialComponent(definition, parentOcc, firstPoint, secondPoint, position, ApiLinkType.None) as IOccRapidResistor;
        }
        #endregion

        #region Rapid splice
        /// <summary>
        /// Places the rapid splice (no special component).
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="position">The position (key-in).</param>
        /// <returns> New occurrence of rapid splice</returns>
        public IOccRapidSplice PlaceRapidSplice(RapidSpliceDefinition definition,
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position)
        {
            return this.PlaceRapidSpecialComponent(definition, position) as IOccRapidSplice;
        }

        /// <summary>
        /// Places the rapid splice.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="parentOcc">The bundle occurrence onto which the rapid splice is being connected.</param>
        /// <param name="firstPoint">The first control point out from two.</param>
        /// <param name="secondPoint">The second control point out from two.</param>
        /// <param name="position">The position (key-in).</param>
        /// <returns>New occurrence of rapid splice</returns>
        public IOccRapidSplice PlaceRapidSplice(RapidSpliceDefinition definition, Occurrences.Interfaces.ISpecialComponentHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint,
            ApiProperties.TransformProperty<ApiProperties.LengthProperty> position)
        {
            return PlaceSpecialComponent(definition, parentOcc, firstPoint, secondPoint, position, ApiLinkType.None) as IOccRapidSplice;
        }
        #endregion

        #endregion

        #endregion
    }
}
