/*
 * Internal helpers that apply translation, rotation or scale values from API callers to 3D
 * designer occurrences through CmdD3DTransform commands. The single-occurrence overload wraps the
 * command in a multi-command handler and executes it. It then raises a property grid update that
 * names the changed value-holder list and re-renders the current view. The rigid-group overload
 * works differently. It turns the new values into a delta against the group's current ones, builds
 * a matrix from that delta, and applies it to the renderable transform of the group's first slaved
 * graphical occurrence.
 */
using System.Linq;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.CableDrawing;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.API.Occurrences {
  /// <summary>
  /// Base abstract class for all 3D occurrences.
  /// </summary>
  public abstract class Base3DOccurrence :
    BaseOccurrence,
    Interfaces.I3DOccurrence {

    #region Internals

    internal Base3DOccurrence(string id, Base3DOccsFactory occFactory) : base(id) {
      _occFactory = occFactory;
    }

    internal void Invoke3DTransformCommand(
      BaseGraphOccWsp graphOcc,
      ValueHolderList valueHolderList,
      TransformTypeDesigner transformType) {
      // The transform command runs inside this handler, and the handler is executed through the
      // organizer's CommandInvoker.
      var cmdHandler = new CmdOccMultiCmdHandler(graphOcc.ParentOrganizer, true, false, false);
      var cmdTmp = new CmdD3DTransform(
        graphOcc.ParentOrganizer,
        graphOcc,
        valueHolderList,
        transformType, false, false, true);
      // Translation_VH is the default. Rotation and Scale swap in their own list names, and any
      // other transform type keeps the translation name for the PropGrid_Update event.
      var changeParams = new object[] {
        graphOcc.ParentOrganizer,
        "Translation_VH"
      };
      switch (transformType) {
        case TransformTypeDesigner.Rotation:
          changeParams = new object[] { graphOcc.ParentOrganizer, "Rotation_VH" };
          break;
        case TransformTypeDesigner.Scale:
          changeParams = new object[] { graphOcc.ParentOrganizer, "Scale_VH" };
          break;
      }
      cmdHandler.AddCommand(cmdTmp, true);
      graphOcc.ParentOrganizer.CommandInvoker.ExecuteCommand(cmdHandler);
      Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
        changeParams);
      graphOcc.ParentOrganizer.CurrentView?.Render();
    }

    internal void Invoke3DTransformCommand(
      IRigidOccGroupMaster groupMaster,
      ValueHolderList valueHolderList,
      TransformTypeDesigner transformType) {
      // Reads indexes 0 to 2, so valueHolderList needs at least three entries. Each value is cast
      // to float.
      Vector3 newTransformValue =
        new Vector3((float)valueHolderList[0].NumVal,
        (float)valueHolderList[1].NumVal, (float)valueHolderList[2].NumVal);
      // Matrix4.Invalid stays for any type other than Translation or Rotation, such as Scale, and
      // is then passed to TransformBy as is.
      Matrix4 translCmdArg = Matrix4.Invalid;
      switch (transformType) {
        case TransformTypeDesigner.Translation: {
            Vector3 oldTranslationGroup = new Vector3(
                (float)groupMaster.Translation_VH[0].NumVal,
                (float)groupMaster.Translation_VH[1].NumVal,
                (float)groupMaster.Translation_VH[2].NumVal);
            // The move is relative. Example: the group is at (10,0,0) and the request is (15,2,0),
            // so the matrix translates by (5,2,0).
            translCmdArg = Matrix4.FromTranslation(
                newTransformValue - oldTranslationGroup);
            break;
          }
        case TransformTypeDesigner.Rotation: {
            Vector3 oldRotationGroup = new Vector3(
                (float)groupMaster.Rotation_VH[0].NumVal,
                (float)groupMaster.Rotation_VH[1].NumVal,
                (float)groupMaster.Rotation_VH[2].NumVal);
            Point3 originGroup = groupMaster.GetOrigin();
            MathLib.DataHolders.Transform myTransform = new MathLib.DataHolders.Transform();
            // Rotates by the difference from the group's current rotation, about the group origin.
            // Example: old (0,0,30) and new (0,0,45) rotate by (0,0,15).
            myTransform.RotateBy(
               newTransformValue - oldRotationGroup, originGroup);
            translCmdArg = myTransform.Matrix;
            break;
          }
      }
      // Only the first slaved graphical occurrence of the group receives the command.
      BaseGraphOccWsp occ = groupMaster.ParentOrganizer.GetSlavedOccsIs<BaseGraphOccWsp,
        BaseGraphOccWsp>(groupMaster as ProjectCore.Occurrences.BaseOccurrence).FirstOrDefault();
      // The target transform is the renderable's current transform composed with the delta matrix,
      // so the delta lands on top of the present placement.
      var cmdTranslation = new CmdD3DTransform(
          occ.ParentOrganizer,
          occ,
          occ.GetRenderable().Transform.TransformBy(translCmdArg),
          false, false, true);
      occ.ParentOrganizer.CommandInvoker.ExecuteCommand(cmdTranslation);
    }
    #endregion
  }
}
