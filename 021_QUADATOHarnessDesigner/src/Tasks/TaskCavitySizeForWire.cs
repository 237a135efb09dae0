/*
 * Flags a pin whose cavity size is smaller than the outside diameter of the wires connected to it.
 * IsActual refreshes Entity with the pin name and keeps the task only while the occurrence is
 * registered and the static test fails. OnDoubleClick fits the current view on the pin's parent
 * part. The task offers no automatic resolution.
 */
using System.Collections.Generic;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Tasks;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.LrsSystem;

using QUADATO.Harness.Graphics.Renderables.Common;

using QUADATO.Harness.Actuator.Commands.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
    internal class TaskCavitySizeForWire : OccTaskInfo
    {
        /// <summary>
        /// The localized message is looked up once and shared by all instances.
        /// </summary>
        private static string _lrs = LRS.Instance["Project", "task_CavitySizeForWire", "task_CavitySizeForWire"];

        public TaskCavitySizeForWire(IOccPin pin)
            : base(pin as BaseOccurrence, _lrs)
		{
            Type = TASK_TYPE.CAVITY_SIZE_WIRE;
			IsResolvable = false;
		}
        public override bool IsActual()
        {
            if (!IsOccRegistered())
                return false;
            IOccPin pin = Occurrence as IOccPin;
            if (pin is null)
                return false;
            // Entity is refreshed on each check, so a renamed pin shows its current name.
            Entity = pin.Name;
            return !TestCavitySizeAgainstWireSize(pin);
        }
        public override void OnDoubleClick(CommandInvoker ci)
        {
            IOccPin pin = Occurrence as IOccPin;
            if (pin is null)
                return;
            BaseGraphOccWsp graphPart = pin.PinParentPart as BaseGraphOccWsp;
            if (graphPart is null)
                return;
            List<IRenderable> renderables = new List<IRenderable>();
            // For a connector the view fits its graphical pins and its super pin, if any, rather
            // than the connector body; other parts fit their own renderable.
            if (graphPart is OccConnector)
            {
                foreach (OccPin p in (graphPart as OccConnector).GraphicalPins)
                    renderables.Add(p.GetRenderable());
                if ((graphPart as OccConnector).SuperPin != null)
                    renderables.Add((graphPart as OccConnector).SuperPin.GetRenderable());
            }
            else
            {
                renderables.Add(graphPart.GetRenderable());
            }

            GetOrganizer().CurrentView.Fit(renderables);
        }
        /// <summary>
        /// Passes when the cavity size is zero within tolerance or no wire is connected; otherwise
        /// the outside diameter computed for all connected wires together must not exceed the
        /// cavity size, compared with relative tolerance.
        /// </summary>
        public static bool TestCavitySizeAgainstWireSize(IOccPin pin)
        {
            if (pin.GetCavitySize().ValueHolder.NumVal.IsCloseToZero())
                return true;
           
            IEnumerable<IOccWire> wires = pin.GetConnectedWires().Evaluate();
            if (wires.IsEmpty())
                return true;

            return CmdD3DAutoAttachPartsBase.ComputeWireOutsideDiameter(wires, pin.ParentOrganizer as FlexDesigner).IsLesserOrEqualWithRelativeComparation(pin.GetCavitySize().ValueHolder.NumVal);
        }
    }
}
