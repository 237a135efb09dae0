/*
 * Base for commands that build a super pin in place of the separate pins already in the scene. The
 * constructor counts the scene pins, and Execute asks for confirmation when any of them is
 * enabled. On Finish, the separate pins' infos are copied into the created super pin and moved
 * from the connector's pin list to its super pin. The pin renderables are then removed from the
 * scene but kept, with their parents, in an undo cache. Undo and Redo move pin infos and
 * renderables back and forth between that cache, the connector and the scene.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;

using static QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Operators.Lib3D;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public abstract class Cmd3DConstructVirtualMasterPin : Cmd3DConstructPin
    {
        /// <summary>
        /// Scene pin count plus two when no pin is enabled: for example, 4 disabled pins give 6,
        /// while 4 pins with one enabled give 4.
        /// </summary>
        protected int _operatorCreatedPinsCount = 0;

        private bool _enabledPinsInScene;
        /// <summary>
        /// Filled by ConvertNonVirtualPins; each removed pin maps to the parent it is re-added to
        /// on Undo.
        /// </summary>
        private Dictionary<R3DPin, IRenderable> _pinsUndoCache = new Dictionary<R3DPin, IRenderable>();

        protected Cmd3DConstructVirtualMasterPin(IGraphicsControl graphicsControl, IRenderable parent, LibEntity parentEntity, HelperTypes helperType) : base(graphicsControl, parent, parentEntity, helperType)
        {
            _repeatable = false;
            var currentPins = _graphicsControl.Scene.ChildrenFlat().OfType<R3DPin>().ToHashSet();

            _enabledPinsInScene = currentPins.Any(pin => pin.PinInfo != null && pin.PinInfo.Enabled);

            _operatorCreatedPinsCount = currentPins.Count + (_enabledPinsInScene ? 0 : 2);
        }

        public override void Execute()
        {
            // The user gets a yes/no warning only when an enabled pin is present. Any answer other
            // than Yes stops every running or suspended command of the invoker and breaks this one
            // before an operator exists.
            if (_enabledPinsInScene && FlexMessageBox.Warning(FlexMessageBox.Buttons.YES_NO, "Library", "Cmd3DConstructVirtualMasterPin.DeletePins", false) != DialogResult.Yes)
            {
                _invoker?.KillAllRunningAndSuspendedCommands(this);
                Break();
                return;
            }
            base.Execute();
        }

        public override void Undo()
        {
            if (_parentEntity is ConnectorBase con)
            {
                con.Superpin.Pins.Clear();
                // Restores the connector's pin list from the cached renderables' infos, skipping
                // pins without info.
                con.Pins = new PinInfoList(_pinsUndoCache.Keys.Select(pin => pin?.PinInfo).WhereNotNull());
            }
            // Hands each removed pin back to its former parent node.
            _pinsUndoCache.ForEach(pair => pair.Value.Add(pair.Key));
            base.Undo();
        }

        public override void Redo()
        {
            if (_parentEntity is ConnectorBase con)
            {
                // Repeats Finish's move from the connector pins to the super pin, using the pins
                // of the created super pin instead of the scene.
                con.Pins.Clear();
                if (_CreatedEntity is R3DSuperPin createdSuperPin)
                {
                    con.Superpin.Pins = new PinInfoList(createdSuperPin.Pins);
                    createdSuperPin.SetPins(createdSuperPin.Pins);
                }
            }
            _graphicsControl.Scene.Remove(_pinsUndoCache.Keys);
            base.Redo();
        }

        public override void Finish()
        {
            ConvertNonVirtualPins();
            base.Finish();
        }

        public override void Dispose()
        {
            // After an undo the pins are back in the scene, so they are disposed only when the
            // command was not undone.
            if (!_unDone)
            {
                _pinsUndoCache.Keys.ForEach(p => p.Dispose());
            }
            _pinsUndoCache = null;
            base.Dispose();
        }

        private void ConvertNonVirtualPins()
        {
            if (_CreatedEntity is R3DSuperPin sp && _parentEntity is ConnectorBase con)
            {
                var pinInfos = sp.Pins;
                var r3DPins = _graphicsControl.Scene.ChildrenFlat().Select(r => r as R3DPin).WhereNotNull().ToList();
                // Pins are matched by index in scene order, and only the shorter of the two lists
                // is walked. Slots whose scene pin has no info keep the super pin's own entry.
                for (int i = 0; i < System.Math.Min(pinInfos.Count, r3DPins.Count); i++)
                {
                    if (r3DPins[i].PinInfo != null)
                    {
                        pinInfos[i] = r3DPins[i].PinInfo.Clone(true);
                    }
                }
                sp.SetPins(pinInfos);
                con.Pins.Clear();
                con.Superpin.Pins = new PinInfoList(pinInfos);
                // The cache is replaced, not merged, and is built before the removal so that each
                // pin's parent is still recorded.
                _pinsUndoCache = r3DPins.ToDictionary(p => p, p => p.Parent);
                _graphicsControl.Scene.Remove(r3DPins);
            }
        }
    }
}
