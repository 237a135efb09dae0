/*
 * Turns a latent wire into a normal wire as an undoable command, reusing the helpers of
 * CmdD3DLatentWireDynamicBase. Execute finds the parent cable's two outer points and may swap the
 * pins to match them. It rejects ends that would attach to another super-pin, then builds the
 * wire, its two layer nodes and any end cylinders. It then calls Redo, which registers them and
 * runs one terminal-switch command per end. Undo reverses the terminal switches and the dimension
 * change and puts the latent wire back, and Dispose frees whichever side is not in the model.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DLatentWireActivateDynamic : CmdD3DLatentWireDynamicBase
    {
        /// <summary>
        /// When true, Execute may swap the start and end pins to match the parent's outer points;
        /// when false the caller's order is kept.
        /// </summary>
        private bool _canSwapPins;

        #region Private fields

        #endregion Private fields
        /// <summary>
        /// Created on the first Redo (called from Execute) and only re-done or undone after that,
        /// so the terminal switches are not rebuilt.
        /// </summary>
        CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwicthTerminalsPin1 = null;
        CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwicthTerminalsPin2 = null;


        #region Contructors

        /// <summary>
        /// Creates the command activating the given latent wire.
        /// </summary>
        /// <param name="wsp">Session</param>
        /// <param name="lwire">LatentWire</param>
        public CmdD3DLatentWireActivateDynamic(FlexDesigner wsp, OccLatentWire lwire, IOccPin startPin, IOccPin endPin, bool canSwapPins) : base(wsp, lwire, startPin, endPin)
        {
        // Needed because the base constructor only adds the latent wire to _occurrences and never
        // sets _lwire.
        _lwire = lwire;
        _canSwapPins = canSwapPins;
        }

        /// <summary>
        /// The physical control points go through the first constructor, which fills the pin fields
        /// from them; the body then sets the electrical pins and the physical points from the four
        /// arguments.
        /// </summary>
        public CmdD3DLatentWireActivateDynamic(FlexDesigner wsp, OccLatentWire lwire, IOccPin startPinEl, OccControlPoint startPinPhys, IOccPin endPinEl, OccControlPoint endPinPhys, bool canSwapPins) 
            : this(wsp, lwire, startPinPhys as IOccPin, endPinPhys as IOccPin, canSwapPins)
        {
            _svpin = startPinEl;
            _evpin = endPinEl;
            _spin = startPinPhys;
            _epin = endPinPhys;
        }

        #endregion Contructors

        public override BaseOccurrence Occurrence
        {
            // Reports the latent wire while _unDone is set and the new wire otherwise.
            get { return _unDone ? LatentWire : Wire; }
            set { }
        }

        public override BaseOccurrence CreatedOccurrence
        {
            get { return Wire; }
        }

        public override void Execute()
        {
            base.Execute();

            // _spoint and _epoint stay null when the latent wire has no parent entity.
            GetParentEndpoints(_lwire, out _spoint, out _epoint);

            // preferred structure: layer -> cable -> node -> pin -> wire
            // sorting pins isn't correct, because there are some constraints according to internal structure
            if (_canSwapPins)
            {
                SortPoints(_spoint, ref _spin, ref _svpin, _epoint, ref _epin, ref _evpin);
            }
            // An outer point that is a super-pin or special component must be the very point the
            // pin is on; otherwise the command stops before any wire or node exists, so Dispose
            // has nothing extra to free.
            if ((_spoint is OccSuperPin || _spoint is OccSpecialComponentBase) && _spin != _spoint || (_epoint is OccSuperPin || _epoint is OccSpecialComponentBase) && _epin != _epoint)
            {
                RedPillMod.Fail("dev.author", "Cannot connect to a different super-pin than parent layer.", false);
                this.Break();
                return;
            }

            // The node kinds depend on the node already on the start point, so this must follow
            // the sorting and the check.
            CreateWireNodes(_spoint, _lwire, out _snode, out _enode);

            _wire = OccLatentWire.ToOccWire(_lwire);
            _wire.Independent = false;
            //latent wire is a child of the wire entity, it's the same as a wire to cable relation
            Designer.AddOccOccRelation(_lwire.GetParentEntity() as BaseOccurrence, _wire, RelationType.OCC_OCC_CABLE_WIRE_MASTER_SLAVE, 0, QUADATO.Harness.ProjectCore.Organization.Designer.RelationActionDefaults.CableLayers, true);

            CreateWireRnds(_wire, _spin, _spoint, _epin, _epoint, out _scyl, out _ecyl);

            _wire.InitColor(true);
            // Redo does the real registration and relation copying, so Execute and later redos go
            // through one path.
            Redo();

            if (Designer.ActiveDimensionsEnabled(_wire))
            {
                ADimHolder.AddNewAD(_wire.CreateActiveDimensions(), false);
            }

            Finish();
        }

        public override void Redo()
        {
            ToNormalWire(false);
            // Must follow ToNormalWire, because the terminal switches below connect the nodes that
            // it registers.
            ADimHolder.RestoreNew();

            if (_cmdSwicthTerminalsPin1 == null)
            {
                _cmdSwicthTerminalsPin1 = new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, null, _snode, _spin as IOccPin);
                _cmdSwicthTerminalsPin1.Execute();
            }
            else
            {
                _cmdSwicthTerminalsPin1.Redo();
            }

            if (_cmdSwicthTerminalsPin2 == null)
            {
                _cmdSwicthTerminalsPin2 = new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, null, _enode, _epin as IOccPin);
                _cmdSwicthTerminalsPin2.Execute();
            }
            else
            {
                _cmdSwicthTerminalsPin2.Redo();
            }

            base.Redo();
        }

        public override void Undo()
        {
            if (_cmdSwicthTerminalsPin1 != null)
            {
                _cmdSwicthTerminalsPin1.Undo();
            }
            if (_cmdSwicthTerminalsPin2 != null)
            {
                _cmdSwicthTerminalsPin2.Undo();
            }
            // Undo runs its steps in the reverse order of Redo: terminal switches first, then
            // dimensions, then the wire back to a latent wire.
            ADimHolder.RestoreOld();

            ToLatentWire(false);

            base.Undo();
        }

        public override void Dispose()
        {
            // _unDone means the wire is out of the model, so the wire, its two nodes and any end
            // cylinders are freed; otherwise the latent wire is the object left out and is freed.
            if (_unDone)
            {   // we have created a wire -> change it to latentwire
                _wire.Dispose();
                _snode.Dispose();
                _enode.Dispose();

                if (_scyl != null)
                {
                    _scyl.Dispose();
                }
                if (_ecyl != null)
                {
                    _ecyl.Dispose();
                }
            }
            else // _undone == false
            {   // we have an original latentwire
                _lwire.Dispose();
            }

            base.Dispose();
        }
    }
}
