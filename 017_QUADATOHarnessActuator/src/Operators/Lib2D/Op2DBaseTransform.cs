using System;
using System.Linq;
using System.Collections.Generic;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;

using QUADATO.Harness.Common.Events;

using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.GraphicsControls;

using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    /// <summary>
    /// Raised by OnObjectTransform once per transform, before anything moves, after the undo list
    /// has been seeded.
    /// </summary>
    public delegate void Op2DTransformObjectEventHandler(Object sender, EventArgs e);
    /// <summary>
    /// Raised on every transform step with the selected renderables that are VH-synced.
    /// </summary>
    public delegate void Op2DTransformingObjectEventHandler(Object sender, EventArgs<List<BaseTransform2DVHSyncRenderable>> e);
    /// <summary>
    /// Raised by EndTransform with the changed items, and only when something actually moved.
    /// </summary>
    public delegate void Op2DTransformedObjectEventHandler(Object sender, OpChangeItemEventArgs e);

    /// <summary>
    /// Base transform operator/manipulator for 2D/Layer context operators
    /// </summary>
    public abstract class Op2DBaseTransform : Base2DDrawWithHelpers
    {
        #region public events

        /// <summary>
        /// Event when the transformation ends to enable undo
        /// </summary>
        public event Op2DTransformObjectEventHandler ObjectTransform;

        /// <summary>
        /// Event when the object is transforming
        /// </summary>
        public event Op2DTransformingObjectEventHandler ObjectTransforming;

        /// <summary>
        /// Event when the object transformed
        /// </summary>
        public event Op2DTransformedObjectEventHandler ObjectTransformed;

        #endregion

        #region Fields and Properties

        /// <summary>
        /// Set in the constructor just before Attach so that Attach runs its setup; any Attach
        /// called before this point does nothing.
        /// </summary>
        protected bool __isInit;
        /// <summary>
        /// When true, this operator does not subscribe to SelectionChanged, so _selRndrs is
        /// refreshed only by Attach, BeginTransform or the notebook level.
        /// </summary>
        protected bool __nbLevel;                                 //Flag for notebok level editing

        /// <summary>
        /// Cleared in BeginTransform and set by DoTransform only when a renderable moved;
        /// EndTransform reports a change only when it is true.
        /// </summary>
        protected bool _transformed;                              //Did we actually transform? 

        /// <summary>
        /// True between BeginTransform and EndTransform, whether the mouse or a key started it; it
        /// routes mouse moves and guards key-up handling.
        /// </summary>
        protected bool _transforming;                             //In transforming?

        /// <summary>
        /// The current manipulator
        /// </summary>
        protected R2DManipulator _manipulator;                    //The current manipulator

        /// <summary>
        /// Current manipulator options
        /// - If an manipulator exists, this is overridden with that manipulator options
        /// - If not the this determines what gets transformed
        /// </summary>
        protected Manipulator2DOptions _manOptions;               //Current manipulator options

        /// <summary>
        /// Caches the move options to detect attempts to change the move direction (which is not supported)
        /// </summary>
        private System.Windows.Forms.Keys _manOptCache;

        /// <summary>
        /// Keyed by string so a renderable added twice is kept once. It is seeded before the move
        /// and completed after it; it is null outside a transform.
        /// </summary>
        protected Dictionary<string, ChangedItem> _changedItems;  //temporary dictionary to persist changed items during the transformation

        /// <summary>
        /// Created in the constructor and detached right away; this operator feeds it mouse events
        /// by hand only while selecting by area.
        /// </summary>
        OpSelectByRectLegacy _opSelectByRect;                     //Used for the internal dragging and showing the selection rectangle
        bool _selectingByArea;
        /// <summary>
        /// Becomes true only when the mouse moved after the press, so a plain click without a drag
        /// does not finish a rectangle selection.
        /// </summary>
        bool _selectedByArea;

        /// <summary>
        /// Checks if the selection is valid for this operator.
        /// </summary>
        /// <returns></returns>
        protected abstract bool ValidAction();

        /// <summary>
        /// Returns a transformation point to be used for all the selected objects.
        /// </summary>
        /// <param name="manOpt"></param>
        /// <returns></returns>
        protected abstract Vector3 PrepareTransformation(System.Windows.Forms.Keys manOpt);

        /// <summary>
        /// To update the manipulator and other settings on the event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected abstract void OnSettingsChanged(Object sender, EPEventArg e);

        /// <summary>
        /// Current manipulator to be used for this operator
        /// </summary>
        public R2DManipulator CurrentManipulator { get { return _manipulator; } set { _manipulator = value; ShowCurrentManipulator(true); } }

        /// <summary>
        /// Selection filter to be used for this operator.
        /// </summary>
        protected System.Predicate<IRenderable> _validateRndr;   //Filter to validate the selected renderables which can be transformed

        /// <summary>
        /// Collection of the filtered selected renderables
        /// </summary>
        protected List<BaseTransform2DLayerRenderable> _selRndrs;

        #endregion

        /// <summary>
        /// The base is constructed first, then Attach runs with __isInit set; the rectangle
        /// operator is created after Attach, so Attach must not use it.
        /// </summary>
        public Op2DBaseTransform(IGraphicsControl view, System.Predicate<IRenderable> validateRndr, IPropertyReflectionEditor propEditor)
            : base(view, true, propEditor)
        {
            _validateRndr = validateRndr;

            __isInit = true;
            Attach();
            //Used internally for selecting by area
            _opSelectByRect = new OpSelectByRectLegacy(_View);
           // Detached so it does not take mouse events on its own; the calls in BeginSelectByArea,
           // DoSelectByArea and EndSelectByArea drive it.
           _opSelectByRect.Detach();
        }

        /// <summary>
        /// Hides the manipulator even when a drag or key transform was left unfinished, so no stale
        /// handle stays in the view.
        /// </summary>
        public override void Dispose()
        {
            //In case the iteration was cancelled
            HideCurrentManipulator(true);

            // The manipulator is hidden before base.Dispose runs so the view is still usable for
            // the render.
            base.Dispose();
        }

        /// <summary>
        /// When the Left mouse button is pressed down, start a transform
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="E"></param>
        /// <returns></returns>
        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            //Selects a renderable based on where the mouse is.
            if (_manipulator!=null && _manipulator.Options==Manipulator2DOptions.None)
                //_manipulator is not a manipulator which allows parts to be selected.
                _View.SelectByMouse(E.WindowLoc, E.CTRL, E.CTRL);

            //If selected, then either it can be transformed. If not, then you can do a select by area.
            if (_selRndrs.Count > 0 && ValidAction())
            {
                // A transform starts only when a filtered selection exists and no selected item
                // disables the action; otherwise the press begins a rectangle selection.
                _transforming = true;
                // The options come from the manipulator, for example an axis-limited translate;
                // with no manipulator they are None, and Op2DTranslate maps None to TranslateAll.
                _manOptions = _manipulator!= null ? _manipulator.Options : Manipulator2DOptions.None;
                // The transform points are in world coordinates, which DoTransform subtracts to
                // get the step vector.
                _ptFirst       = E.WorldLoc;
                _ptLast        = _ptFirst;
                _ptNew         = _ptFirst;
                BeginTransform();
            }
            else
            {
                // Selecting by area uses window coordinates instead, because the rectangle is
                // drawn in screen space.
                _ptFirst = E.WindowLoc;
                _ptNew = _ptFirst;
                _ptLast = _ptFirst;

                if (_manipulator!=null)
                    _View.HideManipulator(_manipulator);

                // Set before the press is forwarded so the following mouse moves are routed to the
                // rectangle.
                _selectingByArea = true;
                BeginSelectByArea(sender, E);
            }

            _View.Render();
            return EventResult.OK;
        }

        /// <summary>
        /// On Left Mouse Move either transform or move the current selection rectangle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="E"></param>
        /// <returns></returns>
        public override EventResult OnLMouseMove(object sender, FMouseEventArgs E)
        {
            // A drag that started a transform takes priority over rectangle selection;
            // OnLMouseDown makes the two exclusive.
            if (_transforming)
            {
                DoTransform(E.WorldLoc);
                _View.Render();

                //Update the PropEditor to what ever the manipulators have modified
                //Update of the text box will only be reflected if it is changed from outside
                if (_propertyEditor != null)
                    _propertyEditor.UpdateValues();
                return EventResult.OK;
            }
            else if (_selectingByArea)
            {
                DoSelectByArea(sender, E);
                return EventResult.OK;
            }

            return base.OnLMouseMove(sender, E);
        }

        /// <summary>
        /// On Left Mouse Up, end the transform
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="E"></param>
        /// <returns></returns>
        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            // The flag is cleared only after EndTransform, because subclass EndTransform overrides
            // can rely on the transform state.
            if (_transforming)
            {
                EndTransform();
                _transforming = false;
                _View.Render();
            }
            else if (_selectingByArea)
            {
                EndSelectByArea(sender, E);
                // Cleared even when no drag happened, so the next move without a button press is
                // not taken as area selection.
                _selectingByArea = false;
            }
            return EventResult.OK;
        }

        /// <summary>
        /// When the mouse moves, highlight the renderable under the mouse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public override EventResult On_MouseMove(object sender, FMouseEventArgs e)
        {
            _View.HighLightByMouse(e.WindowLoc);

            return EventResult.OK;
        }

        /// <summary>
        /// Support for the various move/rotate directions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="E"></param>
        /// <returns></returns>
        public override EventResult OnKeyDown(object sender, FKeyEventArg E)
        {
            // Every key press is forwarded. Keys other than the ones PrepareTransformation handles
            // give an invalid vector and are ignored.
            PerformTransformation(E.KeyCode);

            return EventResult.OK;
        }

        /// <summary>
        /// Key up means the action is done
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="E"></param>
        /// <returns></returns>
        public override EventResult OnKeyUp(object sender, FKeyEventArg E)
        {
            // Only releasing the key that drove the current transform ends it, because
            // FinishTransformation compares it with _manOptCache.
            FinishTransformation(E.KeyCode);
            return EventResult.OK;
        }

        public override void Attach()
        {
            // Skips setup until the constructor has set __isInit, since the cache, filters and
            // events depend on fields set there.
            if (__isInit)
            {
                base.Attach();

                //Update the cache of selected objects in order to support hierachical transforms.
                FillSelObjsCache();

                // the manipulator should only be shown if we have selected something if we have selected..
                if (_selRndrs.Count > 0)
                    ShowCurrentManipulator(true);

                //Set the filters for all sets
                SetSelectSetFilter(true);
                // Events are subscribed after the filters are in place, so selection changes
                // already see the filtered set.
                AttachEvents(true);
            }
        }
        public override void Detach()
        {
            // A Qualified operator keeps its events, filters and manipulator; all other states
            // tear them down in reverse order of Attach.
            if (_State != OperatorState.Qualified)
            {
                AttachEvents(false);
                SetSelectSetFilter(false);

                HideCurrentManipulator(true);

                base.Detach();
            }
        }
        /// <summary>
        /// Attach various events that affect this operator
        /// </summary>
        /// <param name="on"></param>
        protected virtual void AttachEvents(bool on)
        {
            if (on)
            {
                // Each registration here must be matched by the DeRegister and unsubscribe in the
                // else branch, or handlers pile up on each reattach.
                Singleton<EventProvider>.Instance.Register(NamedEvents.Settings_Changed, OnSettingsChanged);

                //In case of selection based context, SelectSet_SelectionChanged shall be handled by the notebook level operator
                if (!__nbLevel)
                    _View.SelectSet.SelectionChanged += SelectSet_SelectionChanged;

                if (_propertyEditor != null)
                {
                    _propertyEditor.ValueChanged += PropEditor_ValueChanged;
                }

            }
            else
            {
                if (_propertyEditor != null)
                {
                    _propertyEditor.ValueChanged -= PropEditor_ValueChanged;
                }
                //In case of selection based context, SelectSet_SelectionChanged shall be handled by the notebook level operator
                if (!__nbLevel)
                    _View.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;

                Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Settings_Changed, OnSettingsChanged);
            }
        }

        /// <summary>
        /// Set various filters on the select and highlight set
        /// </summary>
        /// <param name="on"></param>
        protected virtual void SetSelectSetFilter(bool on)
        {
            if (on)
            {
                // Existing filters are cleared first so that only _validateRndr decides what can
                // be highlighted and selected.
                _View.HighLightSet.ClearFilters();
                _View.HighLightSet.FilterType = SelectionFilterType.Custom;
                _View.HighLightSet.CustomSelSetFilterMethod = _validateRndr;

                _View.SelectSet.ClearFilters();
                _View.SelectSet.FilterType = SelectionFilterType.Custom;
                _View.SelectSet.CustomSelSetFilterMethod = _validateRndr;
            }
            else
            {
                // Removes every filter, including any set by other code, not only the one added by
                // this operator.
                _View.HighLightSet.ClearFilters();
                _View.SelectSet.ClearFilters();
            }
        }

        /// <summary>
        /// Key handling: the first valid key starts the transform and repeated key-down events add
        /// one step each from _ptLast, until the matching key-up.
        /// </summary>
        public void PerformTransformation(System.Windows.Forms.Keys manOpt)
        {
            // Does nothing with an empty selection; PixelsToDistance would also return zero then.
            if (_selRndrs.Count > 0)
            {
                Vector3 operationVector = PrepareTransformation(manOpt);

                // An invalid vector means the key is not handled, so the cache is not overwritten
                // and no transform starts.
                if (operationVector.IsValid())
                {
                    //Disable further operation in another direction until the operation has finished.
                    _manOptCache = manOpt;

                    // was not moving before
                    if (!_transforming && ValidAction())
                    {
                        _transforming = true;
                        BeginTransform();
                    }

                    // Checked again because ValidAction may have refused the start, and then the
                    // step must not be applied.
                    if (_transforming)
                    {
                        // The step is relative to _ptLast, so auto-repeat accumulates; for example
                        // three Right presses of 4 pixels move 12 pixels.
                        DoTransform(_ptLast + operationVector);

                        //Update the PropEditor to what ever the manipulators have modified
                        //Update of the text box shall be reflected if it is changed from outside.
                        if (_propertyEditor != null)
                            _propertyEditor.UpdateValues();
                    }
                }

            }
        }

        /// <summary>
        /// With this method you can move the start point of the manipulator relatively to x,y coordinates.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void PerformMoveTransformation(float x, float y)
        {
            // Starts and applies a transform but does not end it; the caller must call
            // FinishTransformation() so that the undo data is sent.
            if (_selRndrs.Count > 0)
            {
                // The first non-null selected item sets the reference point; the move vector
                // itself is the same for every item.
                var rndr = _selRndrs.Where(r => r != null).FirstOrDefault();
                if (rndr != null)
                {
                    _ptFirst = _ptLast = _ptNew = rndr.Translation;
                    _ptNew.X = _ptNew.X + x;
                    _ptNew.Y = _ptNew.Y + y;
                }

                // Unlike the key path, ValidAction is not checked here, so disabled actions still
                // move.
                BeginTransform();

                var opVec = new Vector3(x, y, 0);
                if (opVec.IsValid())
                {
                    // Set after BeginTransform, so FinishTransformation() takes the EndTransform
                    // path.
                    _transforming = true;
                    DoTransform(_ptLast + opVec);
                    _View.Render();
                }
            }
        }
        /// <summary>
        /// With this method you can rotate the current object(s).
        /// </summary>
        /// <param name="rx"></param>
        public void PerformRotationTransformation(float rx)
        {
            // Also starts a transform without ending it. It needs _manipulator to be non-null,
            // because its Origin is used as the centre.
            if (_selRndrs.Count > 0)
            {
                BeginTransform();
                _manOptions = Manipulator2DOptions.SelectionSet;
                // The reference point sits 32 pixels to the right of the centre. Rotating it by rx
                // around the origin gives the angle that DoTransform turns into a rotation.
                float distance = PixelsToDistance(32);

                _ptFirst = _ptLast = _ptNew = _manipulator.Origin + new Point3(distance, 0, 0);

                // The vector goes from the start point to the point at angle rx on the same
                // circle, so the rotation applied equals rx measured from the x axis.
                var opVec = Math2D.GetRelativePoint(_manipulator.Origin, distance, rx) - _ptLast;

                if (opVec.IsValid())
                {
                    DoTransform(_ptLast + opVec);
                    _View.Render();
                }

            }
        }

        /// <summary>
        /// Action is done.
        /// </summary>
        /// <param name="manOpt"></param>
        public void FinishTransformation(System.Windows.Forms.Keys manOpt)
        {
            // The key-up must match the key that started the transform, so releasing another key
            // does not end the current move.
            if (_transforming && manOpt == _manOptCache)
                FinishTransformationInternal();
        }
        /// <summary>
        /// Actions are done.
        /// </summary>
        public void FinishTransformation()
        {
            FinishTransformationInternal();
        }
        /// <summary>
        /// Always ends the transform. With no transform running, EndTransform only clears
        /// _changedItems.
        /// </summary>
        private void FinishTransformationInternal()
        {
            EndTransform();
            _transforming = false;
            _View.Render();

            //Update of the text box will only be reflected if it was changed from outside
            if (_propertyEditor != null)
                _propertyEditor.UpdateValues();
        }

        /// <summary>
        /// Initial call it starts a transform, set the initial manipulator and stuff
        /// </summary>
        protected virtual void BeginTransform()
        {
            //update the cache right before the transform begins
            FillSelObjsCache();
            // The selection cache is refreshed before logging and seeding the undo list, so the
            // undo data covers exactly the items that will move.
            Log.WriteVerbose("OpBeginTransform: {0}, Cnt: {1}", this.ToString(), _selRndrs.Count);

            // A new dictionary per transform, so undo data from earlier transforms never leaks in.
            _changedItems = new Dictionary<string, ChangedItem>();
            foreach (var rndr in _selRndrs)
            {
                if (rndr != null)
                {
                    // Records the state before the move; EndTransform later adds the state after
                    // the move to the same entries.
                    rndr.AddToTransformUndoList(_changedItems);
                }
            }
            // Listeners are told only after the pre-transform state has been captured.
            OnObjectTransform();
            // Reset last, so a transform that never moves anything reports no change.
            _transformed = false;
        }

        /// <summary>
        /// Do the actual transform - called upto refresh rate times a second
        /// If you want some information during the transform, override this method and call base first, but call base before
        /// as you are using the renderable's data for the display
        /// </summary>
        /// <param name="worldLoc"></param>
        protected virtual void DoTransform(Point3 worldLoc)
        {
            // Subclasses call this after changing the renderables, so listeners see the updated
            // geometry.
            OnObjectTransforming(_selRndrs.OfType<BaseTransform2DVHSyncRenderable>().ToList());
        }

        /// <summary>
        /// End the transform, do not call base if you are handling your own end, but do end with base.
        /// </summary>
        protected virtual void EndTransform()
        {
            // With no actual movement nothing is recorded, so a click without a drag adds no undo
            // entry.
            if (_transformed)
            {
                Log.WriteVerbose("OpEndTransform: " + this.ToString());
                foreach (var rndr in _selRndrs)
                {
                    var transRndr = rndr as BaseTransform2DVHSyncRenderable;
                    if (transRndr != null)
                    {
                        // Only VH-synced renderables add their post-move state; BeginTransform
                        // used the wider layer type for the pre-move state.
                        transRndr.FillTransformUndoList(_changedItems);
                    }
                }

                // Null when EndTransform runs without a BeginTransform.
                if (_changedItems != null)
                {
                    var myList = new List<ChangedItem>();
                    // A copy of the values is passed, because the dictionary is dropped right
                    // after.
                    myList.AddRange(_changedItems.Values);

                    OnObjectTransformed(myList);
                }

            }
            _changedItems = null;
        }

        /// <summary>
        /// sets up the environment for select by area
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="E"></param>
        private void BeginSelectByArea(object sender, FMouseEventArgs E)
        {
            _opSelectByRect.OnLMouseDown(sender, E);
            // Reset here so a click without a move does not finish the previous rectangle.
            _selectedByArea = false;
        }

        /// <summary>
        /// perform mouse move by calling DoSelectByArea
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="E"></param>
        private void DoSelectByArea(object sender, FMouseEventArgs E)
        {
            _opSelectByRect.OnLMouseMove(sender, E);
            _selectedByArea = true;
        }

        /// <summary>
        /// select by mouse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="E"></param>
        private void EndSelectByArea(object sender, FMouseEventArgs E)
        {
            if (_selectedByArea)
            {
                // The rectangle operator gets the mouse-up only after a real drag. The
                // manipulator, hidden on mouse down, is shown again only if the new selection
                // allows the action.
                _opSelectByRect.OnLMouseUp(sender, E);
                if (ValidAction())
                {
                    ShowCurrentManipulator(true);
                }
                else
                {
                    HideCurrentManipulator(true);
                }
            }
        }

        /// <summary>
        /// Where the manipulator stands for the renderables (no file held it): a single
        /// transformable one's net origin, else the centre of their combined bounding spheres
        /// (invalid when none is valid).
        /// </summary>
        protected Point3 ComputeOrigin(List<IRenderable> renderables)
        {
            if (renderables.Count == 1 && renderables[0] is ITransformRenderable single)
                return single.NetOrigin;
            MathLib.Geometries.Sphere origin = MathLib.Geometries.Sphere.Invalid;
            foreach (IRenderable r in renderables)
            {
                if (r.BoundingSphere.IsValid())
                    origin.Add(r.BoundingSphere);
            }
            return origin.center;
        }

        /// <summary>
        /// Shows the manipulator at the average position of all the selected items
        /// </summary>
        /// <param name="render"></param>
        protected void ShowCurrentManipulator(bool render)
        {
            // Shown only while the operator is active; the origin is averaged from the filtered
            // selection, not from the raw select set.
            if (_State == OperatorState.Running && _manipulator != null)
            {
                var origin = ComputeOrigin(new List<IRenderable>(_selRndrs.OfType<IRenderable>()));
                // Z is dropped so the handle lies in the 2D plane.
                origin = new Point3(origin.X, origin.Y, 0);
                // An invalid origin leaves the manipulator hidden and skips the render.
                if (origin.IsValid())
                {
                    _View.ShowManipulator(_manipulator, origin);
                    if (render)
                        _View.Render();
                }
            }
        }

        /// <summary>
        /// Hides the Manipulator
        /// </summary>
        /// <param name="render"></param>
        protected void HideCurrentManipulator(bool render)
        {
            if (_manipulator != null)
            {
                _View.HideManipulator(_manipulator);
                if (render)
                    _View.Render();
            }
        }

        /// <summary>
        /// For any user that needs to also perform some transform code on the touched object
        /// </summary>
        protected void OnObjectTransform()
        {
            if (ObjectTransform != null)
            {
                ObjectTransform(this, new EventArgs());
            }
        }

        /// <summary>
        /// For any user that needs to also perform some dynamic rendering of the touched object
        /// </summary>
        protected void OnObjectTransforming(List<BaseTransform2DVHSyncRenderable> rndrs)
        {
            if (ObjectTransforming != null)
            {
                ObjectTransforming(this, new EventArgs<List<BaseTransform2DVHSyncRenderable>>(rndrs));
            }
        }

        /// <summary>
        /// For any user that needs to also perform some post transform on the touched object
        /// </summary>
        protected void OnObjectTransformed(List<ChangedItem> myList)
        {
            if (ObjectTransformed != null)
            {
                ObjectTransformed(this, new OpChangeItemEventArgs(myList));
            }
        }

        /// <summary>
        /// Applies the predicate to the SelectionSet so that it filterers only the renderables that are of interest for this operator.
        /// </summary>
        protected virtual void FillSelObjsCache()
        {
            // Copied first, so the set can be read several times without changing.
            var selectSet = new List<IRenderable>(_View.SelectSet);

            //Filter the selection set before proceeding any further.
            _selRndrs = new List<BaseTransform2DLayerRenderable>();

            //refresh synchronization
            foreach (var rndr in selectSet)
            {
                // Only VH-synced renderables are kept; anything else in the selection is ignored
                // by the transform.
                if (rndr is BaseTransform2DVHSyncRenderable)
                {
                    bool isParentSelected = false;
                    var allParents = GetParents(rndr);

                    //for correct movement we have to take into acount only the most top parent -> common parent -> other parents will be updated by attach/unattach logic.
                    foreach (var rndrP in selectSet)
                    {
                        // An item whose ancestor is also selected is skipped, so it does not move
                        // twice: once directly and once through its parent.
                        if (allParents.Contains(rndrP.ID))
                        {
                            isParentSelected = true;
                            break;
                        }
                    }
                    if (!isParentSelected)
                        _selRndrs.Add(rndr as BaseTransform2DVHSyncRenderable);
                }
            }
        }

        /// <summary>
        /// Walks up to the root and returns the IDs of all ancestors, nearest first; a renderable
        /// with no parent gives an empty list.
        /// </summary>
        private List<string> GetParents(IRenderable br)
        {
            var parentsIds = new List<string>();
            while (br.Parent != null)
            {
                parentsIds.Add(br.Parent.ID);
                br = br.Parent;
            }

            return parentsIds;
        }

        /// <summary>
        /// Converts pixels to document unit
        /// </summary>
        /// <param name="pixels"></param>
        /// <returns></returns>
        protected float PixelsToDistance(int pixels)
        {
            // Returns 0 for an empty selection. Otherwise it is the world-space x span of the
            // pixel count; for example, at 0.5 units per pixel, 32 pixels give 16.
            if (_selRndrs.Count > 0)
            {
                Point3 p1 = PixelToWorld(Point3.Zero);
                Point3 p2 = PixelToWorld(new Point3(pixels, 0, 0));
               return p2.X - p1.X;
            }
            return 0;
        }

        /// <summary>
        /// - When the property editor value chaged, move the manipulator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        protected void PropEditor_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Editor edits move the items, so the manipulator is placed again at the new centre.
            ShowCurrentManipulator(true);
        }

        /// <summary>
        /// - When selection changes, gets the IRenderables of the
        /// object to be moved and puts them into a cache list for the move, then shows or hides
        /// the manipulator.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            //Update the cache of selected objects.
            FillSelObjsCache();

            // The manipulator is shown without rendering, since the selection change is expected
            // to trigger its own render.
            if (_selRndrs.Count > 0 && ValidAction())
                ShowCurrentManipulator(false);
            else
                HideCurrentManipulator(false);
        }
    }
}
