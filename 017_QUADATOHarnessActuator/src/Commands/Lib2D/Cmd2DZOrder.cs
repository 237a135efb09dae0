/*
 * Undoable z-order commands for 2D layer renderables. At construction, the base records each given
 * BaseTransform2DLayerRenderable with its previous and next neighbours in the scene as a
 * ZOrderItem; other renderables are dropped. Each subclass Execute suspends running commands,
 * applies its move to every recorded item in one BeginEdit/EndEdit batch, renders, and calls
 * Finish, which wakes the suspended commands. Redo repeats the move, and Undo uses the recorded
 * neighbours to put each item back.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D {
  using System.Collections.Generic;

  using QUADATO.Harness.Actuator.Commands.BaseCommands;
  using QUADATO.Harness.Core.Interfaces;
  using QUADATO.Harness.Graphics.GraphicsControls;
  using QUADATO.Harness.Graphics.Operators;
  using QUADATO.Harness.Graphics.Renderables.Common;
  using QUADATO.Harness.Graphics.Renderables.Lib2D;

  public abstract class Cmd2DBaseZOrder : BasePointCommand {
    /// <summary>
    /// Filled once in the constructor and not updated after moves, which is what lets Undo restore
    /// the original places.
    /// </summary>
    protected List<ZOrderItem> _ZOrderObjects;

    public Cmd2DBaseZOrder(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> ZOrderObjects)
      : base(GraphicsControl, null) {
      _repeatable = false;
      RequiresWaitCursor = true;
      
      FillZOrderObjs(ZOrderObjects);
    }

    /// <summary>
    /// The neighbours are looked up here, before any move, so they reflect the scene's order at
    /// construction time.
    /// </summary>
    private void FillZOrderObjs(IEnumerable<IRenderable> zlist) {
      if (_ZOrderObjects == null) {
        _ZOrderObjects = new List<ZOrderItem>();
      }

      foreach (IRenderable rndr in zlist) {
        BaseTransform2DLayerRenderable tmpRndr = rndr as BaseTransform2DLayerRenderable;
        if (tmpRndr != null) {
          BaseTransform2DLayerRenderable prev, next;
          ((IGraphicsControl2D)_graphicsControl).ZOrderMng.FindPrevNextRndrsInScene(out prev, tmpRndr, out next);

          ZOrderItem zOrd = new ZOrderItem(prev, tmpRndr, next);

          _ZOrderObjects.Add(zOrd);
        }
      }
    }

    public override void Dispose() {
      _ZOrderObjects.Clear();
      _ZOrderObjects = null;
      base.Dispose();
    }

    /// <summary>
    /// Running commands are suspended before base.Execute; Finish and Break both wake them again,
    /// so both exit paths restore them.
    /// </summary>
    public override void Execute() {
      _invoker.SuspendRunningCommands(this);

      base.Execute();
    }

    public override void Finish() {
      base.Finish();

      _invoker.AwakeSuspendCommands(this);
    }

    public override object Clone() {
      return null;
    }

    public override void Break() {
      _invoker.AwakeSuspendCommands(this);

      base.Break();
    }

    /// <summary>
    /// Undo of a move to the front or one step forward.
    /// </summary>
    protected void UndoForwardMove() {
      if (_ZOrderObjects != null) {
        ((IBatchEditable)_graphicsControl.Scene).BeginEdit();
        foreach (ZOrderItem zOrd in _ZOrderObjects) {
          if (zOrd.Next != null) {
            if (zOrd.Previous == null) {
              ((IGraphicsControl2D)_graphicsControl).ZOrderMng.SendToBack(zOrd);
            }
            else {
              ((IGraphicsControl2D)_graphicsControl).ZOrderMng.InsertBetween(zOrd);
            }
          }
        }
        ((IBatchEditable)_graphicsControl.Scene).EndEdit();
        _graphicsControl.Render();
      }
    }
  }

  public class Cmd2DSendToFront : Cmd2DBaseZOrder {
    public Cmd2DSendToFront(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> ZOrderObjects)
      : base(GraphicsControl, ZOrderObjects) {
      _UndoName = "ZOrder - SendToFront";
    }

    public override void Execute() {
      base.Execute();

      SendToFront();

      // This reaches Cmd2DBaseZOrder.Finish, which wakes the commands suspended in Execute.
      base.Finish();
    }

    public override void Undo() {
      UndoForwardMove();
    }

    public override void Redo() {
      SendToFront();
    }

    private void SendToFront() {
      // BeginEdit and EndEdit bracket all the moves so the scene takes them as one batch, and a
      // single Render then redraws.
      if (_ZOrderObjects != null) {
        ((IBatchEditable)_graphicsControl.Scene).BeginEdit();
        foreach (ZOrderItem zOrd in _ZOrderObjects) {
          ((IGraphicsControl2D)_graphicsControl).ZOrderMng.SendToFront(zOrd);
        }
        ((IBatchEditable)_graphicsControl.Scene).EndEdit();
        _graphicsControl.Render();
      }
    }
  }

  public class Cmd2DSendToBack : Cmd2DBaseZOrder {
    public Cmd2DSendToBack(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> ZOrderObjects)
      : base(GraphicsControl, ZOrderObjects) {
      _UndoName = "ZOrder - SendToBack";
    }

    public override void Execute() {
      base.Execute();

      SendToBack();

      base.Finish();
    }

    public override void Undo() {
      // This mirrors UndoForwardMove: items with no Previous were already at the back and stay
      // there; an item with no Next returns to the front, and any other goes between its recorded
      // neighbours.
      if (_ZOrderObjects != null) {
        ((IBatchEditable)_graphicsControl.Scene).BeginEdit();
        foreach (ZOrderItem zOrd in _ZOrderObjects) {
          if (zOrd.Previous != null) {
            if (zOrd.Next == null) {
              ((IGraphicsControl2D)_graphicsControl).ZOrderMng.SendToFront(zOrd);
            }
            else {
              ((IGraphicsControl2D)_graphicsControl).ZOrderMng.InsertBetween(zOrd);
            }
          }
        }
        ((IBatchEditable)_graphicsControl.Scene).EndEdit();
        _graphicsControl.Render();
      }
    }

    public override void Redo() {
      SendToBack();
    }

    private void SendToBack() {
      if (_ZOrderObjects != null) {
        ((IBatchEditable)_graphicsControl.Scene).BeginEdit();
        foreach (ZOrderItem zOrd in _ZOrderObjects) {
          ((IGraphicsControl2D)_graphicsControl).ZOrderMng.SendToBack(zOrd);
        }
        ((IBatchEditable)_graphicsControl.Scene).EndEdit();
        _graphicsControl.Render();
      }
    }
  }

  public class Cmd2DSendForward : Cmd2DBaseZOrder {
    public Cmd2DSendForward(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> ZOrderObjects)
      : base(GraphicsControl, ZOrderObjects) {
      _UndoName = "ZOrder - SendToForward";
    }

    public override void Execute() {
      base.Execute();

      SendForward();

      // As with the other subclasses, this finish wakes the commands suspended in Execute.
      base.Finish();
    }

    public override void Undo() {
      // Undo puts each object back between its recorded neighbours, as Cmd2DSendToFront does.
      UndoForwardMove();
    }

    public override void Redo() {
      SendForward();
    }

    private void SendForward() {
      if (_ZOrderObjects != null) {
        ((IBatchEditable)_graphicsControl.Scene).BeginEdit();
        foreach (ZOrderItem zOrd in _ZOrderObjects) {
          ((IGraphicsControl2D)_graphicsControl).ZOrderMng.SendForward(zOrd);
        }
        ((IBatchEditable)_graphicsControl.Scene).EndEdit();
        _graphicsControl.Render();
      }
    }
  }
}
