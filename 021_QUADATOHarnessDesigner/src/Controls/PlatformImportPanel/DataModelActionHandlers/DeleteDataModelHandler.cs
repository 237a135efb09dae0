/*
 * Builds a delete command for a platform import line: the searcher finds the occurrence already
 * created for that line, and a CmdDeleteOcc is made for it against the designer.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    public class DeleteDataModelHandler : DataModelActionHandler
    {
        public DeleteDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher) : base(org, dataSearcher) { }

        protected override Command GetCommand(BaseLine model, ProjectImportSettings settings)
        {
            var baseOccurrence = _dataSearcher.FindOccurrence(model);
            // With no matching occurrence there is nothing to delete, so no command is produced.
            if (baseOccurrence == null) return null;
            return new CmdDeleteOcc(_org, baseOccurrence, false);
        }
    }
}
