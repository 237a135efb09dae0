/*
 * Checks that an attached part fits what it is attached to. A cavity seal must suit the wire
 * diameters and cavity size, a wire terminal or stabilizing-cap connector must suit its wires, and
 * a cavity plug must match its cavity size. IsActual picks the test by occurrence type and reports
 * a problem when that test fails. Execute looks the occurrence up again by ID and re-places the
 * part through the base class. The static tests return true (fits) when there is nothing to check
 * against.
 */
using System.Linq;

using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.Designer.Tasks
{
    internal class TaskCheckAttachedPartsForSize : TaskAttachedPartPlaceBase
    {

        public TaskCheckAttachedPartsForSize(BaseOccurrence occ) : base(occ, string.Empty)
        {
            ComposeMessage(occ);
            IsResolvable = true;
            Type = Core.Tasks.TASK_TYPE.CHECK_ATTACHED_FOR_SIZE;
        }

        /// <summary>
        /// Also recomposes Message on each check, so the text follows the occurrence's current
        /// type.
        /// </summary>
        public override bool IsActual()
        {
            if (!IsOccRegistered())
                return false;

            Entity = Occurrence.Name;
            ComposeMessage(Occurrence);

            // Inverts the test result: a part that fails its fit test makes the task actual. Any
            // other occurrence type is never reported.
            if (Occurrence is OccCavitySeal)
            {
                return !TestCavitySeal(Occurrence as OccCavitySeal);
            }
            else if (Occurrence is OccWireTerminal)
            {
                return !TestTerminal(Occurrence as IOccTerminal);
            }
            else if (Occurrence is OccConnector && (Occurrence as OccConnector).ConnectableObjectType == ConnectableObjectType.StabilizingCap)
            {
                return !TestTerminal(Occurrence as IOccTerminal);
            }
            else if (Occurrence is OccCavityPlug)
            {
                return !TestCavityPlug(Occurrence as OccCavityPlug);
            }
            return false;
        }

        public override bool Execute(CommandInvoker ci)
        {
            // Looks the occurrence up by the stored ID rather than using the cached one. Returns
            // false if the occurrence no longer exists.
            BaseOccurrence occ = SelfControler<BaseOccurrence>.FindInstance(_occurrenceID);
            if (occ == null)
                return false;
            return RePlaceAttachedPart(ci, GetOrganizer(), occ);
        }

        public static bool TestCavitySeal(OccCavitySeal occSeal)
        {

            // Only the first master pin is used as the seal's cavity.
            var parts = occSeal.ParentOrganizer.GetMasterOccsIs<IOccPin, IOccPin>(occSeal);
            IOccPin cavity = null;
            if (parts.Any())
            {
                cavity = parts.First();
            }
            else
            {
                // cavity was deleted
                return true;
            }
            var wires = cavity.GetConnectedWires().Evaluate();
            if (wires.IsEmpty())
            {
                return true;
            }
            // The seal passes only if the combined wire outside diameter lies in [NumVal_Lower,
            // NumVal] of its diameter interval, with relative tolerance 1e-5. For example, with an
            // interval of 1.2 to 2.0, a diameter of 1.5 goes on to the cavity-size check, while
            // 2.1 fails.
            var wiresDiameters = CmdD3DAutoAttachPartsBase.ComputeWireOutsideDiameter(wires, occSeal.ParentOrganizer as FlexDesigner);
            if (wiresDiameters.IsLesserOrEqualWithRelativeComparation(occSeal.DiameterInterval.NumVal, 1e-5) &&
             wiresDiameters.IsGreaterOrEqualWithRelativeComparation(occSeal.DiameterInterval.NumVal_Lower, 1e-5))
            {

                // A cavity size of zero passes any seal. Otherwise the seal's cavity size must
                // equal the cavity's within relative tolerance 1e-5.
                if ((0d).EqualsRelative(cavity.GetCavitySize().ValueHolder.NumVal, 1e-5) ||
                    occSeal.CavitySize.NumVal.EqualsRelative(cavity.GetCavitySize().ValueHolder.NumVal, 1e-5))
                {
                    return true;
                }

                return false;
            }
            return false;
        }

        public static bool TestTerminal(IOccTerminal occWireTerminal)
        {
            // Library definition of the terminal, handed to CheckWiresToTerminal along with the
            // collected wires.
            var nodes = occWireTerminal.GetLibEntity() as WireTerminal;
            var wires = new System.Collections.Generic.List<IOccWire>();

            // A wire terminal takes its wires from its master nodes. A connector (the
            // stabilizing-cap case) takes them from the nodes of all its pins. Nodes without a
            // wire are skipped.
            if (occWireTerminal is OccWireTerminal)
            {
                foreach (var node in occWireTerminal.ParentOrganizer.GetMasterOccsIs<OccNode, OccNode>(occWireTerminal as BaseOccurrence))
                {
                    var wire = node.GetWire();
                    if (wire != null)
                    {
                        wires.Add(wire);
                    }
                }
            }
            else if (occWireTerminal is OccConnector)
            {
                foreach (var node in (occWireTerminal as OccConnector).Pins.SelectMany(p => p.GetNodes()))
                {
                    var wire = node.GetWire();
                    if (wire != null)
                    {
                        wires.Add(wire);
                    }
                }
            }

            // With no wires attached there is nothing to compare, so the terminal counts as
            // fitting.
            if (wires.Count == 0)
            {
                return true;
            }
            return CmdD3DAutoAttachPartsBase.CheckWiresToTerminal(nodes,
                wires, occWireTerminal.ParentOrganizer as FlexDesigner);
        }

        public static bool TestCavityPlug(OccCavityPlug occPlug)
        {
            var parts = occPlug.ParentOrganizer.GetMasterOccsIs<IOccPin, IOccPin>(occPlug);
            IOccPin cavity = null;
            if (parts.Any())
            {
                cavity = parts.First();
            }
            else
            {
                // cavity was deleted
                return true;
            }
            // A cavity size within 1e-12 of zero passes any plug.
            if ((cavity.GetCavitySize().ValueHolder.NumVal).IsCloseToZero(1e-12))
            {
                return true;
            }

            return occPlug.CavitySize.NumVal.EqualsWithEps(cavity.GetCavitySize().ValueHolder.NumVal);
        }
        #region DeepCopy

        protected override Core.Tasks.TaskInfo Clone_CreateInstance()
        {
            // The constructor composes Message again for the copy.
            return new TaskCheckAttachedPartsForSize(Occurrence);
        }
        #endregion

        /// <summary>
        /// Builds "&lt;task text&gt; &lt;type label&gt;". A null occurrence leaves Message
        /// unchanged.
        /// </summary>
        protected void ComposeMessage(BaseOccurrence occ)
        {
            if (occ == null)
            {
                return;
            }
            if (occ is OccConnector && (occ as OccConnector).ConnectableObjectType
                == ConnectableObjectType.StabilizingCap)
            {
                // A stabilizing-cap connector reads its label under OccWireTerminal's key, not its
                // own type's key.
                Message = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Project", "task_CheckAttachedPartsForSize", "task_CheckAttachedPartsForSize"]
                + " " +
                QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Studio", typeof(OccWireTerminal).Name.ToString(), occ.GetType().Name.ToString()];
            }
            else
            {
                Message = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Project", "task_CheckAttachedPartsForSize", "task_CheckAttachedPartsForSize"]
            + " " +
            QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Studio", occ.GetType().Name.ToString(), occ.GetType().Name.ToString()];
            }
        }
    }
}
