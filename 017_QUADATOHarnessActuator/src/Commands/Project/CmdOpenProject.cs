using System;
using System.IO;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    /// <summary>
    /// Command to open a project.
    /// </summary>
    public class CmdOpenProject : BaseProjectCmd
    {
        private string _projectFilePath;
        private string _projectRoot;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="projectFilePath"> project file full path to open </param>
        public CmdOpenProject(string projectFilePath)
        {
            _projectFilePath = projectFilePath;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="projectRoot">Project root</param>
        /// <param name="projectFileName">Project file name</param>
        public CmdOpenProject(string projectRoot, string projectFileName)
        {
            _projectFilePath = projectFileName;
            _projectRoot = projectRoot;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            try
            {
                // When the given path is not an existing file, it is treated as a bare file name
                // and rebuilt under the project root, or under the default projects folder when
                // that root is missing or null.
                if (!FlexIOBase.FileExists(_projectFilePath))
                {
                    var projectDir = Directory.Exists(_projectRoot) ? _projectRoot : StudioSettings.Instance.DeafultProjectsRoot;
                    // The rebuilt path has a sub-folder named after the file without its
                    // extension, so each project sits in a folder of its own name.
                    _projectFilePath = FlexIOBase.BuildPath(projectDir, FlexIOBase.GetFileNameWithoutExt(_projectFilePath), _projectFilePath);
                }

                // Only one project can be open at a time; this check comes after the path is
                // resolved, so the resolved path stays stored on the command even when it breaks
                // here.
                if(FlexProject.CurrentProject != null)
                {
                    Log.WriteVerbose("Cannot open a project while another project [" + FlexProject.CurrentProject.Name + "] is already opened.");
                    Break();
                    return;
                }

                if (FlexIOBase.FileExists(_projectFilePath))
                    // Open the project
                   EventProvider.Instance.Invoke(NamedEvents.Project_Open, this, _projectFilePath);
                else
                {
                    Log.WriteVerbose("{0} failed: {1}", this, "Project file not found.");
                    Break();
                    return;
                }

                Finish();
            }
            catch (Exception ex)
            {
                // Unlike the other project commands, a failure here is also shown to the user, not
                // only logged.
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, ex.ToString());
                Log.WriteVerbose("{0} failed: {1}", this, ex.ToString());
                Break();
            }
        }

        /// <summary>
        /// Creates a new command with identical data.
        /// </summary>
        /// <returns>A new command.</returns>
        public override object Clone()
        {
            // The file path and the project root are both copied, so a clone made before Execute
            // resolves the path the same way; after Execute the path is already resolved.
            return new CmdOpenProject(_projectRoot, _projectFilePath);
        }

        /// <summary>
        /// Gets or sets the project file path.
        /// </summary>
        public string ProjectFilePath
        {
            get { return _projectFilePath; }
            set { _projectFilePath = value; }
        }
   }
}
