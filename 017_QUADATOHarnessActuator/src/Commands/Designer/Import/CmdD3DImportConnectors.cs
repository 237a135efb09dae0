/*
 * Imports ConnectorImportItem rows, leaving the import work to the Old.CmdD3DImportConnectors
 * worker.
 */
using QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems;
using QUADATO.Harness.Actuator.Commands.Designer.Import.Old;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    public class CmdD3DImportConnectors : CmdD3DImportObsoleteConvert<ConnectorImportItem>
    {
        public CmdD3DImportConnectors(FlexDesigner designer)
            : base(designer)
        {
        }

        override protected CmdD3DImportBaseObsolete CreateWorker()
        {
            // The worker shares the designer, form and task lists held by the base command.
            return new Old.CmdD3DImportConnectors(Designer, _fform, _studioTasks, ImportInfoTasks);
        }
    }
}
