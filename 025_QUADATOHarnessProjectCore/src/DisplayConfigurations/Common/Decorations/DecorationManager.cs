using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.Linq;
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations
{
  /// <summary>
  /// The class takes over the logic of creating and managing the renderables of decoratioins  
  /// Middle link between the occurrence and the factory
  /// </summary>
  public class DecorationManager : IDisposable
	{
    private bool _disposed;
    private OccNDecorationSet _parentOcc;
    private DecorationRenderableFactory _rndFactory;
    private Dictionary<Decoration, IRenderable> _decorationMap;
    private R2DDecorationSet _decorationRoot;

    public DecorationManager(OccNDecorationSet parentOcc)
    {
      _parentOcc = parentOcc;
      _rndFactory = new DecorationRenderableFactory(_parentOcc);
      _decorationMap = new Dictionary<Decoration, IRenderable>();
      _disposed = false;
    }

    #region DISPOSABLE PATTERN
    ~DecorationManager()
    {
      Dispose(false);
    }

    /// <summary>
    /// Public implementation of Dispose pattern - internally calls Dispose (bool disposing).
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    ///  Implementation of Dispose pattern.
    /// </summary>
    /// <param name="disposing"></param>
    /// <remarks>
    /// Doesn't remove the children from the renderables, it only releases the references held by the manager.
    /// </remarks>
    private void Dispose(bool disposing)
    {
      if (_disposed)
      {
        return;
      }
      _disposed = true;

      if (disposing)
      {
        _parentOcc = null;
        _rndFactory = null;
        if (_decorationMap != null)
        {
          _decorationMap.Clear();
        }
        _decorationMap = null;
      }
    }
    #endregion DISPOSABLE PATTERN

    /// <summary>
    /// Master function the first time a the renderables of the decorations are created
    /// </summary>
    /// <param name="decoratedOcc"></param>
    public void CreateRenderables(IDecorableOccurrence decoratedOcc)
    {
      if (decoratedOcc != null && !decoratedOcc.Visible)
      {
        return;
      }
      // The root must exist before alignment, since AlignDecorations returns early while it is
      // null or detached.
      _decorationRoot = _rndFactory.GetDecorationSetRenderable();
      RedPillMod.Assert(_decorationRoot != null, "dev.user", "Failed to create DecorationSet top renderable");

      // Replaces the whole map, so renderables created by an earlier call are no longer tracked.
      _decorationMap = CreateDecorations(decoratedOcc);
    }

    public void EvaluateUVPs(IDecorableOccurrence decoratedOcc)
    {
      if (_decorationMap.IsNullOrEmpty())
      {
        return;
      }
      // Only property-value decorations hold UVP consumers. The renderable and all its descendants
      // are evaluated, so nested text is covered too.
      _decorationMap.Where(kvp => kvp.Key.DecorationType == DecorationType.PropertyValue)
                    .Select(kvp => kvp.Value)
                    .SelectMany((rnd) => rnd.ChildrenFlat().Prepend(rnd))
                    .OfType<IUvcManaged>()
                    .ForEach(
                      (consumer) =>
                      {
                        consumer.EvaluateUVPSafe(decoratedOcc);
                      });
    }

    /// <summary>
    /// Master function of aligning decorations to their parent, checks if the parent is valid and calls the layout
    /// </summary>
    /// <param name="decoratedOcc"></param>
    public void AlignDecorations(IDecorableOccurrence decoratedOcc)
    {
      if (decoratedOcc == null || !decoratedOcc.Visible)
      {
        return;
      }

      AlignDecorations(GetBoundingBox(decoratedOcc));
    }

    /// <summary>
    /// If the parent was modified (such as changing of visibility) we need to manage the renderables, ie. mostly align them again
    /// </summary>
    public void OnParentModified(IDecorableOccurrence decoratedOcc)
    {
      if (decoratedOcc == null || !decoratedOcc.Visible)
      {
        return;
      }

      // An empty map with a non-empty decoration set means the renderables were never built, for
      // example because the parent was hidden at creation. They are built and evaluated here
      // before aligning.
      if (_decorationMap.IsNullOrEmpty())
      {
        if (decoratedOcc.DecorationSet.IsNullOrEmpty())
        {
          // nothing has changed, return
          return;
        }
        else
        {
          // visibility change, or something
          CreateRenderables(decoratedOcc);
          EvaluateUVPs(decoratedOcc);
        }
      }
      AlignDecorations(decoratedOcc);
    }

    /// <summary>
    /// This method will actually create the renderables
    /// </summary>
    /// <param name="decoratedOcc"></param>
    /// <returns></returns>
    private Dictionary<Decoration, IRenderable> CreateDecorations(IDecorableOccurrence decoratedOcc)
    {

      return decoratedOcc.DecorationSet.EmptyIfNull()
                                                      .Where(def => DoDisplayDecoration(def, decoratedOcc) && !decoratedOcc.AvoidDecorationCreation)
                                                      .ToDictionary(
                                                          (dec) => dec,
                                                          (dec) => _rndFactory.CreateDecoration(dec));
    }

    /// <summary>
    /// This is the meat of aligning, uses the layout library
    /// </summary>
    /// <param name="originalBB">global bounding box of the original renderable that this set of decorations is tied to</param>
    private void AlignDecorations(Box originalBB)
    {
      if (_decorationRoot == null || !_decorationRoot.Attached)
      {
        return;
      }
      // An invalid box puts the root at the origin instead of at an undefined center.
      _decorationRoot.Center = originalBB.IsValid() ? originalBB.Center : Point3.Zero;

      float originalScale = 1f;
      if (_parentOcc.DecoratedOccurrence is IDrawingGraphicalOccurrence decoDrawOcc)
      {
        // A missing custom scale counts as 1.
        originalScale = decoDrawOcc.Scale_VH != null ? (float)decoDrawOcc.Scale_VH.NumVal : 1f;  // we need to cater for the custom scaling
        if (!decoDrawOcc.Visible)           
        {
          return;                                                               // no decos will be created for invisible parents, so no need to continue
        }
      }

      // A zero or negative scale keeps the root's current scale.
      if (originalScale > 0)
      {
        _decorationRoot.Scale = new Vector3(originalScale);
      }

      // The box is shifted to be centred on the origin, because the root itself already sits at
      // the centre.
      Box decoratedBB = new Box(originalBB.min - originalBB.Center, originalBB.max - originalBB.Center);
      // Undoes the root scale so the layout works in unscaled units. For example, a 20-wide box at
      // scale 2 becomes 10 wide. A scale of 0 would divide by zero here.
      decoratedBB = Matrix4.FromScale(new Vector3(1 / originalScale)) * decoratedBB;             // remove custom scale now

      foreach (var pos in QUADATO.Harness.Common.Utils.Enum<DecorationPosition>.GetValues())
      {
        // Decorations at one position are stacked in comparer order, so the lowest priority sits
        // closest to the object.
        List<Decoration> currentSetOfDecos = _decorationMap.Keys.Where(d => d.DecorationPosition == pos)
                                                                .OrderBy(d => d, DecorationComparer.Instance)
                                                                .ToList();

        if (currentSetOfDecos.IsNullOrEmpty())
        {
          continue;
        }
        Vector3 newDirection = GetDirection(pos);
        Point3 newPosition = GetStartingPosition(pos, decoratedBB);

        VectorLayoutBB layout = new VectorLayoutBB(newDirection, newPosition);

        layout.AddRange(currentSetOfDecos.Select(GetLayoutItem));

        layout.ComputeLayout();
        layout.ForEach(ApplyLayout);
      }
    }

    /// <summary>
    /// Gets the direction for the decorationPosition
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    private static Vector3 GetDirection(DecorationPosition pos)
    {
      // Each position stacks outward from its side of the box. Corner positions stack vertically.
      // Center has no direction, so its items stay at the start point.
      switch (pos)
      {
        case DecorationPosition.Top:
        case DecorationPosition.TopLeft:
        case DecorationPosition.TopRight: return Vector3.UnitY;
        case DecorationPosition.Bottom:
        case DecorationPosition.BottomLeft:
        case DecorationPosition.BottomRight: return Vector3.NegativeUnitY;
        case DecorationPosition.Right: return Vector3.UnitX;
        case DecorationPosition.Left: return Vector3.NegativeUnitX;
        case DecorationPosition.Center:
        default: return Vector3.Zero;
      }
    }

    /// <summary>
    /// Gets the starting position for the decorationPosition
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    private static Point3 GetStartingPosition(DecorationPosition pos, Box origBox)
    {
      // Re-centres the box again, so every starting point is relative to the decoration root's
      // centre.
      Box moved = new Box(origBox.min - origBox.Center, origBox.max - origBox.Center);
      switch (pos)
      {
        case DecorationPosition.TopLeft:
          {
            Point3 selected = new Point3(moved.min.x, moved.max.y, 0);
            return selected;
          }
        case DecorationPosition.TopRight:
          {
            Point3 selected = new Point3(moved.max.x, moved.max.y, 0);
            return selected;
          }
        case DecorationPosition.Top:
          {
            Point3 selected = new Point3(moved.Center.x, moved.max.y, 0);
            return selected;
          }
        case DecorationPosition.BottomLeft:
          {
            Point3 selected = new Point3(moved.min.x, moved.min.y, 0);
            return selected;
          }
        case DecorationPosition.BottomRight:
          {
            Point3 selected = new Point3(moved.max.x, moved.min.y, 0);
            return selected;
          }
        case DecorationPosition.Bottom:
          {
            Point3 selected = new Point3(moved.Center.x, moved.min.y, 0);
            return selected;
          }
        case DecorationPosition.Right:
          {
            Point3 selected = new Point3(moved.max.x, moved.Center.y, 0);
            return selected;
          }
        case DecorationPosition.Left:
          {
            Point3 selected = new Point3(moved.min.x, moved.Center.y, 0);
            return selected;
          }
        default: return moved.Center;
      }
    }

    public bool DoDisplayDecoration(Decoration dec, IDecorableOccurrence uvpContext)
    {
      if (dec.DisplayCondition)
      {
        // An enabled condition whose formula does not deserialize, or that evaluates to null,
        // hides the decoration. The cast throws if the result is not a bool.
        var uvp = Uvp.Deserialize(dec.DisplayConditionUVPFormula);
        if (uvp != null)
        {
          var res = uvp.GetValue(uvpContext);
          if (res == null)
          {
            return false;
          }
          return (bool)res;
        }
        return false;
      }
      return true;
    }

    /// <summary>
    /// Gets the <see cref="LayoutItem"/> of a decoration in order to do alignment
    /// </summary>
    /// <param name="dec"></param>
    /// <returns>the <see cref="LayoutItem"/> of a decoration</returns>
    private LayoutItem GetLayoutItem(Decoration dec)
    {
      IRenderable dr = _decorationMap[dec];
      Box decorationBox = dr.BoundingBoxLocal;
      // The margin grows the layout box on all four sides in x and y. For example, a 10×4 box with
      // margin 1 becomes 12×6.
      float margin = dec.Margin.SIValue;

      if (!margin.IsCloseToZero())
      {
        decorationBox = new Box(new Point3(decorationBox.min.x - margin, decorationBox.min.y - margin, 0),   // 3D Zero is OK, because we use Only 2d
                                new Point3(decorationBox.max.x + margin, decorationBox.max.y + margin, 0));  // 3D Zero is OK, because we use Only 2d
      }

      return new LayoutItem(item: dr, bounds: decorationBox, rotation: dec.Rotation.SIValue * Vector3.UnitZ);
    }

    /// <summary>
    /// Applies the transform of a <see cref="LayoutItem"/> onto the renderable
    /// </summary>
    /// <param name="lItem"></param>
    private void ApplyLayout(LayoutItem lItem)
    {
      if (!(lItem.Item is ITransformRenderable rndTrans))
      {
        return;
      }

      Box currentBB = rndTrans.BoundingBoxLocal;
      if (!currentBB.IsValid())
      {
        currentBB = Box.Zero;
      }

      // The renderable is moved so its own centre sits on the layout point, then rotated, then
      // translated; the matrices apply right to left.
      Matrix4 move2Origin = Matrix4.FromTranslation(-1 * currentBB.Center);
      Matrix4 newTranslation = Matrix4.FromTranslation(lItem.Position);
      Matrix4 newRotation = Matrix4.FromRotation(lItem.Rotation);

      // Text is neither rotated nor re-centred here, only translated.
      if (rndTrans is R2DText)
      {
        newRotation = Matrix4.Identity;
        move2Origin = Matrix4.Identity;
      }

      // The transform is written only for non-include renderables, and only when both matrices are
      // valid.
      if (rndTrans is BaseTransformRenderable_NI brt_NI && newTranslation.IsValid() && newRotation.IsValid())
      {
        brt_NI.TransformLocal = newTranslation * newRotation * move2Origin;
      }
    }

    /// <summary>
    /// Gets the bounding box of the decorated occurrence (the overlay is enough for Nailboard)
    /// </summary>
    /// <param name="decoratedOcc"></param>
    /// <returns></returns>
    private Box GetBoundingBox(IDecorableOccurrence decoratedOcc)
    {
      if (decoratedOcc == null)
      {
        return Box.Zero;
      }

      ITransformRenderable decoratedRnd = decoratedOcc.GetRenderable() as ITransformRenderable;
      if (decoratedRnd == null)
      {
        return Box.Zero;
      }

      var origBox = decoratedRnd.BoundingBox;
      var decoratedRndParent = decoratedRnd.Parent;

      if (decoratedRndParent != null)
      {
        // the occurrence is attached, so the box is transformed by the net transform of the group in which the renderable resides
        origBox = decoratedRndParent.GetNetTransform() * origBox;
      }

      return origBox;
    }
  }
}
