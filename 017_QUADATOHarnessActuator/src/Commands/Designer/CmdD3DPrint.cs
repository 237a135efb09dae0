/*
 * Prints the current organizer. DoWork runs inside a cancellable progress form titled with the
 * localized "Printing" text and the organizer's name. An Error result is logged and shown to the
 * user, and a Cancel result is only logged. The command ends through Break whatever the result.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Actuator.Commands.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPrint : BasePointCmdOcc
    {
        public CmdD3DPrint(FlexBaseOrganizer organizer)
            : base(organizer)
        {

        }


        #region Overrides of BasePointCommand
        public override void Execute()
        {
            base.Execute();

            var frm = new ProgressFormCancel();
            // Run returns an object that is cast to ExchangeResult. Only Error and Cancel get
            // handling; any other result passes without a message.
            var result = (ExchangeResult)frm.Run(Singleton<LRS>.Instance["Printing", "Printing"],
                                                 _organizer.Name, DoWork, _organizer.CurrentView.FindForm());

            if (result == ExchangeResult.Error)
            {
                Log.Error(string.Format("CmdD3DPrint - Print \"{0}\" failed", _organizer.Name));
                FlexMessageBox.Error("Commands", "ioPrintFailed", _organizer.Name);
            }
            else if (result == ExchangeResult.Cancel)
            {
                Log.WriteVerbose("CmdD3DPrint - Print \"{0}\" cancelled", _organizer.Name);
            }

            // Break is reached on every path, including success.
            Break();
        }

        object DoWork(params object[] objs)
        {
            return null;
        }

        #endregion

        #region Overrides of CommandBase

        public override object Clone()
        {
            return null;
        }

        #endregion
    }
}
