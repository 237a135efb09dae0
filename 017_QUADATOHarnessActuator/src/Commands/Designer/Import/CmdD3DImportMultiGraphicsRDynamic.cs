/*
 * Recordable variant of the multi-graphics import that passes false as the base's third argument
 * and overrides PostError with an empty body, so failed files go unreported here.
 */
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    [CommandRecord("D3DImportMultiDynamic")]
    public class CmdD3DImportMultiGraphicsRDynamic : CmdD3DImportMultiGraphicsR
    {
        public CmdD3DImportMultiGraphicsRDynamic(FlexBaseOrganizer organizer, string path)
            : base(organizer, path, false)
        {}

        protected override void PostError(string errFiles)
        {
        }
    }
}
