/*
 * Recomputes a nailboard wire or fan-in wire after one of its pins has moved, as an undo step.
 * Execute only completes the command. The work happens in Undo and Redo, which both run the same
 * update from the current state of the wire and pin found by id, and then render the view if
 * asked.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;


namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DUpdateWireFanInWire : BasePointCommand
    {
        private FlexNailboard _nailboard;
        private string _pinConnId;
        private string _wireId;
        /// <summary>
        /// Decides whether Undo and Redo render the current view themselves.
        /// </summary>
        private bool _forceRender;

        public CmdN2DUpdateWireFanInWire(FlexNailboard nailboard, string wireId, string pinConnId, bool render)
            : base(nailboard.CurrentView, null)
        {
            _nailboard = nailboard;
            _pinConnId = pinConnId;
            _wireId = wireId;
            _forceRender = render;
            _UndoName = "Update Wire";
            _UndoDescription = "Update wire/fanin wire after reposition of pin/fanin pin.";
        }
        public override void Execute()
        {
            base.Execute();

            // Nothing is recomputed on execution; the command only takes part in undo and redo.
            Finish();
        }

        public override void Undo()
        {
            UpdateWireFanInWire();

            if (_forceRender)
            {
                _nailboard.CurrentView.Render();
            }
        }
        public override void Redo()
        {
            UpdateWireFanInWire();
            
            if (_forceRender)
            {
                _nailboard.CurrentView.Render();
            }
        }
        public override object Clone()
        {
            return null;
        }

        private void UpdateWireFanInWire()
        {
            // Ids are resolved on every call. An id that finds no nailboard occurrence makes the
            // call do nothing.
            OccBaseNailboard occ = SelfControler<BaseOccurrence>.FindInstance(_wireId) as OccBaseNailboard;

            if (occ != null)
            {
                // Without a pin id, only the fan-in branch can apply.
                if (occ is OccNWireBase && _pinConnId != null)
                {
                    OccNWireNode connPt = SelfControler<BaseOccurrence>.FindInstance(_pinConnId) as OccNWireNode;
                    
                    if (connPt != null)
                    {
                        (occ as OccNWireBase).ResetUpdates();
                        (occ as OccNWireBase).SetUpdate(connPt.GetPinId());
                        (occ as OccNWireBase).Update2DRenderable();
                        // Before the free ends are read, the update flags are cleared, only the
                        // moved pin is flagged, and the wire's renderable is rebuilt.
                        OccNWireNode anStart;
                        OccNWireNode anEnd;                        
                        
                        // When the wire has both free pin items, the end that is not the moved pin
                        // takes the moved pin's center as its fan center. For example, moving the
                        // start sets the end's FanCenter to the start's Center.
                        if ((occ as OccNWireBase).GetFreeWirePinItems(out anStart, out anEnd))
                        {
                            if (anStart == connPt)
                            {
                                anEnd.FanCenter = anStart.Center;
                            }
                            if (anEnd == connPt)
                            {
                                anStart.FanCenter = anEnd.Center;
                            }
                        }
                    }
                }

                // A fan-in wire is refreshed whether or not the pin branch ran.
                if (occ is OccNFanInWire)
                {
                    (occ as OccNFanInWire).Update2DRenderable();
                }
            }
        }
    }
}
