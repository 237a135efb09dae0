/*
 * Base for cable-drawing occurrences. It gives the 2D base a cable-drawing factory and resolves
 * the parent cable unit into its API wrapper. The 2D translate works only inside a Flex2DDrawing.
 * A connection-graph occurrence gets a Translation change item. Any other graphical occurrence
 * whose renderable is value-holder synced gets the named property set by reflection. In both
 * cases, related objects add follow-up commands through InvokeRelatedObjectsOcc, and the filtered
 * list runs as one multi-command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.CableDrawing;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using System.Reflection;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences {

  /// <summary>
  /// This class represents BaseCdOccurrence.
  /// </summary>
  public abstract class BaseCdOccurrence : Base2DOccurrence {

    #region Public Properties

    /// <summary>
    /// This property gets a cable unit that 
    /// CdGraphBase occurrence belongs to.
    /// </summary>
    public Occurrences.CableDrawing.OccCdCableUnit ParentCableUnit {
      get {
        try {
          // If the occurrence is not an IDrawingOccurrence, GetCableUnit is skipped, the factory
          // receives null, and HpdAccessEnd receives the same null.
          var occ = HpdAccessBegin(ApiDataReaderRequest.Common) as IDrawingOccurrence;
          var result = _occFactory.GetApiOccurrence(occ?.GetCableUnit()) as
            Occurrences.CableDrawing.OccCdCableUnit;
          HpdAccessEnd(occ as ProjectCore.Occurrences.BaseOccurrence);
          return result;
        }
        catch (Exception exception) {
          throw ExceptionResolver.ResolveAllExceptions(exception);
        }
      }
    }

    #endregion

    #region Internals

    /// <summary>
    /// With CdOccsFactory, _occFactory maps project objects to cable-drawing API types.
    /// </summary>
    internal BaseCdOccurrence(string id) : base(id, new CdOccsFactory()) {
    }

    internal override void Invoke2DTranslateCommand(
      QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOcc,
      QUADATO.Harness.Core.Props.Collections.ValueHolderList valueHolderList,
      string propertyName) {
      // mainCmd stays null when the organizer is not a Flex2DDrawing, and that value is what
      // reaches ExecuteCommand.
      CmdOccMultiCmdHandler mainCmd = null;
      if (baseOcc.ParentOrganizer is Flex2DDrawing organizer) {
        List<DynamicCommandItem> dynamicCmdList = new List<DynamicCommandItem>();
        if (baseOcc is OccCGraphBase cgraphOcc) {
          Dictionary<string, QUADATO.Harness.Core.Common.ChangedItem> changes =
            new Dictionary<string, QUADATO.Harness.Core.Common.ChangedItem>();
          // The key is the occurrence ID plus "T". The old value is the current Translation, and
          // the empty new vector is replaced on the next line.
          changes.Add(cgraphOcc.ID + "T", new QUADATO.Harness.Core.Common.ChangedItem(cgraphOcc,
            "Translation", cgraphOcc.Translation, new Vector3()));
          // Only the first two value holders are read, and Z is forced to 0. Example: values 12.5
          // and 4 give Vector3(12.5, 4, 0).
          changes[cgraphOcc.ID + "T"].NewValue =
            new Vector3((float)valueHolderList[0].NumVal, (float)valueHolderList[1].NumVal, 0);
          // The snapshot is built before related objects are invoked, using the same Translation
          // action and change list.
          organizer.ForceInternalSnapshotBuilding(cgraphOcc,
            cgraphOcc.ID, Core.RelationAction.Translation, changes.Values.ToList());
          dynamicCmdList.Add(new DynamicCommandItem(cgraphOcc, Core.DynamicCommands.CmdPropertyChange, changes.Values.ToList()));
          // Related-object commands are filtered together with the occurrence's own renderable,
          // and added after the occurrence's own property-change command.
          dynamicCmdList.AddRange(CmdC2DBaseTransform.FilterDynamicCmdList(organizer,
            organizer.InvokeRelatedObjectsOcc(cgraphOcc, cgraphOcc.ID,
             Core.RelationAction.Translation, changes.Values.ToList(), true),
            new List<QUADATO.Harness.Graphics.Renderables.Common.IRenderable> { cgraphOcc.GetRenderable() }));
        }
        else if (baseOcc is IDrawingGraphicalOccurrence drwOcc &&
           drwOcc.GetRenderable() is BaseTransform2DVHSyncRenderable) {
          // The snapshot is taken before the property is overwritten. This path passes no change
          // list.
          organizer.ForceInternalSnapshotBuilding(drwOcc,
            drwOcc.ID, Core.RelationAction.SetPropertyPath, null);
          // If no property has this name, nothing is set, but related objects are still invoked
          // below.
          PropertyInfo p = drwOcc.GetType().GetProperty(propertyName);

          if (p != null) {
            ValueHolderList tempValueHolderList =
            (ValueHolderList)p.GetValue(drwOcc, null);
            ValueHolderList newVHL = valueHolderList;
            // Convert.ChangeType converts the caller's list to the property's declared type. A
            // failed conversion throws to the caller.
            p.SetValue(drwOcc,
              Convert.ChangeType(newVHL, p.PropertyType), null);
          }
          dynamicCmdList.AddRange(organizer.InvokeRelatedObjectsOcc(drwOcc, drwOcc.ID, Core.RelationAction.SetPropertyPath, null, true));
        }
        mainCmd =
          new CmdOccMultiCmdHandler(organizer, true, false, false);
        // When neither branch matched, the final filter receives an empty list.
        mainCmd.CreateCommandsFromRelActionItem(
                CmdC2DBaseTransform.FilterFinalCommandList(dynamicCmdList));
      }
      baseOcc.ParentOrganizer.CommandInvoker.ExecuteCommand(mainCmd);
    }

    #endregion

  }
}
