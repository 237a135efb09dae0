namespace QUADATO.Harness.Actuator.Operators
{
   using System;
   using System.Collections.Generic;
   using QUADATO.Harness.Core.Common;
   using QUADATO.Harness.Core.Interfaces;
   using QUADATO.Harness.Core.Settings;
   using QUADATO.Harness.Graphics.GraphicsControls;
   using QUADATO.Harness.Graphics.Operators;
   using QUADATO.Harness.Graphics.Renderables.Common;
   using QUADATO.Harness.Graphics.Renderables.Lib2D;
   using QUADATO.Harness.MathLib;
   using QUADATO.Harness.Common.Extensions;

   /// <summary>
   /// Helper rendering keypoints locator
   /// </summary>
   public class KeyPointator : TempHelperVisualiser
   {
      #region inner fields

      /// <summary>
      /// Private pool of points
      /// </summary>
      private List<Point3> _kps;

      #endregion

      #region .ctor

      /// <summary>
      /// Cocurrency-constructor
      /// </summary>
      /// <param name="view">Parent visual component</param>
      public KeyPointator(IGraphicsControl view)
         : base(view, view.KeyPoints, (float)Settings.Common.KeyPointVisibleTime.NumVal)
      {
         _kps = new List<Point3>();
      } 
      #endregion

      public void HideAllHelpers()
      {
         HideAllHelpers(null);
         _view.Render();
      }

      #region overriden
      protected override bool UseDelayedTimer(IWithKeypoints rnd)
      {
         return rnd.DelayedKeyPoints;
      }

      /// <summary>
      /// SIP to show given helpers
      /// </summary>
      /// <param name="selectedRnd"></param>
      /// <param name="e"></param>
      protected override void ShowHelpers(ITransformRenderable selectedRnd, FMouseEventArgs e)
      {
         ResetTimer();

         List<Point3> keypts;
         List<int> offsets;
         if (_selectedRnd.VertexKeyPoints)
         {
            // Vertex keypoints come from the highlighted sub-entity, not from the renderable.
            getFacePoints(out keypts, out offsets);
         }
         else
         {
            keypts = _selectedRnd.PrepareKeyPoints(e);
            offsets = _selectedRnd.PrepareKeyPointsOffsets(e);
         }

         // Without the delay, ShowHelpers runs on every mouse move. An unchanged point list is
         // skipped to avoid rebuilding helpers.
         if (!UseDelayedTimer(_selectedRnd))
         {   // If cycle and points are the same as previous
            if (CompareKPLists(_kps, keypts))
            {
               return;
            }

            // A copy is stored, so later changes to keypts do not affect the comparison.
            _kps = new List<Point3>(keypts);
         }

         ShowKeypoints(_selectedRnd, keypts, offsets);

         SetUpEvents(_selectedRnd);
      }

      /// <summary>
      /// Override this method with providing new instance of internal storage of keypoints
      /// </summary>
      protected override void InitInnerStorage()
      {
         _kps.Clear();
      }

      protected override bool IsHelperRenderable(IRenderable rnd)
      {
         return rnd is IKeyPoint || rnd is R2DClipPoint;
      }

      protected override bool ForceProcessHelpers(ITransformRenderable selectedRnd)
      {
         return _selectedRnd.OwnCalculateKeyPoints;
      }

      protected override void OnHelperRemoved(IRenderableLink hlp)
      {
         hlp?.Dispose();
         base.OnHelperRemoved(hlp);
      }
      #endregion overriden

      /// <summary>
      /// Callback proc to show keypoints
      /// </summary>
      /// <param name="rnd">Renderaable object</param>
      /// <param name="keypts">Set of points</param>

      private void ShowKeypoints(ITransformRenderable rnd, List<Point3> keypts, List<int> offsets)
      {
         // Objects that compute their own keypoints replace their old helpers before new ones are
         // added. An empty list leaves the old ones in place.
         if (rnd.OwnCalculateKeyPoints && keypts.Count > 0)
         {
            HideAllHelpers(rnd);
         }

         // This null check comes after keypts.Count has already been read above.
         if (keypts == null || keypts.Count <= 0)
         {
            return;
         }

         var i = 0;
         ParentRenderable.BeginEdit();
         foreach (var pt in keypts)
         {
            // Points are moved into view space by the object's keypoint transform before instances
            // are made.
            var kp = rnd.GetNewKeyPointInstance(rnd.GetKeyPointsTransform() * pt, rnd, offsets[i]);
            if (kp != null)
            {
               kp.Name = i.ToString();
               ParentRenderable.Add(kp);
               SetupHelperEvents(kp);
            }
            // i advances for every point, also one without a keypoint, so offsets[i] stays the
            // offset of the current point.
            i++;
         }
         ParentRenderable.EndEdit();
      }

      /// <summary>
      /// gets points from current selection
      /// </summary>
      /// <param name="points"></param>
      /// <param name="offsets"></param>
      public void getFacePoints(out List<Point3> points, out List<int> offsets)
      {
         points = new List<Point3>();
         offsets = new List<int>();

         var active = this._view.HighLightSet.SelectedItem;
         if (active != null)
         {
            points.AddRange(active.SubEntity.Points);

            offsets.AddRange(active.SubEntity.Offsets);
         }
      }

      #region API extension

      /// <summary>
      /// Удаление всех ключевых точек
      /// </summary>
      public void ClearAllKeypoints()
      {
         // Helpers are removed from the parent and disposed.
         HideAllHelpers(null);
      }

      #endregion
      #region helper methods

      /// <summary>
      /// Compares points in lists
      /// </summary>
      /// <param name="old"></param>
      /// <param name="nw"></param>
      /// <returns></returns>
      private bool CompareKPLists(List<Point3> old, List<Point3> nw)
      {
         // The comparison is ordered and uses a tolerance, so small jitter still counts as
         // unchanged.
         if (old.Count != nw.Count)
         {
            return false;
         }

         for (var i = 0; i < old.Count; i++)
         {
            if (old[i].EqualsWithEps(nw[i]) == false)
            {
               return false;
            }
         }

         return true;
      }
      #endregion
   }
}
