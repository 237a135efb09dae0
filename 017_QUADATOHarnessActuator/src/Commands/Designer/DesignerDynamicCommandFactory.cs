/*
 * Designer command factory that builds a few dynamic commands itself and hands every other request
 * to DynamicCommandFactory. It is registered with the IoC container as IStudioCommandFactory.
 */
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using Cmd = QUADATO.Harness.Core.Commands.Command;
using ImportOld = QUADATO.Harness.Actuator.Commands.Designer.Import.Old;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using System.Windows;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  [IoCRegister(typeof(IStudioCommandFactory))]
  public class DesignerDynamicCommandFactory : DynamicCommandFactory
  {
    public DesignerDynamicCommandFactory() { }
    public DesignerDynamicCommandFactory(FlexDesigner designer) : base(designer) { }

    public override Cmd CreateCommand(FlexBaseOrganizer org, CommandItem ci)
    {
      // A null from the designer branch, whether for an unknown command or for data of the wrong
      // type, falls through to the base factory.
      Cmd designerCmd = CreateDesignerCommand(org, ci as DynamicCommandItem);
      if (designerCmd != null)
        return designerCmd;

      return base.CreateCommand(org, ci);
    }

    public static Cmd CreateDesignerCommand(FlexBaseOrganizer org, DynamicCommandItem dci)
    {
      if (dci == null)
        return null;

      // For an organizer that is not a FlexDesigner, dsgn is null and is passed on as null.
      FlexDesigner dsgn = org as FlexDesigner;

      switch (dci.Command)
      {
      case DynamicCommands.RunOldImportCmd:
        // Each case builds its command only when Data has the expected type, and otherwise returns
        // null.
        ImportOld.CmdD3DImportHost.Data hostData = dci.Data as ImportOld.CmdD3DImportHost.Data;
        return hostData == null ? null : new ImportOld.CmdD3DImportHost(dsgn, hostData);
      case DynamicCommands.PlaceCableForked:
        var cableData = dci.Data as CreateCableData;
        return cableData == null ? null : new CmdD3DPlaceCableForkedAHDynamic(dsgn, cableData);
      default:
        return null;
      }
    }
  }
}
