/*
 * Builds the Workdesk flavour of API-layer occurrence objects. GetApiOccurrence takes an
 * occurrence from the ProjectCore model. It wraps the three Workdesk style kinds itself, using
 * only their ID, and hands every other kind to Base3DOccsFactory. The remaining members override
 * the 3D creation hooks of Base3DOccsFactory. Each hook maps one occurrence kind to one Workdesk
 * class, constructed from the id string it receives. The subclass holds no fields of its own, so
 * its members need no particular call order.
 */
using QUADATO.Harness.API.Occurrences;

namespace QUADATO.Harness.API.Internal.Factories
{
    /// <summary>
    /// Internal, so only code in this assembly can create or use it. It derives from
    /// Base3DOccsFactory and adds no fields, so all of its effect comes through the overrides
    /// below. A caller holding it as a Base3DOccsFactory gets Workdesk classes wherever these
    /// overridden members are used.
    /// </summary>
    internal class WdOccsFactory : Base3DOccsFactory
    {
        /// <summary>
        /// Takes a ProjectCore occurrence and returns its API counterpart. The two BaseOccurrence
        /// types share a simple name, so both are written with a namespace prefix. The parameter is
        /// the core model's class, and the result is the one under QUADATO.Harness.API.Occurrences.
        /// The wrappers built here keep nothing from occ except its ID.
        /// </summary>
        internal override Occurrences.BaseOccurrence GetApiOccurrence(ProjectCore.Occurrences.BaseOccurrence occ)
        {
            // Matches on the runtime type of occ from top to bottom, and the first case that fits
            // wins. If one of these types derived from another, the order of the cases would
            // decide which wrapper is built. A null occ matches no type pattern and falls to the
            // default branch.
            switch (occ)
            {
                // The discard pattern tests the type without binding a variable, because the
                // wrapper needs nothing but the ID, which is read through occ as declared.
                case ProjectCore.Occurrences.Workdesk.OccActiveDimensionStyle _: return new Occurrences.Workdesk.ActiveDimensionStyle(occ.ID);
                // Core grid types map to API names with their words reordered: OccGridGlobal
                // yields GlobalGridStyle, and OccGridRadial below yields RadialGridStyle.
                case ProjectCore.Occurrences.Workdesk.OccGridGlobal _: return new Occurrences.Workdesk.GlobalGridStyle(occ.ID);
                // For example, an OccGridRadial whose ID is "G7" becomes a new RadialGridStyle
                // constructed with "G7".
                case ProjectCore.Occurrences.Workdesk.OccGridRadial _: return new Occurrences.Workdesk.RadialGridStyle(occ.ID);
                // Every other core type, null included, goes unchanged to the base factory, so
                // Workdesk-specific wrapping here is limited to the three cases above. A further
                // Workdesk-only type needs its own case placed before this line, since nothing
                // after default is reached.
                default: return base.GetApiOccurrence(occ);
            }
        }

        #region New virtual methods

        /// <summary>
        /// Each member in this region overrides a creation hook of Base3DOccsFactory and returns a
        /// new Workdesk object built from the id exactly as given; nothing here checks, trims or
        /// caches the id. The declared return type means the compiler rejects any pairing with a
        /// class outside the Base3DOccurrence hierarchy, but it does not catch a pairing with the
        /// wrong kind.
        /// </summary>
        protected override Base3DOccurrence Create3DBackShellOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdBackShell(id);
        }

        /// <summary>
        /// Bundle and most hooks that follow pair one-to-one with a Workdesk class of the same
        /// name; the exceptions to that naming are noted where they occur.
        /// </summary>
        protected override Base3DOccurrence Create3DBundleOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdBundle(id);
        }

        protected override Base3DOccurrence Create3DCableOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCable(id);
        }

        /// <summary>
        /// The Rapid variant has its own hook and its own class, separate from OccWdCable;
        /// returning one for the other would change the runtime type callers get for that kind.
        /// </summary>
        protected override Base3DOccurrence Create3DRapidCableOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidCable(id);
        }

        protected override Base3DOccurrence Create3DCableTieOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCableTie(id);
        }

        protected override Base3DOccurrence Create3DCableUnitOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCableUnit(id);
        }

        protected override Base3DOccurrence Create3DCapacitorOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCapacitor(id);
        }

        /// <summary>
        /// As with cable, capacitor has a plain and a Rapid form, each with a distinct class. The
        /// same split also appears for fuse, insulator, light, resistor, ribbon cable, ribbon cable
        /// wire, splice, wire, latent wire, cable wire and connectable object.
        /// </summary>
        protected override Base3DOccurrence Create3DRapidCapacitorOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidCapacitor(id);
        }

        protected override Base3DOccurrence Create3DCenterPlanesOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCenterPlanes(id);
        }

        protected override Base3DOccurrence Create3DClipOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdClip(id);
        }

        protected override Base3DOccurrence Create3DClipPointOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdClipPoint(id);
        }

        protected override Base3DOccurrence Create3DConnectableObjectOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdConnectableObject(id);
        }

        /// <summary>
        /// The hook name ends in Graph but the class name does not: this graph hook yields
        /// OccWdSensorSwitchPushbutton, while the accessory hook further down yields
        /// OccWdSensorSwitchPushbuttonAccessory.
        /// </summary>
        protected override Base3DOccurrence Create3DSensorSwitchPushbuttonGraphOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdSensorSwitchPushbutton(id);
        }

        /// <summary>
        /// Same naming gap as the hook above: RelayContactorGraph maps to OccWdRelayContactor.
        /// </summary>
        protected override Base3DOccurrence Create3DRelayContactorGraphOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRelayContactor(id);
        }

        /// <summary>
        /// Same naming gap again: SignalDeviceGraph maps to OccWdSignalDevice.
        /// </summary>
        protected override Base3DOccurrence Create3DSignalDeviceGraphOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdSignalDevice(id);
        }

        protected override Base3DOccurrence Create3DConnectorOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdConnector(id);
        }

        /// <summary>
        /// Continuous control points get their own class, separate from the end, shared, ribbon and
        /// auxiliary control point classes further down.
        /// </summary>
        protected override Base3DOccurrence Create3DContinuousControlPointOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdContinuousControlPoint(id);
        }

        protected override Base3DOccurrence Create3DEnclosureOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdEnclosure(id);
        }

        protected override Base3DOccurrence Create3DDimensionOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdDimension(id);
        }

        protected override Base3DOccurrence Create3DDrawingOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdDrawing(id);
        }

        protected override Base3DOccurrence Create3DEndControlPointOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdEndControlPoint(id);
        }

        protected override Base3DOccurrence Create3DFuseOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdFuse(id);
        }

        protected override Base3DOccurrence Create3DRapidFuseOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidFuse(id);
        }

        protected override Base3DOccurrence Create3DGrommetOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdGrommet(id);
        }

        protected override Base3DOccurrence Create3DGroupedPinOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdGroupedPin(id);
        }

        protected override Base3DOccurrence Create3DImageOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdImage(id);
        }

        protected override Base3DOccurrence Create3DHousingOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdHousing(id);
        }

        protected override Base3DOccurrence Create3DInlineRibbonConnectorOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdInlineRibbonConnector(id);
        }

        protected override Base3DOccurrence Create3DInlineRibbonPinOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdInlineRibbonPin(id);
        }

        protected override Base3DOccurrence Create3DInsulatorEndOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdInsulatorEnd(id);
        }

        protected override Base3DOccurrence Create3DInsulatorOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdInsulator(id);
        }

        protected override Base3DOccurrence Create3DRapidInsulatorOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidInsulator(id);
        }

        protected override Base3DOccurrence Create3DLabelOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLabel(id);
        }

        protected override Base3DOccurrence Create3DLayoutSpaceOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLayoutSpace(id);
        }

        protected override Base3DOccurrence Create3DLeadingPartEndPointOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLeadingPartEndPoint(id);
        }

        /// <summary>
        /// LeadingPart, its end point above and LeadingPath below are three hooks, each with its
        /// own class.
        /// </summary>
        protected override Base3DOccurrence Create3DLeadingPartOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLeadingPart(id);
        }

        protected override Base3DOccurrence Create3DLeadingPathOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLeadingPath(id);
        }

        protected override Base3DOccurrence Create3DPartOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdPart(id);
        }

        protected override Base3DOccurrence Create3DLightOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLight(id);
        }

        protected override Base3DOccurrence Create3DRapidLightOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidLight(id);
        }

        protected override Base3DOccurrence Create3DLoopOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLoop(id);
        }

        protected override Base3DOccurrence Create3DPinOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdPin(id);
        }

        protected override Base3DOccurrence Create3DResistorOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdResistor(id);
        }

        protected override Base3DOccurrence Create3DRapidResistorOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidResistor(id);
        }

        protected override Base3DOccurrence Create3DRibbonCableOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRibbonCable(id);
        }

        protected override Base3DOccurrence Create3DRapidRibbonCableOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidRibbonCable(id);
        }

        protected override Base3DOccurrence Create3DRibbonCableTieOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRibbonCableTie(id);
        }

        protected override Base3DOccurrence Create3DRibbonCableWireOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRibbonCableWire(id);
        }

        protected override Base3DOccurrence Create3DRapidRibbonCableWireOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidRibbonCableWire(id);
        }

        protected override Base3DOccurrence Create3DRibbonConnectorOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRibbonConnector(id);
        }

        protected override Base3DOccurrence Create3DRibbonLabelOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRibbonLabel(id);
        }

        protected override Base3DOccurrence Create3DRibbonPinOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRibbonPin(id);
        }

        protected override Base3DOccurrence Create3DSharedControlPointOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdSharedControlPoint(id);
        }

        /// <summary>
        /// Shield ends, shield wire ends, shields and conductive shields each have their own hook
        /// and class. The shield wire itself is built by Create3DShieldWireOcc further down.
        /// </summary>
        protected override Base3DOccurrence Create3DShieldEndOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdShieldEnd(id);
        }

        protected override Base3DOccurrence Create3DShieldWireEndOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdShieldWireEnd(id);
        }

        protected override Base3DOccurrence Create3DShieldOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdShield(id);
        }

        protected override Base3DOccurrence Create3DConductiveShieldOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdConductiveShield(id);
        }

        protected override Base3DOccurrence Create3DSubPartOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdSubPart(id);
        }

        protected override Base3DOccurrence Create3DSpliceOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdSplice(id);
        }

        protected override Base3DOccurrence Create3DRapidSpliceOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidSplice(id);
        }

        protected override Base3DOccurrence Create3DTerminalOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdTerminal(id);
        }

        protected override Base3DOccurrence Create3DTerminalStripOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdTerminalStrip(id);
        }

        /// <summary>
        /// The hook is named TwistEnd but the class is OccWdCablesTwistEnd, so a twist end pairs
        /// with the cables-twist naming rather than with OccWdTwist below.
        /// </summary>
        protected override Base3DOccurrence Create3DTwistEndOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCablesTwistEnd(id);
        }

        /// <summary>
        /// CablesTwist and Twist are two hooks with two classes; keep them apart when touching
        /// twist kinds.
        /// </summary>
        protected override Base3DOccurrence Create3DCablesTwistOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCablesTwist(id);
        }

        protected override Base3DOccurrence Create3DTwistOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdTwist(id);
        }

        protected override Base3DOccurrence Create3DVirtualPinOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdVirtualPin(id);
        }

        protected override Base3DOccurrence Create3DWireEndOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdWireEnd(id);
        }

        protected override Base3DOccurrence Create3DWireHarnessOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdWireHarness(id);
        }

        protected override Base3DOccurrence Create3DWireOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdWire(id);
        }

        /// <summary>
        /// The shield wire sits among the wire hooks, away from the shield hooks above, and has its
        /// own class, distinct from OccWdWire.
        /// </summary>
        protected override Base3DOccurrence Create3DShieldWireOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdShieldWire(id);
        }

        protected override Base3DOccurrence Create3DRapidWireOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidWire(id);
        }

        /// <summary>
        /// Assembly and Device each map to a class of the same name, as do the seal, plug and
        /// surface protection kinds after them.
        /// </summary>
        protected override Base3DOccurrence Create3DAssemblyOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdAssembly(id);
        }

        protected override Base3DOccurrence Create3DDeviceOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdDevice(id);
        }

        protected override Base3DOccurrence Create3DMultipleSealOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdMultipleSeal(id);
        }

        protected override Base3DOccurrence Create3DCavitySealOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCavitySeal(id);
        }

        protected override Base3DOccurrence Create3DCavityPlugOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCavityPlug(id);
        }

        protected override Base3DOccurrence Create3DUserDefinedAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdUserDefinedAccessory(id);
        }

        protected override Base3DOccurrence Create3DSurfaceProtectionOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdSurfaceProtection(id);
        }

        protected override Base3DOccurrence Create3DBraidedSleeveOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdBraidedSleeve(id);
        }

        protected override Base3DOccurrence Create3DFlexibleTubingOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdFlexibleTubing(id);
        }

        protected override Base3DOccurrence Create3DLoomOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLoom(id);
        }

        protected override Base3DOccurrence Create3DShrinkTubingOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdShrinkTubing(id);
        }

        protected override Base3DOccurrence Create3DWrapTapeOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdWrapTape(id);
        }

        protected override Base3DOccurrence Create3DConnectionPinOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdConnectionPin(id);
        }

        /// <summary>
        /// Hook and class order their words differently here: SimpleConstraint maps to
        /// OccWdConstraintSimple, and OffsetConstraint below maps to OccWdConstraintOffset.
        /// </summary>
        protected override Base3DOccurrence Create3DSimpleConstraintOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdConstraintSimple(id);
        }

        protected override Base3DOccurrence Create3DOffsetConstraintOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdConstraintOffset(id);
        }

        protected override Base3DOccurrence Create3DPatternOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdPattern(id);
        }

        protected override Base3DOccurrence Create3DAnnotationOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdAnnotation(id);
        }

        /// <summary>
        /// From here to the auxiliary hooks, each accessory hook returns the Accessory class of the
        /// matching kind, for example OccWdConnectorAccessory for a connector.
        /// </summary>
        protected override Base3DOccurrence Create3DConnectorAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdConnectorAccessory(id);
        }

        protected override Base3DOccurrence Create3DSensorSwitchPushbuttonAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdSensorSwitchPushbuttonAccessory(id);
        }

        protected override Base3DOccurrence Create3DRelayContactorAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRelayContactorAccessory(id);
        }

        protected override Base3DOccurrence Create3DSignalDeviceAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdSignalDeviceAccessory(id);
        }

        protected override Base3DOccurrence Create3DConnectableObjectAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdConnectableObjectAccessory(id);
        }

        protected override Base3DOccurrence Create3DTerminalAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdTerminalAccessory(id);
        }

        protected override Base3DOccurrence Create3DLabelAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLabelAccessory(id);
        }

        protected override Base3DOccurrence Create3DCableTieAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCableTieAccessory(id);
        }

        protected override Base3DOccurrence Create3DBraidedSleeveAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdBraidedSleeveAccessory(id);
        }

        protected override Base3DOccurrence Create3DFlexibleTubingAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdFlexibleTubingAccessory(id);
        }

        protected override Base3DOccurrence Create3DLoomAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLoomAccessory(id);
        }

        protected override Base3DOccurrence Create3DShrinkTubingAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdShrinkTubingAccessory(id);
        }

        protected override Base3DOccurrence Create3DSurfaceProtectionAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdSurfaceProtectionAccessory(id);
        }

        protected override Base3DOccurrence Create3DWrapTapeAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdWrapTapeAccessory(id);
        }

        protected override Base3DOccurrence Create3DPartAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdPartAccessory(id);
        }

        protected override Base3DOccurrence Create3DBackShellAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdBackShellAccessory(id);
        }

        protected override Base3DOccurrence Create3DHousingAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdHousingAccessory(id);
        }

        protected override Base3DOccurrence Create3DLeadingPartAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLeadingPartAccessory(id);
        }

        protected override Base3DOccurrence Create3DClipAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdClipAccessory(id);
        }

        protected override Base3DOccurrence Create3DGrommetAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdGrommetAccessory(id);
        }

        protected override Base3DOccurrence Create3DSpliceAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdSpliceAccessory(id);
        }

        protected override Base3DOccurrence Create3DCapacitorAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCapacitorAccessory(id);
        }

        protected override Base3DOccurrence Create3DFuseAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdFuseAccessory(id);
        }

        protected override Base3DOccurrence Create3DLightAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLightAccessory(id);
        }

        protected override Base3DOccurrence Create3DResistorAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdResistorAccessory(id);
        }

        protected override Base3DOccurrence Create3DWireAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdWireAccessory(id);
        }

        protected override Base3DOccurrence Create3DCableAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCableAccessory(id);
        }

        protected override Base3DOccurrence Create3DRibbonCableAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRibbonCableAccessory(id);
        }

        protected override Base3DOccurrence Create3DWireTerminalAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdWireTerminalAccessory(id);
        }

        protected override Base3DOccurrence Create3DCavityPlugAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCavityPlugAccessory(id);
        }

        protected override Base3DOccurrence Create3DCavitySealAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCavitySealAccessory(id);
        }

        protected override Base3DOccurrence Create3DMultipleSealAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdMultipleSealAccessory(id);
        }

        protected override Base3DOccurrence Create3DAssemblyAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdAssemblyAccessory(id);
        }

        protected override Base3DOccurrence Create3DDeviceAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdDeviceAccessory(id);
        }

        /// <summary>
        /// The doubled name is as the code has it: the accessory of the user-defined accessory kind
        /// maps to OccWdUserDefinedAccessoryAccessory, a class distinct from
        /// OccWdUserDefinedAccessory above.
        /// </summary>
        protected override Base3DOccurrence Create3DUserDefinedAccessoryAccessoryOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdUserDefinedAccessoryAccessory(id);
        }

        /// <summary>
        /// The auxiliary hooks that follow each return an OccWdAuxiliary class. These are separate
        /// from the non-auxiliary pin, virtual pin and coordinate system kinds, which have their
        /// own classes.
        /// </summary>
        protected override Base3DOccurrence Create3DAuxiliaryPlaneOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdAuxiliaryPlane(id);
        }

        protected override Base3DOccurrence Create3DAuxiliaryLineOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdAuxiliaryLine(id);
        }

        protected override Base3DOccurrence Create3DAuxiliaryPointOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdAuxiliaryPoint(id);
        }

        protected override Base3DOccurrence Create3DAuxiliaryControlPointOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdAuxiliaryControlPoint(id);
        }

        /// <summary>
        /// The short hook name Coord maps to the full class name OccWdAuxiliaryCoordinateSystem;
        /// the non-auxiliary coordinate system has its own hook near the end of the region.
        /// </summary>
        protected override Base3DOccurrence Create3DAuxiliaryCoordOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdAuxiliaryCoordinateSystem(id);
        }

        protected override Base3DOccurrence Create3DAuxiliaryPinOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdAuxiliaryPin(id);
        }

        protected override Base3DOccurrence Create3DAuxiliaryVirtualPinOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdAuxiliaryVirtualPin(id);
        }

        /// <summary>
        /// Unlike the Graph hooks above, this one keeps Graph in its class name, and the plain wire
        /// terminal below gets a different class, OccWdWireTerminal.
        /// </summary>
        protected override Base3DOccurrence Create3DWireTerminalGraphOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdWireTerminalGraph(id);
        }

        protected override Base3DOccurrence Create3DWireTerminalOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdWireTerminal(id);
        }

        protected override Base3DOccurrence Create3DHandleOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdHandle(id);
        }

        protected override Base3DOccurrence Create3DMountingPointOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdMountingPoint(id);
        }

        /// <summary>
        /// Latent wires again come in a plain and a Rapid form, with one class for each.
        /// </summary>
        protected override Base3DOccurrence Create3DLatentWireOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdLatentWire(id);
        }

        protected override Base3DOccurrence Create3DRapidLatentWireOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidLatentWire(id);
        }

        protected override Base3DOccurrence Create3DComplexEntityOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdComplexEntity(id);
        }

        /// <summary>
        /// Ribbon control points get their own class, separate from the continuous, end, shared and
        /// auxiliary control point classes.
        /// </summary>
        protected override Base3DOccurrence Create3DRibbonControlPointOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRibbonControlPoint(id);
        }

        /// <summary>
        /// Cable wires have plain and Rapid classes of their own, apart from OccWdWire and
        /// OccWdRibbonCableWire.
        /// </summary>
        protected override Base3DOccurrence Create3DCableWireOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCableWire(id);
        }

        protected override Base3DOccurrence Create3DRapidCableWireOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidCableWire(id);
        }

        /// <summary>
        /// OccWdCoordinateSystem is a different class from OccWdAuxiliaryCoordinateSystem returned
        /// by the Coord hook above.
        /// </summary>
        protected override Base3DOccurrence Create3DCoordinateSystemOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdCoordinateSystem(id);
        }

        /// <summary>
        /// Rapid connectable objects come in a general and a ribbon form. Of the two, only the
        /// general one has a plain counterpart in this class, built by
        /// Create3DConnectableObjectOcc.
        /// </summary>
        protected override Base3DOccurrence Create3DRapidConnectableObjectOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidConnectableObject(id);
        }

        /// <summary>
        /// The ribbon form maps to OccWdRapidRibbonConnectableObject, not to the general Rapid
        /// class above.
        /// </summary>
        protected override Base3DOccurrence Create3DRapidRibbonConnectableObjectOcc(string id)
        {
            return new Occurrences.Workdesk.OccWdRapidRibbonConnectableObject(id);
        }

        #endregion
    }
}
