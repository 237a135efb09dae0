namespace QUADATO.Harness.Actuator.Operators
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Windows.Forms;
   using QUADATO.Harness.Core;
   using QUADATO.Harness.Core.Interfaces;
   using QUADATO.Harness.Graphics.GraphicsControls;
   using QUADATO.Harness.Graphics.Operators;
   using QUADATO.Harness.Graphics.Renderables.Common;
   using QUADATO.Harness.Common.Extensions;
   using Timer = System.Windows.Forms.Timer;

   /// <summary> 
   /// helper class - shows handpoints
   /// </summary> 
   public abstract class TempHelperVisualiser
   {
      /// <summary> 
      /// timer for visualisation 
      /// </summary> 
      protected class TimerData : Timer
      {
         #region fields
         /// <summary> 
         /// timer instance -> 
         /// </summary> 
         public ITransformRenderable Data;
         #endregion
      }

      #region fields

      /// <summary>
      /// Ссылка на контекст GC
      /// </summary>
      protected IGraphicsControl _view;

      /// <summary> 
      /// internal storage of selected renderable object 
      /// </summary> 
      protected ITransformRenderable _selectedRnd;

      /// <summary>
      /// Dictionary to handle events of object
      /// </summary>
      protected Dictionary<ITransformRenderable, bool> _highlighted;

      /// <summary>
      /// This point-object is parental location for all newly-created helpers.
      /// </summary>
      private IRenderable _parentRenderable;

      /// <summary>
      /// Current timer instance
      /// </summary>
      private readonly TimerData _timer;

      /// <summary>
      /// Timeout setting for timer
      /// </summary>
      private readonly float _timeout;

      /// <summary>
      /// Class disposed flag
      /// </summary>
      private bool _disposed;
      #endregion fields

      #region .ctor

      /// <summary>
      /// Consructor
      /// </summary>
      /// <param name="view">GC object</param>
      /// <param name="parentNode">Point object</param>
      /// <param name="timeout">Timeout to use</param>
      protected TempHelperVisualiser(IGraphicsControl view, IRenderable parentNode, float timeout = 1.5f)
      {
         _view = view;
         _timeout = timeout;

         // Records which renderables already have DeHighlighted wired, so no handler is attached
         // twice.
         _highlighted = new Dictionary<ITransformRenderable, bool>();
         _timer = new TimerData();
         // A WinForms timer raises Tick on the UI thread, so hiding and rendering run on the same
         // thread as the view.
         _timer.Tick += T_Tick;

         _parentRenderable = parentNode;
      }

      /// <summary>
      /// Destructor calls disposal method without clearing any managed resources
      /// </summary>
      ~TempHelperVisualiser()
      {
         // Finalizer path: managed objects such as the timer and view are not touched here.
         Dispose(false);
      }

      #endregion

      /// <summary>
      /// Do not dispose this storage. Container, that stores this object will auto-dispose it when disposed.
      /// </summary>
      public IRenderable ParentRenderable
      {
         get { return _parentRenderable; }
         private set { _parentRenderable = value; }
      }

      /// <summary>
      /// Gets currently selected helper renderable object
      /// </summary>
      public IRenderable SelectedRenderable
      {
         get { return _selectedRnd; }
      }

      /// <summary>
      /// Gets the graphical context of the current instance
      /// </summary>
      public IGraphicsControl View
      {
         get { return _view; }
      }

      /// <summary>
      /// Timer usage flag
      /// </summary>
      /// <param name="rnd">The renderable object, that requests timer usage</param>
      /// <returns>
      /// The timer. Default behavior - always true.
      /// </returns>
      protected virtual bool UseDelayedTimer(IWithKeypoints rnd)
      {
         return true;
      }

      protected virtual void RemoveFromParent(IRenderableLink hlp)
      {
         this.ParentRenderable.Remove(hlp);
      }

      protected virtual void OnHelperRemoved(IRenderableLink hlp)
      {
      }

      /// <summary>
      /// Override this method with providing new instance of internal storage of keypoints
      /// </summary>
      protected virtual void InitInnerStorage()
      {
      }

      /// <summary>
      /// Gets selected renderable object
      /// </summary>
      /// <param name="highlightedRnd">Currently highlighted renderable</param>
      /// <returns>
      /// Selected renderable
      /// </returns>
      protected virtual ITransformRenderable GetSelectedRnd(IRenderable highlightedRnd)
      {
         return highlightedRnd as ITransformRenderable;
      }

      /// <summary>
      /// Callback method fired when new batch of helpers was generated.
      /// </summary>
      protected virtual void OnProcessingStarted()
      {
      }

      #region methods

      /// <summary> 
      /// source processing if necessary 
      /// </summary> 
      /// <param name="E">mouse event argument</param> 
      /// <param name="render">flag to do render</param>
      /// <param name="highlightMetageometries">flag to generate metageometries</param>
      /// <returns>Event processing result</returns> 
      public EventResult ProcessHelpers(FMouseEventArgs E, bool render = true, bool highlightMetageometries = true)
      {
         OnProcessingStarted();
         
         //test mouse point 
         var active = this._view.HighLightSet.SelectedItem;

         // When the pointer is over a helper itself, no new helpers are made, so the points stay
         // put while the user moves onto them.
         if (IsHelperRenderable(active))
         {
            // If selected element is helper, that simply do not spawn any helpers if user picked another helper
            _selectedRnd = active as ITransformRenderable;

            return EventResult.OK;
         }

         // If the same object is still highlighted, helpers are rebuilt only when it computes its
         // own keypoints.
         if (this._view.HighLightSet.Selected(_selectedRnd))
         {
            if(_selectedRnd == null || !ForceProcessHelpers(_selectedRnd))
            {
               return EventResult.OK;
            }
         }

         _selectedRnd = GetSelectedRnd(active);
         //Selected element is subject for creation helpers

         if (_selectedRnd == null)
         {
            // element do not accept helper creation
            return EventResult.OK;
         }

         // create helper
         ShowHelpers(_selectedRnd, E);
         if (!highlightMetageometries)
         {
            // Helpers were just created and are removed right away, so only the setup from
            // ShowHelpers remains.
            HideAllHelpers(null);
         }
         if (render)
         {
            _view.Render();
         }
         return EventResult.OK;
      }

      /// <summary>
      /// Helper method to get helpers from container
      /// </summary>
      /// <returns>Array of transformable objects</returns>
      protected IRenderableLink[] GetAllHelperRnds()
      {
         // Returns an empty array rather than null, so callers can loop without checking.
         if (this.ParentRenderable == null || this.ParentRenderable.ChildCount == 0)
         {
            return new IRenderableLink[0];
         }

         // Only children that link back to a renderable count as helpers.
         return ParentRenderable.Children.OfType<IRenderableLink>().ToArray();
      }

      protected abstract bool IsHelperRenderable(IRenderable rnd);

      protected abstract bool ForceProcessHelpers(ITransformRenderable selectedRnd);

      protected abstract void ShowHelpers(ITransformRenderable selectedRnd, FMouseEventArgs e);

      #region keypoint helpers

      protected void HideAllHelpers(ITransformRenderable rnd)
      {
         foreach (var hlp in GetAllHelperRnds())
         {
            // Null removes every helper; otherwise only helpers linked to rnd are removed.
            if (rnd == null || hlp.Link == rnd)
            {
               // Order: detach from the parent, unhook the events, then let the subclass dispose
               // the helper.
               RemoveFromParent(hlp);

               RemoveHelperEvents(hlp);
               OnHelperRemoved(hlp);
            }
         }
      }

      protected void SetUpEvents(ITransformRenderable rnd)
      {
         if (_highlighted.ContainsKey(rnd))
         {
            return;
         }
         _highlighted[rnd] = true;
            // registering an internal storage, to prevent multiple registration of events

         if(UseDelayedTimer(rnd))
            rnd.DeHighlighted += RndDeHighlighted;
         else
            rnd.DeHighlighted += RndDeHighlighted_NoTimer;
      }
      #endregion

      #region event handlers
      private void RemoveEvents(ITransformRenderable rnd)
      {
         if (_highlighted.ContainsKey(rnd) == false)
         {
            return;
         }
         _highlighted.Remove(rnd);
         if (UseDelayedTimer(rnd))
            rnd.DeHighlighted -= RndDeHighlighted;
         else
            rnd.DeHighlighted -= RndDeHighlighted_NoTimer;

         // Clearing the stored points makes the next ShowHelpers redraw even when the points have
         // not changed.
         InitInnerStorage();
      }


      private void RndDeHighlighted(object sender, EventArgs e)
      {
         RunTimer((int)(_timeout * 1000), sender as ITransformRenderable);
      }


      private void RndDeHighlighted_NoTimer(object sender, EventArgs e)
      {
         // Without a delay, helpers go away after a fixed 100 ms.
         RunTimer(100, sender as ITransformRenderable);
      }

      /// <summary>
      /// Поддержка подсвечивания вспомогательных точек
      /// </summary>
      /// <param name="helper">Рендер на который действует слежение</param>
      protected void SetupHelperEvents(IRenderable helper)
      {
         helper.Highlighted += OnHelperHighlighted;
         helper.DeHighlighted += OnHelperDeHighlighted;
      }
      /// <summary>
      /// Поддержка подсвечивания вспомогательных точек
      /// </summary>
      /// <param name="helper">Рендер на который действует слежение</param>
      protected void RemoveHelperEvents(IRenderable helper)
      {
         helper.Highlighted -= OnHelperHighlighted;
         helper.DeHighlighted -= OnHelperDeHighlighted;
      }


      protected void OnHelperHighlighted(object sender, EventArgs e)
      {
         // Hovering a helper keeps all helpers visible by pausing the hide countdown.
         _timer.Stop();
      }

      protected void OnHelperDeHighlighted(object sender, EventArgs e)
      {
         // Leaving a helper restarts the countdown with the interval and target it had before.
         _timer.Start();
         InitInnerStorage();
      }

      #endregion

      /// <summary>
      /// Destructive method.
      /// </summary>
      /// <param name="disposing">Flag to clear all managed resources</param>
      protected virtual void Dispose(bool disposing)
      {
         if (_disposed)
         {
            return;
         }

         if (disposing)
         {
            _timer.Stop();
            _timer.Dispose();

            // Only the subclass hook runs here, so helpers are not removed from the parent. That
            // container owns them.
            this.GetAllHelperRnds().ForEach(this.OnHelperRemoved);

            _view = null;
            _selectedRnd = null;

            // The keys are copied to a list first, because RemoveEvents changes the dictionary
            // during the loop.
            _highlighted?.Select(pair => pair.Key).ToList().ForEach(RemoveEvents);
            _highlighted?.Clear();
            _highlighted = null;
         }

         _disposed = true;
      }

      /// <summary>
      /// Deletion method
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Starts/restart timer. Timer is one-shot-by-default.
      /// </summary>
      /// <param name="time">Timeout</param>
      /// <param name="b">Object code provided to start timer</param>
      protected void RunTimer(int time, ITransformRenderable b)
      {
         if (b == null)
         {
            return;
         }

         // Events are unhooked before the timer starts, so a second de-highlight cannot restart
         // the countdown for this object.
         RemoveEvents(b);
         _timer.Data = b;
         // A new call replaces the target and interval, so only the latest object is hidden when
         // the timer fires.
         _timer.Interval = time;
         _timer.Start();
      }

      /// <summary> 
      /// On timer evaluation clear timer data and update graphic screen 
      /// </summary> 
      /// <param name="sender"></param> 
      /// <param name="e"></param>
      protected void T_Tick(object sender, EventArgs e)
      {
         // Stopping first makes each timer run fire once.
         _timer.Stop();
         OnTimeTick();
      }

      protected virtual void OnTimeTick()
      {
         // A Tick can still arrive after disposal, when _view is already null.
         if (_disposed)
         {
            return;
         }

         // Only helpers of the stored target are hidden; a null target hides them all.
         HideAllHelpers(_timer.Data);
         _view.Render();
      }

      protected void ResetTimer()
      {
         if (_timer != null && _timer.Enabled)
         {
            _timer.Stop();
            // A pending hide is carried out at once, so old helpers vanish before new ones appear.
            T_Tick(_timer, new EventArgs());
            // The timer is disposed here but is still used afterwards by RunTimer.
            _timer.Dispose();
         }
      }
      #endregion
   }
}
