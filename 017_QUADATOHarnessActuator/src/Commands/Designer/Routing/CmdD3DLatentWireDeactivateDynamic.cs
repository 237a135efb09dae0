/*
 * Converts a routed wire into a latent wire as an undoable command. Execute records the wire's
 * state: it takes the wire out of its bundles, notes its end points, nodes and pins, builds the
 * latent wire, and collects the control points of its end cylinders. It then switches both
 * terminals, snapshots the relations of dependent occurrences and queues the WireDeactivate
 * commands. The actual change happens in Redo, which Execute calls once before Finish. Undo
 * reverses those steps in mirrored order. Dispose frees either the wire-side objects or the latent
 * wire, depending on whether the command is currently undone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DLatentWireDeactivateDynamic: CmdD3DLatentWireDynamicBase
    {
        /// <summary>
        /// Holds the commands returned by the WireDeactivate relation action. The first Redo
        /// executes it, and later Redo calls replay it.
        /// </summary>
        private CmdOccMultiCmdHandler _multiCmd;
        /// <summary>
        /// Holds the bundle-removal commands. Execute runs it once, later Redo calls replay it, and
        /// Undo reverts it after _multiCmd.
        /// </summary>
        private CmdOccMultiCmdHandler _removeFromParents;
        /// <summary>
        /// Relation snapshot keyed by occurrence. Execute fills it and Undo restores it.
        /// </summary>
        private Dictionary<BaseOccurrence, RelSnapshot> _relSS;
        /// <summary>
        /// Both terminal switch commands are created and executed only once, because Execute checks
        /// them for null.
        /// </summary>
        private CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwicthTerminalsPin1;
        private CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwicthTerminalsPin2;

        /// <summary>
        /// Execute has just executed the terminal switches, so the first Redo must not replay them.
        /// This flag is cleared at the end of every Redo.
        /// </summary>
        private bool _firstRound = true;

        public CmdD3DLatentWireDeactivateDynamic(FlexDesigner wsp, OccWire wire)
            : base(wsp, wire)
        {
            _wire = wire;
            _multiCmd = new CmdOccMultiCmdHandler(wsp, false, true, false);
            _removeFromParents = new CmdOccMultiCmdHandler(wsp, false, true, false);
            _relSS = new Dictionary<BaseOccurrence, RelSnapshot>();
        }

        /// <summary>
        /// While the command is applied, this reports the latent wire; after Undo it reports the
        /// original wire.
        /// </summary>
        public override BaseOccurrence Occurrence
        {
            get
            {
                if (!_unDone)
                {
                    return LatentWire;
                }
                else
                {
                    return Wire;
                }
            }

            set
            //do nothing, because this command is creating occurrence not deleting it
            { }
        }

        public override BaseOccurrence CreatedOccurrence
        {
            get { return LatentWire; }
        }

        public override void Execute()
        {
            base.DisableTreeViewUpdate();
            base.Execute();

            // Only parent bundles that are not cable subparts get a CmdRemoveWireFromBundle item,
            // which carries transfer data for that bundle and this wire.
            _removeFromParents.CreateCommandsFromRelActionItem(
                            _wire.GetParentIBundles<IOccBundle>().Where(
                                ib => !ib.ObjectIs<IOccCablesSubpart>()).Select(
                                ib => new DynamicCommandItem(_wire, DynamicCommands.CmdRemoveWireFromBundle,
                                OccBundle.TransferOutData.Create(ib, _wire))).ToList());
            _removeFromParents.Execute();

            _spin = _wire.OuterPoint1;
            _epin = _wire.OuterPoint2;
            GetParentEndpoints(_wire, out _spoint, out _epoint);
            _snode = OccNode.GetNode(_wire, _spin);
            _enode = OccNode.GetNode(_wire, _epin);
            _svpin = _snode.GetConnectedPin(false);
            _evpin = _enode.GetConnectedPin(false);

            _lwire = OccLatentWire.FromOccWire(_wire); //must be here after _svpin = _snode.GetConnectedPin() - may break connection to pin

            #region Create LatentWireBase

            //start cylinders
            _scyl = _wire.GetCylinderbyControlPoint(_spin);
            // If no cylinder holds the start point, _cps_start stays null, and Redo, Undo and
            // Dispose all skip those points.
            if (_scyl != null)
                _cps_start = _wire.Indexer.GetPointsOfCyl(_scyl.ID, true);

            //end cylinders
            _ecyl = _wire.GetCylinderbyControlPoint(_epin);
            if (_ecyl != null)
                _cps_end = _wire.Indexer.GetPointsOfCyl(_ecyl.ID, true);

            #endregion

            #region Add Latent wire to Terminal

            if (_cmdSwicthTerminalsPin1 == null)
            {
                _cmdSwicthTerminalsPin1 = new
                    CmdD3DSwitchTerminalBetweenPinAndNode(
                    base.Designer, _spin as IOccPin, _snode, null);
                _cmdSwicthTerminalsPin1.Execute();
            }

            if (_cmdSwicthTerminalsPin2 == null)
            {
                _cmdSwicthTerminalsPin2 = new
                    CmdD3DSwitchTerminalBetweenPinAndNode(
                    base.Designer, _epin as IOccPin, _enode, null);
                _cmdSwicthTerminalsPin2.Execute();
            }

            #endregion

            // Two-level walk: for each occurrence slaved to the wire, it snapshots the occurrences
            // slaved to that one, except those that also list the wire among their masters.
            foreach (var om in Designer.GetSlavedOccs(_wire))
            {
                foreach (var o1 in Designer.GetSlavedOccs(om))
                {
                    //check if it is not common Occurrence for both wires
                    if (!Designer.GetMasterOccs(o1).Contains(_wire))
                        _relSS = Designer.CreateRelationSnaphotOcc1Level(o1, _relSS, null);
                }

                // The wire's active dimensions are snapshotted into the same dictionary. This
                // happens inside the outer loop, so it repeats once per slaved occurrence.
                foreach (var ad in _wire.GetActiveDimensions())
                {
                    Designer.CreateRelationSnaphotOcc1Level(ad, _relSS, null);
                }
            }


            _multiCmd.CreateCommandsFromRelActionItem(Designer.InvokeRelatedObjectsOcc(_wire, _wire.ID, RelationAction.WireDeactivate,
                new OccLatentWire.DynCmdDeactivateData(_wire.ID), false));
            // Redo performs the conversion, so Execute and later Redo calls share one code path.
            this.Redo();
            this.Finish();
            base.EnableTreeViewUpdate();
        }

        public override void Redo()
        {
            base.DisableTreeViewUpdate();

            if (_cmdSwicthTerminalsPin1 != null && !_firstRound)
                _cmdSwicthTerminalsPin1.Redo();

            if (_cmdSwicthTerminalsPin2 != null && !_firstRound)
                _cmdSwicthTerminalsPin2.Redo();

            // On the first call the handler is not finished, so it is executed. Bundle removal
            // already ran in Execute, so only later calls replay both handlers.
            if (!_multiCmd.IsFinished)
            {
                _multiCmd.Execute();
            }
            else
            {
                _removeFromParents.Redo();
                _multiCmd.Redo();
            }

            ToLatentWire(true);

            // Only the interior control points of each end cylinder are taken out of the designer.
            // The first and last points are kept.
            if (_cps_start != null)
                RemovePoints(SkipFirstLast(_cps_start));

            if (_cps_end != null)
                RemovePoints(SkipFirstLast(_cps_end));

            base.Redo();

            base.EnableTreeViewUpdate();
            _firstRound = false;
        }

        public override void Undo()
        {
            base.DisableTreeViewUpdate();

            // Steps run in reverse of Redo: interior points first, then the normal wire, then the
            // handlers in reverse order, then the base command, the relation snapshot and finally
            // the terminal switches.
            if (_cps_start != null)
                AddPoints(SkipFirstLast(_cps_start));

            if (_cps_end != null)
                AddPoints(SkipFirstLast(_cps_end));

            ToNormalWire(true);

            _multiCmd.Undo();
            _removeFromParents.Undo();
            base.Undo();

            // Restoring comes after the handlers are undone, so the relations end in their
            // captured state and are not changed again by those handlers.
            Designer.RestoreRelationSnapshotOcc(_relSS, null);

            if (_cmdSwicthTerminalsPin1 != null)
                _cmdSwicthTerminalsPin1.Undo();

            if (_cmdSwicthTerminalsPin2 != null)
                _cmdSwicthTerminalsPin2.Undo();
            base.EnableTreeViewUpdate();
        }

        public override void Dispose()
        {
            // While the command is applied, the original wire, its nodes, its cylinders and the
            // interior points have been replaced, so they are disposed here; after Undo, the
            // latent wire is disposed instead.
            if (!_unDone)
            {
                _wire.Dispose();
                _snode.Dispose();
                _enode.Dispose();
                if (_scyl != null)
                    _scyl.Dispose();
                if (_ecyl != null)
                    _ecyl.Dispose();
                if (_cps_start != null)
                    DisposePoints(SkipFirstLast(_cps_start));
                if (_cps_end != null)
                    DisposePoints(SkipFirstLast(_cps_end));
            }
            else
            {
                _lwire.Dispose();
            }
            if (_multiCmd != null)
                _multiCmd.Dispose();
            if (_relSS != null)
            {
                _relSS.Clear();
                _relSS = null;
            }
            if (_removeFromParents != null)
                _removeFromParents.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Drops every id equal to the first or last value, including repeats. For example,
        /// [a,b,c,a] gives [b,c]. The result is evaluated lazily, and First throws on an empty
        /// sequence.
        /// </summary>
        private IEnumerable<string> SkipFirstLast(IEnumerable<string> pts)
        {
            string f = pts.First();
            string l = pts.Last();
            return pts.Where(id => id != f && id != l);
        }

        /// <summary>
        /// Each id is looked up and its graphics are detached before the point leaves the designer.
        /// AddPoints does the reverse.
        /// </summary>
        private void RemovePoints(IEnumerable<string> pts)
        {
            if (pts == null)
                return;
            foreach (string id in pts)
            {
                OccControlPoint ocp = OccControlPoint.FindInstance(id) as OccControlPoint;
                ocp.DetachGraphics();
                Designer.RemoveOccurrence(ocp); //no need delete relation, no relation is here
            }
        }

        private void AddPoints(IEnumerable<string> pts)
        {
            if (pts == null)
                return;
            foreach (string id in pts)
            {
                OccControlPoint ocp = OccControlPoint.FindInstance(id) as OccControlPoint;
                // The point goes back into the designer before its graphics are attached, which
                // mirrors RemovePoints.
                Designer.AddOccurrence(ocp, false);
                ocp.AttachGraphics(null);
            }
        }

        private void DisposePoints(IEnumerable<string> pts)
        {
            if (pts == null)
                return;
            foreach (string id in pts)
            {
                // Looks up each interior point by id and disposes it. This is used only from
                // Dispose, for points the applied command left out of the designer.
                OccControlPoint ocp = OccControlPoint.FindInstance(id) as OccControlPoint;
                ocp.Dispose();
            }
        }
    }

}
