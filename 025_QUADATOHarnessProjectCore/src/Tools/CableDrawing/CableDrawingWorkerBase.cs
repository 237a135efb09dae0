/*
 * Derives a 2D cable drawing from the 3D occurrences of one cable unit and links the results
 * together. Get3DOccurencesForCableDrawing and FilterOutOccurrences choose which 3D occurrences
 * take part. GetCuOccurrencesFrom3DOccurences turns each one into a new 2D occurrence, either as
 * an attached part or through the type switch, and per-type adapters copy its properties and
 * relate it to the 2D cable unit. The segment methods then build, merge and link OccCSegment and
 * OccCControlPathSegment objects, and redundant interior control points are pruned. The assignment
 * methods give 2D occurrences a sub cable unit index from the connected components of a
 * CuLayoutGraph, and RemoveUnconnectedConnectors disposes connectors that no control path reaches.
 */
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;
using QUADATO.Harness.Primitives;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    /// <summary>
    /// This class is used to derive the Creator and Updater classes to create or update 2D cable drawings
    /// </summary>
    public abstract class CableDrawingWorkerBase : CableDrawingToolBase
    {
        /// <summary>
        /// Matched by runtime type in CreateShrinkTubingOrTubingOverlap, so a subclass of
        /// these types also counts as an overlap parent.
        /// </summary>
        private static HashSet<Type> ShrinkTubeOverlapParentTypes = new HashSet<Type>() 
        {
            typeof(OccConnector), 
            typeof(OccSpecialComponentBase) 
        };

        /// <summary>
        /// Possible outcomes of EvaluateConnectorDerivationType. ShouldDeriveIntoAttachedPart
        /// treats only AttachedPart as a reason to turn a connector into an OccCAttachedPart.
        /// </summary>
        protected enum ConnectorDerivationType { Connector, AttachedPart, NonGraphicalConnector, DoNotDerive }
        /// <summary>
        /// Passed unchanged to every OccCControlPath.CreateSegments call made by CreateSegments.
        /// This class only reads it and never assigns it.
        /// </summary>
        protected LengthEvaluationCache _lengthEvaluationCache;

        /// <summary>
        /// Carries the 3D designer, the 2D drawing and the matching 3D and 2D cable units as one
        /// item. RemoveUnconnectedConnectors reads CableUnit2D to find connectors, and passes
        /// Designer and CableDrawing to the adapters' RemoveAdditionalOccurrences.
        /// </summary>
        protected class CableUnitWrapper
        {
            protected FlexDesigner _designer;
            private FlexCableDrawing _cableDrawing;
            protected OccCableUnit _cableUnit3D;
            protected OccCCableUnit _cableUnit2D;

            public CableUnitWrapper(FlexDesigner designer, FlexCableDrawing cableDrawing, OccCableUnit cableUnit3D, OccCCableUnit cableUnit2D)
            {
                this._designer = designer;
                this._cableDrawing = cableDrawing;
                this._cableUnit3D = cableUnit3D;
                this._cableUnit2D = cableUnit2D;
            }

            public FlexDesigner Designer
            {
                get { return this._designer; }
                set { this._designer = value; }
            }

            public OccCableUnit CableUnit3D
            {
                get { return this._cableUnit3D; }
                set { this._cableUnit3D = value; }
            }

            public OccCCableUnit CableUnit2D
            {
                get { return this._cableUnit2D; }
                set { this._cableUnit2D = value; }
            }

            public FlexCableDrawing CableDrawing
            {
                get { return this._cableDrawing; }
                set { this._cableDrawing = value; }
            }
        }

        /// <summary>
        /// Builds a new factory on every access, so each loop iteration that reads this property
        /// gets its own factory instance.
        /// </summary>
        protected COccurrenceAdapterFactory AdapterFactory
        {
            get { return new COccurrenceAdapterFactory(); }
        }

        /// <summary>
        /// After occurrences are created, some attributes should be initialized such as path.length() (used for example by TubingAdapter and CControlPointAdapter) and percentages in CableDrawingUpdateWorker
        /// </summary>
        /// <param name="cuOccurrences">Collection of occurrences for the cable unit</param>
        /// <param name="cableDrawing">2D cable drawing to be created or updated</param>
        protected void InitializeAfterOccurrenceCreation(IEnumerable<BaseOccurrence> cuOccurrences, FlexCableDrawing cableDrawing, FlexDesigner designer)
        {            
            // Occurrences whose type has no adapter are skipped, so the collection may safely mix
            // adapted and unadapted occurrences.
            foreach (var occ in cuOccurrences)
            {
                BaseAdapter adapter = AdapterFactory.GetAdapter(occ);
                if (null != adapter)
                {
                    adapter.InitializeAfterOccurrenceCreation(occ, cableDrawing, designer);
                }
            }
        }

        /// <summary>
        /// Type switch used by one cable drawing 
        /// </summary>
        public TypeSwitchReturn<BaseOccurrence> CreateTypeSwitch(FlexCableDrawing organizer2D, OccCableUnit cableUnit3d)
        {
            // Maps a 3D occurrence to a fresh 2D occurrence owned by organizer2D. A case that
            // returns null, as the clip, leading part, grommet, end-point leading part, connector,
            // assembly and wire terminal cases can, means that occurrence gets no 2D counterpart.
            // Types that no case matches also fall to Default and give null.
            return new TypeSwitchReturn<BaseOccurrence>()
            .Case<OccConnector>((connectableOcc) => DeriveConnector(connectableOcc, organizer2D))
            .Case<OccCable>((occCable) => new OccCCable(organizer2D))
            .Case<OccCableForked>((occCable) => new OccCCable(organizer2D))
            .Case<OccCablesShield>((occCablesShield) => new OccCShield(organizer2D))
            .Case<OccCablesShieldGraph>((occCablesShieldGraph) => new OccCShield(organizer2D))
            .Case<OccCablesShieldGraphCond>((occCablesShieldGraphCond) => new OccCShield(organizer2D))
            .Case<OccCablesTwist>((occTwist) => new OccCTwist(organizer2D))
            .Case<OccCablesTwistGraph>((occTwist) => new OccCTwist(organizer2D))
            .Case<OccCablesInsulator>((occInsulator) => new OccCInsulator(organizer2D))
            .Case<OccCablesInsulatorGraph>((occInsulator) => new OccCInsulator(organizer2D))
            .Case<OccWire>((occWire) => !occWire.IsPartofCable ? new OccCWire(organizer2D) : new OccCCableWire(organizer2D))
            .Case<OccShieldWire>((cabShieldWire) => new OccCCableShieldWire(organizer2D))
            .Case<OccTwist>((occBundle) => new OccCTwistAH(organizer2D))
            .Case<OccBundle>((occBundle) => new OccCBundle(organizer2D))
            .Case<OccSurfaceProtection>((occSurfaceProtection) => new OccCSurfaceProtection(organizer2D))
            .Case<OccShrinkTubing>((occShrinkTubing) => new OccCShrinkTubing(organizer2D))
            .Case<OccBraidedSleeve>((occBraidedSleeve) => new OccCBraidedSleeve(organizer2D))
            .Case<OccWrapTape>((occWrapTape) => new OccCWrapTape(organizer2D))
            .Case<OccLoom>((occLoom) => new OccCLoom(organizer2D))
            .Case<OccFlexTubing>((occFlexTubing) => new OccCFlexTubing(organizer2D))            
            .Case<OccControlPoint>((occControlPoint) => new OccCControlPoint(organizer2D))
            .CaseIs<OccSuperPin>((occSuperPin) => new OccCPin(organizer2D))
            .Case<OccEndPoint>((occEndPoint) => new OccCControlPoint(organizer2D))
            .Case<OccSharedPoint>((occSharedPoint) => new OccCControlPoint(organizer2D))
            .Case<OccMultiLayerEndPoint>((mlEndPoint) => new OccCControlPoint(organizer2D))
            .Case<OccClip>((occClip) => ShouldDeriveClip(occClip, cableUnit3d) ? (BaseOccurrence)new OccCClip(organizer2D) : null)
            .Case<OccTie>((occTie) => new OccCTie(organizer2D))
            .Case<OccLabel>((occLabel) => new OccCLabel(organizer2D))
            .Case<OccLeadingPart>((occleadingPart) => ShouldDeriveLeadingPart(occleadingPart) ? (BaseOccurrence)new OccCLeadingPart(organizer2D) : null)
            .Case<OccEndPointLeadingPart>((occEndPointLeadingPart) =>
            {
                // An end-point leading part is only derived when its leading part exists and would
                // itself be derived, so end nodes are not created for leading parts that have no
                // routed paths.
                var leadingPart = occEndPointLeadingPart.LeadingPart;
                return (leadingPart != null && ShouldDeriveLeadingPart(leadingPart)) ? (BaseOccurrence)new OccCLeadingPartEndNode(organizer2D) : null;
            })
            .Case<OccLoop>((occLoop) => new OccCLoop(organizer2D))
            .Case<OccGrommet>((OccGrommet) => ShouldDeriveLeadingPart(OccGrommet) ? (BaseOccurrence)new OccCGrommet(organizer2D) : null)
            .Case<OccNodeEnd>((occNodeEnd) => new OccCNodeEnd(organizer2D))
            .Case<OccNodeStart>((occNodeStart) => new OccCNodeStart(organizer2D))
            .Case<OccShrinkTubingEC>((occShrinkTubing) => CreateShrinkTubingOrTubingOverlap(occShrinkTubing, organizer2D))
            .Case<OccSplice>((occSplice) => new OccCSplicePoint(organizer2D))
            .Case<OccResistor>((resistor) => new OccCResistor(organizer2D))
            .Case<OccCapacitor>((capacitor) => new OccCCapacitor(organizer2D))
            .Case<OccFuse>((fuse) => new OccCFuse(organizer2D))
            .Case<OccLight>((light) => new OccCLight(organizer2D))
            .CaseIs<IOccPin>((iPin) => new OccCPin(organizer2D))
            .Case<OccCableUnit>((occCUnit) => new OccCCableUnit(organizer2D))
            .CaseIs<BaseAssemblyOcc>((baseAssembly) => CreateAssemblyInCableDrawing(baseAssembly, organizer2D))
            .Case<OccWireTerminal>((wireTerm) => CreateCdOccForWireTerminal(wireTerm, cableUnit3d, organizer2D))
            .CaseIs<BaseEncapsulatedOcc>((attachedPart) => new OccCAttachedPart(organizer2D))
            .CaseIs<OccCustomAttachedPart>((attachedPart) => new OccCAttachedPart(organizer2D))
            .CaseIs<OccMultiplePinSeal>((pinSeal) => new OccCAttachedPart(organizer2D))
            .CaseIs<OccCavityPlug>((cavityPlug) => new OccCAttachedPart(organizer2D))
            .CaseIs<OccCavitySeal>((seal) => new OccCAttachedPart(organizer2D))
            .CaseIs<OccHousing>((housing) => new OccCAttachedPart(organizer2D))
            .CaseIs<OccBackShell>((backshell) => new OccCAttachedPart(organizer2D))
            .Case<OccTerminalStrip>((occStrip) => new OccCTerminalStrip(organizer2D))            
            .Default((object value) => null);
        }

        /// <summary>
        /// An assembly is shown as a connectable object flagged IsAssembly. IsAssemblySymbol copies
        /// UseDrawingInNBCD and IsBreakUpINBOM copies ExpandPartNr. An assembly that fails
        /// ShouldDeriveAssembly gets no 2D occurrence.
        /// </summary>
        private BaseOccurrence CreateAssemblyInCableDrawing(BaseAssemblyOcc assembly, FlexCableDrawing cableDrawing)
        {
            if (this.ShouldDeriveAssembly(assembly))
            {
                return new OccCConnectableObject(cableDrawing) { IsAssembly = true, IsAssemblySymbol = assembly.UseDrawingInNBCD, IsBreakUpINBOM = assembly.ExpandPartNr };
            }

            return null;
        }

        /// <summary>
        /// Determines whether a 3d occurrence 
        /// </summary>
        /// <param name="occ3D">3D Occurrence that needs to be evaluated</param>
        /// <param name="cableUnit3D">Related Cable unit in 3D</param>
        /// <returns>Returns true if an occurrence should be derived into an attch</returns>
        protected bool ShouldDeriveIntoAttachedPart(BaseOccurrence occ3D, OccCableUnit cableUnit3D)
        {
            // Only graphical accessories can become attached parts. Each branch returns the
            // inverse of that type's own derive test, so an accessory that would not be drawn as
            // its own kind falls back to an OccCAttachedPart. The types are tested in this order
            // and the first match decides, so a plain OccPart accessory is only reached when none
            // of the earlier checks matched.
            if (occ3D.IsGraphicalAccessory())
            {
                if (occ3D is OccConnector connector3D)
                {
                    return this.EvaluateConnectorDerivationType(connector3D) == ConnectorDerivationType.AttachedPart;
                }
                else if (occ3D is OccSpecialComponentBase specialComponent)
                {
                    return !ShouldDeriveSpecialComponent(specialComponent);
                }
                else if (occ3D is OccClip clip)
                {
                    return !ShouldDeriveClip(clip, cableUnit3D);
                }
                else if (occ3D is OccLeadingPart leadingPart)
                {
                    return !ShouldDeriveLeadingPart(leadingPart);
                }
                else if (occ3D is BaseAssemblyOcc assembly)
                {
                    return !ShouldDeriveAssembly(assembly);
                }
                else if (occ3D is OccPart)
                {
                    return true;
                }
            }

            // Non-accessories, and accessories of any type not listed above, return false and are
            // handled by the type switch instead.
            return false;
        }

        /// <summary>
        /// Based on the specific cable drawing prescription some occurrences need to be removed. At the moment only connectors are being removed from cable drawings which aren't processed for such cable drawings 
        /// </summary>
        /// <param name="occs3d">3d occurrences that need to be processed</param>
        /// <returns>Filtered list of occurrences to be represented in the Cable drawings</returns>
        protected IEnumerable<BaseOccurrence> FilterOutOccurrences(IEnumerable<BaseOccurrence> occs3d)
        {
            // Holds the IDs of the connectors that are part of the input, so that pins of a
            // connector being derived are kept. The method is an iterator, so this set is built,
            // and occs3d enumerated, only when the result is enumerated.
            var occs3dConnectors = new HashSet<string>(occs3d.OfType<OccConnector>().Select(cnt => cnt.ID));

            foreach (var occ in occs3d)
            {
                // Pins are yielded only inside this branch. The continue below stops them from
                // reaching the final yield, so a pin that matches none of these rules is dropped.
                if (occ is OccPin pin3d)
                {
                    var connector = pin3d.Connector;
                    // Pins are considered only when the connector is missing, is not a graphical
                    // accessory, or derives as a full Connector. Pins of connectors that become
                    // attached parts or non-graphical connectors are dropped here.
                    if (connector?.IsGraphicalAccessory() != true || EvaluateConnectorDerivationType(connector) == ConnectorDerivationType.Connector)
                    {
                        // A pin is kept when its connector is in the input, when any of its nodes
                        // has no wire terminal with pins (a loose wire end), or when its connector
                        // belongs to an assembly drawn as a symbol.
                        if (occs3dConnectors.Contains(pin3d.Connector?.ID ?? string.Empty) 
                            || pin3d.GetNodes().Any(node => !node.HasWireTerminalWithPins())
                            || IsPartOfAssemblySymbol(pin3d))
                        {
                            yield return pin3d;
                        }
                        else
                        {
                            // Super pins that fail the tests above still survive if they carry a
                            // graph-based shield conductor, insulator or twist, or if they belong
                            // to an assembly symbol.
                            if (pin3d is OccSuperPin superPin)
                            {
                                if (superPin.GetAllWires().Any(wire => wire is OccCablesShieldGraphCond || wire is OccCablesInsulatorGraph || wire is OccCablesTwistGraph)
                                || IsPartOfAssemblySymbol(superPin))
                                {
                                    yield return pin3d;
                                }
                            }

                            // Connection pins with unconnected wires are also kept, because those
                            // wires still need a pin to end at in the drawing.
                            if (pin3d is OccConnectionPin bp 
                                && bp.UnconnectedWires.Any())
                            {
                                yield return pin3d;
                            }
                        }
                    }

                    continue;
                }
                else if (occ is OccEndPointLeadingPart epLeadingPart)
                {                    
                    // An end-point leading part whose leading part is an accessory that will not
                    // be derived as a leading part is dropped, in line with the end-node case of
                    // the type switch.
                    var leadingPart = epLeadingPart.LeadingPart;
                    if (leadingPart?.IsGraphicalAccessory() == true && !ShouldDeriveLeadingPart(leadingPart))
                    {
                        continue;
                    }
                }
                else if (occ is OccVirtualLeadingPath virtLeadingPath)
                {
                    // Applies the same rule to virtual leading paths, so paths of leading parts
                    // that are turned into attached parts disappear together with their end
                    // points.
                    var leadingPart = virtLeadingPath.LeadingPart;
                    if ((leadingPart?.IsGraphicalAccessory() == true && !ShouldDeriveLeadingPart(leadingPart)))
                    {
                        continue;
                    }
                }
                else if (occ is OccNode occNode && occNode.CableShieldNotAtPin)
                {
                    continue;
                }
                else if (occ is OccWireTerminal wireTerm)
                {
                    // For a node under a graph-based shield conductor, the child shield wire node
                    // is used instead, so the pin lookup below finds the pin that the shield wire
                    // actually lands on.
                    var node = wireTerm.Node;
                    if (node != null && node.Parents.OfType<OccCablesShieldGraphCond>().Any())
                    {
                        node = node.ChildShieldWireNode;
                    }

                    if (node is not null && node.Parents.OfType<IOccPin>().FirstOrDefault() is IOccPin pin)
                    {
                        OccConnector conn;
                        // The wire terminal is dropped when its pin's connector has no parent
                        // cable unit and at least one wire at that pin has no wire terminal there.
                        if ((conn = pin.Connector) != null
                            && conn.GetParentCableUnit() == null
                            && pin.GetConnectedWires().Any(wire => wire.GetWireTerminal(pin) == null)) continue;
                    }
                }
                else if (occ is BaseAssemblyOcc assembly
                    && !assembly.UseDrawingInNBCD
                    && !assembly.ConnectionPins.Where(pin => pin.GetNodes().Any(item => !item.HasWireTerminalWithPins())).Any())
                {
                    continue;
                }

                yield return occ;
            }
        }

        private bool IsPartOfAssemblySymbol(OccPin pin)
        {
            // True only when the pin's connector has a master assembly that is drawn in the NBCD.
            // A pin with no connector gives false.
            return pin.Connector?.GetMasterAssembly() is BaseAssemblyOcc assembly && assembly.UseDrawingInNBCD;
        }

        /// <summary>
        /// Returns null when no 3D cable unit is given, or when a master pin cannot be found. When
        /// the wire terminal lacks a node or its organizer is not a FlexDesigner, it falls back to
        /// an attached part.
        /// </summary>
        protected BaseOccurrence CreateCdOccForWireTerminal(OccWireTerminal wt, OccCableUnit cableUnit3d, FlexCableDrawing cableDrawing)
        {
            if (cableUnit3d != null)
            {
                var node = wt.Node;
                var designer = wt.ParentOrganizer as FlexDesigner;

                if (node != null && designer != null)
                {
                    // Looks for a master OccPin first and falls back to an OccVirtualPin for the
                    // same node.
                    var masterPin = designer.GetMasterOccsFirstIs<OccPin>(node) 
                        ?? designer.GetMasterOccsFirstIs<OccVirtualPin>(node);

                    // A node at a cable end point with no direct pin may reach one through the
                    // shield wire of its graph shield conductor. The node matching this one on
                    // that shield wire supplies the connected pin.
                    if (masterPin is null && node.Parents.OfType<OccEndPoint>().Any())
                    {
                        var occCableShield = node.Parents.OfType<OccCablesShieldGraphCond>().FirstOrDefault();
                        if (occCableShield != null)
                        {
                            var occShieldWire = occCableShield.ShieldWire;
                            if (occShieldWire != null)
                            {
                                masterPin = occShieldWire.GetCorrespondingNode(node).GetConnectedPin() as OccPin;
                            }
                        }
                    }

                    if (masterPin is not null)
                    {
                        // A terminal on a pin of the same cable unit (compared by ID), or one
                        // without pins, stays a wire terminal. Otherwise it is drawn as a
                        // connectable object flagged IsFromWireTerminal, which stands in for the
                        // connector on the other side.
                        if (masterPin.GetParentCableUnit()?.ID == cableUnit3d.ID 
                            || wt.PinCount <= 0)
                        {
                            return new OccCWireTerminal(cableDrawing);
                        }
                        else
                        {
                            return new OccCConnectableObject(cableDrawing) { IsFromWireTerminal = true };
                        }
                    }
                }
                else
                {
                    return new OccCAttachedPart(cableDrawing);
                }
            }

            return null;
        }

        /// <summary>
        /// The ShrinkTubingEC can be derived as an overlap if it is overlapping a connector, terminal or attached part, otherwise it will be derived as an attached part
        /// </summary>
        private BaseOccurrence CreateShrinkTubingOrTubingOverlap(OccShrinkTubingEC shrinkTubing, FlexCableDrawing cableDrawing)
        {
            // A shrink tube becomes an overlap if a parent is a connector or special
            // component, or if a parent wire terminal stands for a connector. Otherwise it falls
            // back to an attached part.
            if (shrinkTubing.Parents.Any(parent => ShrinkTubeOverlapParentTypes.Any(type => type.IsInstanceOfType(parent))) || this.IsParentWtDerivedAsConnector(shrinkTubing))
            {
                // Its summary says the overlap is later resolved against its Connector or
                // SpecialComponent; see GetComponentIndexForShrinkTubeOverlap.
                return new OccCShrinkTubeOverlap(cableDrawing);
            }

            return new OccCAttachedPart(cableDrawing);
        }

        /// <summary>
        /// Wire terminal is representing a connector and therefore we want to create a connector in the cable drawing
        /// </summary>
        private bool IsParentWtDerivedAsConnector(OccShrinkTubingEC shrinkTubing)
        {
            // Without its own cable unit the shrink tube cannot be compared with a connector's
            // cable unit, so the method returns false.
            var shrinkCableUnit = shrinkTubing.GetParentCableUnit();

            return shrinkCableUnit != null && shrinkTubing.Parents.Any(parent =>
            {
                if (parent is OccWireTerminal wireTerminal && wireTerminal.PinCount > 0)
                {
                    // True when any connector on the terminal node's pins belongs to a cable unit
                    // other than the shrink tube's. The cable units are compared with != and not
                    // by ID, and pinless terminals are skipped by the PinCount test above.
                    return wireTerminal.Node?.Pins.Select(pin => pin.Connector).WhereNotNull().Any(conn => conn.GetParentCableUnit() != shrinkCableUnit) == true;
                }

                return false;
            });
        }

        /// <summary>
        /// Assemblies which are not shown in NBCD drawings and which have at least one connection pin leading further are going to be derived
        /// </summary>
        /// <param name="assembly3D">Three dimensional assembly which is going to be evaluated</param>
        protected bool ShouldDeriveAssembly(BaseAssemblyOcc assembly3D)
        {
            // True when any wire on any connection pin has a node with no connected pin, which is
            // a wire end that leaves the assembly, or when the assembly is drawn in the NBCD
            // regardless of wiring.
            return assembly3D.ConnectionPins.Any(connPin => connPin.GetAllWires().Any(wire => wire.GetNodes().Any(node => node.GetConnectedPin() == null))) || assembly3D.UseDrawingInNBCD;
        }

        /// <summary>
        /// This creates deriation for the OccConnector class. This includes non graphical connectors.
        /// </summary>
        /// <param name="connector3D">Three dimensional connector which will be evaluated for derivation</param>
        /// <returns>Return an BaseOccurrence 2D derivation of OccConnector which could be either an OccCConnectableObject or OccCNonGraphConnectableObject</returns>
        protected BaseOccurrence DeriveConnector(OccConnector connector3D, FlexCableDrawing cableDrawing)
        {
            // Only the first parent assembly is considered. The cable unit IDs are compared with
            // ?., so a connector and an assembly that both lack a cable unit compare as null ==
            // null and also take the non-graphical branch.
            var parentAssembly = connector3D.Parents.OfType<BaseAssemblyOcc>().FirstOrDefault();
            if (parentAssembly is not null)
            {
                if (parentAssembly.GetParentCableUnit()?.ID == connector3D.GetParentCableUnit()?.ID && parentAssembly.UseDrawingInNBCD)
                {
                    // The non-graphical object carries AssemblyMemberID, which ties it to its
                    // member inside the assembly symbol.
                    return new OccCNonGraphConnectableObject(cableDrawing, connector3D.AssemblyMemberID);
                }
            }

            // Pins and super pins are united so that a connection on either counts. An accessory
            // connector with nothing connected returns null here, and ShouldDeriveIntoAttachedPart
            // normally turns such connectors into attached parts before the switch is reached.
            if (!connector3D.IsGraphicalAccessory() || connector3D.Pins.Union(connector3D.SuperPins).Any(pin => pin.Connected))
            {
                return new OccCConnectableObject(cableDrawing);
            }

            return null;
        }

        /// <summary>
        /// This is used by two methods to determine what should happen with a 3d connector. Should it remain being a connector, should it be put in the AttachedPart list or should it
        /// not be derived at all
        /// </summary>
        /// <param name="connector3D">3d connector of which the derivation type is evaluated</param>
        protected ConnectorDerivationType EvaluateConnectorDerivationType(OccConnector connector3D)
        {
            // Repeats the decisions of DeriveConnector in the same order and returns a category
            // instead of an object. If one of the two methods changes, the other has to change
            // with it, or FilterOutOccurrences and ShouldDeriveIntoAttachedPart will disagree with
            // the type switch.
            var parentAssembly = connector3D.Parents.OfType<BaseAssemblyOcc>().FirstOrDefault();
            if (parentAssembly is not null)
            {
                if (parentAssembly.GetParentCableUnit()?.ID == connector3D.GetParentCableUnit()?.ID && parentAssembly.UseDrawingInNBCD)
                {
                    return ConnectorDerivationType.NonGraphicalConnector;
                }
            }

            if (!connector3D.IsGraphicalAccessory() || connector3D.Pins.Union(connector3D.SuperPins).Any(pin => pin.Connected))
            {
                return ConnectorDerivationType.Connector;
            }
            else if (connector3D.IsGraphicalAccessory())
            {
                // A graphical accessory with no connected pin becomes an attached part. Because
                // the previous branch already handles non-accessories, this branch covers every
                // remaining connector.
                return ConnectorDerivationType.AttachedPart;
            }

            return ConnectorDerivationType.DoNotDerive;
        }

        /// <summary>
        /// Determines whether special component should be derived as special component or attached part. Customer specific.
        /// </summary>
        /// <param name="specialComponent">Special component being evaluated</param>
        protected bool ShouldDeriveSpecialComponent(OccSpecialComponentBase specialComponent)
        {
            // A special component is derived as itself when it is not a graphical accessory, when
            // any pin is connected, or when a master relation of type AssembledWith or InstalledIn
            // points at it. Otherwise ShouldDeriveIntoAttachedPart makes it an attached part.
            if (!specialComponent.IsGraphicalAccessory() || specialComponent.Pins.Any(pin => pin.Connected) || (specialComponent.ParentOrganizer.GetMasterRelationsOcc(specialComponent).Any(rel => rel.Type == RelationType.AssembledWith || rel.Type == RelationType.InstalledIn)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method evaluates leading part, which is actually a clip, and determines whether it should be derived as leading part or attached part . Determination is based on path attached to 
        /// leading part.
        /// </summary>
        /// <param name="leadingPart">Leading part which needs to be evaluated.</param>
        protected bool ShouldDeriveLeadingPart(OccLeadingPart leadingPart)
        {
            // Null leading paths and paths that are not virtual leading paths are ignored. At
            // least one virtual path must have a routed path for the leading part to be derived.
            return leadingPart.LeadingPaths.WhereNotNull().OfType<OccVirtualLeadingPath>().Any(leadingPath => leadingPath.GetAllRoutedPaths().Any());
        }

        /// <summary>
        /// This method determines whether the clip should be derived. Clip is derived if it has at least one connection path from its 
        /// leading parts
        /// </summary>
        /// <param name="clip">The clip</param>
        protected bool ShouldDeriveClip(OccClip clip, OccCableUnit cableUnit3D)
        {
            // Counts only paths whose parent cable unit ID matches cableUnit3D. That makes a clip
            // shared by several cable units appear only in the drawings it actually holds.
            // cableUnit3D is dereferenced whenever a path exists, so it must not be null then.
            return clip.LeadingPoints.Any(lp => lp.GetAllPaths().OfType<BaseOccurrence>().Any(path => path.GetParentCableUnit()?.ID == cableUnit3D.ID));
        }

        /// <summary>
        /// Method collects all 3d occurrences required for cable drawing
        /// </summary>
        /// <param name="organizer3D">Organizer which contains all the cable units in the design</param>
        /// <param name="cableUnit">Cable unit for which this request applies</param>
        /// <returns>Collection of 3d occurrences</returns>
        protected List<BaseOccurrence> Get3DOccurencesForCableDrawing(FlexDesigner organizer3D, OccCableUnit cableUnit, ElectricConfiguration electricConfiguration)
        {
            // collect 3d occurrences which are values or parent nodes accessed via cable unit properties
            var cuOccurrences = new List<BaseOccurrence>();
            // Used below only as a membership test for leading parts, ties, labels, grommets and
            // clips.
            cuOccurrences.AddRange(cableUnit.GetAllOccurrences().Where(occurrence => occurrence.IsPartOfConfiguration(electricConfiguration)));

            // collect 3d occurrences who are values in cpath container properties so either CPath or CPathWithContent
            List<BaseOccurrence> cpathOccurrences = new List<BaseOccurrence>();
            // The candidates come from the occurrences reachable through control points. Both
            // lists are filtered by the same electric configuration.
            cpathOccurrences.AddRange(cableUnit.GetAllOccurrencesWithControlPoints().Where(occurrence => occurrence.IsPartOfConfiguration(electricConfiguration)));

            // The cable unit is placed first, so GetCuOccurrencesFrom3DOccurences can find the 2D
            // cable unit among its first results when it is not given one.
            var derivedOccurrences = new List<BaseOccurrence>(cpathOccurrences.Count) 
            {
                cableUnit
            };

            foreach (var occ in cpathOccurrences)
            {
                switch (occ.Type)
                {
                    case OCC_TYPE.wOTHER:
                        // Among the wOTHER occurrences only attached parts are taken.
                        if (occ is OccAttachedPartEC)
                        {
                            derivedOccurrences.Add(occ);
                        }
                        break;
                    case OCC_TYPE.wPIN:
                    case OCC_TYPE.wCONNECTOR:
                    case OCC_TYPE.wSPLICE:
                    case OCC_TYPE.wSUPER_PIN:
                        // IncludeConnector receives the control-point list and not cuOccurrences,
                        // so for a connector inside a non-NBCD assembly the wire and path checks
                        // run against that wider list.
                        if (IncludeConnector(occ, organizer3D, cpathOccurrences))
                        {
                            derivedOccurrences.Add(occ);
                        }
                        break;
                    case OCC_TYPE.wLEADING_PART:
                    case OCC_TYPE.wTIE:
                    case OCC_TYPE.wLABEL:
                    case OCC_TYPE.wGROMMET:
                    case OCC_TYPE.wCLIP:
                        // These parts are taken only when the cable unit itself reaches them, not
                        // merely through a shared control point.
                        if (cuOccurrences.Contains(occ))
                        {
                            derivedOccurrences.Add(occ);
                        }
                        break;
                    case OCC_TYPE.wSHRINK_TUBING: //derive OccCShrinkTubeOverlap for OccShrinkTubingEC if it's parent is one of connector, special component or pin that will be derived as well
                        if (IncludeShrinkTubeOverlap(occ, organizer3D, cpathOccurrences))
                        {
                            derivedOccurrences.Add(occ);
                        }
                        break;
                    case OCC_TYPE.wEND_POINT:
                    case OCC_TYPE.wMIDDLE_POINT:
                    case OCC_TYPE.wSHARED_POINT:
                        derivedOccurrences.Add(occ);
                        break;
                    case OCC_TYPE.wCAVITY_PLUG:
                    case OCC_TYPE.wCAVITY_SEAL:
                    case OCC_TYPE.wMULTIPLEPIN_SEAL:
                        derivedOccurrences.Add(occ);
                        break;
                    case OCC_TYPE.wPART:
                    case OCC_TYPE.wHOUSING:
                    case OCC_TYPE.wBACKSHELL:
                        // Generic parts, housings and backshells are taken only when they are
                        // accessories.
                        if (occ.IsAccessory)
                        {
                            derivedOccurrences.Add(occ);
                        }
                        break;
                    default:
                        // Any type not listed, for example wires and paths, is always taken.
                        derivedOccurrences.Add(occ);
                        break;
                }
            }

            return derivedOccurrences;
        }

        /// <summary>
        /// This method creates the instance of a 2d occurrence based on the 3d occurrence. It creates relation to the cable unit
        /// </summary>
        protected List<BaseOccurrence> GetCuOccurrencesFrom3DOccurences(FlexDesigner organizer3D, FlexCableDrawing organizer2D, List<BaseOccurrence> occs3D, OccCableUnit cableUnit3D, 
            OccCCableUnit cableUnit2D, FlexDesigner designer3D, string elConfigId)
        {
            // Collects only non-null derivations, in the order of occs3D.
            var generatedOccs = new List<BaseOccurrence>();            

            // TypeSwitch that will create the 2D cable drawing derived occurrences
            var typeSwitch = this.CreateTypeSwitch(organizer2D, cableUnit3D);
            foreach (BaseOccurrence occ3D in occs3D)
            {
                // Each 3D occurrence is first checked for the attached-part fallback, and only
                // otherwise sent through the type switch.
                BaseOccurrence occ2D = null;

                // we do not want to derive the BaseOccurrence into BaseOccurrence
                if (ShouldDeriveIntoAttachedPart(occ3D, cableUnit3D))
                {
                    occ2D = new OccCAttachedPart(organizer2D);
                }
                else
                {
                    if (occ3D is OccBundle && (occ3D as OccBundle).SurfaceProtection != null)
                    {
                        occ2D = typeSwitch.Evaluate(occ3D);
                    }
                    else
                    {
                        occ2D = typeSwitch.Evaluate(occ3D);
                    }
                }

                // A null result means the occurrence has no 2D form and it is left out without
                // further notice.
                if (occ2D != null)
                {
                    // When no 2D cable unit was supplied, the first OccCCableUnit derived is used.
                    // Because Get3DOccurencesForCableDrawing puts the cable unit first, it is
                    // normally picked up on the first iteration, and later items leave it
                    // untouched since it is no longer null.
                    if (cableUnit2D == null)
                    {
                        cableUnit2D = occ2D as OccCCableUnit;
                    }

                    if (occ2D is ICableDrawingDerrivedOcc)
                    {
                        // Property copying needs both sides, so occurrences that do not implement
                        // ICableDrawingDerrivedOcc keep their default values and get no IDW.
                        this.CopyProperties(occ3D, occ2D as ICableDrawingDerrivedOcc, cableUnit3D, organizer2D, designer3D, elConfigId);
                    }
                                        
                    generatedOccs.Add(occ2D);
                }
            }

            // Relations are created in a second pass so that cableUnit2D is known before any
            // occurrence is linked. The cable unit itself is skipped, and every occurrence is
            // linked with component index 0; the assignment methods refine the index later.
            BaseAdapter adapter = null;
            foreach (var occ in generatedOccs)
            {
                if (!(occ is OccCCableUnit))
                {
                    adapter = this.AdapterFactory.GetAdapter(occ);
                    if (null != adapter)
                    {
                        adapter.CreateCableUnitRelations(occ, cableUnit2D, organizer2D, 0);
                    }
                }
            }

            return generatedOccs;
        }

        /// <summary>
        /// This method creates the instance of a 2d occurrence based on the 3d occurrence. It does not create relation to the cable unit
        /// </summary>
        protected List<BaseOccurrence> GetCuOccurrencesFrom3DOccurences(FlexDesigner organizer3D, FlexCableDrawing organizer2D, List<BaseOccurrence> occs3D, OccCableUnit cableUnit3D, 
            FlexDesigner designer3D, string elConfigId)
        {
            // Passes null for the 2D cable unit, so the other overload takes the first
            // OccCCableUnit it derives and still relates the other occurrences to it.
            return GetCuOccurrencesFrom3DOccurences(organizer3D, organizer2D, occs3D, cableUnit3D, null, designer3D, elConfigId);
        }

        /// <summary>
        /// Copies the properties of a 3D occurrence to its 2D derivative and sets the IDW that relates the 2D occurrence to the 3D occurrence representing its logic.
        /// </summary>
        /// <param name="occFrom">3D occurrence that will be duplicated.</param>
        /// <param name="occTo">2D occurrence that will represent a 2d derivative of 3d occurrence.</param>
        /// <param name="cableUnit3D">3D cable unit</param>
        protected void CopyProperties(BaseOccurrence occFrom, ICableDrawingDerrivedOcc occTo, OccCableUnit cableUnit3D, FlexCableDrawing cableDrawing, FlexDesigner designer3D, string elConfigId)
        {
            // Copies necessary properties of BaseOccurrence to OccBaseA2dGraphical derivative type.
            BaseAdapter adapter = this.AdapterFactory.GetAdapter(occTo as BaseOccurrence);
            // IDW records the 3D ID even when no adapter exists, and it is set before the adapter
            // runs, so the adapter already sees the link to the 3D occurrence.
            BaseOccurrence occTo2D = occTo as BaseOccurrence;
            occTo.IDW = occFrom.ID;
            
            if (null != adapter && null != occTo2D)
            {
                // CopyProperties runs before SetSpecialProperties, so special properties can build
                // on the copied values.
                adapter.CopyProperties(occFrom, occTo2D, cableUnit3D, designer3D, elConfigId);
                adapter.SetSpecialProperties(occFrom, occTo2D, cableDrawing, designer3D);
            }
        }

        /// <summary>
        /// Bundle protections are excluded. When removedCuIdws is null, every other path gets
        /// segments. Otherwise a path needs a 2D cable unit whose IDW is in neither list, and
        /// invalidCuIdws must then be non-null. For example, with removed = ["A"] and invalid =
        /// ["B"], only paths whose cable unit IDW is neither A nor B are processed.
        /// </summary>
        protected void CreateSegments(IEnumerable<OccCControlPath> occControlPaths, FlexDesigner designer3D, List<string> removedCuIdws, List<string> invalidCuIdws)
        {
            foreach (var occCp in occControlPaths.WhereNot(occCp => occCp is OccCBundleProtection))
            {
                var occCu = occCp.GetCableUnit();

                if (removedCuIdws is null)
                {
                    occCp.CreateSegments(designer3D, _lengthEvaluationCache);
                } 
                else if (occCu is not null && !removedCuIdws.Contains(occCu.IDW) && !invalidCuIdws.Contains(occCu.IDW))
                {
                    occCp.CreateSegments(designer3D, _lengthEvaluationCache);
                }
            }
        }

        protected List<OccCControlPathSegment> CreateControlPathSegments(FlexCableDrawing organizer2d, List<string> removedCuIdws, List<string> invalidCuIdws)
        {
            // A throwaway segment object is created only to look up the adapter for its type and
            // is disposed at once; the adapter is then reused for every relation below.
            var factory = new COccurrenceAdapterFactory();
            BaseAdapter adapter;
            using (var occCseg = new OccCControlPathSegment())
            {
                adapter = factory.GetAdapter(occCseg);
            }

            var newlyCreatedCpathSegments = new List<OccCControlPathSegment>();
            // The occurrences are copied with ToList because AddOccurrence changes the organizer
            // inside the loop. Leading-part segments and segments without both end points are
            // skipped.
            foreach (OccCSegment occSeg in organizer2d.GetOrganizerOccurrencesIs<OccCSegment, OccCSegment>().ToList().Where(seg => !seg.IsLeadingPartSegment && seg.FirstPoint != null && seg.LastPoint != null))
            {
                string segmentID = occSeg.ID;

                foreach (OccCControlPath occCp in occSeg.TopControlPaths)
                {
                    // A new control path segment is made only when the path has none yet for this
                    // segment ID, so running the method again adds no duplicates.
                    if (!occCp.ControlPathSegments.Any(cpathSeg => cpathSeg.Segment?.ID == segmentID))
                    {
                        var occCu = occCp.GetCableUnit();
                        // Uses the same cable unit filter as CreateSegments.
                        if (removedCuIdws is null || (occCu is not null && !removedCuIdws.Contains(occCu.IDW) && !invalidCuIdws.Contains(occCu.IDW)))
                        {
                            OccCControlPathSegment newCpSeg = new OccCControlPathSegment(organizer2d);
                            organizer2d.AddOccurrence(newCpSeg);
                            CableDrawingUtilities.CpathSegCreateRelations(newCpSeg, occCp, occSeg, adapter);
                            newlyCreatedCpathSegments.Add(newCpSeg);
                        }
                    }
                }
            }

            // Only the objects created in this call are returned, not the segments that existed
            // before.
            return newlyCreatedCpathSegments;
        }

        protected void CreateControlPointRelationsForControlPath(IEnumerable<OccCControlPath> controlPaths, FlexCableDrawing cableDrawing, FlexDesigner designer3D, 
            OccCableUnit cableUnit3D)
        {
            var occFactory = new COccurrenceAdapterFactory();

            foreach (var controlPath in controlPaths)
            {
                // Only control paths whose adapter is a ControlPathAdapter are traversed. Other
                // adapters, or none, are skipped silently.
                if (occFactory.GetAdapter(controlPath) is ControlPathAdapter adapter)
                {
                    adapter.ControlPathTraverseParents(controlPath, cableDrawing, designer3D);
                }
            }            

            // Pruning runs after the traversal, because the traversal creates the control-point
            // relations that the pruning then thins out.
            this.RemoveUnecessaryControlPointRelations(controlPaths, designer3D, cableDrawing);
        }

        /// <summary>
        /// Removes interior control points that add nothing because the path is visible on both
        /// sides of them. Points left on no control path are cleaned up by their adapter and
        /// disposed.
        /// </summary>
        protected void RemoveUnecessaryControlPointRelations(IEnumerable<OccCControlPath> controlPaths, FlexDesigner designer3D, FlexCableDrawing cableDrawing)
        {
            var comparer = new OccurrenceIDComparer();
            var pathCPoints = new Dictionary<string, List<OccCPoint>>();
            var affectedControlPaths = new HashSet<OccCControlPath>(comparer);
            var affectedControlPoints = new HashSet<OccCPoint>(comparer);

            foreach (OccCControlPath controlPath in controlPaths)
            {
                // The point list is fetched once per control path ID, so a path listed twice is
                // examined against the list taken the first time.
                if (!pathCPoints.ContainsKey(controlPath.ID))
                {
                    pathCPoints.Add(controlPath.ID, controlPath.GetPathControlPoints());
                }

                var controlPoints = pathCPoints[controlPath.ID];
                // Starts at 1 and stops before the last index, so the first and last points of a
                // path are never removed. A path with two points has count 1 and the loop does not
                // run at all.
                for (int index = 1, count = controlPoints.Count - 1; index < count; index++)
                {
                    var pathCPoint = controlPoints[index];
                    // Only leading-part end nodes and points whose exact runtime type is
                    // OccCControlPoint are candidates. Pins and subclasses of OccCControlPoint are
                    // kept.
                    if (pathCPoint is OccCLeadingPartEndNode || pathCPoint.GetType() == typeof(OccCControlPoint))
                    {
                        OccCPoint prevPoint = controlPoints[index - 1];
                        OccCPoint nextPoint = controlPoints[index + 1];

                        bool isVisible = false;
                        CpathParentsAnalyzer cpathAnalyzer = new CpathParentsAnalyzer(controlPath);

                        // Both neighbouring stretches must be visible for the point to count as
                        // redundant.
                        if (cpathAnalyzer.IsVisibleBetween(prevPoint, pathCPoint) && cpathAnalyzer.IsVisibleBetween(pathCPoint, nextPoint))
                        {
                            isVisible = true;
                        }

                        if (isVisible)
                        {
                            RemoveControlPointFromControlPath(affectedControlPaths, affectedControlPoints, controlPath, pathCPoint);
                        }
                    }
                }
            }

            foreach (OccCControlPath affectedPath in affectedControlPaths)
            {
                // Renumbering is done once per affected path, after all removals, so the indices
                // used during the scan are not disturbed.
                affectedPath.RenumberControlPoints();
            }

            foreach (OccCPoint affectedPt in affectedControlPoints)
            {
                // A point still used by another control path is kept; only points that no path
                // uses any more are removed.
                if (!affectedPt.ControlPaths.Any())
                {
                    OccCCableUnit cuAffectedPoint = affectedPt.GetCableUnit();
                    var adapter = new COccurrenceAdapterFactory().GetAdapter(affectedPt);
                    // The adapter removes its related extra occurrences before the point itself is
                    // disposed.
                    adapter?.RemoveAdditionalOccurrences(affectedPt, cuAffectedPoint, designer3D, cableDrawing);
                    
                    affectedPt.Dispose();
                }
            }
        }

        private static void RemoveControlPointFromControlPath(HashSet<OccCControlPath> affectedControlPaths, HashSet<OccCPoint> affectedControlPoints, OccCControlPath controlPath, OccCPoint point)
        {
            // Removes the point from the path and records both, so the caller can renumber the
            // path and later check whether the point is orphaned.
            controlPath.RemoveControlPoint(point.ID);
            affectedControlPaths.Add(controlPath);
            affectedControlPoints.Add(point);

            // For a path with content, the point is also removed from each of its content paths so
            // that they stay consistent with the outer path.
            if (controlPath.IsContentControlPath)
            {
                foreach (var contentPath in controlPath.AsControlPathWithContent?.AllContent)
                {
                    contentPath.RemoveControlPoint(point.ID);
                    affectedControlPaths.Add(controlPath);
                }
            }
        }

        protected HashSet<OccCSegment> FlattenSegments(FlexCableDrawing designer2d)
        {
            // Only segments with both end points take part. An ID comparer is used, so occurrences
            // are matched by ID.
            var effectiveSegments = designer2d.GetOrganizerOccurrences().Where(occ => occ is OccCSegment).Cast<OccCSegment>().Where(seg => seg.FirstPoint is not null && seg.LastPoint is not null).ToHashSet(new OccurrenceIDComparer());
            Dictionary<string, List<OccCSegment>> segmentEdges = new Dictionary<string, List<OccCSegment>>();

            //Creation of a dictionary where wire segments with the same First and Last Point will be a part of the same dictionary value list
            foreach (var occSeg in effectiveSegments)
            {
                // Segments that carry a jumper wire are never merged.
                if (!occSeg.ControlPaths.OfType<OccCWire>().Any(wire => wire.IsJumper))
                {
                    OccCPoint firstPoint = occSeg.FirstPoint;
                    OccCPoint lastPoint = occSeg.LastPoint;

                    // A pin that belongs to a connectable object is replaced by its segment point,
                    // so segments ending on different pins of one connector can share a key.
                    if (firstPoint is OccCPin firstPin && firstPin.HasConnectableObject)
                    {
                        firstPoint = firstPoint.CpointTranformPointToSegmentPoint();
                    }

                    if (lastPoint is OccCPin lastPin && lastPin.HasConnectableObject)
                    {
                        lastPoint = lastPoint.CpointTranformPointToSegmentPoint();
                    }

                    if (firstPoint != null && lastPoint != null)
                    {
                        // Both orders of the key are checked, so a segment from p1 to p2 and one
                        // from p2 to p1 end up in the same list under whichever key came first,
                        // for example "p1-p2".
                        string combination1 = $"{firstPoint.ID}-{lastPoint.ID}";
                        string combination2 = $"{lastPoint.ID}-{firstPoint.ID}";

                        if (segmentEdges.ContainsKey(combination1))
                        {
                            segmentEdges[combination1].Add(occSeg);
                        }
                        else if (segmentEdges.ContainsKey(combination2))
                        {
                            segmentEdges[combination2].Add(occSeg);
                        }
                        else
                        {
                            segmentEdges.Add(combination1, new List<OccCSegment>());
                            segmentEdges[combination1].Add(occSeg);
                        }
                    }
                }
            }

            BaseAdapter adapter = null;
            var adapterSeg = new List<QUADATO.Harness.Core.RelationAction>();
            var occFactory = new COccurrenceAdapterFactory();
            // As in CreateControlPathSegments, a temporary segment is used only to obtain the
            // adapter and its ControlPathToSegment relation actions.
            using (OccCSegment occCsegment = new OccCSegment())
            {
                adapter = occFactory.GetAdapter(occCsegment);
                adapterSeg = adapter.GetRelationActions(RelationType.ControlPathToSegment);
            }
            foreach (var key in segmentEdges.Keys)
            {
                List<OccCSegment> occSegs = segmentEdges[key];
                
                // Lists with a single segment are left as they are.
                if (occSegs.Count > 1)
                {
                    // The merged segment takes the shortest valid length, or 0 when none is valid.
                    // For example, lengths 120, 80 and one invalid give 80.
                    float length = 0;
                    if(occSegs.Any(seg => seg.Length.IsValid()))
                    {
                        length = occSegs.Where(seg => seg.Length.IsValid()).Min(seg => seg.Length);
                    }
                    OccCSegment occCombinedSeg = new OccCSegment(designer2d, length);
                    occCombinedSeg.Name = $"Segment_{occCombinedSeg.ID}";
                    designer2d.AddOccurrence(occCombinedSeg);

                    foreach (var occSegToFlatten in occSegs)
                    {
                        var occCPaths = occSegToFlatten.TopControlPaths.ToList();
                        // Only segments with exactly one top control path are merged; their path
                        // is moved to the combined segment, and the old segment is disposed and
                        // removed from the organizer.
                        if (occCPaths != null && occCPaths.Count == 1)
                        {
                            designer2d.AddOccOccRelation(occCombinedSeg, occCPaths[0], OccCControlPath.ControlPathToSegmentRelType, 0, adapterSeg, false);

                            // Removing and adding by ID keeps the returned set current. Adding the
                            // combined segment a second time has no effect.
                            effectiveSegments.Remove(occSegToFlatten);
                            effectiveSegments.Add(occCombinedSeg);

                            occSegToFlatten.Dispose();

                            //Finds its two points, checks if they are OccCPoint and creates a relation between the new combined segment and the points
                            string[] idStrings = key.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                            if (idStrings.Length == 2)
                            {
                                OccCPoint point1 = designer2d.GetOccurrenceByID(idStrings[0]) as OccCPoint;
                                OccCPoint point2 = designer2d.GetOccurrenceByID(idStrings[1]) as OccCPoint;

                                if (point1 != null && point2 != null)
                                {
                                    // The two points are attached in the order of the key at
                                    // FirstControlPointIndex and the next index, so the key's
                                    // first point becomes the segment's first point.
                                    designer2d.AddOccOccRelation(occCombinedSeg, point1, RelationType.AssembledWith, 
                                        OccCControlPath.FirstControlPointIndex, adapter.GetRelationActions(RelationType.AssembledWith), false);
                                    designer2d.AddOccOccRelation(occCombinedSeg, point2, RelationType.AssembledWith, 
                                        OccCControlPath.FirstControlPointIndex + 1, adapter.GetRelationActions(RelationType.AssembledWith), false);
                                }
                            }

                            designer2d.RemoveOccurrence(occSegToFlatten);
                        }
                    }
                }
            }

            // Returns the segments that stayed as they were plus the combined ones.
            return effectiveSegments;
        }

        /// <summary>
        /// For each virtual path of a leading part, builds one segment from the path's first point
        /// to the leading part and one from its last point. Each new segment copies the path's
        /// ControlPathToSegment relations.
        /// </summary>
        protected virtual void CreateSegmentsForLeadingParts(FlexCableDrawing organizer2d, List<string> removedCuIdws, List<string> invalidCuIdws)
        {
            if (organizer2d == null) { return; }

            var factory = new COccurrenceAdapterFactory();
            BaseAdapter adapter = null;
            using (OccCSegment occSeg = new OccCSegment())
            {
                adapter = factory.GetAdapter(occSeg);
            }

            // Copied with ToList because segments are added to the organizer while iterating.
            foreach (OccCVirtualPath virtPath in organizer2d.GetOrganizerOccurrences<OccCVirtualPath, OccCVirtualPath>().ToList())
            {
                var leadingPart = virtPath.LeadingPart;

                if (leadingPart != null)
                {
                    var occCu = leadingPart.GetCableUnit();

                    // Uses the same removed and invalid cable unit filter as the other segment
                    // methods.
                    if (removedCuIdws is null || (occCu is not null && !removedCuIdws.Contains(occCu.IDW) && !invalidCuIdws.Contains(occCu.IDW)))
                    {
                        List<OccCPoint> pathCpoints = virtPath.GetPathControlPoints();
                        // Paths with fewer than two control points have no two ends and are
                        // skipped.
                        if (pathCpoints.Count >= 2)
                        {
                            float virtPathLength = (float)virtPath.Length_VH.NumVal;

                            var occSegStart = this.CreateSegmentForVirtualPath(organizer2d, leadingPart, pathCpoints[0], virtPathLength, adapter);
                            var occSegEnd = this.CreateSegmentForVirtualPath(organizer2d, leadingPart, pathCpoints[pathCpoints.Count - 1], virtPathLength, adapter);

                            // Each control path that runs through the virtual path is also related
                            // to both new segments, with the original type, order and actions
                            // kept.
                            foreach (OccurrenceRelation relToVCpath in organizer2d.GetSlaveRelationsOcc(virtPath).Where(rel => rel.Type == RelationType.ControlPathToSegment))
                            {
                                var occToAssign = relToVCpath.GetObject() as BaseOccurrence;

                                if (occToAssign != null)
                                {
                                    organizer2d.AddOccOccRelation(occSegStart, occToAssign, relToVCpath.Type, relToVCpath.Order, relToVCpath.RelationSupportedActions, false);
                                    organizer2d.AddOccOccRelation(occSegEnd, occToAssign, relToVCpath.Type, relToVCpath.Order, relToVCpath.RelationSupportedActions, false);
                                }
                            }
                        }
                    }                    
                }
            }
        }

        protected virtual OccCSegment CreateSegmentForVirtualPath(FlexCableDrawing organizer2d, OccCLeadingPartBase leadingPart, OccCPoint point, float virtPathLength, BaseAdapter adapter)
        {
            // A loop gets zero-length segments. Other leading parts split the virtual path length
            // in two; for example, a path of 40 gives two segments of 20.
            float legnth = leadingPart is OccCLoop ? 0 : 0.5f * virtPathLength;

            OccCSegment segOccurrence = new OccCSegment(organizer2d, legnth);
            segOccurrence.Name = $"Segment_{segOccurrence.ID}";
            organizer2d.AddOccurrence(segOccurrence);

            // The given point and the leading part become the two ends of the new segment.
            CableDrawingUtilities.SegmentCreateRelationToPoint(segOccurrence, point, true, adapter);
            CableDrawingUtilities.SegmentCreateRelationToPoint(segOccurrence, leadingPart, false, adapter);

            return segOccurrence;
        }

        protected void RecurseIntoSegments(FlexCableDrawing Designer2d)
        {
            // Copied with ToList before iterating over the organizer's segments.
            foreach (OccCSegment segmentOcc in Designer2d.GetOrganizerOccurrences().Where(Occ => Occ is OccCSegment).Cast<OccCSegment>().ToList())
            {
                var childPaths = segmentOcc.ControlPaths;
                if(childPaths != null)
                {
                    foreach (OccCControlPath childPath in childPaths)
                    {
                        if (childPath.IsContentControlPath)
                        {
                            // Starts the nesting depth at 1 for the content found inside paths
                            // that lie directly on the segment.
                            RecurseIntoSegment(Designer2d, childPath, segmentOcc, 1);
                        }
                    }
                }
            }
        }

        protected void AssignCableUnitToGraphOccurences(FlexCableDrawing organizer2D, CuLayoutGraph cuLayoutGraph, OccCCableUnit cableUnit2D, FlexDesigner organizer3D)
        {            
            // Each connected component of the layout graph is one sub cable unit, and its position
            // in this list is the sub cable unit index.
            var cuLayoutGraphConnected = cuLayoutGraph.GetConnectedComponents(false).ToList();
            for (int currentSubCSetIdx = 0; currentSubCSetIdx < cuLayoutGraphConnected.Count; currentSubCSetIdx++) //  sub-CSets
            {
                (cuLayoutGraphConnected[currentSubCSetIdx] as CuLayoutGraph).CableUnitID = cuLayoutGraph.CableUnitID;
                // Relation nodes - object
                foreach (var node in cuLayoutGraphConnected[currentSubCSetIdx].GetNodes())
                {
                    BaseOccurrence occ = node.GetOccurrence(organizer2D);

                    // The adapter result is used without a null check, so each node must resolve
                    // to an occurrence that has an adapter.
                    this.AdapterFactory.GetAdapter(occ).CreateCableUnitRelations(occ, cableUnit2D, organizer2D, currentSubCSetIdx);
                }

                // Relation edges - links
                foreach (var edge in cuLayoutGraphConnected[currentSubCSetIdx].GetAllEdges())
                {
                    // Edges are looked up by EdgeId in the drawing and, like nodes, must resolve
                    // to an occurrence with an adapter.
                    BaseOccurrence occ = organizer2D.GetOccurrenceByID(edge.EdgeId);

                    this.AdapterFactory.GetAdapter(occ).CreateCableUnitRelations(occ, cableUnit2D, organizer2D, currentSubCSetIdx);
                }
            }
        }

        /// <summary>
        /// Based on the segments start and end, determines the cable unit relation. If segment crosses at the beginning or end, the cable unit relation will be set to
        /// sub-cable unit index of the opposite point of the segment
        /// </summary>
        protected void AssignCableUnitToSegmentsAndCpathSegments(IEnumerable<string> occs, FlexCableDrawing organizer2d)
        {
            // Only segments without a cable unit are handled. They inherit the cable unit and sub
            // index of their end points when those agree.
            var segments = occs.Select(id => organizer2d.GetOccurrenceByID(id)).WhereNotNull().OfType<OccCSegment>();
            foreach (var segment in segments)
            {
                var cableUnit = segment.GetCableUnit();

                if (cableUnit is null)
                {
                    var firstPointCU = segment.FirstPoint?.GetCableUnit();
                    var secondPointCU = segment.LastPoint?.GetCableUnit();
                    if (firstPointCU is not null && secondPointCU is not null && firstPointCU.ID != secondPointCU.ID)
                    {
                        // do nothing, unexpected cable unit discontinuity
                    }
                    else if (firstPointCU is not null || secondPointCU is not null)
                    {
                        // -1 marks a missing point or index. For example, a first point in cable
                        // unit X with index 2 and a last point with none gives X and 2, while
                        // indices 1 and 3 on the two ends give no relation.
                        var firstPointCUIdx = segment.FirstPoint?.GetSubCableUnitIndex() ?? -1;
                        var secondPointCUIdx = segment.LastPoint?.GetSubCableUnitIndex() ?? -1;
                        if (firstPointCUIdx >= 0 && secondPointCUIdx >= 0 && firstPointCUIdx != secondPointCUIdx)
                        {
                            // do nothing, unexpected cable unit discontinuity
                        }
                        else if (firstPointCUIdx >= 0 || secondPointCUIdx >= 0)
                        {
                            // When both points have a cable unit it is the same one, checked
                            // above, so taking the first is enough.
                            var relatedCu = firstPointCU ?? secondPointCU;
                            var subCuIdx = firstPointCUIdx >= 0 ? firstPointCUIdx : secondPointCUIdx;

                            this.CreateCableUnitRelation(segment, organizer2d, relatedCu, subCuIdx);
                        }
                    }
                }
            }

            // Runs after the segment loop, so control path segments can inherit a cable unit that
            // was just assigned to their segment.
            var cpathSegments = occs.Select(id => organizer2d.GetOccurrenceByID(id)).WhereNotNull().OfType<OccCControlPathSegment>();
            foreach (var cpathSegment in cpathSegments)
            {
                var cableUnit = cpathSegment.GetCableUnit();
                if (cableUnit is null)
                {
                    var segmentCU = cpathSegment.Segment?.GetCableUnit();
                    if (segmentCU is not null)
                    {
                        var segmentCUidx = cpathSegment.Segment?.GetSubCableUnitIndex() ?? -1;
                        if (segmentCUidx >= 0)
                        {
                            this.CreateCableUnitRelation(cpathSegment, organizer2d, segmentCU, segmentCUidx);
                        }
                    }
                }
            }
        }

        protected void AssignCableUnit(IEnumerable<BaseOccurrence> occurences, FlexCableDrawing organizer2D, CuLayoutGraph cuLayoutGraph, OccCCableUnit cableUnit2D)
        {
            foreach (var occ2D in  occurences)
            {
                if (occ2D != null && !(occ2D is OccCCableUnit))
                {
                    // GetComponentIndex returns -1 when no strategy finds an index; such
                    // occurrences are only logged.
                    int index = GetComponentIndex(cuLayoutGraph, occ2D);

                    if (index >= 0)
                    {
                        Log.WriteSuperVerbose($"Assigning Sub Cable Unit for {occ2D?.Name} [{occ2D.GetTypeName()} -{occ2D?.ID}]: {index}");

                        this.CreateCableUnitRelation(occ2D, organizer2D, cableUnit2D, index);
                    }
                    else
                    {
                        Log.WriteVerbose("Component index not found: {0}", occ2D);
                    }
                }
            }
        }

        protected IEnumerable<BaseOccurrence> RemoveUnconnectedConnectors(IEnumerable<CableUnitWrapper> cableUnits)
        {
            var unconnectedConnectors = new List<BaseOccurrence>();
            var occFactory = new COccurrenceAdapterFactory();
            foreach (CableUnitWrapper wrapper in cableUnits)
            {
                OccCCableUnit cableUnit = wrapper.CableUnit2D;
                
                // Copied with ToList because the connectors are disposed while iterating.
                foreach (var unconnectedConn in this.FindUnconnectedConnectors(cableUnit).ToList())
                {
                    if (unconnectedConn.IsAssembly)
                    {
                        // For an assembly only its point is removed, and only when no control path
                        // passes through it. The assembly object itself stays, and the point is
                        // what is reported as removed.
                        var point = unconnectedConn.Point;
                        if(point != null && !point.ControlPaths.Any())
                        {
                            unconnectedConnectors.Add(point);
                            RemoveControlPointDimensions(point);
                            point.Dispose();
                        }
                    }
                    else
                    {
                        // Tables and symbols are copied before disposal, and each adapter removes
                        // its extra occurrences before the table or symbol itself is disposed.
                        foreach (OccBaseNailboard table in unconnectedConn.Tables.ToListSafe())
                        {
                            occFactory.GetAdapter(table).RemoveAdditionalOccurrences(table, wrapper.CableUnit2D, wrapper.Designer, wrapper.CableDrawing);
                            table.Dispose();
                        }

                        foreach (OccBaseNailboard symbol in unconnectedConn.Symbols.ToListSafe())
                        {
                            occFactory.GetAdapter(symbol).RemoveAdditionalOccurrences(symbol, wrapper.CableUnit2D, wrapper.Designer, wrapper.CableDrawing);
                            symbol.Dispose();
                        }

                        foreach (var pin in unconnectedConn.GetPins(true).ToListSafe())
                        {
                            if (CanRemovePin(pin))
                            {
                                pin.Dispose();
                            }
                        }

                        // Dimensions go first, because they refer to the point that is disposed
                        // next.
                        RemoveControlPointDimensions(unconnectedConn.Point);              

                        // The connector's point is disposed unless it is a pin that CanRemovePin
                        // protects.
                        if (!(unconnectedConn.Point is OccCPin pin2) || CanRemovePin(pin2)) 
                        {
                            unconnectedConn.Point?.Dispose();
                        }

                        // The connector is disposed last, after everything that hangs off it, and
                        // then added to the returned list.
                        unconnectedConn.Symbol?.Dispose();
                        unconnectedConn.Dispose();
                        unconnectedConnectors.Add(unconnectedConn);
                    }
                }
            }

            return unconnectedConnectors;

            bool CanRemovePin(OccCPin pinParam)
            {
                // A connection pin that still has parents or children is kept. Null pins and other
                // pins are removable.
                if (pinParam != null && pinParam.IsConnectionPin)
                {
                    if (pinParam.Parents.Any() || pinParam.Children.Any())
                    {
                        return false;
                    }
                }

                return true;
            }
            void RemoveControlPointDimensions(OccCPoint cpoint)
            {
                // A null point gives no dimensions to remove.
                var pointDimensions = cpoint?.Dimensions.ToListSafe();
                foreach (var dim in pointDimensions ?? Enumerable.Empty<OccCOuterDimension>())
                {
                    dim.Dispose();
                }
            }
        }

        protected IEnumerable<OccCConnectableObject> FindUnconnectedConnectors(OccCCableUnit cUnit)
        {
            // Connectors are matched to the cable unit by ID within the cable unit's own
            // organizer, and the result is produced lazily.
            foreach (var conn in cUnit.ParentOrganizer.GetOrganizerOccurrences<OccCConnectableObject, OccCConnectableObject>().Where(conn => conn.GetCableUnit()?.ID == cUnit.ID))
            {
                // A connector counts as unconnected when none of its pins has a connected control
                // path. A connector without pins therefore counts as unconnected as well.
                if (!conn.GetPins(true).SelectMany(pin => pin.ConnectedControlPaths).Any())
                {
                    yield return conn;
                }
            }
        }

        private static int GetComponentIndex(CuLayoutGraph cuLayoutGraph, BaseOccurrence occ2D)
        {
            // Tries each strategy in turn and takes the first non-null result. Each helper returns
            // null when the cast does not fit, so only the applicable ones contribute. Direct
            // membership in the graph is tried first, and OccCControlPathSegment is tried twice:
            // through its control path in the graph, then through its segment's sub index.
            return GetCurrentComponentIndex(cuLayoutGraph, occ2D as IDrawingOccurrence)
                ?? GetComponentIndexForConnectableObject(cuLayoutGraph, occ2D as OccCConnectableObject)
                ?? GetComponentIndexForNode(cuLayoutGraph, occ2D as OccCNode)
                ?? GetComponentIndexForPoint(cuLayoutGraph, occ2D as OccCPoint)
                ?? GetComponentIndexForControlPathEndSymbol(cuLayoutGraph, occ2D as OccCControlPathEndSymbol)
                ?? GetComponentIndexForControlPathSegmentFromControlPath(cuLayoutGraph, occ2D as OccCControlPathSegment)
                ?? GetComponentIndexForSegment(occ2D as OccCSegment) //Segment is always relation to one cable unit, but 2 points.
                ?? GetComponentIndexForControlPathSegmentFromSegment(occ2D as OccCControlPathSegment)
                ?? GetComponentIndexForWireTerminal(occ2D as OccCWireTerminal)
                ?? GetComponentIndexForShrinkTubeOverlap(occ2D as OccCShrinkTubeOverlap)
                ?? GetComponentIndexForOuterDimension(occ2D as OccCOuterDimension)
                ?? -1;
        }

        private static int? GetCurrentComponentIndex(CuLayoutGraph layoutGraph, IDrawingOccurrence drawingOcc)
        {
            return GetConnectedComponentId(layoutGraph, drawingOcc);
        }

        private static int? GetComponentIndexForConnectableObject(CuLayoutGraph layoutGraph, OccCConnectableObject connObject)
        {
            return GetComponentIndexForConnectableObjectFromPins(layoutGraph, connObject)
                ?? GetComponentIndexForAssembly(layoutGraph, connObject);
        }

        private static int? GetComponentIndexForConnectableObjectFromPins(CuLayoutGraph layoutGraph, OccCConnectableObject connObject)
        {
            // Uses the connected pins of the object, including super pins according to the true
            // argument, to find the component.
            return connObject?.GetConnectedPins(true).GetConnectedComponentIndex(layoutGraph);
        }

        private static int? GetComponentIndexForAssembly(CuLayoutGraph layoutGraph, OccCConnectableObject assemblyConnObject)
        {
            // Assemblies are special. They will always be related to the current cable unit only 
            if (assemblyConnObject == null || !assemblyConnObject.IsAssembly)
            {
                return null;
            }

            // An assembly takes its component from the connectable objects it is master of.
            return assemblyConnObject.ParentOrganizer.GetSlavedOccs(assemblyConnObject).OfType<OccCConnectableObject>().GetConnectedComponentIndex(layoutGraph);
        }

        private static int? GetComponentIndexForNode(CuLayoutGraph layoutGraph, OccCNode node)
        {
            // Tries the node's connected wire first, then the connectable object of its connected
            // pin.
            return GetConnectedComponentId(layoutGraph, node?.ConnectedWire, node?.ConnectedPin?.ConnectableObject);
        }

        private static int? GetComponentIndexForPoint(CuLayoutGraph layoutGraph, OccCPoint point)
        {
            // The order is the point's connectable object, then the pin's special component or
            // connected wires, then any control path that passes the point.
            return GetComponentIndexForPointFromConnectableObject(layoutGraph, point)
                ?? GetComponentIndexForPin(layoutGraph, point as OccCPin)
                ?? GetComponentIndexForPointFromControlPath(layoutGraph, point);
        }

        private static int? GetComponentIndexForPointFromConnectableObject(CuLayoutGraph layoutGraph, OccCPoint point)
        {
            return GetConnectedComponentId(layoutGraph, point?.ConnectableObject);
        }

        private static int? GetComponentIndexForPin(CuLayoutGraph layoutGraph, OccCPin pin)
        {
            return pin?.SpecialComponent.GetConnectedComponentIndex(layoutGraph)
                ?? pin?.ConnectedControlPaths.OfType<IOccCWire>().GetConnectedComponentIndex(layoutGraph);
        }

        private static int? GetComponentIndexForPointFromControlPath(CuLayoutGraph layoutGraph, OccCPoint point)
        {
            return point?.ControlPaths.GetConnectedComponentIndex(layoutGraph);
        }

        private static int? GetComponentIndexForControlPathEndSymbol(CuLayoutGraph layoutGraph, OccCControlPathEndSymbol cpEndSymbol)
        {
            return cpEndSymbol?.ConnectableObject?.GetConnectedComponentIndex(layoutGraph);
        }

        private static int? GetComponentIndexForControlPathSegmentFromControlPath(CuLayoutGraph layoutGraph, OccCControlPathSegment cpathsegment)
        {
            return cpathsegment?.ControlPath?.GetConnectedComponentIndex(layoutGraph);
        }

        private static int? GetComponentIndexForSegment(OccCSegment segment)
        {
            // Uses the sub cable unit index already stored on the end points, not the graph.
            return GetComponentIndexFromOoccurrences(segment?.FirstPoint, segment?.LastPoint);
        }

        private static int? GetComponentIndexForControlPathSegmentFromSegment(OccCControlPathSegment cpathsegment)
        {
            return GetComponentIndexFromOoccurrences(CableDrawingUtilities.CpathSegGetSegment(cpathsegment));
        }

        private static int? GetComponentIndexForWireTerminal(OccCWireTerminal wireTerm)
        {
            // Takes the first sub cable unit index found among the terminal's nodes.
            return wireTerm?.Nodes?.GetSubCableUnitIndexFirstOrDefault();
        }

        private static int? GetComponentIndexForShrinkTubeOverlap(OccCShrinkTubeOverlap overlap)
        {
            // Resolves against the overlapped connector first and then the special component.
            return GetComponentIndexFromOoccurrences(overlap?.Connector, overlap?.SpecialComponent);
        }

        private static int? GetComponentIndexForOuterDimension(OccCOuterDimension outerDim)
        {
            return GetComponentIndexFromOoccurrences(outerDim?.Point1, outerDim?.Point2);
        }

        private static int? GetComponentIndexFromOoccurrences(params IDrawingOccurrence[] occs)
        {
            return occs?.GetSubCableUnitIndexFirstOrDefault();
        }

        /// <summary>
        /// The params array lets callers pass one or more occurrences; the first one with a
        /// component in the graph decides.
        /// </summary>
        private static int? GetConnectedComponentId(CuLayoutGraph layoutGraph, params IDrawingOccurrence[] occs)
        {
            return occs?.GetConnectedComponentIndex(layoutGraph);
        }

        protected void CreateAdditionalOccurences(FlexCableDrawing organizer2D, List<BaseOccurrence> cu2DOccurrences, OccCCableUnit cableUnit2D, FlexDesigner organizer3D)
        {
            // The count is fixed before the loop, so occurrences that adapters append are kept but
            // are not processed for further additions.
            for (int i = 0, count = cu2DOccurrences.Count; i < count; i++)
            {
                var cuOccurrence = cu2DOccurrences[i];
                var adapter = this.AdapterFactory.GetAdapter(cuOccurrence);

                if (adapter != null)
                {
                    cu2DOccurrences.AddRange(adapter.GenerateAdditionalOccurences(cuOccurrence, cableUnit2D, organizer3D, organizer2D));
                }
            }
        }

        protected virtual bool IncludeConnector(BaseOccurrence connOcc, FlexDesigner designer3D, List<BaseOccurrence> cuOccurrences)
        {
            // Only connectors are filtered; pins, splices and super pins always pass.
            if (connOcc is OccConnector connector)
            {
                // Assemblies are special because we don't want to exclude one of the connectors if it is internal to assembly and has no connections
                // Instead we want to include it because it is needed for the Switch ON/OFF functionality
                if (designer3D.GetMasterOccs(connOcc).FirstOrDefault(master => master is BaseAssemblyOcc) is BaseAssemblyOcc masterAssembly)
                {
                    // Connectors of assemblies drawn in the NBCD are always included.
                    if (masterAssembly.UseDrawingInNBCD)
                    {
                        return true;
                    }

                    // Otherwise a connector is included only when one of its pins, including group
                    // pins, has a wire or a node path in the given list.
                    return connector.PinsAndGroupPin.Any(pin =>
                        pin.GetConnectedWires().Any(wire => cuOccurrences.Contains(wire as BaseOccurrence)) ||
                        pin.GetNodes().Any(node => cuOccurrences.Contains(node.GetControlPath())));
                }
            }

            return true;
        }

        protected virtual bool IncludeShrinkTubeOverlap(BaseOccurrence shrinkTube, FlexDesigner designer3D, List<BaseOccurrence> cuOccurrences)
        {
            // Other occurrences of the shrink tubing type that are not OccShrinkTubingEC are
            // always included.
            if (shrinkTube is OccShrinkTubingEC shrinkTubingEC)
            {
                //We derive shrink tube overlap only if the parent is not derivated as attached part
                return (designer3D.GetMasterOccsFirstIs<OccConnector>(shrinkTubingEC) is OccConnector conn && IncludeConnector(conn, designer3D, cuOccurrences))
                || (designer3D.GetMasterOccsFirstIs<OccSpecialComponentBase>(shrinkTubingEC) is OccSpecialComponentBase specComp && cuOccurrences.Contains(specComp))
                || (designer3D.GetMasterOccsFirstIs<OccWireTerminal>(shrinkTubingEC) is OccWireTerminal wiret && cuOccurrences.Contains(wiret))
                || (designer3D.GetMasterOccsFirstIs<OccPin>(shrinkTubingEC) is OccPin pin && cuOccurrences.Contains(pin));
            }
            return true;
        }

        protected virtual bool IncludeControlPoint(BaseOccurrence controlPoint, OccCableUnit cableUnit)
        {
            // Middle and end points, other than leading-part end points, are rejected only when
            // their first bundle parent lies in another cable unit; points without a bundle parent
            // are kept.
            var occType = controlPoint.Type;
            var cableUnitID = cableUnit.ID;
            if (!(controlPoint is OccEndPointLeadingPart) && (occType == OCC_TYPE.wMIDDLE_POINT || occType == OCC_TYPE.wEND_POINT))
            {
                //Check if control point is a part of a cable shield, if it is draw it in the cable shield, otherwise it means it is part of some cable spine point
                var occBundleParent = controlPoint.Parents.Where(occ => occ is OccBundle).Cast<OccBundle>().FirstOrDefault();
                if (occBundleParent != null)
                {
                    var occParentCableUnit = occBundleParent.GetParentCableUnit();
                    if (cableUnitID != occParentCableUnit?.ID)
                    {
                        return false;
                    }
                }
                return true;
            }

            if (occType == OCC_TYPE.wSHARED_POINT)
            {
                // A shared point needs at least one bundle parent in this cable unit, so a shared
                // point without any bundle parent is rejected.
                return controlPoint.Parents.Where(parent => parent is OccBundle).Cast<OccBundle>().Any(bundle => bundle.GetParentCableUnit()?.ID == cableUnitID);
            }

            if (controlPoint is OccEndPointLeadingPart)
            {
                // A leading-part end point is included only when its leading part belongs to this
                // cable unit, compared by ID.
                return (controlPoint as OccEndPointLeadingPart)?.LeadingPart?.GetParentCableUnit()?.ID == cableUnitID;
            }

            return true;
        }

        private void RecurseIntoSegment(FlexCableDrawing designer2d, OccCControlPath parent, OccCSegment segment, int childLevel)
        {
            // Stops the recursion at paths without content.
            if (!parent.IsContentControlPath || parent.AsControlPathWithContent == null)
            {
                return;
            }

            List<RelationAction> segmentRelationActions = new List<RelationAction>();
            var occFactory = new COccurrenceAdapterFactory();
            // A temporary segment supplies the relation actions and is disposed straight away.
            using (OccCSegment tempSegment = new OccCSegment())
            {
                segmentRelationActions = occFactory.GetAdapter(tempSegment).GetRelationActions(OccCControlPath.ControlPathToSegmentRelType);
            }

            var allP2SCps = parent.AsControlPathWithContent.DirectContent;
            foreach (OccCControlPath cpChild in allP2SCps)
            {
                // The relation order records the nesting depth: direct content gets childLevel,
                // and its own content gets childLevel + 1.
                designer2d.AddOccOccRelation(segment, cpChild, OccCControlPath.ControlPathToSegmentRelType, childLevel, segmentRelationActions, false);

                if (cpChild.IsContentControlPath)
                {
                    RecurseIntoSegment(designer2d, cpChild, segment, childLevel+1);
                }
            }
        }

        private void CreateCableUnitRelation(BaseOccurrence occ2d, FlexCableDrawing organizer2d, OccCCableUnit cableUnit2d, int componentIndex)
        {
            BaseAdapter adapter = this.AdapterFactory.GetAdapter(occ2d);
            if (adapter != null)
            {
                adapter.CreateCableUnitRelations(occ2d, cableUnit2d, organizer2d, componentIndex);
            }
            else
            {
                // Without an adapter no relation is made, and the occurrence is only logged.
                Log.WriteVerbose("Adapter not found: {0}", occ2d);
            }
        }

        /// <summary>
        /// null when this worker is not a CableDrawingUpdateWorker, because of the as cast.
        /// </summary>
        public CableDrawingUpdateWorker AsUpdateWorker => this as CableDrawingUpdateWorker;
    }
}
