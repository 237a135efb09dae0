using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.IO;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
}
