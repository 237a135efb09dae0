using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.Core.EPIS.Pipe;

namespace QUADATO.Harness.Core.EPIS
{
    public class PipeServer
    {
        /// <summary>
        /// The message buffer size
        /// </summary>
        private readonly int buffSize = 2048;

        /// <summary>
        /// The pipe server stream
        /// </summary>
        protected NamedPipeServerStream _pipeServerStream;

        protected EPISInfo EpisInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="PipeServer"/> class.
        /// </summary>
        /// <param name="episInfo">The epis information.</param>
        public PipeServer(EPISInfo episInfo)
        {
            this.EpisInfo = episInfo;
        }

        /// <summary>
        /// Gets the name of the pipe.
        /// </summary>
        /// <value>The name of the pipe.</value>
        public string PipeName => $"HStudioPipe_{Process.GetCurrentProcess().Id}";

        public void Start()
        {
            // One instance with message mode and asynchronous options. Only a single client can be
            // connected, and the next one waits until Start is called again after the reply.
            // Mono has no message mode on Linux; the single Read below takes the whole message, so byte mode serves there.
            this._pipeServerStream = new NamedPipeServerStream(this.PipeName, PipeDirection.InOut, 1,
                Type.GetType("Mono.Runtime") != null ? PipeTransmissionMode.Byte : PipeTransmissionMode.Message, PipeOptions.Asynchronous);
            this._pipeServerStream.BeginWaitForConnection(this.WaitForConnectionCallBack, this._pipeServerStream);
        }

        private void WaitForConnectionCallBack(IAsyncResult iar)
        {
            var pipeServerStream = (NamedPipeServerStream) iar.AsyncState;

            // End waiting for the connection
            pipeServerStream.EndWaitForConnection(iar);
            byte[] messageBytes = null;
            string msgBack = string.Empty;
            var buffer = new byte[buffSize];
            // A single read of at most 2048 bytes. A longer message is cut, and the read byte
            // count is ignored, so the unused tail of the buffer stays zero bytes.
            try
            {
                pipeServerStream.Read(buffer, 0, Convert.ToInt32(buffSize));
            }
            catch (IOException ex)
            {
                Log.WriteException(ex, true);
                pipeServerStream.Close();
                this.Start();
                return;
            }

            // The whole buffer is decoded, trailing zeros included; they are stripped before
            // parsing.
            var msg = Encoding.UTF8.GetString(buffer);

            //Execute command must be on Main Thread in Quadato, we need to invoke that..
            this.EpisInfo.AppFormBlocking.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    Log.Write("EPIS: PIPE server has received following message:\n" + msg, Log.VerbosityLevel.High);
                    var cmdFactory = SimpleIoCContainer.GetInstance<IEpisCommandFactory>();

                    var provider = PipeProviderFactory.GetProvider(PipeProvider.JsonMessage);
                    //remove empty chars at the end..
                    BaseAction action = provider.ConvertDataFromString(msg.Replace("\0", string.Empty));

                    // An action without a name gets an empty reply, not "-1".
                    if (action.ActionName.IsNullOrEmpty())
                    {
                        return;
                    }

                    Command cmd = null;
                    var episProject = SimpleIoCContainer.GetInstance<IEpisProjectService>();

                    switch (EpisCommandEnumParser.Parse(action.ActionName))
                    {
                        case EpisCommandEnum.Info:
                            msgBack = episProject.GetCurrentProject();
                            // Info returns before any command is built; its reply is the current
                            // project text.
                            return;
                        case EpisCommandEnum.CreateChangeOrder:
                            cmd = cmdFactory.CreateProjectCommand(action);
                            break;
                        case EpisCommandEnum.Message:
                            cmd = cmdFactory.CreateMessagingCommand(action);
                            break;
                        default:
                            cmd = cmdFactory.CreateEpisCommand(action);
                            break;
                    }
                    if (cmd == null)
                    {
                        msgBack = "-1";
                        Log.Warn($"EPIS: No command was executed for action: {action.ActionName}");
                        return;
                    }

                    var appForm = this.EpisInfo.AppFormBlocking as IAppForm;
                    if (appForm != null)
                    {
                        appForm.AppCommandInvoker.ExecuteCommand(cmd);
                        // A cancelled command is reported as "-1". A completed one leaves the
                        // reply empty.
                        if (cmd.IsCanceled)
                        {
                            Log.Warn(
                                $"EPIS: Command execution {cmd.GetType()} executed for action: {action.ActionName} has been canceled.");
                            msgBack = "-1";
                        }
                    }
                    else
                    {
                        Log.Warn($"EPIS: No command was executed for action: {action.ActionName}");
                        msgBack = "-1";
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteException(ex, true);
                    msgBack = "-1";
                }
            }));

            // The reply is always written and the stream closed, even on failure, so the client
            // never waits for an answer that does not come.
            try
            {
                messageBytes = Encoding.UTF8.GetBytes(msgBack);
                pipeServerStream.Write(messageBytes, 0, messageBytes.Length);
            }
            catch (IOException ex)
            {
                Log.WriteException(ex, true);
            }
            finally
            {
                pipeServerStream.Close();
            }

            // Start waiting for the next pipe connection
           this.Start();
        }

        public delegate void DelegateMessage(string reply);
    }
}
