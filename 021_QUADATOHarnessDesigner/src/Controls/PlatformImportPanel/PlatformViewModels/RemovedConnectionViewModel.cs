/*
 * Grid row for a connection that has ceased in the platform data; it shows the connection's source
 * and target full names as PartFrom and PartTo.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public class RemovedConnectionViewModel : RemovedPartViewModel
    {
        public RemovedConnectionViewModel() { }
        public RemovedConnectionViewModel(ConnectionCeasedLine dataModel) : base(dataModel) { }

        /// <summary>
        /// The cast requires DataModel to be a ConnectionCeasedLine; any other model assigned
        /// through the parameterless constructor path throws InvalidCastException here.
        /// </summary>
        public override string PartFrom => ((ConnectionCeasedLine)DataModel).SourceFullName;
        public override string PartTo => ((ConnectionCeasedLine)DataModel).TargetFullName;
    }
}
