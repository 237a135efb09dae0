/*
 * Turns core cable-drawing occurrences from the project model into API wrapper objects that carry
 * the same ID. Get2DApiOccurrence switches on the runtime type of a core occurrence and returns a
 * new wrapper. Protections, leading parts, connectable objects, pins and nodes go to helpers that
 * pick the wrapper from a subtype, an enum value, pin flags or the node's master cable element.
 * The remaining overrides fill the base factory's creation hooks, each building one fixed wrapper
 * type from a given ID for tables, symbols, drawing parts and geometry. A null result means this
 * factory has no wrapper for that input.
 */
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;

namespace QUADATO.Harness.API.Internal.Factories
{
    /// <summary>
    /// Derives from Base2DOccsFactory and overrides its creation hooks with cable-drawing wrapper
    /// types, so the base class's shared logic yields cable-drawing wrappers when it runs through
    /// this subclass.
    /// </summary>
    internal class CdOccsFactory : Base2DOccsFactory
    {
        protected override Base2DOccurrence Get2DApiOccurrence(BaseOccurrence occ)
        {
            // Cases are tried from top to bottom and the first type pattern that matches wins. C#
            // rejects a case that an earlier case already covers, so a subtype's case must stay
            // above its base type's case when the list is reordered.
            switch (occ)
            {
                case OccCCapacitor capacitor:
                    // Each wrapper here is built from occ.ID alone; this method copies no other
                    // data from the core occurrence into it.
                    return new OccCdCapacitor(occ.ID);

                case OccCFuse fuse:
                    return new OccCdFuse(occ.ID);

                case OccCLight light:
                    return new OccCdLight(occ.ID);

                case OccCResistor resistor:
                    return new OccCdResistor(occ.ID);

                case OccCSplicePoint spliceOcc:
                    return new OccCdSplice(occ.ID);

                case OccCCable cableOcc:
                    return new OccCdCable(occ.ID);

                case OccCTie tie:
                    return new OccCdCableTie(occ.ID);

                case OccCClip clip:
                    return new OccCdClip(occ.ID);

                case OccCLabel label:
                    return new OccCdLabel(occ.ID);

                case OccCInsulator insOcc:
                    return new OccCdInsulator(occ.ID);

                case OccCShield shieldOcc:
                    return new OccCdShield(occ.ID);

                case OccCCableShieldWire shieldWire:
                    return new OccCdShieldWire(occ.ID);

                case OccCTwist twist:
                    return new OccCdCablesTwist(occ.ID);

                case OccCCableWire wireOcc:
                    return new OccCdCableWire(occ.ID);

                case OccCNode nodeOcc:
                    // The node wrapper depends on which cable element the node belongs to, so the
                    // choice is deferred to CreateNodeOcc instead of mapping the type directly.
                    return CreateNodeOcc(occ);

                case OccCControlPathEndSymbol endControlPathSymbol:
                    return new OccCdConnectableObjectEndSymbol(occ.ID);

                case OccCBundle bundle:
                    return new OccCdBundle(occ.ID);

                case OccCTwistAH twistAH:
                    return new OccCdTwist(occ.ID);

                case OccCBundleProtection protection:
                    // The concrete protection type decides the wrapper; an unrecognised protection
                    // subtype comes back as null.
                    return CreateProtectionOccurrence(protection);

                case OccCConnectableObject connector:
                    // For connectable objects the wrapper is chosen by the ConnectableObjectType
                    // enum value, not by the class, and this path never returns null.
                    return CreateConnectorOccurrence(connector);

                case OccNText text:
                    return new OccCdText(occ.ID);

                case OccNPrintFrame plotFrame:
                    return new OccCdPlotFrame(occ.ID);

                case OccCCableUnit cableUnit:
                    return new OccCdCableUnit(occ.ID);

                case OccCAttachedPart attachedPart:
                    return new OccCdAccessory(occ.ID);

                case OccCPin pin:
                    // Pins map to one of four wrappers according to flags on the pin instance, not
                    // according to its type.
                    return CreatePinOccurrence(pin);

                case OccCCoatingPoint coatingPoint:
                    return new OccCdCoatingPoint(occ.ID);

                case OccCControlPoint controlPoint:
                    return new OccCdControlPoint(occ.ID);

                case OccCControlPathSegment ctrlPathSegment:
                    return new OccCdControlPathSegment(occ.ID);

                case OccCSegment segment:
                    return new OccCdSegment(occ.ID);

                case OccCShrinkTubeOverlap tubeOverlap:
                    return new OccCdShrinkTubingOverlap(occ.ID);

                case OccCLeadingPartBase leadingPart:
                    // A leading-part base that is not a loop, grommet or plain leading part makes
                    // the helper return null.
                    return CreateLeadingPartOccurrence(leadingPart);

                case OccCOuterDimension outerDimension:
                    return new OccCdOuterDimension(occ.ID);

                case OccCLeadingPartEndNode leadingPartEndNode:
                    return new OccCdLeadingPoint(occ.ID);

                case OccCTerminalStrip terminalStrip:
                    return new OccCdTerminalStrip(occ.ID);

                case OccCWireTerminal wireTerminalOcc:
                    // A standalone OccCWireTerminal gets the non-graph wrapper, while a
                    // connectable object whose type is WireTerminal gets OccCdWireTerminalGraph in
                    // CreateConnectorOccurrence.
                    return new OccCdWireTerminalNonGraph(occ.ID);

                case OccCWire wireOcc:
                    return new OccCdWire(occ.ID);

                case OccNBOMAnnotation balloon:
                    return new OccCdBalloon(occ.ID);

                case OccNAnnotation annotation:
                    return new OccCdAnnotation(occ.ID);

                // Any occurrence type not listed above produces null instead of an exception.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Narrows a leading part to its concrete subtype, with the same first-match ordering as
        /// the main switch.
        /// </summary>
        private Base2DOccurrence CreateLeadingPartOccurrence(OccCLeadingPartBase leadingPart)
        {
            switch (leadingPart)
            {
                case OccCLoop loopOcc:
                    return new OccCdLoop(leadingPart.ID);

                case OccCGrommet gromMetOcc:
                    return new OccCdGrommet(leadingPart.ID);

                case OccCLeadingPart leadingPartOcc:
                    return new OccCdLeadingPart(leadingPart.ID);

                default:
                    return null;
            }
        }

        /// <summary>
        /// This switch has no default branch; a protection matching none of the six cases falls out
        /// of it to the null return below.
        /// </summary>
        private Base2DOccurrence CreateProtectionOccurrence(OccCBundleProtection protection)
        {
            switch (protection)
            {
                case OccCBraidedSleeve braidedSleeveOcc:
                    return new OccCdBraidedSleeve(protection.ID);

                case OccCFlexTubing flexTubingOcc:
                    return new OccCdFlexibleTubing(protection.ID);

                case OccCLoom loomOcc:
                    return new OccCdLoom(protection.ID);

                case OccCShrinkTubing shrinkOcc:
                    return new OccCdShrinkTubing(protection.ID);

                case OccCWrapTape wrapTape:
                    return new OccCdWrapTape(protection.ID);

                case OccCSurfaceProtection surfaceProtection:
                    return new OccCdSurfaceProtection(protection.ID);
            }

            return null;
        }

        /// <summary>
        /// Reads the connector's ConnectableObjectType and returns the matching wrapper. For
        /// example, Terminal yields OccCdTerminal, and any enum value not listed falls to the
        /// default and yields a generic OccCdConnector.
        /// </summary>
        private Base2DOccurrence CreateConnectorOccurrence(OccCConnectableObject connector)
        {
            switch (connector.ConnectableObjectType)
            {
                case Core.LibEntities.Enums.ConnectableObject2DType.ConnectableObject:
                    return new OccCdConnectableObject(connector.ID);

                case Core.LibEntities.Enums.ConnectableObject2DType.Terminal:
                    return new OccCdTerminal(connector.ID);

                case Core.LibEntities.Enums.ConnectableObject2DType.WireTerminal:
                    return new OccCdWireTerminalGraph(connector.ID);

                case Core.LibEntities.Enums.ConnectableObject2DType.SensorSwitchPushbutton:
                    return new OccCdSensorSwitchPushbutton(connector.ID);

                case Core.LibEntities.Enums.ConnectableObject2DType.SignalDevice:
                    return new OccCdSignalDevice(connector.ID);

                case Core.LibEntities.Enums.ConnectableObject2DType.RelayContactor:
                    return new OccCdRelayContactor(connector.ID);

                case Core.LibEntities.Enums.ConnectableObject2DType.Assembly:
                    return new OccCdAssembly(connector.ID);

                case Core.LibEntities.Enums.ConnectableObject2DType.Device:
                    return new OccCdDevice(connector.ID);

                default:
                    return new OccCdConnector(connector.ID);
            }
        }

        /// <summary>
        /// The flags are checked in a fixed order and the first one set decides the result. A pin
        /// with both IsSuperPin and IsDummyPin set becomes an OccCdGroupedPin, and a pin with none
        /// of the three flags becomes a plain OccCdPin.
        /// </summary>
        private Base2DOccurrence CreatePinOccurrence(OccCPin pin)
        {
            if (pin.IsSuperPin)
                return new OccCdGroupedPin(pin.ID);

            if (pin.IsConnectionPin)
                return new OccCdConnectionPin(pin.ID);

            if (pin.IsDummyPin)
                return new OccCdAuxiliaryPin(pin.ID);

            return new OccCdPin(pin.ID);
        }

        /// <summary>
        /// This table hook and the ones after it wrap the given id in the matching cable-drawing
        /// table type without checking it. An empty or null id is passed on unchanged.
        /// </summary>
        protected override Base2DOccurrence CreateNotesTable(string id)
        {
            return new OccCdNotesTable(id);
        }

        protected override Base2DOccurrence CreateConnectorTable(string id)
        {
            return new OccCdConnectorTable(id);
        }

        protected override Base2DOccurrence CreateCapacitorTable(string id)
        {
            return new OccCdCapacitorTable(id);
        }

        protected override Base2DOccurrence CreateFuseTable(string id)
        {
            return new OccCdFuseTable(id);
        }

        protected override Base2DOccurrence CreateSpliceTable(string id)
        {
            return new OccCdSpliceTable(id);
        }

        protected override Base2DOccurrence CreateLightTable(string id)
        {
            return new OccCdLightTable(id);
        }

        protected override Base2DOccurrence CreateResistorTable(string id)
        {
            return new OccCdResistorTable(id);
        }

        protected override Base2DOccurrence CreateControlPathTable(string id)
        {
            return new OccCdControlPathTable(id);
        }

        protected override Base2DOccurrence CreateCableUnitsTable(string id)
        {
            return new OccCdCableUnitsTable(id);
        }

        protected override Base2DOccurrence CreateBomTable(string id)
        {
            return new OccCdBOMTable(id);
        }

        protected override Base2DOccurrence CreatePatternLegendTable(string id)
        {
            return new OccCdPatternLegendTable(id);
        }

        protected override Base2DOccurrence CreateSurfProtectionTable(string id)
        {
            return new OccCdSurfProtectionTable(id);
        }

        protected override Base2DOccurrence CreateWireRunTable(string id)
        {
            return new OccCdWireRunTable(id);
        }

        protected override Base2DOccurrence CreateAccessoryListTable(string id)
        {
            return new OccCdAccessoryListTable(id);
        }

        protected override Base2DOccurrence CreatePartAccessoryTable(string id)
        {
            return new OccCdPartAccessoryTable(id);
        }

        /// <summary>
        /// Returns null for every id, so this factory produces no harness-table wrapper.
        /// </summary>
        protected override Base2DOccurrence CreateHarnessesTable(string id)
        {
            return null;
        }

        /// <summary>
        /// Asks the node's parent organizer for its first master occurrence of type
        /// OccCCableElement. The as cast gives null when that result is not a cable element, and
        /// null matches no type pattern, so it falls to the default wire-end wrapper. For example,
        /// a node whose master is a shield becomes OccCdShieldEnd, and a node with no cable-element
        /// master becomes OccCdWireEnd.
        /// </summary>
        private Base2DOccurrence CreateNodeOcc(BaseOccurrence occ)
        {
            // A null ParentOrganizer here would throw before the switch runs, so every node
            // occurrence passed in needs an organizer.
            switch (occ.ParentOrganizer.GetMasterOccsFirstIs<OccCCableElement>(occ) as OccCCableElement)
            {
                case OccCCableShieldWire shieldWireOcc:
                    return new OccCdShieldWireEnd(occ.ID);

                case OccCShield shieldOcc:
                    return new OccCdShieldEnd(occ.ID);

                case OccCInsulator insOcc:
                    return new OccCdInsulatorEnd(occ.ID);

                case OccCTwist twist:
                    return new OccCdTwistEnd(occ.ID);

                default:
                    return new OccCdWireEnd(occ.ID);
            }
        }

        /// <summary>
        /// Symbol hooks from here on each build a fixed symbol wrapper from the given id; the id is
        /// the only input and nothing is looked up.
        /// </summary>
        protected override Base2DOccurrence CreateConnectorSymbol(string id)
        {
            return new OccCdConnectableObjectSymbol(id);
        }

        protected override Base2DOccurrence CreateCapacitorSymbol(string id)
        {
            return new OccCdCapacitorSymbol(id);
        }

        protected override Base2DOccurrence CreateFuseSymbol(string id)
        {
            return new OccCdFuseSymbol(id);
        }

        protected override Base2DOccurrence CreateLightSymbol(string id)
        {
            return new OccCdLightSymbol(id);
        }

        protected override Base2DOccurrence CreateResistorSymbol(string id)
        {
            return new OccCdResistorSymbol(id);
        }

        protected override Base2DOccurrence CreateSpliceSymbol(string id)
        {
            return new OccCdSpliceSymbol(id);
        }

        /// <summary>
        /// The spider diagram wrapper is built the same way, from the id alone.
        /// </summary>
        protected override Base2DOccurrence CreateSpiderDiagram(string id)
        {
            return new OccCdSpiderDiagram(id);
        }

        /// <summary>
        /// Declared internal, unlike the protected hooks around it, so other types in this assembly
        /// can call it on the factory directly.
        /// </summary>
        internal override Base2DOccurrence CreatePart(string id)
        {
            return new OccCdPart(id);
        }

        protected override Base2DOccurrence CreateHousing(string id)
        {
            return new OccCdHousing(id);
        }

        protected override Base2DOccurrence CreateBackShell(string id)
        {
            return new OccCdBackShell(id);
        }

        /// <summary>
        /// Maps basic drawing shapes by their runtime type, and each wrapper takes the shape's own
        /// ID. A shape type not in this list returns null, as in Get2DApiOccurrence.
        /// </summary>
        protected override Base2DOccurrence CreateGeometricObject(BaseOccurrence occ)
        {
            switch (occ)
            {
                case OccNArc arc:
                    return new OccCdArc(arc.ID);

                case OccNLine line:
                    return new OccCdLine(line.ID);

                case OccNPolyline polyline:
                    return new OccCdPolyline(polyline.ID);

                case OccNPolygon polygon:
                    return new OccCdPolygon(polygon.ID);

                case OccNSpline spline:
                    return new OccCdSpline(spline.ID);

                case OccNPoint point:
                    return new OccCdPoint(point.ID);

                case OccNRectangle rectangle:
                    return new OccCdRectangle(rectangle.ID);

                case OccNCircle circle:
                    return new OccCdCircle(circle.ID);

                case OccNEllipse ellipse:
                    return new OccCdEllipse(ellipse.ID);

                case OccNGrid grid:
                    return new OccCdGrid(grid.ID);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Label, cable-tie and library symbols follow the same pattern of one fixed wrapper type
        /// per hook.
        /// </summary>
        protected override Base2DOccurrence CreateLabelSymbol(string id)
        {
            return new OccCdLabelSymbol(id);
        }

        protected override Base2DOccurrence CreateCableTieSymbol(string id)
        {
            return new OccCdCableTieSymbol(id);
        }

        protected override Base2DOccurrence CreateLibrarySymbol(string id)
        {
            return new OccCdSymbol(id);
        }

        /// <summary>
        /// Drawing-level hooks from here through the image hook each create one drawing element
        /// wrapper, such as a raster, border, header, dimension, grid style or image, from the
        /// given id.
        /// </summary>
        protected override Base2DOccurrence CreateDrawing(string id)
        {
            return new OccCdDrawing(id);
        }

        protected override Base2DOccurrence CreateRaster(string id)
        {
            return new OccCdRaster(id);
        }

        protected override Base2DOccurrence CreateDrawingBorder(string id)
        {
            return new OccCdDrawingBorder(id);
        }

        protected override Base2DOccurrence CreateDrawingHeader(string id)
        {
            return new OccCdDrawingHeader(id);
        }

        protected override Base2DOccurrence CreateDimension(string id)
        {
            return new OccCdDimension(id);
        }

        /// <summary>
        /// Unlike its neighbours, this hook returns a GlobalGridCdStyle wrapper, but it still takes
        /// only the id.
        /// </summary>
        protected override Base2DOccurrence CreateGlobalGridStyle(string id)
        {
            return new GlobalGridCdStyle(id);
        }

        protected override Base2DOccurrence CreateImageOccurrence(string id)
        {
            return new OccCdImage(id);
        }

        /// <summary>
        /// The assembly and custom table hooks are separate from the table group above, but they
        /// work the same way, wrapping the id in a fixed table type with no checks.
        /// </summary>
        protected override Base2DOccurrence CreateAssemblyTable(string id)
        {
            return new OccCdAssemblyTable(id);
        }

        /// <summary>
        /// Every custom table id maps to a single OccCdCustomTable type, so nothing about the
        /// table's contents affects which wrapper is created.
        /// </summary>
        protected override Base2DOccurrence CreateCustomTable(string id)
        {
            return new OccCdCustomTable(id);
        }
    }
}
