// Stand-in for the host program of the platform's add-ins. It runs in batch mode (decisions take their batch
// answer), grants no licence module, loads the add-ins given, then runs an action and/or serves remote clients.
//   Quadato.Host.exe [--setting PATH=VALUE]... [--path NAME=FOLDER]... [--addin FILE.dll]...
//                    [--execute "ActionName /param:value ..."] [--serve PORT]
using System;
using System.Reflection;
using System.Threading;
using Quadato.DorvaLix.ApplicationFramework;
using Quadato.DorvaLix.RemoteServer;

namespace Quadato.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            NativeCoreHost.BatchMode = true;
            string strExecute = null;
            int nServePort = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string strValue = args[i + 1];
                int nEquals = strValue.IndexOf('=');
                switch (args[i])
                {
                    case "--setting":
                        NativeCoreHost.SetSetting(strValue.Substring(0, nEquals), strValue.Substring(nEquals + 1));
                        break;
                    case "--path":
                        NativeCoreHost.SetPathVariable(strValue.Substring(0, nEquals), strValue.Substring(nEquals + 1));
                        break;
                    case "--addin":
                        foreach (string strAction in AddInLoader.Load(Assembly.LoadFrom(strValue)))
                        {
                            Console.WriteLine("registered action " + strAction);
                        }
                        break;
                    case "--execute":
                        strExecute = strValue;
                        break;
                    case "--serve":
                        nServePort = int.Parse(strValue);
                        break;
                }
            }
            int nExit = 0;
            if (strExecute != null)
            {
                using (ActionCallingContext oContext = new ActionCallingContext())
                {
                    bool bDone = new CommandLineInterpreter().Execute(strExecute, oContext);
                    string strResult = "";
                    oContext.GetParameter("_result", ref strResult);
                    Console.WriteLine((bDone ? "done" : "failed") + ": " + strResult);
                    nExit = bDone ? 0 : 1;
                }
            }
            if (nServePort != 0)
            {
                RemotingSynchronizer synchronizer = new RemotingSynchronizer();
                PreServer server = new PreServer(synchronizer);
                PreServerPublisher.Publish(server, "127.0.0.1", nServePort);
                Console.WriteLine("serving tcp://127.0.0.1:" + nServePort + "/" + PreServerPublisher.ObjectUri);
                while (!synchronizer.QuitRequested)
                {
                    Thread.Sleep(200);
                }
            }
            foreach (string strMessage in NativeCoreHost.GetMessageTexts())
            {
                Console.WriteLine("message: " + strMessage);
            }
            return nExit;
        }
    }
}
