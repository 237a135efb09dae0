/*
 * Holds the decorations attached to another occurrence and keeps them in step with it. The
 * occurrence it decorates is looked up each time as the first IDecorableOccurrence among its
 * master occurrences in the organizer. Signals from that occurrence become organizer commands:
 * most kinds of change queue an asynchronous update, and deletion queues deletion of this set.
 * Update then hands the decorated occurrence to the lazily created DecorationManager. Signals from
 * any other invoker go to the base handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  [SerializedClass("nbDec")]
  public class OccNDecorationSet : OccBaseNailboard, IUpdatable
  {
    [NonSerialized]
    private DecorationManager _decMan;

    public OccNDecorationSet()
    {
      // Both constructors mark the set as not independent.
      _independent = false;
    }

    public OccNDecorationSet(Flex2DDrawing drawing)
      : base(drawing)
    {
      _independent = false;
    }

    /// <summary>
    /// Queried from the organizer on every access; this is null when no master implements
    /// IDecorableOccurrence.
    /// </summary>
    public IDecorableOccurrence DecoratedOccurrence => _organizer.GetMasterOccsIs<IDecorableOccurrence>(this).FirstOrDefault();

    /// <summary>
    /// The manager is not serialized and is created on first use, so a loaded set gets a fresh one
    /// that is bound to this occurrence.
    /// </summary>
    public DecorationManager DecorationManager => _decMan ?? (_decMan = new DecorationManager(this));

    public override bool IsOrganizedByLayers => false;

    public override bool Visible
    {
      get => base.Visible;
      set => base.Visible = value;
    }

    /// <summary>
    /// The decorated occurrence stands in for this set in derived drawings; this is null if it does
    /// not implement IDerivedDrawingOccurrence.
    /// </summary>
    public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative() => DecoratedOccurrence as IDerivedDrawingOccurrence;

    public override OccurrenceActionType GetDefaultDisabledActions() => OccurrenceActionType.None;

    public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker,
      RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
      out bool outContinue,
      out RelationAction outAction, out object outData)
    {
      base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker,
        out outContinue, out outAction, out outData);
    }

    public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
      RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
      out bool outContinue,
      out RelationAction outAction, out object outData, bool useSnapshot)
    {
      // Reference comparison: only signals that come directly from the decorated occurrence get
      // the handling below.
      if (prevInvoker != DecoratedOccurrence)
      {
        return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
      }

      var items = new List<DynamicCommandItem>();
      switch (action)
      {
        case RelationAction.Modify:
        case RelationAction.Attributes:
        case RelationAction.Contact:
        case RelationAction.Element:
        case RelationAction.GridChanged:
        case RelationAction.Visible:
          // Changes are passed on as Element with no forced invoker or data, and the redraw is
          // deferred to an asynchronous UpdateOccurrence command.
          outAction = RelationAction.Element;
          outContinue = true;
          outData = null;
          outForcedInvoker = null;
          items.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, DoUpdateOn.AsyncUpdate));
          break;
        
        case RelationAction.Deleted:
          // Deletion of the decorated occurrence queues deletion of this set and keeps the Deleted
          // action propagating.
          outAction = RelationAction.Deleted;
          outContinue = true;
          outData = null;
          outForcedInvoker = null;
          items.Add(new DynamicCommandItem(this, DynamicCommands.CmdDeleteOcc));
          break;
        default:
          // Other actions from the decorated occurrence fall back to the base handling.
          return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
      }

      return items;
    }

    public void Update()
    {
      // The decorated occurrence is read once and passed to the manager; it may be null if the
      // master link is gone.
      var part = DecoratedOccurrence;
      DecorationManager.OnParentModified(part);
    }
  }
}
