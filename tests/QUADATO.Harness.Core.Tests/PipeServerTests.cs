/*
 * Runs a WinForms message loop on its own STA thread with a minimal main form and registers a
 * command factory that records the action name and returns no command. It then talks to PipeServer
 * over a named pipe as a client. The factory is registered in SimpleIoCContainer before the
 * message is sent. The finally block removes it and closes the open forms, so later tests start
 * without them.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Base;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>
    /// The EPIS pipe server reads a JSON message from its named pipe, hands the action to the command factory on the
    /// main form's thread and writes the reply back: "-1" when no command serves the action.
    /// </summary>
    public class PipeServerTests
    {
        private class AppForm : Form, IAppForm
        {
            /// <summary>
            /// Ready once its window handle exists, which happens when Application.Run shows it.
            /// </summary>
            public bool IsFullyInitialized => IsHandleCreated;
            public CommandInvoker AppCommandInvoker => null;
        }

        private class NoCommandFactory : IEpisCommandFactory
        {
            public string Received;
            public Command CreateEpisCommand(BaseAction prms) { Received = prms.ActionName; return null; }
            public Command CreateProjectCommand(BaseAction prms) => null;
            public Command CreateMessagingCommand(BaseAction prms) => null;
        }

        [Fact]
        public void JsonMessageOnThePipeIsAnswered()
        {
            var factory = new NoCommandFactory();
            SimpleIoCContainer.RegisterConstant<IEpisCommandFactory>(factory);
            // A background thread, so a message loop that is still running cannot keep the test
            // process alive.
            var ui = new Thread(() => Application.Run(new AppForm { ShowInTaskbar = false }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            try
            {
                var server = new PipeServer(new EPISInfo());
                server.Start();

                using (var client = new NamedPipeClientStream(".", server.PipeName, PipeDirection.InOut))
                {
                    // Waits up to 5000 ms for the server to accept the connection.
                    client.Connect(5000);
                    var msg = Encoding.UTF8.GetBytes("{\"ActionName\":\"SaveProject\"}");
                    client.Write(msg, 0, msg.Length);
                    client.Flush();

                    Assert.Equal("-1", new System.IO.StreamReader(client, Encoding.UTF8).ReadToEnd());
                }
                Assert.Equal("SaveProject", factory.Received);
            }
            finally
            {
                SimpleIoCContainer.DeRegister(typeof(IEpisCommandFactory));
                foreach (Form f in Application.OpenForms)
                {
                    // Close goes through BeginInvoke because the forms belong to the UI thread;
                    // closing the form passed to Application.Run ends that loop.
                    f.BeginInvoke(new MethodInvoker(f.Close));
                }
            }
        }
    }
}
