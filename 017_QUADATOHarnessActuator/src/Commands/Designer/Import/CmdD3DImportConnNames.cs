/*
 * Imports rows of connector part numbers as ConnectorNameImportItem objects, with the import work
 * done by the Old.CmdD3DImportConnNames worker built in CreateWorker.
 */
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems;
using QUADATO.Harness.Actuator.Commands.Designer.Import.Old;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    /// <summary>
    /// Command to import comma delimited file of connectors' part numbers
    /// </summary>
    public class CmdD3DImportConnNames : CmdD3DImportObsoleteConvert<ConnectorNameImportItem>
    {
        public CmdD3DImportConnNames(FlexDesigner designer, TaskList tasks) : base(designer)
        {
 
        }

        override protected CmdD3DImportBaseObsolete CreateWorker()
        {
            // The worker receives the designer together with the form and task lists held by the
            // base.
            return new Old.CmdD3DImportConnNames(Designer, _fform, _studioTasks, ImportInfoTasks);
        }
    }
}
