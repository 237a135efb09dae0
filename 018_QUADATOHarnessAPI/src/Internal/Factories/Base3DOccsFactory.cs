/*
 * Translates core project occurrences into their 3D API counterparts by testing the runtime type
 * of each occurrence and calling the matching factory method. GetApiOccurrence is the single entry
 * point. Connectors, control points, wire-like objects and encapsulated accessories get a second
 * level of dispatch in private helpers, which check flags such as RapidPrototype, Independent,
 * IsFlatConnector or ConnectableObjectType. Almost every branch ends in an abstract Create3D
 * method that receives only the core occurrence's ID, so a derived factory decides how the wrapper
 * is actually built. An input that no branch recognizes, including null, yields null instead of an
 * exception.
 */
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using OccLabel = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLabel;

namespace QUADATO.Harness.API.Internal.Factories
{
    /// <summary>
    /// Derived factories implement every abstract Create3D method. This base class only decides
    /// which of them to call for a given core occurrence, so a new core occurrence type needs a
    /// case here as well as a new abstract method.
    /// </summary>
    internal abstract class Base3DOccsFactory : BaseOccsFactory
    {
        /// <summary>
        /// Returns the 3D API wrapper for a core occurrence, or null when no case matches. The
        /// switch uses type patterns and takes the first case that matches. A derived core type
        /// must therefore stay above any case for a type it derives from; otherwise the earlier
        /// case captures it or the compiler rejects the later case as unreachable. Type patterns
        /// never match null, so a null argument falls through to the final return null.
        /// </summary>
        internal override API.Occurrences.BaseOccurrence GetApiOccurrence(ProjectCore.Occurrences.BaseOccurrence occ)
        {
            switch (occ)
            {
#region connectors and pins
                // The connector case has its own precedence chain. RapidPrototype is tested before
                // anything else, so a rapid connector always takes the rapid path whatever its
                // ConnectableObjectType or flat flag.
                case OccConnector occConnector:
                    {
                        // Create3DRapidOcc makes only a flat/non-flat split. Rapid connectors
                        // never reach the ConnectableObjectType checks below.
                        if (occConnector.RapidPrototype) return Create3DRapidOcc(occConnector);

                        // Each recognized ConnectableObjectType value returns at once. A connector
                        // carrying one of these values never reaches the flat-connector test, even
                        // if IsFlatConnector is also true.
                        if (occConnector.ConnectableObjectType == ConnectableObjectType.Terminal)
                            return Create3DTerminalOcc(occ.ID);
                        if(occConnector.ConnectableObjectType == ConnectableObjectType.ConnectableObject)
                            return Create3DConnectableObjectOcc(occ.ID);
                        if (occConnector.ConnectableObjectType == ConnectableObjectType.WireTerminal)
                            return Create3DWireTerminalGraphOcc(occ.ID);
                        if (occConnector.ConnectableObjectType == ConnectableObjectType.SensorSwitchPushbutton)
                            return Create3DSensorSwitchPushbuttonGraphOcc(occ.ID);
                        if (occConnector.ConnectableObjectType == ConnectableObjectType.RelayContactor)
                            return Create3DRelayContactorGraphOcc(occ.ID);
                        if (occConnector.ConnectableObjectType == ConnectableObjectType.SignalDevice)
                            return Create3DSignalDeviceGraphOcc(occ.ID);

                        // Flat connectors are split by HasRealSuperpin: with a real superpin they
                        // become ribbon connectors, otherwise inline ribbon connectors.
                        if (occConnector.IsFlatConnector)
                        {
                            if (occConnector.HasRealSuperpin)
                                return Create3DRibbonConnectorOcc(occ.ID);
                            else
                                return Create3DInlineRibbonConnectorOcc(occ.ID);
                        }

                        // Fallback for a non-rapid connector whose ConnectableObjectType matched
                        // none of the values above and that is not flat.
                        return Create3DConnectorOcc(occ.ID);
                    }
                // Both superpin-style pins are listed ahead of the more general OccSuperPin and
                // OccPin cases further down. Placed below those cases, they could be captured by
                // the general ones.
                case OccInLineSuperPin _:
                    return Create3DInlineRibbonPinOcc(occ.ID);
                case OccFlatSuperPin _:
                    return Create3DRibbonPinOcc(occ.ID);
                // The virtual dummy pin is tested before OccVirtualPin, and OccDummyPin before
                // OccPin, following the same first-match rule.
                case OccDummyPinVirtual _:
                    return Create3DAuxiliaryVirtualPinOcc(occ.ID);
                case OccVirtualPin _:
                    return Create3DVirtualPinOcc(occ.ID);
                case OccConnectionPin _:
                    return Create3DConnectionPinOcc(occ.ID);
                // OccSuperPin maps to a grouped pin. It sits after the ribbon superpin cases, so
                // only superpins not caught by those cases arrive here.
                case OccSuperPin _:
                    return Create3DGroupedPinOcc(occ.ID);
                case OccDummyPin _:
                    return Create3DAuxiliaryPinOcc(occ.ID);
                // Last pin case: any pin not captured by a more specific pin case above ends up as
                // a plain pin.
                case OccPin _:
                    return Create3DPinOcc(occ.ID);
#endregion
#region Cables
                // OccShieldWire is matched before OccWire, so a shield wire gets its own wrapper
                // rather than going through the Independent/RapidPrototype split in CreateWireOcc.
                case OccShieldWire _:
                    return Create3DShieldWireOcc(occ.ID);
                // Cable-like occurrences that carry a RapidPrototype flag go to private helpers at
                // the end of the class, which choose between the rapid and normal abstract
                // methods.
                case OccWire occWire:
                    return CreateWireOcc(occWire);
                case OccLatentWire occLatent:
                    return CreateLatentWireOcc(occLatent);
                case OccVirtualWire occVirtualWire:
                    return CreateRibbonCableWireOcc(occVirtualWire);
                case OccFlatCable occFlatCable:
                    return CreateFlatCableOcc(occFlatCable);
                case OccCableForked occCableForked:
                    return CreateCableOcc(occCableForked);
                // Insulator graphs also pass through a helper, because they have a rapid variant
                // too. The shield and twist graphs below go straight to a single method.
                case OccCablesInsulatorGraph occInsGraph:
                    return CreateInsulatorOcc(occInsGraph);
                // The conductive shield case comes before the plain shield graph case, so
                // conductive shields are not turned into plain shields.
                case OccCablesShieldGraphCond _:
                    return Create3DConductiveShieldOcc(occ.ID);
                case OccCablesShieldGraph _:
                    return Create3DShieldOcc(occ.ID);
                case OccCablesTwistGraph _:
                    return Create3DCablesTwistOcc(occ.ID);
                // A node has no wrapper type of its own. It is classified by the first master
                // occurrence that implements IOccCablesSubpart, as returned by the node's
                // ParentOrganizer. If that lookup yields nothing that implements the interface,
                // the pattern test fails and the node maps to null.
                case OccNode occNode:
                    if (occNode.ParentOrganizer.GetMasterOccsFirstIs<IOccCablesSubpart>(occNode) is IOccCablesSubpart ccpart)
                    {
                        // Regular wires and virtual (ribbon) wires both produce wire ends, so a
                        // node under either kind of conductor becomes the same type of end.
                        if (ccpart is OccWire || ccpart is OccVirtualWire)
                            return Create3DWireEndOcc(occ.ID);
                        // The subpart checks run in order and the first true test wins. A subpart
                        // of any other kind skips every test and falls through to the null return
                        // below.
                        if (ccpart is OccCablesShieldGraph)
                            return Create3DShieldEndOcc(occ.ID);
                        if (ccpart is OccShieldWire)
                            return Create3DShieldWireEndOcc(occ.ID);
                        if (ccpart is OccCablesInsulatorGraph)
                            return Create3DInsulatorEndOcc(occ.ID);
                        if (ccpart is OccCablesTwistGraph)
                            return Create3DTwistEndOcc(occ.ID);
                    }
                    // Null is returned for nodes whose owning subpart is absent or of an unlisted
                    // kind. Callers must handle a null result here, just as for unknown occurrence
                    // types.
                    return null;

                case OccTwist _:
                    return Create3DTwistOcc(occ.ID);
                case OccBundle _:
                    return Create3DBundleOcc(occ.ID);
#endregion
#region wrappings
                case OccSurfaceProtection _:
                    return Create3DSurfaceProtectionOcc(occ.ID);
                case OccBraidedSleeve _:
                    return Create3DBraidedSleeveOcc(occ.ID);
                case OccFlexTubing _:
                    return Create3DFlexibleTubingOcc(occ.ID);
                case OccLoom _:
                    return Create3DLoomOcc(occ.ID);
                case OccShrinkTubing _:
                    return Create3DShrinkTubingOcc(occ.ID);
                case OccWrapTape _:
                    return Create3DWrapTapeOcc(occ.ID);
#endregion
#region control points and leading parts
                // Control points are handed over as whole objects, not as IDs, because
                // Create3DControlPointOcc needs their runtime type for its own dispatch.
                case OccControlPoint cp:
                    return Create3DControlPointOcc(cp);
               // Leading parts are split further by concrete type. Grommets, clips and loops get
               // dedicated wrappers, and every other leading part becomes a generic leading part.
               case OccLeadingPart leadingPart:
                    {
                        if (leadingPart is OccGrommet)
                            return Create3DGrommetOcc(occ.ID);
                        else if (leadingPart is OccClip)
                            return Create3DClipOcc(occ.ID);
                        else if (leadingPart is OccLoop)
                            return Create3DLoopOcc(occ.ID);
                        else
                            return Create3DLeadingPartOcc(occ.ID);
                    }
                case OccVirtualLeadingPath _:
                    return Create3DLeadingPathOcc(occ.ID);
#endregion
#region connecting objects
                case OccHarness _:
                    return Create3DWireHarnessOcc(occ.ID);
                case OccCableUnit _:
                    return Create3DCableUnitOcc(occ.ID);
#endregion
#region drafting objects
                case OccImage _:
                    return Create3DImageOcc(occ.ID);

                case OccCenterPlanes _:
                    return Create3DCenterPlanesOcc(occ.ID);
#endregion
#region auxiliary objects
                // Vector symbols map to drawing wrappers and active dimension control paths map to
                // dimension wrappers, both under the auxiliary objects region.
                case OccVectorSymbol _:
                    return Create3DDrawingOcc(occ.ID);

                case OccActiveDimensionControlPath _:
                    return Create3DDimensionOcc(occ.ID);
#endregion
                // The cases from here on sit outside any region but follow the same first-match
                // rule. For example, the seals, plugs and custom attached parts are listed ahead
                // of the general part cases further down.
                case OccTerminalStrip _:
                    return Create3DTerminalStripOcc(occ.ID);
                case OccLayoutSpace _:
                    return Create3DLayoutSpaceOcc(occ.ID);
                case OccEnclosure _:
                    return Create3DEnclosureOcc(occ.ID);
                case OccAssembly _:
                    return Create3DAssemblyOcc(occ.ID);
                case OccDevice _:
                    return Create3DDeviceOcc(occ.ID);
                case OccMultiplePinSeal _:
                    return Create3DMultipleSealOcc(occ.ID);
                case OccCavitySeal _:
                    return Create3DCavitySealOcc(occ.ID);
                case OccCavityPlug _:
                    return Create3DCavityPlugOcc(occ.ID);
                case OccCustomAttachedPart _:
                    return Create3DUserDefinedAccessoryOcc(occ.ID);
                // OccConstraintSimple maps to a simple constraint and OccConstraintPointOnFace to
                // an offset constraint.
                case OccConstraintSimple _:
                    return Create3DSimpleConstraintOcc(occ.ID);
                case OccConstraintPointOnFace _:
                    return Create3DOffsetConstraintOcc(occ.ID);
                case OccSupportPattern _:
                    return Create3DPatternOcc(occ.ID);
                case OccHandle _:
                    return Create3DHandleOcc(occ.ID);
                case OccMountingPoint _:
                    return Create3DMountingPointOcc(occ.ID);
                case OccAnnotation _:
                    return Create3DAnnotationOcc(occ.ID);
                case OccSupportLine _:
                    return Create3DAuxiliaryLineOcc(occ.ID);
                case OccSupportPlane _:
                    return Create3DAuxiliaryPlaneOcc(occ.ID);
                case OccSupportCoordSystem _:
                    return Create3DAuxiliaryCoordOcc(occ.ID);
                // The control-point-line support case is listed before the plain support control
                // point case.
                case OccSupportControlPointLine _:
                    return Create3DAuxiliaryControlPointOcc(occ.ID);
                case OccSupportControlPoint _:
                    return Create3DAuxiliaryPointOcc(occ.ID);
                // Wire terminals reach this case only when they are not OccConnector instances,
                // because connectors with the WireTerminal object type are handled in the
                // connector case at the top.
                case OccWireTerminal _:
                    return Create3DWireTerminalOcc(occ.ID);
                case OccComplexEntity _:
                    return Create3DComplexEntityOcc(occ.ID);
                case OccBackShell occBackShell:
                    return Create3DBackShellOcc(occ.ID);
                case OccHousing occHousing:
                    return Create3DHousingOcc(occ.ID);
                // OccPart and OccSubPart come after the specific part-like cases above (back
                // shells, housings, seals, plugs and others), so those keep their dedicated
                // wrappers.
                case OccPart occPart:
                    return Create3DPartOcc(occ.ID);
                case OccSubPart occSubpart:
                    return Create3DSubPartOcc(occ.ID);
                // Encapsulated occurrences go to Create3DAccessoryOcc as whole objects so that
                // their concrete encapsulated type can choose the accessory wrapper. That method
                // can also return null.
                case BaseEncapsulatedOcc occEncap:
                    return Create3DAccessoryOcc(occEncap);

                case OccCustomCoordinateSystem _:
                    return Create3DCoordinateSystemOcc(occ.ID);
                    
            }

            // Reached for null input and for any core occurrence type that has no case above.
            return null;
        }

        /// <summary>
        /// Chooses the wrapper for a control point by its concrete type. It is reached only from a
        /// matched OccControlPoint case, so cp is not null here. Unlike GetApiOccurrence, this
        /// switch has a default, so every control point gets a non-null continuous control point
        /// wrapper unless a more specific case applies.
        /// </summary>
        private Base3DOccurrence Create3DControlPointOcc(OccControlPoint cp)
        {
            switch (cp)
            {
                // The flat point case precedes the other point cases, and the leading-part end
                // point precedes the general end point, so the more specific kinds are tested
                // first.
                case OccFlatPoint _:
                    return Create3DRibbonControlPointOcc(cp.ID);
                case OccEndPointLeadingPart _:
                    return Create3DLeadingPartEndPointOcc(cp.ID);
                case OccEndPoint _:
                    return Create3DEndControlPointOcc(cp.ID);
                case OccSharedPoint _:
                    return Create3DSharedControlPointOcc(cp.ID);
                case OccPointLeadingPart _:
                    return Create3DClipPointOcc(cp.ID);
                // Special components are passed through whole, because Create3DSpecialComponent
                // must inspect both their type and their RapidPrototype flag.
                case OccSpecialComponentBase _:
                    return Create3DSpecialComponent(cp);
                // OccLabelFlat and OccTieFlat come before OccLabel and OccTie, so ribbon labels
                // and ribbon ties are not turned into plain labels and ties.
                case OccLabelFlat _:
                    return Create3DRibbonLabelOcc(cp.ID);
                case OccLabel _:
                    return Create3DLabelOcc(cp.ID);
                case OccTieFlat _:
                    return Create3DRibbonCableTieOcc(cp.ID);
                case OccTie _:
                    return Create3DCableTieOcc(cp.ID);
                default:
                    // Any control point not matched above, such as a point that only has the base
                    // OccControlPoint type, becomes a continuous control point.
                    return Create3DContinuousControlPointOcc(cp.ID);
            }
        } 

        /// <summary>
        /// Picks between the rapid and the normal wrapper for each special component kind, using
        /// the RapidPrototype flag of the matched object. Capacitor, fuse, light and resistor are
        /// tested by type. Anything else that reaches this method becomes a splice. For example, a
        /// fuse with RapidPrototype = true gives Create3DRapidFuseOcc, while an unlisted component
        /// with RapidPrototype = false gives Create3DSpliceOcc.
        /// </summary>
        private Base3DOccurrence Create3DSpecialComponent(OccControlPoint cp)
        {
            switch (cp)
            {
                case OccCapacitor occCapacitor:
                    if (occCapacitor.RapidPrototype)
                        return Create3DRapidCapacitorOcc(cp.ID);
                    return Create3DCapacitorOcc(cp.ID);
                case OccFuse occFuse:
                    if (occFuse.RapidPrototype)
                        return Create3DRapidFuseOcc(cp.ID);
                    return Create3DFuseOcc(cp.ID);
                case OccLight occLight:
                    if (occLight.RapidPrototype)
                        return Create3DRapidLightOcc(cp.ID);
                    return Create3DLightOcc(cp.ID);
                case OccResistor occResistor:
                    if (occResistor.RapidPrototype)
                        return Create3DRapidResistorOcc(cp.ID);
                    return Create3DResistorOcc(cp.ID);
                // The default case reads RapidPrototype from the control point itself, because no
                // narrower pattern variable exists here.
                default:
                    if (cp.RapidPrototype)
                        return Create3DRapidSpliceOcc(cp.ID);
                    return Create3DSpliceOcc(cp.ID);
            }
        }

        /// <summary>
        /// Maps an encapsulated occurrence to its accessory wrapper by concrete type. Unlike the
        /// control point dispatch, the default case returns null, so an encapsulated type without a
        /// case produces no wrapper, and GetApiOccurrence passes that null back to its caller.
        /// </summary>
        private Base3DOccurrence Create3DAccessoryOcc(BaseEncapsulatedOcc occ)
        {
            switch (occ)
            {
                // Terminal, connectable object, sensor/switch/pushbutton, relay/contactor and
                // signal device kinds each get their own wrapper. Every other kind ends at the
                // generic connector accessory.
                case OccConnectorEC occConnec:
                    if (occConnec.ConnectableObjectType == ConnectableObjectType.Terminal)
                        return Create3DTerminalAccessoryOcc(occ.ID);
                    if(occConnec.ConnectableObjectType == ConnectableObjectType.ConnectableObject)
                        return Create3DConnectableObjectAccessoryOcc(occ.ID);
                    if (occConnec.ConnectableObjectType == ConnectableObjectType.SensorSwitchPushbutton)
                        return Create3DSensorSwitchPushbuttonAccessoryOcc(occ.ID);
                    if (occConnec.ConnectableObjectType == ConnectableObjectType.RelayContactor)
                        return Create3DRelayContactorAccessoryOcc(occ.ID);
                    if (occConnec.ConnectableObjectType == ConnectableObjectType.SignalDevice)
                        return Create3DSignalDeviceAccessoryOcc(occ.ID);
                   // Reached by connector accessories whose ConnectableObjectType is none of the
                   // five values tested above. The WireTerminal value is not tested here, so it
                   // also ends up at this generic connector accessory.
                   return Create3DConnectorAccessoryOcc(occ.ID);
                // The remaining encapsulated cases each map one-to-one to an accessory method,
                // with no flag checks and no rapid variants.
                case OccWireEC _:
                    return Create3DWireAccessoryOcc(occ.ID);
                case OccFlatCableEC _:
                    return Create3DRibbonCableAccessoryOcc(occ.ID);
                case OccCableForkedEC _:
                    return Create3DCableAccessoryOcc(occ.ID);
                case OccLabelEC _:
                    return Create3DLabelAccessoryOcc(occ.ID);
                case OccTieEC _:
                    return Create3DCableTieAccessoryOcc(occ.ID);
                case OccBraidedSleeveEC _:
                    return Create3DBraidedSleeveAccessoryOcc(occ.ID);
                case OccFlexTubingEC _:
                    return Create3DFlexibleTubingAccessoryOcc(occ.ID);
                case OccLoomEC _:
                    return Create3DLoomAccessoryOcc(occ.ID);
                case OccShrinkTubingEC _:
                    return Create3DShrinkTubingAccessoryOcc(occ.ID);
                case OccSurfaceProtectionEC _:
                    return Create3DSurfaceProtectionAccessoryOcc(occ.ID);
                case OccWrapTapeEC _:
                    return Create3DWrapTapeAccessoryOcc(occ.ID);
                // OccPartEC is tested before OccBackShellEC, OccHousingEC and the other part-like
                // accessories. If one of those derived from OccPartEC it would be captured here,
                // so this order has to be kept in mind when adding cases.
                case OccPartEC _:
                    return Create3DPartAccessoryOcc(occ.ID);
                case OccBackShellEC _:
                    return Create3DBackShellAccessoryOcc(occ.ID);
                case OccHousingEC _:
                    return Create3DHousingAccessoryOcc(occ.ID);
                case OccLeadingPartEC _:
                    return Create3DLeadingPartAccessoryOcc(occ.ID);
                case OccClipEC _:
                    return Create3DClipAccessoryOcc(occ.ID);
                case OccGrommetEC _:
                    return Create3DGrommetAccessoryOcc(occ.ID);
                case OccSpliceEC _:
                    return Create3DSpliceAccessoryOcc(occ.ID);
                case OccCapacitorEC _:
                    return Create3DCapacitorAccessoryOcc(occ.ID);
                case OccFuseEC _:
                    return Create3DFuseAccessoryOcc(occ.ID);
                case OccLightEC _:
                    return Create3DLightAccessoryOcc(occ.ID);
                case OccResistorEC _:
                    return Create3DResistorAccessoryOcc(occ.ID);
                case OccWireTerminalEC _:
                    return Create3DWireTerminalAccessoryOcc(occ.ID);
                case OccCavityPlugEC _:
                    return Create3DCavityPlugAccessoryOcc(occ.ID);
                case OccCavitySealEC _:
                    return Create3DCavitySealAccessoryOcc(occ.ID);
                case OccMultiplePinSealEC _:
                    return Create3DMultipleSealAccessoryOcc(occ.ID);
                case OccAssemblyEC _:
                    return Create3DAssemblyAccessoryOcc(occ.ID);
                case OccDeviceEC _:
                    return Create3DDeviceAccessoryOcc(occ.ID);
                case OccCustomAttachedPartEC _:
                    return Create3DUserDefinedAccessoryAccessoryOcc(occ.ID);
                default:
                    // Encapsulated occurrences with no case produce no wrapper.
                    return null;
            }
        }

#region protected abstract Occurrences Core
        /// <summary>
        /// Every abstract factory method takes only the ID of the core occurrence, not the object
        /// itself. Any choice that depends on flags or runtime type must therefore be made in the
        /// dispatch code above, before the call.
        /// </summary>
        protected abstract Base3DOccurrence Create3DBundleOcc(string id);
        protected abstract Base3DOccurrence Create3DConnectorOcc(string id);
        protected abstract Base3DOccurrence Create3DConnectableObjectOcc(string id);
        protected abstract Base3DOccurrence Create3DTerminalOcc(string id);
        protected abstract Base3DOccurrence Create3DSensorSwitchPushbuttonGraphOcc(string id);
        protected abstract Base3DOccurrence Create3DRelayContactorGraphOcc(string id);
        protected abstract Base3DOccurrence Create3DSignalDeviceGraphOcc(string id);
        protected abstract Base3DOccurrence Create3DRibbonConnectorOcc(string id);
        protected abstract Base3DOccurrence Create3DInlineRibbonConnectorOcc(string id);
        /// <summary>
        /// The two rapid connectable object methods are called only from Create3DRapidOcc, which
        /// chooses between them using IsFlatConnector.
        /// </summary>
        protected abstract Base3DOccurrence Create3DRapidConnectableObjectOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidRibbonConnectableObjectOcc(string id);
        protected abstract Base3DOccurrence Create3DPinOcc(string id);
        protected abstract Base3DOccurrence Create3DVirtualPinOcc(string id);
        protected abstract Base3DOccurrence Create3DConnectionPinOcc(string id);
        protected abstract Base3DOccurrence Create3DGroupedPinOcc(string id);
        protected abstract Base3DOccurrence Create3DRibbonPinOcc(string id);
        protected abstract Base3DOccurrence Create3DInlineRibbonPinOcc(string id);

        /// <summary>
        /// Wire methods come in rapid and normal pairs. CreateWireOcc, CreateLatentWireOcc and the
        /// other helpers at the end of the class choose which member of each pair to call.
        /// </summary>
        protected abstract Base3DOccurrence Create3DWireOcc(string id);
        protected abstract Base3DOccurrence Create3DShieldWireOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidWireOcc(string id);
        protected abstract Base3DOccurrence Create3DCableWireOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidCableWireOcc(string id);
        protected abstract Base3DOccurrence Create3DLatentWireOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidLatentWireOcc(string id);
        protected abstract Base3DOccurrence Create3DCableOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidCableOcc(string id);
        protected abstract Base3DOccurrence Create3DRibbonCableOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidRibbonCableOcc(string id);
        protected abstract Base3DOccurrence Create3DInsulatorOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidInsulatorOcc(string id);
        protected abstract Base3DOccurrence Create3DShieldOcc(string id);
        protected abstract Base3DOccurrence Create3DConductiveShieldOcc(string id);
        protected abstract Base3DOccurrence Create3DCablesTwistOcc(string id);
        protected abstract Base3DOccurrence Create3DTwistOcc(string id);

        /// <summary>
        /// End methods are called only from the OccNode case, based on the kind of subpart that
        /// owns the node.
        /// </summary>
        protected abstract Base3DOccurrence Create3DWireEndOcc(string id);
        protected abstract Base3DOccurrence Create3DShieldEndOcc(string id);
        protected abstract Base3DOccurrence Create3DShieldWireEndOcc(string id);
        protected abstract Base3DOccurrence Create3DInsulatorEndOcc(string id);
        protected abstract Base3DOccurrence Create3DTwistEndOcc(string id);

        /// <summary>
        /// Control point methods are called only through Create3DControlPointOcc.
        /// </summary>
        protected abstract Base3DOccurrence Create3DLeadingPartEndPointOcc(string id);
        protected abstract Base3DOccurrence Create3DEndControlPointOcc(string id);
        protected abstract Base3DOccurrence Create3DSharedControlPointOcc(string id);
        protected abstract Base3DOccurrence Create3DClipPointOcc(string id);
        protected abstract Base3DOccurrence Create3DContinuousControlPointOcc(string id);
        protected abstract Base3DOccurrence Create3DRibbonControlPointOcc(string id);

        protected abstract Base3DOccurrence Create3DGrommetOcc(string id);
        protected abstract Base3DOccurrence Create3DClipOcc(string id);
        protected abstract Base3DOccurrence Create3DLeadingPartOcc(string id);
        protected abstract Base3DOccurrence Create3DLeadingPathOcc(string id);

        protected abstract Base3DOccurrence Create3DWireHarnessOcc(string id);
        protected abstract Base3DOccurrence Create3DCableUnitOcc(string id);
        /// <summary>
        /// The ribbon cable wire methods serve OccVirtualWire occurrences through
        /// CreateRibbonCableWireOcc.
        /// </summary>
        protected abstract Base3DOccurrence Create3DRibbonCableWireOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidRibbonCableWireOcc(string id);

        protected abstract Base3DOccurrence Create3DPartOcc(string id);
        protected abstract Base3DOccurrence Create3DSubPartOcc(string id);
        protected abstract Base3DOccurrence Create3DBackShellOcc(string id);
        protected abstract Base3DOccurrence Create3DHousingOcc(string id);

        /// <summary>
        /// Special component methods come in rapid and normal pairs and are called only from
        /// Create3DSpecialComponent.
        /// </summary>
        protected abstract Base3DOccurrence Create3DCapacitorOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidCapacitorOcc(string id);
        protected abstract Base3DOccurrence Create3DFuseOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidFuseOcc(string id);
        protected abstract Base3DOccurrence Create3DLightOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidLightOcc(string id);
        protected abstract Base3DOccurrence Create3DResistorOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidResistorOcc(string id);
        protected abstract Base3DOccurrence Create3DSpliceOcc(string id);
        protected abstract Base3DOccurrence Create3DRapidSpliceOcc(string id);

        protected abstract Base3DOccurrence Create3DImageOcc(string id);
        protected abstract Base3DOccurrence Create3DDrawingOcc(string id);
        protected abstract Base3DOccurrence Create3DDimensionOcc(string id);
        protected abstract Base3DOccurrence Create3DCenterPlanesOcc(string id);

        protected abstract Base3DOccurrence Create3DTerminalStripOcc(string id);
        protected abstract Base3DOccurrence Create3DLabelOcc(string id);
        protected abstract Base3DOccurrence Create3DRibbonLabelOcc(string id);
        protected abstract Base3DOccurrence Create3DCableTieOcc(string id);
        protected abstract Base3DOccurrence Create3DRibbonCableTieOcc(string id);
        protected abstract Base3DOccurrence Create3DLoopOcc(string id);
        protected abstract Base3DOccurrence Create3DLayoutSpaceOcc(string id);
        protected abstract Base3DOccurrence Create3DEnclosureOcc(string id);
        protected abstract Base3DOccurrence Create3DAssemblyOcc(string id);
        protected abstract Base3DOccurrence Create3DDeviceOcc(string id);

        protected abstract Base3DOccurrence Create3DMultipleSealOcc(string id);
        protected abstract Base3DOccurrence Create3DCavitySealOcc(string id);
        protected abstract Base3DOccurrence Create3DCavityPlugOcc(string id);
        protected abstract Base3DOccurrence Create3DUserDefinedAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DSurfaceProtectionOcc(string id);
        protected abstract Base3DOccurrence Create3DBraidedSleeveOcc(string id);
        protected abstract Base3DOccurrence Create3DFlexibleTubingOcc(string id);
        protected abstract Base3DOccurrence Create3DLoomOcc(string id);
        protected abstract Base3DOccurrence Create3DShrinkTubingOcc(string id);
        protected abstract Base3DOccurrence Create3DWrapTapeOcc(string id);

        protected abstract Base3DOccurrence Create3DSimpleConstraintOcc(string id);
        protected abstract Base3DOccurrence Create3DOffsetConstraintOcc(string id);
        protected abstract Base3DOccurrence Create3DPatternOcc(string id);

        protected abstract Base3DOccurrence Create3DAnnotationOcc(string id);
        protected abstract Base3DOccurrence Create3DComplexEntityOcc(string id);

        /// <summary>
        /// Accessory methods are called only from Create3DAccessoryOcc, once per encapsulated kind.
        /// </summary>
        protected abstract Base3DOccurrence Create3DConnectorAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DConnectableObjectAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DSensorSwitchPushbuttonAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DRelayContactorAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DSignalDeviceAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DTerminalAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DLabelAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DCableTieAccessoryOcc(string id);

        protected abstract Base3DOccurrence Create3DBraidedSleeveAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DFlexibleTubingAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DLoomAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DShrinkTubingAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DSurfaceProtectionAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DWrapTapeAccessoryOcc(string id);

        protected abstract Base3DOccurrence Create3DPartAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DBackShellAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DHousingAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DLeadingPartAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DClipAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DGrommetAccessoryOcc(string id);


        protected abstract Base3DOccurrence Create3DSpliceAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DCapacitorAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DFuseAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DLightAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DResistorAccessoryOcc(string id);

        protected abstract Base3DOccurrence Create3DWireAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DCableAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DRibbonCableAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DWireTerminalAccessoryOcc(string id);

        protected abstract Base3DOccurrence Create3DCavityPlugAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DCavitySealAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DMultipleSealAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DAssemblyAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DDeviceAccessoryOcc(string id);
        protected abstract Base3DOccurrence Create3DUserDefinedAccessoryAccessoryOcc(string id);

        /// <summary>
        /// Auxiliary methods serve the support geometry cases and the dummy pin cases in
        /// GetApiOccurrence.
        /// </summary>
        protected abstract Base3DOccurrence Create3DAuxiliaryPlaneOcc(string id);
        protected abstract Base3DOccurrence Create3DAuxiliaryLineOcc(string id);
        protected abstract Base3DOccurrence Create3DAuxiliaryPointOcc(string id);
        protected abstract Base3DOccurrence Create3DAuxiliaryControlPointOcc(string id);
        protected abstract Base3DOccurrence Create3DAuxiliaryCoordOcc(string id);
        protected abstract Base3DOccurrence Create3DAuxiliaryPinOcc(string id);
        protected abstract Base3DOccurrence Create3DAuxiliaryVirtualPinOcc(string id);

        protected abstract Base3DOccurrence Create3DWireTerminalGraphOcc(string id);
        protected abstract Base3DOccurrence Create3DWireTerminalOcc(string id);
        protected abstract Base3DOccurrence Create3DHandleOcc(string id);
        protected abstract Base3DOccurrence Create3DMountingPointOcc(string id);
        protected abstract Base3DOccurrence Create3DCoordinateSystemOcc(string id);
#endregion

        /// <summary>
        /// A forked cable becomes a rapid cable when RapidPrototype is set, and a normal cable
        /// otherwise.
        /// </summary>
        private Base3DOccurrence CreateCableOcc(OccCableForked occ)
        {
            if (occ.RapidPrototype)
                return Create3DRapidCableOcc(occ.ID);
            else
                return Create3DCableOcc(occ.ID);
        }
        /// <summary>
        /// A flat cable follows the same rapid/normal split, into ribbon cable wrappers.
        /// </summary>
        private Base3DOccurrence CreateFlatCableOcc(OccFlatCable occ)
        {
            if (occ.RapidPrototype)
                return Create3DRapidRibbonCableOcc(occ.ID);
            return Create3DRibbonCableOcc(occ.ID);
        }
        /// <summary>
        /// The insulator graph likewise splits on RapidPrototype.
        /// </summary>
        private Base3DOccurrence CreateInsulatorOcc(OccCablesInsulatorGraph occ)
        {
            if (occ.RapidPrototype)
                return Create3DRapidInsulatorOcc(occ.ID);
            return Create3DInsulatorOcc(occ.ID);
        }
        /// <summary>
        /// Wires split on two flags. Independent separates standalone wires from wires that belong
        /// to a cable, and RapidPrototype then picks the rapid variant of either. Example:
        /// Independent = false and RapidPrototype = true gives Create3DRapidCableWireOcc;
        /// Independent = true and RapidPrototype = false gives Create3DWireOcc.
        /// </summary>
        private Base3DOccurrence CreateWireOcc(OccWire occ)
        {
            if (occ.Independent)
            {
                if (occ.RapidPrototype)
                    return Create3DRapidWireOcc(occ.ID);
                return Create3DWireOcc(occ.ID);
            }
            
            // Reached only for wires that are not independent, which are treated as cable wires.
            if (occ.RapidPrototype)
                return Create3DRapidCableWireOcc(occ.ID);
            return Create3DCableWireOcc(occ.ID);
        }
        /// <summary>
        /// A latent wire chooses its rapid or normal latent wrapper from RapidPrototype.
        /// </summary>
        private Base3DOccurrence CreateLatentWireOcc(OccLatentWire occ)
        {
            if (occ.RapidPrototype)
                return Create3DRapidLatentWireOcc(occ.ID);
            return Create3DLatentWireOcc(occ.ID);
        }
        /// <summary>
        /// A virtual wire becomes a ribbon cable wire, rapid or normal according to its flag.
        /// </summary>
        private Base3DOccurrence CreateRibbonCableWireOcc(OccVirtualWire occ)
        {
            if (occ.RapidPrototype)
                return Create3DRapidRibbonCableWireOcc(occ.ID);
            return Create3DRibbonCableWireOcc(occ.ID);
        }
        /// <summary>
        /// Called only for connectors that already have RapidPrototype set. The only remaining
        /// choice is flat versus non-flat, and the HasRealSuperpin distinction made for non-rapid
        /// flat connectors is not applied here.
        /// </summary>
        private Base3DOccurrence Create3DRapidOcc(OccConnector occ)
        {
            if (occ.IsFlatConnector)
                return Create3DRapidRibbonConnectableObjectOcc(occ.ID);
            return Create3DRapidConnectableObjectOcc(occ.ID);
        }
    }
}
