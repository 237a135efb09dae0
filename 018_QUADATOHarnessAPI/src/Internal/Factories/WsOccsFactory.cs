/*
 * Supplies the workspace-side objects for a 3D occurrence factory. Each protected override of
 * Base3DOccsFactory takes an id string and returns a newly constructed OccWs instance built from
 * that id, typed as Base3DOccurrence. The class has no fields, so calls share no state, can run in
 * any order, and each one yields a fresh object that nothing here caches or reuses. The id is
 * forwarded unchanged with no null or empty check, so any validation of it rests with the
 * occurrence constructors. Dimension and drawing occurrences are the exceptions: their overrides
 * throw NotSupportedException instead of returning an object.
 */
namespace QUADATO.Harness.API.Internal.Factories
{
  using System;

  using QUADATO.Harness.API.Occurrences;
  using QUADATO.Harness.API.Occurrences.Workspace;

  /// <summary>
  /// The overrides are protected, so they are reached only through code inside the
  /// Base3DOccsFactory hierarchy, which picks which override to call. This subclass only fixes the
  /// concrete type produced for each case. When an override is added to the base class, a matching
  /// one must be added here, or this class stops compiling if the base method is abstract.
  /// </summary>
  internal class WsOccsFactory : Base3DOccsFactory
  {
    #region Protected Methods

    /// <summary>
    /// Every override follows the same shape: one expression-bodied line that news up the matching
    /// workspace type with the given id. Widening the return type to Base3DOccurrence lets the
    /// caller handle all results alike, and the caller must cast if it needs members of the
    /// concrete type.
    /// </summary>
    protected override Base3DOccurrence Create3DAnnotationOcc(String id) => new OccWsAnnotation(id);
    protected override Base3DOccurrence Create3DAssemblyOcc(String id) => new OccWsAssembly(id);
    protected override Base3DOccurrence Create3DAuxiliaryControlPointOcc(String id) => new OccWsAuxiliaryControlPoint(id);
    /// <summary>
    /// The method name shortens the term to Coord while the created type spells out
    /// AuxiliaryCoordinateSystem. It is still a one-to-one mapping, distinct from the non-auxiliary
    /// coordinate system override further down.
    /// </summary>
    protected override Base3DOccurrence Create3DAuxiliaryCoordOcc(String id) => new OccWsAuxiliaryCoordinateSystem(id);
    protected override Base3DOccurrence Create3DAuxiliaryLineOcc(String id) => new OccWsAuxiliaryLine(id);
    protected override Base3DOccurrence Create3DAuxiliaryPinOcc(String id) => new OccWsAuxiliaryPin(id);
    protected override Base3DOccurrence Create3DAuxiliaryPlaneOcc(String id) => new OccWsAuxiliaryPlane(id);
    protected override Base3DOccurrence Create3DAuxiliaryPointOcc(String id) => new OccWsAuxiliaryPoint(id);
    protected override Base3DOccurrence Create3DAuxiliaryVirtualPinOcc(String id) => new OccWsAuxiliaryVirtualPin(id);
    /// <summary>
    /// Accessory variants get their own types rather than reusing the plain occurrence: an assembly
    /// request yields OccWsAssembly and an assembly accessory request yields
    /// OccWsAssemblyAccessory. Keep each pair apart when editing.
    /// </summary>
    protected override Base3DOccurrence Create3DAssemblyAccessoryOcc(String id) => new OccWsAssemblyAccessory(id);
    protected override Base3DOccurrence Create3DBackShellAccessoryOcc(String id) => new OccWsBackShellAccessory(id);
    protected override Base3DOccurrence Create3DBraidedSleeveAccessoryOcc(String id) => new OccWsBraidedSleeveAccessory(id);
    protected override Base3DOccurrence Create3DBraidedSleeveOcc(String id) => new OccWsBraidedSleeve(id);
    protected override Base3DOccurrence Create3DBackShellOcc(String id) => new OccWsBackShell(id);
    protected override Base3DOccurrence Create3DBundleOcc(String id) => new OccWsBundle(id);
    protected override Base3DOccurrence Create3DCableAccessoryOcc(String id) => new OccWsCableAccessory(id);
    protected override Base3DOccurrence Create3DCableOcc(String id) => new OccWsCable(id);
    /// <summary>
    /// The Rapid overrides likewise map to separate types, here OccWsRapidCable beside the
    /// OccWsCable of the line above. Changing one of a pair does not affect the other.
    /// </summary>
    protected override Base3DOccurrence Create3DRapidCableOcc(String id) => new OccWsRapidCable(id);
    protected override Base3DOccurrence Create3DCableTieAccessoryOcc(String id) => new OccWsCableTieAccessory(id);
    protected override Base3DOccurrence Create3DCableTieOcc(String id) => new OccWsCableTie(id);
    protected override Base3DOccurrence Create3DCableUnitOcc(String id) => new OccWsCableUnit(id);
    protected override Base3DOccurrence Create3DCapacitorAccessoryOcc(String id) => new OccWsCapacitorAccessory(id);
    protected override Base3DOccurrence Create3DCapacitorOcc(String id) => new OccWsCapacitor(id);
    protected override Base3DOccurrence Create3DRapidCapacitorOcc(String id) => new OccWsRapidCapacitor(id);
    protected override Base3DOccurrence Create3DCavityPlugOcc(String id) => new OccWsCavityPlug(id);
    protected override Base3DOccurrence Create3DCavitySealOcc(String id) => new OccWsCavitySeal(id);
    protected override Base3DOccurrence Create3DCavityPlugAccessoryOcc(String id) => new OccWsCavityPlugAccessory(id);
    protected override Base3DOccurrence Create3DCavitySealAccessoryOcc(String id) => new OccWsCavitySealAccessory(id);
    protected override Base3DOccurrence Create3DCenterPlanesOcc(String id) => new OccWsCenterPlanes(id);
    protected override Base3DOccurrence Create3DClipAccessoryOcc(String id) => new OccWsClipAccessory(id);
    protected override Base3DOccurrence Create3DClipOcc(String id) => new OccWsClip(id);
    protected override Base3DOccurrence Create3DClipPointOcc(String id) => new OccWsClipPoint(id);
    protected override Base3DOccurrence Create3DConnectableObjectAccessoryOcc(String id) => new OccWsConnectableObjectAccessory(id);
    protected override Base3DOccurrence Create3DConnectableObjectOcc(String id) => new OccWsConnectableObject(id);
    /// <summary>
    /// The Graph suffix in the method name is not carried into the type: a sensor switch pushbutton
    /// graph request creates OccWsSensorSwitchPushbutton. The relay contactor and signal device
    /// graph overrides below follow the same rule.
    /// </summary>
    protected override Base3DOccurrence Create3DSensorSwitchPushbuttonGraphOcc(String id) => new OccWsSensorSwitchPushbutton(id);
    protected override Base3DOccurrence Create3DSensorSwitchPushbuttonAccessoryOcc(String id) => new OccWsSensorSwitchPushbuttonAccessory(id);
    /// <summary>
    /// As with the pushbutton, the graph request yields the plain OccWsRelayContactor, while the
    /// accessory override on the next line yields the separate accessory type.
    /// </summary>
    protected override Base3DOccurrence Create3DRelayContactorGraphOcc(String id) => new OccWsRelayContactor(id);
    protected override Base3DOccurrence Create3DRelayContactorAccessoryOcc(String id) => new OccWsRelayContactorAccessory(id);
    protected override Base3DOccurrence Create3DSignalDeviceGraphOcc(String id) => new OccWsSignalDevice(id);
    protected override Base3DOccurrence Create3DSignalDeviceAccessoryOcc(String id) => new OccWsSignalDeviceAccessory(id);
    protected override Base3DOccurrence Create3DConnectionPinOcc(String id) => new OccWsConnectionPin(id);
    protected override Base3DOccurrence Create3DConnectorAccessoryOcc(String id) => new OccWsConnectorAccessory(id);
    protected override Base3DOccurrence Create3DConnectorOcc(String id) => new OccWsConnector(id);
    protected override Base3DOccurrence Create3DContinuousControlPointOcc(String id) => new OccWsContinuousControlPoint(id);
    protected override Base3DOccurrence Create3DDeviceOcc(String id) => new OccWsDevice(id);
    protected override Base3DOccurrence Create3DDeviceAccessoryOcc(String id) => new OccWsDeviceAccessory(id);
    /// <summary>
    /// The doubled Accessory in the name matches the created type
    /// OccWsUserDefinedAccessoryAccessory, which is a different type from the
    /// OccWsUserDefinedAccessory returned near the end of the list.
    /// </summary>
    protected override Base3DOccurrence Create3DUserDefinedAccessoryAccessoryOcc(String id) => new OccWsUserDefinedAccessoryAccessory(id);
    /// <summary>
    /// Instead of returning an occurrence, this override throws NotSupportedException, so no
    /// workspace object exists for dimensions. A caller that routes a dimension id here gets the
    /// exception, not null.
    /// </summary>
    protected override Base3DOccurrence Create3DDimensionOcc(String id) => throw new NotSupportedException();
    /// <summary>
    /// Drawings are handled the same way as dimensions and throw NotSupportedException. Replacing
    /// the throw with a constructor call is the only change needed here to support them.
    /// </summary>
    protected override Base3DOccurrence Create3DDrawingOcc(String id) => throw new NotSupportedException();
    protected override Base3DOccurrence Create3DEnclosureOcc(String id) => new OccWsEnclosure(id);
    protected override Base3DOccurrence Create3DEndControlPointOcc(String id) => new OccWsEndControlPoint(id);
    protected override Base3DOccurrence Create3DFlexibleTubingOcc(String id) => new OccWsFlexibleTubing(id);
    protected override Base3DOccurrence Create3DFlexibleTubingAccessoryOcc(String id) => new OccWsFlexibleTubingAccessory(id);
    protected override Base3DOccurrence Create3DFuseAccessoryOcc(String id) => new OccWsFuseAccessory(id);
    protected override Base3DOccurrence Create3DFuseOcc(String id) => new OccWsFuse(id);
    protected override Base3DOccurrence Create3DRapidFuseOcc(String id) => new OccWsRapidFuse(id);
    protected override Base3DOccurrence Create3DGrommetAccessoryOcc(String id) => new OccWsGrommetAccessory(id);
    protected override Base3DOccurrence Create3DGrommetOcc(String id) => new OccWsGrommet(id);
    protected override Base3DOccurrence Create3DGroupedPinOcc(String id) => new OccWsGroupedPin(id);
    protected override Base3DOccurrence Create3DHousingAccessoryOcc(String id) => new OccWsHousingAccessory(id);
    protected override Base3DOccurrence Create3DHandleOcc(String id) => new OccWsHandle(id);
    protected override Base3DOccurrence Create3DImageOcc(String id) => new OccWsImage(id);
    protected override Base3DOccurrence Create3DHousingOcc(String id) => new OccWsHousing(id);
    protected override Base3DOccurrence Create3DInlineRibbonConnectorOcc(String id) => new OccWsInlineRibbonConnector(id);
    protected override Base3DOccurrence Create3DInlineRibbonPinOcc(String id) => new OccWsInlineRibbonPin(id);
    protected override Base3DOccurrence Create3DInsulatorEndOcc(String id) => new OccWsInsulatorEnd(id);
    protected override Base3DOccurrence Create3DInsulatorOcc(String id) => new OccWsInsulator(id);
    protected override Base3DOccurrence Create3DRapidInsulatorOcc(String id) => new OccWsRapidInsulator(id);
    protected override Base3DOccurrence Create3DLabelAccessoryOcc(String id) => new OccWsLabelAccessory(id);
    protected override Base3DOccurrence Create3DLabelOcc(String id) => new OccWsLabel(id);
    protected override Base3DOccurrence Create3DLayoutSpaceOcc(String id) => new OccWsLayoutSpace(id);
    protected override Base3DOccurrence Create3DLeadingPartAccessoryOcc(String id) => new OccWsLeadingPartAccessory(id);
    protected override Base3DOccurrence Create3DLeadingPartEndPointOcc(String id) => new OccWsLeadingPartEndPoint(id);
    protected override Base3DOccurrence Create3DLeadingPartOcc(String id) => new OccWsLeadingPart(id);
    protected override Base3DOccurrence Create3DLeadingPathOcc(String id) => new OccWsLeadingPath(id);
    protected override Base3DOccurrence Create3DLightAccessoryOcc(String id) => new OccWsLightAccessory(id);
    protected override Base3DOccurrence Create3DLightOcc(String id) => new OccWsLight(id);
    protected override Base3DOccurrence Create3DRapidLightOcc(String id) => new OccWsRapidLight(id);
    protected override Base3DOccurrence Create3DLoomOcc(String id) => new OccWsLoom(id);
    protected override Base3DOccurrence Create3DLoomAccessoryOcc(String id) => new OccWsLoomAccessory(id);
    protected override Base3DOccurrence Create3DLoopOcc(String id) => new OccWsLoop(id);
    protected override Base3DOccurrence Create3DMountingPointOcc(String id) => new OccWsMountingPoint(id);
    protected override Base3DOccurrence Create3DMultipleSealOcc(String id) => new OccWsMultipleSeal(id);
    /// <summary>
    /// The name order flips between method and type: an offset constraint request creates
    /// OccWsConstraintOffset. The simple constraint override below is mapped the same way to
    /// OccWsConstraintSimple.
    /// </summary>
    protected override Base3DOccurrence Create3DOffsetConstraintOcc(String id) => new OccWsConstraintOffset(id);
    protected override Base3DOccurrence Create3DPatternOcc(String id) => new OccWsPattern(id);
    protected override Base3DOccurrence Create3DMultipleSealAccessoryOcc(String id) => new OccWsMultipleSealAccessory(id);
    protected override Base3DOccurrence Create3DPartAccessoryOcc(String id) => new OccWsPartAccessory(id);
    protected override Base3DOccurrence Create3DPartOcc(String id) => new OccWsPart(id);
    protected override Base3DOccurrence Create3DPinOcc(String id) => new OccWsPin(id);
    protected override Base3DOccurrence Create3DResistorAccessoryOcc(String id) => new OccWsResistorAccessory(id);
    protected override Base3DOccurrence Create3DResistorOcc(String id) => new OccWsResistor(id);
    protected override Base3DOccurrence Create3DRapidResistorOcc(String id) => new OccWsRapidResistor(id);
    protected override Base3DOccurrence Create3DRibbonCableAccessoryOcc(String id) => new OccWsRibbonCableAccessory(id);
    protected override Base3DOccurrence Create3DRibbonCableOcc(String id) => new OccWsRibbonCable(id);
    protected override Base3DOccurrence Create3DRapidRibbonCableOcc(String id) => new OccWsRapidRibbonCable(id);
    protected override Base3DOccurrence Create3DRibbonCableTieOcc(String id) => new OccWsRibbonCableTie(id);
    protected override Base3DOccurrence Create3DRibbonCableWireOcc(String id) => new OccWsRibbonCableWire(id);
    protected override Base3DOccurrence Create3DRapidRibbonCableWireOcc(String id) => new OccWsRapidRibbonCableWire(id);
    protected override Base3DOccurrence Create3DRibbonConnectorOcc(String id) => new OccWsRibbonConnector(id);
    protected override Base3DOccurrence Create3DRibbonLabelOcc(String id) => new OccWsRibbonLabel(id);
    protected override Base3DOccurrence Create3DRibbonPinOcc(String id) => new OccWsRibbonPin(id);
    protected override Base3DOccurrence Create3DSharedControlPointOcc(String id) => new OccWsSharedControlPoint(id);
    protected override Base3DOccurrence Create3DShieldEndOcc(String id) => new OccWsShieldEnd(id);
    protected override Base3DOccurrence Create3DShieldWireEndOcc(String id) => new OccWsShieldWireEnd(id);
    protected override Base3DOccurrence Create3DShieldOcc(String id) => new OccWsShield(id);
    /// <summary>
    /// The conductive shield gets its own OccWsConductiveShield, separate from the OccWsShield of
    /// the line above, even though both are shields by name.
    /// </summary>
    protected override Base3DOccurrence Create3DConductiveShieldOcc(String id) => new OccWsConductiveShield(id);
    protected override Base3DOccurrence Create3DShrinkTubingOcc(String id) => new OccWsShrinkTubing(id);
    /// <summary>
    /// Like the offset constraint, the simple constraint maps to a type whose name puts Constraint
    /// first.
    /// </summary>
    protected override Base3DOccurrence Create3DSimpleConstraintOcc(String id) => new OccWsConstraintSimple(id);
    protected override Base3DOccurrence Create3DShrinkTubingAccessoryOcc(String id) => new OccWsShrinkTubingAccessory(id);
    protected override Base3DOccurrence Create3DSpliceAccessoryOcc(String id) => new OccWsSpliceAccessory(id);
    protected override Base3DOccurrence Create3DSpliceOcc(String id) => new OccWsSplice(id);
    protected override Base3DOccurrence Create3DRapidSpliceOcc(String id) => new OccWsRapidSplice(id);
    protected override Base3DOccurrence Create3DSubPartOcc(String id) => new OccWsSubPart(id);
    protected override Base3DOccurrence Create3DSurfaceProtectionOcc(String id) => new OccWsSurfaceProtection(id);
    protected override Base3DOccurrence Create3DSurfaceProtectionAccessoryOcc(String id) => new OccWsSurfaceProtectionAccessory(id);
    protected override Base3DOccurrence Create3DTerminalAccessoryOcc(String id) => new OccWsTerminalAccessory(id);
    protected override Base3DOccurrence Create3DTerminalOcc(String id) => new OccWsTerminal(id);
    protected override Base3DOccurrence Create3DTerminalStripOcc(String id) => new OccWsTerminalStrip(id);
    /// <summary>
    /// The twist end request is not paired with OccWsTwist. It creates OccWsCablesTwistEnd, which
    /// belongs by name to the cables twist on the next line. Keep this in mind before renaming
    /// either of the twist mappings.
    /// </summary>
    protected override Base3DOccurrence Create3DTwistEndOcc(String id) => new OccWsCablesTwistEnd(id);
    protected override Base3DOccurrence Create3DCablesTwistOcc(String id) => new OccWsCablesTwist(id);
    /// <summary>
    /// A plain twist request creates OccWsTwist, a type distinct from OccWsCablesTwist even though
    /// the twist end maps to the cables variant.
    /// </summary>
    protected override Base3DOccurrence Create3DTwistOcc(String id) => new OccWsTwist(id);
    protected override Base3DOccurrence Create3DUserDefinedAccessoryOcc(String id) => new OccWsUserDefinedAccessory(id);
    protected override Base3DOccurrence Create3DVirtualPinOcc(String id) => new OccWsVirtualPin(id);
    protected override Base3DOccurrence Create3DWireAccessoryOcc(String id) => new OccWsWireAccessory(id);
    protected override Base3DOccurrence Create3DWireEndOcc(String id) => new OccWsWireEnd(id);
    protected override Base3DOccurrence Create3DWireHarnessOcc(String id) => new OccWsWireHarness(id);
    protected override Base3DOccurrence Create3DWireOcc(String id) => new OccWsWire(id);
    protected override Base3DOccurrence Create3DShieldWireOcc(String id) => new OccWsShieldWire(id);
    protected override Base3DOccurrence Create3DRapidWireOcc(String id) => new OccWsRapidWire(id);
    protected override Base3DOccurrence Create3DWireTerminalAccessoryOcc(String id) => new OccWsWireTerminalAccessory(id);
    protected override Base3DOccurrence Create3DWrapTapeAccessoryOcc(String id) => new OccWsWrapTapeAccessory(id);
    protected override Base3DOccurrence Create3DWrapTapeOcc(String id) => new OccWsWrapTape(id);
    /// <summary>
    /// Unlike the pushbutton, relay and signal device overrides, this graph request keeps the
    /// suffix and creates OccWsWireTerminalGraph. That type is separate from the OccWsWireTerminal
    /// created a few lines below.
    /// </summary>
    protected override Base3DOccurrence Create3DWireTerminalGraphOcc(String id) => new OccWsWireTerminalGraph(id);
    protected override Base3DOccurrence Create3DLatentWireOcc(String id) => new OccWsLatentWire(id);
    protected override Base3DOccurrence Create3DRapidLatentWireOcc(String id) => new OccWsRapidLatentWire(id);
    /// <summary>
    /// A plain wire terminal request yields OccWsWireTerminal. The accessory and graph forms above
    /// each have their own types.
    /// </summary>
    protected override Base3DOccurrence Create3DWireTerminalOcc(String id) => new OccWsWireTerminal(id);
    protected override Base3DOccurrence Create3DComplexEntityOcc(String id) => new OccWsComplexEntity(id);
    protected override Base3DOccurrence Create3DRibbonControlPointOcc(String id) => new OccWsRibbonControlPoint(id);
    protected override Base3DOccurrence Create3DCableWireOcc(String id) => new OccWsCableWire(id);
    protected override Base3DOccurrence Create3DRapidCableWireOcc(String id) => new OccWsRapidCableWire(id);
    /// <summary>
    /// A non-auxiliary coordinate system creates OccWsCoordinateSystem, separate from the
    /// OccWsAuxiliaryCoordinateSystem returned by the auxiliary override near the top.
    /// </summary>
    protected override Base3DOccurrence Create3DCoordinateSystemOcc(String id) => new OccWsCoordinateSystem(id);
    /// <summary>
    /// Like the other Rapid overrides, this returns its own type and is not derived from the plain
    /// connectable object override. A request for one never yields the other.
    /// </summary>
    protected override Base3DOccurrence Create3DRapidConnectableObjectOcc(String id) => new OccWsRapidConnectableObject(id);
    /// <summary>
    /// The ribbon form of the Rapid connectable object also has its own type. Each override ends
    /// the same way: a new object per call, with the id passed through untouched.
    /// </summary>
    protected override Base3DOccurrence Create3DRapidRibbonConnectableObjectOcc(String id) => new OccWsRapidRibbonConnectableObject(id);

    #endregion Protected Methods
  }
}
