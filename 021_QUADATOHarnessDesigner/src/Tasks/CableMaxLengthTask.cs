/*
 * Checks a cable against a length limit. A library cable with fixed lengths must be shorter than
 * the library maximum, and a forked cable with a fixed length must be shorter than its required
 * length. The task is actual when that check fails, and IsActual rebuilds the message each time
 * from the current and expected lengths. Execute resolves the task by running a library replace
 * command for the occurrence, then waits with the UI still pumped until the command invoker
 * reports completion.
 */
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;


namespace QUADATO.Harness.Designer.Tasks
{
    class CableMaxLengthTask : FixedLengthTaskBase
    {
        public CableMaxLengthTask(BaseOccurrence occ) : base(occ)
        {
            IsResolvable = true;
        }

        /// <summary>
        /// Returns true when the length is acceptable. The comparison is strict: with a maximum of
        /// 5000 and a length of exactly 5000, Test is false and the task is reported. Occurrences
        /// that are not cables, or that match neither case, pass.
        /// </summary>
        public override bool Test()
        {
            if (Occurrence is IOccCable occCable)
            {
                CableBase cl = occCable.GetLibEntity() as CableBase;
                if (!(cl is null) && cl.FixedLengths)
                {
                    return occCable.Length_VH.NumVal < cl.GetMaxLength().NumVal;
                }
                // Only reached when the library entity is missing or has no fixed lengths.
                if (occCable is OccCableForked cf && cf.HasFixedLength)
                {
                    return occCable.Length_VH.NumVal < cf.RequiredFixedLength.NumVal;
                }
            }

            return true;
        }

        public override string ComposeMessage()
        {
            if (Occurrence is IOccCable cable)
            {
                CableBase cl = cable.GetLibEntity() as CableBase;
                if (!(cl is null))
                {
                    var cableLenVH = cable.Length_VH;
                    string lengthStr;
                    string expectedStr;
                    lengthStr = cableLenVH.ToValueString(UNIT_CLASS.LENGTH);
                    // For a control path, the expected value shown is its required fixed length
                    // rather than the library maximum.
                    if (cable is OccControlPath ocp)
                    {
                        expectedStr = ocp.RequiredFixedLength.ToValueString(UNIT_CLASS.LENGTH);
                    }
                    else
                    {
                        expectedStr = cl.GetMaxLength().ToValueString(UNIT_CLASS.LENGTH);
                    }

                    return string.Format(Singleton<LRS>.Instance["Project", "task_CableLength", "task_CableLength"], lengthStr, expectedStr);
                }
            }

            // The message is empty when the occurrence is not a cable or has no library cable
            // entity.
            return "";
        }

        public override bool Execute(CommandInvoker ci)
        {
            // Without a library provider no replace command can be built, so the user is warned
            // and the task reports failure.
            if (!LibrarySystem.LibraryProviderExists)
            {
                FlexMessageBox.Warning("Commands", "lib_not_exists");
                return false;
            }
            // The occurrence is looked up again by its stored ID.
            BaseOccurrence bo = SelfControler<BaseOccurrence>.FindInstance(_occurrenceID);
            ILibraryPlaceCommand cmd;
            cmd = StudioCMDFactory.GetRePlaceCommand(bo, GetOrganizer(), null, new GUIDVer());
            // When no replace command is available nothing runs, and the result depends only on
            // whether the occurrence was found.
            if (cmd != null)
            {
                bool finished = false;
                ci.CommandFinished += (a, b) => { finished = true; };
                ci.ExecuteCommand(cmd);
                while (!finished)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
            }

            return !(bo is null);
        }

        public override bool IsActual()
        {
            if (!IsOccRegistered())
            {
                return false;
            }

            // Message is refreshed before the test so that the task list shows the current
            // lengths.
            Message = ComposeMessage();
            return !Test();
        }
    }
}
