/*
 * Places a harness occurrence for an imported platform model. The place command carries no model
 * data. After it runs, a property change renames the harness to the model's name, and then the
 * base follow-ups are queued.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers;

public class HarnessPlaceDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher) : PlaceDataModelHandler(org, dataSearcher)
{

    protected override Command GetCommand(BaseLine model, ProjectImportSettings settings)
    {
        return new CmdD3DPlaceHarness(_org, null);
    }

    protected override void CreateAdditionalCommandsAfterExecute(Command cmd, BaseLine model)
    {
        // Null when the command created no OccHarness; no rename is queued then.
        var createdOcc = (cmd as ICreateOccCommand)?.CreatedOccurrence as OccHarness;

        if (createdOcc != null)
        {
            //call rename afterwards: will not be done by the place command
            AddInnerCommand(
                GetPropertyChangeCommand(createdOcc, nameof(OccHarness.Name), createdOcc.Name, model.GetName())
                );
        }

        base.CreateAdditionalCommandsAfterExecute(cmd, model);
    }
}
