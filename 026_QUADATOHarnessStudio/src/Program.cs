using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Studio.Forms;
using static QUADATO.Harness.Core.Utils.AppInitialization;

namespace QUADATO.Harness.Studio
{
    /// <summary>
    /// The program's start: the initialization of <see cref="AppInitialization"/> in the order the API back-end
    /// follows, then the main window.
    /// </summary>
    internal static class Program
    {
        private const string AppName = "HStudio";

        // Arguments left after ApplicationArguments.ParseArgs: the project file to open, "/filepath:document file" (the
        // document of that project to open) or "/filepath:variant:type:document" (read by StudioApp.ParseExtArgs),
        // "/cmdBatch:path" (a command record to replay) and "/exit" (close after the replay).
        private const string EntityArg = "/filepath:";
        private const string CmdBatchArg = "/cmdBatch:";
        private const string ExitArg = "/exit";

        [STAThread]
        private static int Main(string[] args)
        {
            InitializeAsmLoader();
            InitializeDllReferences();
            InitializeCommon(AppName);
            InitializeLRS();
            InitializeLogging(AppName);
            InitializeGlobExHandler(ex => Log.WriteMessageWithException("Unhandled exception", ex, true));
            args = ApplicationArguments.ParseArgs(args);

            if (!InitializeSingleInstance(AppName))
                return 1;

            var splash = ShowSplash(new SplashScreen());
            try
            {
                if (!InitializeLamparna())
                {
                    Log.Error("No licence: the licence check refused the start.");
                    splash?.Close();
                    return 2;
                }

                InitializeReflection();
                InitializeSettings();
                InitializePlugins();

                var projectPath = args.FirstOrDefault(File.Exists);
                var entityArg = args.FirstOrDefault(a => a.StartsWith(EntityArg, StringComparison.OrdinalIgnoreCase));
                var entityPath = entityArg != null && File.Exists(entityArg.Substring(EntityArg.Length)) ? entityArg.Substring(EntityArg.Length) : entityArg;
                var cmdRecordPath = args.FirstOrDefault(a => a.StartsWith(CmdBatchArg, StringComparison.OrdinalIgnoreCase))?.Substring(CmdBatchArg.Length);
                var exitAfterReplay = args.Any(a => string.Equals(a, ExitArg, StringComparison.OrdinalIgnoreCase));

                Application.Run(new StudioApp(splash, projectPath, entityPath, cmdRecordPath, exitAfterReplay));
            }
            finally
            {
                TerminatePlugins();
                TerminateLRS();
                TerminateHoopsExchange();
                TerminateLogging();
                TerminateSingleInstance(AppName);
            }
            return 0;
        }
    }
}
