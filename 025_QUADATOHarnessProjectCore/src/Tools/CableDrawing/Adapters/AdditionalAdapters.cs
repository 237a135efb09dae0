/*
 * Adds relations in the cable drawing (2D) for several kinds of occurrence by finding each 2D
 * occurrence's 3D designer counterpart through its IDW and mapping related 3D occurrences back to
 * 2D by their IDs. Each CreateRelationsships override calls its base first and then adds its own
 * relations: attached parts, terminal strip connectors, twisted-pair routed paths or assembly
 * components. The two RemoveAdditionalOccurrences overrides dispose the symbols, decorators and
 * dimensions that hang off a point. The extension methods decide which 2D pin stands for a
 * connection-pin end of a wire. Apart from the asserted missing accessory master, a failed lookup
 * just skips the relation.
 */
using System;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using OccTerminalStrip = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccTerminalStrip;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    public class ConnectionPinAdapter : BaseAdapter
    {
        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);

            var occCPin = occ2D as OccCPin;
            // Only pins flagged as connection pins are followed; any other 2D occurrence gets just
            // the base relations.
            if (occCPin != null && occCPin.IsConnectionPin)
            {
                // The 2D pin's IDW is the ID of its 3D counterpart, so the designer lookup by ID
                // finds the matching 3D connection pin.
                var connectionPin = designer3D.GetOccurrenceByID(occCPin.IDW) as OccConnectionPin;
                if (connectionPin != null)
                {
                    BaseAssemblyOcc accessoryMaster = connectionPin.GetMasterAssembly();
                    if (accessoryMaster != null && accessoryMaster.UseDrawingInNBCD)
                    {
                        OccCConnectableObject connectableObject2D = designer2D.GetOccurrencesByIDW(accessoryMaster.ID) as OccCConnectableObject;
                        if (connectableObject2D != null)
                        {
                            OccCControlPathEndSymbol symbol = connectableObject2D.Symbol;
                            OccCPoint point = symbol != null ? symbol.Point : null;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Relates the 2D drawing of a device's accessory master to this 2D occurrence as a
    /// DeviceAttachedPart, tying the attached part to its device in the cable drawing.
    /// </summary>
    public class AttachedPartAdapter : BaseAdapter
    {
        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);

            var derrivedOccurrence = occ2D as ICableDrawingDerrivedOcc;
            if (derrivedOccurrence == null)
                return;
            var designerOcc3D = designer3D.GetOccurrenceByID(derrivedOccurrence.IDW);
            if(designerOcc3D == null)
                return;

            // A 3D occurrence without an accessory master does not fit this adapter, so the assert
            // reports it with the occurrence name and the method returns without adding a
            // relation.
            BaseOccurrence deviceMaster = designerOcc3D.AccessoryMaster;
            if (deviceMaster == null)
            {
                RedPillMod.Assert(false, "jane.doe", "SINGLE accessory master of " + designerOcc3D.Name + " hasn't been found.", true, false, false);
                return;
            }

            // The master's 2D counterpart is found by its 3D ID; if the master has no 2D
            // occurrence, no relation is added.
            BaseOccurrence masterOccurrence2d = designer2D.GetOccurrenceByIDW(deviceMaster.ID) as BaseOccurrence;
            if (masterOccurrence2d != null)
                designer2D.AddOccOccRelation(masterOccurrence2d, occ2D, RelationType.DeviceAttachedPart, 0, GetRelationActions(RelationType.DeviceAttachedPart), true);
        }
    }

    public static class WireAdapterExtensions
    {
        /// <summary>
        /// Yields the two 2D points for a 3D connection pin at position cPointIndex of a wire's
        /// control-point IDs, ordered by direction. At the start (index 0) the real pin comes
        /// before the pin's own 2D point; anywhere else it comes after. For IDs [pinA, n1, pinB],
        /// index 0 yields realPin(A) then point(A), and index 2 yields point(B) then realPin(B). A
        /// non-connection-pin yields nothing. Being an iterator, nothing runs until it is
        /// enumerated, and either item can be null because of the as casts.
        /// </summary>
        public static IEnumerable<OccCPoint> GenerateControlPointsForConnectionPin(this IWireAdapter wireAdapter,OccCControlPath cPath2d, FlexCableDrawing cableDrawing, FlexDesigner designer3d, List<string> cp3dIds, int cPointIndex, OccurrenceTracker occTracker)
        {
            var point3d = designer3d.GetOccurrenceByID(cp3dIds[cPointIndex]);
            if (point3d is OccConnectionPin)
            {
                if (cPointIndex == 0)
                {
                    yield return wireAdapter.GetRealPin(cPath2d, cableDrawing, designer3d, point3d as OccConnectionPin);
                    yield return occTracker.GetAddedOccurrenceByIDW(point3d.ID) as OccCPoint;
                }
                else
                {
                    yield return occTracker.GetAddedOccurrenceByIDW(point3d.ID) as OccCPoint;
                    yield return wireAdapter.GetRealPin(cPath2d, cableDrawing, designer3d, point3d as OccConnectionPin);
                }
                yield break;
            }
        }

        /// <summary>
        /// Looks among the connection pin's associated pins for the first one connected to the 3D
        /// wire behind cPath2d. That pin is chosen only when its connector has an assembly master.
        /// In every other case the connection pin's own 2D pin is returned. The result is null when
        /// the chosen ID has no 2D OccCPin.
        /// </summary>
        public static OccCPin GetRealPin(this IWireAdapter wireAdapter, OccCControlPath cPath2d, FlexCableDrawing cableDrawing, FlexDesigner designer3D, OccConnectionPin connectionPin)
        {
            IOccWire wire3d = designer3D.GetOccurrenceByID(cPath2d.IDW) as IOccWire;
            if (wire3d != null)
            {
                var readPin = connectionPin.GetAssociatedPins().OfType<IOccPin>().FirstOrDefault(pin => pin.GetConnectedWires().Any(wire => wire == wire3d));
                if (readPin != null)
                {
                    var connector = readPin.Connector;
                    if (connector != null)
                    {
                        // The FirstOrDefault predicate already filters to BaseAssemblyOcc, so
                        // master is either an assembly or null.
                        var master = designer3D.GetMasterOccs(connector).FirstOrDefault(occ => occ is BaseAssemblyOcc);
                        if (master is BaseAssemblyOcc)
                        {
                            return cableDrawing.GetOccurrenceByIDW(readPin.ID) as OccCPin;
                        }
                    }
                }
            }
            return cableDrawing.GetOccurrenceByIDW(connectionPin.ID) as OccCPin;
        }
    }

    /// <summary>
    /// Relates a 2D terminal strip to the 2D drawing of each 3D connector child of its 3D strip,
    /// with no relation actions.
    /// </summary>
    public class TerminalStripAdapter : BaseAdapter
    {
        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);

            var ts3d = designer3D.GetOccurrenceByID((occ2D as OccCTerminalStrip).IDW) as OccTerminalStrip;
            // A missing 3D strip or child list yields no terminals, leaving only the base
            // relations.
            var terms = ts3d?.Children?.OfType<OccConnector>() ?? Enumerable.Empty<OccConnector>();
            foreach (var term2d in terms.Select(term => designer2D.GetOccurrenceByIDW(term.ID)).Cast<OccCConnectableObject>().EmptyIfNull())
            {
                // Connectors without a 2D counterpart arrive here as null and are skipped.
                if (term2d != null)
                    designer2D.AddOccOccRelation(occ2D, term2d, RelationType.TerminalStripAssemblyConnector, 0, new List<RelationAction>(), true);
            }
        }
    }

    /// <summary>
    /// Runs the control-path relations first, then links a 2D twist helper to the 2D drawing of
    /// each routed control path that has the 3D twist among its parents.
    /// </summary>
    class TwistAHAdapter : ControlPathAdapter
    {
        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);

            var derrivedOccurrence = occ2D as ICableDrawingDerrivedOcc;
            if (derrivedOccurrence != null)
            {
                var twist3d = designer3D.GetOccurrenceByID(derrivedOccurrence.IDW) as OccTwist;
                if (twist3d != null)
                {
                    // The routed paths are copied into a new list before filtering, so the loop
                    // walks a snapshot; paths routed through the twist but not parented by it are
                    // left out.
                    foreach (var childOcc in new List<BaseOccurrence>(twist3d.GetRoutedPaths()).Where(child => child is OccControlPath && ((OccControlPath)child).Parents.Contains(twist3d)))
                    {
                        var childOcc2d = designer2D.GetOccurrenceByIDW(childOcc.ID);
                        if (childOcc2d != null && childOcc2d is BaseOccurrence)
                            designer2D.AddOccOccRelation(occ2D, childOcc2d as BaseOccurrence, RelationType.RoutingAreaHelperTwistedPair, 0, GetRelationActions(RelationType.RoutingAreaHelperTwistedPair), true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// For an assembly whose drawing is used in NBCD, relates its 2D occurrence to the 2D drawing
    /// of each connector slaved to the 3D assembly as a DeviceHarnessComponent.
    /// </summary>
    class AssemblyAdapter : ConnectableAdapter
    {
        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);

            var derrivedOccurrence = occ2D as IDerivedDrawingOccurrence;
            if (derrivedOccurrence != null)
            {
                var assembly3d = designer3D.GetOccurrenceByID(derrivedOccurrence.IDW) as BaseAssemblyOcc;
                if (assembly3d != null && assembly3d.UseDrawingInNBCD)
                {
                    foreach (var slave in designer3D.GetSlavedOccs(assembly3d).OfType<OccConnector>())
                    {
                        var master2D = designer2D.GetOccurrenceByIDW(slave.ID) as OccCConnectableObject;
                        if (master2D != null)
                        {
                            designer2D.AddOccOccRelation(occ2D, master2D, RelationType.DeviceHarnessComponent, 0, new List<RelationAction>(), false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// When a point's extra occurrences are removed, disposes its first slaved nail work symbol and
    /// every decorator slaved to it, each together with its own decorators.
    /// </summary>
    public class BasePointWithSymbolAdapter : BaseAdapter
    {
        public override void RemoveAdditionalOccurrences(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D)
        {
            base.RemoveAdditionalOccurrences(occ2D, cableUnit, designer3D, designer2D);
            var basePoint = occ2D as OccCPoint;
            if (basePoint != null)
            {
                var wbSymbol = designer2D.GetSlavedOccsIs<OccBaseNailWorkSymbol, OccBaseNailWorkSymbol>(basePoint).FirstOrDefault();
                if (wbSymbol != null)
                    DisposeOccurrenceWithDecorators(wbSymbol);
                // ToList fixes the set of decorators before any of them is disposed.
                foreach (var decorator in designer2D.GetSlavedOccs(basePoint, RelationType.Decorator).ToList())
                    DisposeOccurrenceWithDecorators(decorator);
            }
        }
    }

    /// <summary>
    /// Returns no relation actions for any relation type, so relations created through this adapter
    /// carry none.
    /// </summary>
    public class ControlPathSegmentAdapter : BaseAdapter
    {
        public override List<RelationAction> GetRelationActions(RelationType relationType)
        {
            return new List<RelationAction>();
        }
    }

    /// <summary>
    /// Before a point goes, removes each of its dimensions: the dimension adapter's cleanup runs
    /// first, then the dimension and its decorators are disposed.
    /// </summary>
    public class CpointAdapter : BaseAdapter
    {
        public override void RemoveAdditionalOccurrences(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D)
        {
            base.RemoveAdditionalOccurrences(occ2D, cableUnit, designer3D, designer2D);
            var basePoint = occ2D as OccCPoint;
            if (basePoint != null)
            {
                BaseAdapter measDimAdapter = null;
                // The dimensions are copied first because each one is disposed inside the loop.
                foreach (var dimension in basePoint.Dimensions.ToList())
                {
                    // The factory is consulted only for the first dimension, and that adapter is
                    // reused for every later one; a point without dimensions never creates a
                    // factory.
                    if (measDimAdapter == null)
                    {
                        var adapterFactory = new COccurrenceAdapterFactory();
                        measDimAdapter = adapterFactory.GetAdapter(dimension);
                    }
                    measDimAdapter.RemoveAdditionalOccurrences(dimension, cableUnit, designer3D, designer2D);
                    DisposeOccurrenceWithDecorators(dimension);
                }
            }
        }
    }
}
