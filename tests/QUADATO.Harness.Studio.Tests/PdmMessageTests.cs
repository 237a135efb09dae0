using System.IO;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.EPIS;
using QUADATO.Harness.Core.Commands;
using Xunit;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// A message sent from the PDM side (CmdDisplayMessageR, as EpisCommandFactory makes it for a message action) run
    /// through the studio's command invoker: the first XML file of the message folder is shown and removed.
    /// </summary>
    public partial class PdmExportTests
    {
        [Fact]
        public void MessageFileThatCannotBeReadIsRemovedSoLaterMessagesAreShown()
        {
            var messages = ActivateEpisWithMessageFolder();
            var cutOff = Path.Combine(messages, "m1.xml");
            File.WriteAllText(cutOff, "<Message><Text>Part released");

            using (var app = OpenStudioOnNewProject("PM"))
            {
                app.AppCommandInvoker.ExecuteCommand(new CmdDisplayMessageR(0));
                Application.DoEvents();

                Assert.False(File.Exists(cutOff));
                app.Close();
            }
        }

        /// <summary>
        /// The ribbon's external program button without a program, and a message action while no message file
        /// waits: nothing is started or shown, and the command ends, so a replay goes on.
        /// </summary>
        [Fact]
        public void StartProcessWithoutProgramAndMessageWithoutFileFinish()
        {
            ActivateEpisWithMessageFolder();

            using (var app = OpenStudioOnNewProject("PM"))
            {
                var start = new CmdStartExternalAppR(null, null);
                app.AppCommandInvoker.ExecuteCommand(start);
                var message = new CmdDisplayMessageR(0);
                app.AppCommandInvoker.ExecuteCommand(message);
                Application.DoEvents();

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, start.Status);
                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, message.Status);
                app.Close();
            }
        }

        /// <summary>EPIS active with the PDM message folder configured and created (empty); its path.</summary>
        private string ActivateEpisWithMessageFolder()
        {
            var messages = Path.Combine(_dir, "messages");
            ActivateEpis("<HpDDefinition><TransferpathPdm2HpdMessage>" + messages + "</TransferpathPdm2HpdMessage></HpDDefinition>" +
                "<HpDMenuItems /><HpDExportActions /><HpDStructuredBom><Dialog /></HpDStructuredBom>");
            Directory.CreateDirectory(messages);
            return messages;
        }
    }
}
