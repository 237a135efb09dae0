namespace QUADATO.Harness.Actuator.Operators
{
   using System;
   using System.Collections.Generic;
   using QUADATO.Harness.Core.Common;
   using QUADATO.Harness.Graphics.GraphicsControls;
   using QUADATO.Harness.Graphics.Operators;
   using QUADATO.Harness.Graphics.Renderables.Common;
   using QUADATO.Harness.MathLib;
   using QUADATO.Harness.ProjectCore;
   using QUADATO.Harness.Common.Extensions;
   using QUADATO.Harness.Core.Interfaces;
   using QUADATO.Harness.Core.Settings;
   using QUADATO.Harness.Graphics.Renderables.Lib2D;

   /// <summary>
   /// Helper rendering keypoints locator
   /// </summary>
   public class DimensionKeypointator : TempHelperVisualiser
   {
      #region inner fields

      /// <summary>
      /// Private pool of points
      /// </summary>
      private List<Point3> _kps;

      private FlexBaseOrganizer _organizer;

      #endregion

      #region .ctor

      /// <summary>
      /// Cocurrency-constructor
      /// </summary>
      /// <param name="view">Parent visual component</param>
      public DimensionKeypointator(FlexBaseOrganizer organizer, IGraphicsControl view)
         : base(view, view.KeyPoints, (float)Settings.Common.KeyPointVisibleTime.NumVal)
      {
         // The point pool starts empty, so the first comparison in a subclass never matches.
         _kps = new List<Point3>();
         _organizer = organizer;
      } 
      #endregion

      public void HideAllHelpers()
      {
         HideAllHelpers(null);
         _view.Render();
      }

      /// <summary>
      /// Destructive method.
      /// </summary>
      /// <param name="disposing">Indicates destructive behavior</param>
      protected override void Dispose(bool disposing)
      {
         base.Dispose(disposing);
         _organizer = null;
         _kps = null;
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

         // The delay test uses the stored _selectedRnd, which ProcessHelpers has just set to the
         // same object as selectedRnd.
         if (UseDelayedTimer(_selectedRnd))
         {
            // Keypoints come from the occurrence that the organizer maps to this renderable, not
            // from the renderable itself; a null or non-keypoint occurrence shows nothing.
            var dimRnd = _organizer.GetOccurrenceByRndr(selectedRnd) as IWithKeypoints;

            if (dimRnd != null)
            {
               var keypts = dimRnd.PrepareKeyPoints(e);
               var offsets = dimRnd.PrepareKeyPointsOffsets(e);

               // Points are added as given, with no keypoint transform applied.
               ShowKeypoints(selectedRnd, dimRnd, keypts, offsets);

               // Events are wired only after the helpers exist, so a de-highlight can only start
               // the hide timer for helpers that are already shown.
               SetUpEvents(_selectedRnd);
            }
         }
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
      /// <param name="rndr">Renderaable object</param>
      /// <param name="keypts">Set of points</param>

      private void ShowKeypoints(IRenderable rndr, IWithKeypoints iWithKPs, List<Point3> keypts, List<int> offsets)
      {
         if (keypts == null || keypts.Count <= 0)
         {
            return;
         }

         // i advances for every point, also one without a keypoint, so offsets[i] stays the offset
         // of the current point. The offsets list must hold at least as many entries as there are
         // points.
         var i = 0;
         // BeginEdit and EndEdit bracket the adds so the parent gets one batch change instead of
         // one per point.
         ParentRenderable.BeginEdit();
         foreach (var pt in keypts)
         {
            var kp = iWithKPs.GetNewKeyPointInstance(pt, rndr, offsets[i]);
            if (kp != null)
            {
               kp.Name = i.ToString();

               ParentRenderable.Add(kp);
               SetupHelperEvents(kp);
            }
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
         // Two lists match only with the same count and each pair equal within EqualsWithEps, in
         // order; a reordered list counts as changed.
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
