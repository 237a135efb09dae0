// The wire import as 021's ctrl3Dwnd starts it (`new CmdD3DImportWires(designer, tasks)`, handed to 019's
// import wizard), the wrapper around the worker Old/CmdD3DImportWires, built as its siblings CmdD3DImportConnNames and CmdD3DImportConnectors.
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems;
using QUADATO.Harness.Actuator.Commands.Designer.Import.Old;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    /// <summary>
    /// Command to import a comma delimited file of wires.
    /// </summary>
    public class CmdD3DImportWires : CmdD3DImportObsoleteConvert<WireImportItem>
    {
        /// <summary>
        /// The task list argument is taken but not used; the worker gets _studioTasks.
        /// </summary>
        public CmdD3DImportWires(FlexDesigner designer, TaskList tasks) : base(designer)
        {
        }

        override protected CmdD3DImportBaseObsolete CreateWorker()
        {
            return new Old.CmdD3DImportWires(Designer, _fform, _studioTasks, ImportInfoTasks);
        }
    }
}
