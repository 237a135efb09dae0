/*
 * Base for EPIS commands that are not recordable. It provides a static helper that copies an
 * exported file into a "backup" subfolder next to it, overwriting any earlier copy. EpisInfo
 * resolves the EPIS info from the IoC container on every read. Awake, Suspend and both undo texts
 * do nothing, so these commands report an empty undo name and description.
 */
using QUADATO.Harness.Common.Interfaces;
using System;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.IO;


namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    public abstract class BaseEpisCommand : Command, IEpisBreakable
    {
        public static void BackupExportedFile(string fileToBackup)
        {
            // For "out/bom.xlsx" this makes the folder "out/backup" and then the target
            // "out/backup/bom.xlsx"; `dir` is reused for the target file path.
            var dir = (FlexIO.GetParentPath(fileToBackup));
            dir = FlexIO.BuildPath(dir, "backup");
            FlexIO.CreateDir(dir);
            dir = FlexIO.BuildPath(dir, FlexIO.GetFileName(fileToBackup));

            FlexIO.CopyFile(fileToBackup, dir, IO.OVER_MODE.OVERWRITE);
        }

        public static IEPISInfo EpisInfo
        {
            get { return SimpleIoCContainer.GetInstance<IEPISInfo>(); }
        }

        public override void Awake()
        {
        }

        public override void Suspend()
        {
        }

        public override string UndoName
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }
        public override string UndoDescription
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }
    }
}
