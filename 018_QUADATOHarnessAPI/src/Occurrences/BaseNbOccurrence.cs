/*
 * Base for nailboard occurrences. It gives the 2D base a nailboard factory and resolves the parent
 * wire harness into its API wrapper. The 2D translate works on graphical occurrences whose
 * renderable is value-holder synced. It sets the named property by reflection and gathers
 * related-object commands. The renderable fills a change dictionary around that update. Everything
 * is packed into a CmdPropertyStorage with an undo name and description, executed, and the view is
 * re-rendered.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.API.Occurrences {

  /// <summary>
  /// This class represents BaseNbOccurrence.
  /// </summary>
  public abstract class BaseNbOccurrence : Base2DOccurrence {

    #region Public Properties

    /// <summary>
    /// This property gets a wire harness object that 
    /// NbGraphBase occurrence belongs to.
    /// </summary>
    public Occurrences.Nailboard.OccNbWireHarness ParentWireHarness {
      get {
        try {
          // An occurrence that is not an OccBaseNailboard yields null, which then goes to both the
          // factory and HpdAccessEnd.
          var userGraphOcc = HpdAccessBegin(ApiDataReaderRequest.Common) as OccBaseNailboard;
          var result = _occFactory.GetApiOccurrence(userGraphOcc?.GetHarness())
            as Occurrences.Nailboard.OccNbWireHarness;
          HpdAccessEnd(userGraphOcc);
          return result;
        }
        catch (Exception exception) {
          throw ExceptionResolver.ResolveAllExceptions(exception);
        }
      }
    }

    #endregion

    #region Internals

    internal BaseNbOccurrence(string id) : base(id, new NbOccsFactory()) {
    }

    internal override void Invoke2DTranslateCommand(
      QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOcc,
      QUADATO.Harness.Core.Props.Collections.ValueHolderList valueHolderList,
      string propertyName) {
      // Stays null when the organizer is not a Flex2DDrawing, and is executed as such.
      CmdPropertyStorage cmdTmp = null;
      if (baseOcc.ParentOrganizer is Flex2DDrawing organizer) {
        cmdTmp = new CmdPropertyStorage(organizer.CurrentView, true);
        Dictionary<string, QUADATO.Harness.Core.Common.ChangedItem> changes =
          new Dictionary<string, QUADATO.Harness.Core.Common.ChangedItem>();
        List<DynamicCommandItem> dynamicCmdList = new List<DynamicCommandItem>();
        if (baseOcc is IDrawingGraphicalOccurrence drwOcc &&
           drwOcc.GetRenderable() is BaseTransform2DVHSyncRenderable syncRenderable) {
          // Called before the property is set, and FillTransformUndoList is called after the
          // related objects run, so the change dictionary is filled around the whole update.
          syncRenderable.AddToTransformUndoList(changes);
          organizer.ForceInternalSnapshotBuilding(drwOcc,
            drwOcc.ID, Core.RelationAction.SetPropertyPath, null);
          // A missing property leaves the occurrence unchanged, while related objects are still
          // invoked.
          PropertyInfo p = drwOcc.GetType().GetProperty(propertyName);
          if (p != null) {
            ValueHolderList tempValueHolderList =
            (ValueHolderList)p.GetValue(drwOcc, null);
            ValueHolderList newVHL = valueHolderList;
            p.SetValue(drwOcc,
              Convert.ChangeType(newVHL, p.PropertyType), null);
          }
          dynamicCmdList.AddRange(organizer.InvokeRelatedObjectsOcc(drwOcc, drwOcc.ID, Core.RelationAction.SetPropertyPath, null, true));
          syncRenderable.FillTransformUndoList(changes);
        }

        CmdOccMultiCmdHandler multiCmd = new CmdOccMultiCmdHandler(organizer, false, false, false);
        // Unlike the cable-drawing version, the related-object list is used without
        // FilterFinalCommandList.
        multiCmd.CreateCommandsFromRelActionItem(dynamicCmdList);
        cmdTmp.SetMultiCommand(multiCmd);

        // Builds one "Name(Property): " segment per change. Example: two items give
        // "A(Translation): A(Rotation): ". Each ParentObject must cast to
        // BaseTransform2DVHSyncRenderable.
        string undoDSC = "";
        foreach (QUADATO.Harness.Core.Common.ChangedItem item in changes.Values) {
          undoDSC += ((QUADATO.Harness.Graphics.Renderables.Lib2D.BaseTransform2DVHSyncRenderable)item.ParentObject).Name + "(" + item.PropertyName + "): ";
        }
        // The undo entry is named after the changed property. The collected change items are
        // attached to the storage command.
        cmdTmp.UndoName = propertyName;
        cmdTmp.UndoDescription = undoDSC;
        cmdTmp.AddChangedItems(changes.Values);
      }
      baseOcc.ParentOrganizer.CommandInvoker.ExecuteCommand(cmdTmp);
      // Rendering is skipped when there is no current view.
      baseOcc.ParentOrganizer.CurrentView?.Render();
    }

    #endregion

  }
}
