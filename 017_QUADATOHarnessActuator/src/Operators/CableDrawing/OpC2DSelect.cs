/*
 * Provides a selection operator for a cable drawing's 2D view, built on Op2DSelect. The selection
 * cache comes from the cable drawing, as paired lists of renderables and drawing occurrences.
 * Dashed link lines join selected occurrences to their linked partners. Interactive modify and
 * transform steps also raise cable-drawing events that carry change dictionaries built by
 * OpC2DTranslate.UpdateValues. A selection change refills the cache, notifies listeners, then
 * redraws link lines and grips. Modify and transform each run Begin, then repeated Do, then End:
 * Begin creates _changedItems, Do fills it, and End publishes it and sets it back to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Operators.CableDrawing
{
    /// <summary>
    /// Adds cable-drawing awareness to the base 2D select operator: an occurrence-aware selection
    /// cache, link-line display, per-occurrence action rules and extra transform/modify events.
    /// </summary>
    public class OpC2DSelect : Op2DSelect
    {
        /// <summary>
        /// Supplies the current view, the select set, the master/slave relations and the selected
        /// renderables this operator works on.
        /// </summary>
        protected FlexCableDrawing _cableDrawing;

        /// <summary>
        /// Pool of link-line renderables addressed by index in RefreshLinkRelations; it only grows,
        /// and unused entries are hidden rather than removed until Dispose.
        /// </summary>
        private List<R2DLine> _linkLines;

        /// <summary>
        /// Selected occurrences, written only by FillSelObjsCache alongside _selRndrs and set to
        /// null in Dispose.
        /// </summary>
        private List<IDrawingOccurrence> _selOccs;

        /// <summary>
        /// Gate for Attach; because a base constructor runs before this field is assigned, any
        /// Attach call made during base construction does nothing, and the Attach at the end of
        /// this constructor is the effective one.
        /// </summary>
        private bool __isInitN;

        #region Constuctors


        /// <summary>
        /// The base operator is bound to the drawing's current view; the link-line pool must exist
        /// before Attach, since the selection handler registered there redraws link lines.
        /// </summary>
        public OpC2DSelect(FlexCableDrawing cableDrawing, IPropertyReflectionEditor propEditor)
            : base(cableDrawing.CurrentView, propEditor)
        {
            _cableDrawing = cableDrawing;
            __isInitN = true;
            _linkLines = new List<R2DLine>();

            Attach();
        }

        #endregion

        #region transformations Event Arguments

        /// <summary>
        /// Raised after the selection cache has been refilled, so handlers can read
        /// SelCableDrawingOccs.
        /// </summary>
        public event EventHandler ObjectSelectionChanged;

        /// <summary>
        /// Each cable-drawing event receives a new dictionary that OpC2DTranslate.UpdateValues
        /// derives from _changedItems, the manipulator constraint and a pair of points.
        /// </summary>
        public event Op2DTransformObjectEventHandlerCableDrawing ObjectTransformingCableDrawing;

        public event Op2DTransformObjectEventHandlerCableDrawing ObjectEndTransformCableDrawing;

        public event Op2DTransformObjectEventHandlerCableDrawing ObjectBeginTransformCableDrawing;

        public event Op2DModifyObjectEventHandlerCableDrawing ObjectModifyingCableDrawing;

        public event Op2DModifyObjectEventHandlerCableDrawing ObjectEndModifyingCableDrawing;

        public event Op2DModifyObjectEventHandlerCableDrawing ObjectBeginModifyingCableDrawing;

        #endregion

        /// <summary>
        /// Returns the live list held by the operator; FillSelObjsCache replaces it, so callers
        /// holding it may see an older selection.
        /// </summary>
        public List<IDrawingOccurrence> SelCableDrawingOccs { get { return _selOccs; } }

        #region Event handler

        /// <summary>
        /// Begin and ongoing variants pass the last step (_ptLast to _ptNew) with false; end
        /// variants pass the whole span from _ptFirst with true. Nothing is raised without a
        /// subscriber or a change set.
        /// </summary>
        protected void OnObjectBeginTransforCableDrawing()
        {
            if (ObjectBeginTransformCableDrawing != null && _changedItems != null)
            {
                Dictionary<string, ChangedItem> dictToUpdate = new Dictionary<string, ChangedItem>();
                OpC2DTranslate.UpdateValues(dictToUpdate, _changedItems, _manOptions, _ptLast, _ptNew, false);
                ObjectBeginTransformCableDrawing(this, dictToUpdate);
            }
        }

        /// <summary>
        /// Unlike the begin variant, this does not check _changedItems for null; it is called only
        /// between BeginTransform and EndTransform.
        /// </summary>
        protected void OnObjectTransformingCableDrawing()
        {
            if (ObjectTransformingCableDrawing != null)
            {
                Dictionary<string, ChangedItem> dictToUpdate = new Dictionary<string, ChangedItem>();
                OpC2DTranslate.UpdateValues(dictToUpdate, _changedItems, _manOptions, _ptLast, _ptNew, false);
                ObjectTransformingCableDrawing(this, dictToUpdate);
            }
        }

        protected void OnObjectEndTransforCableDrawing()
        {
            if (ObjectEndTransformCableDrawing != null)
            {
                Dictionary<string, ChangedItem> dictToUpdate = new Dictionary<string, ChangedItem>();
                OpC2DTranslate.UpdateValues(dictToUpdate, _changedItems, _manOptions, _ptFirst, _ptNew, true);
                ObjectEndTransformCableDrawing(this, dictToUpdate);
            }
        }

        /// <summary>
        /// Modify counterpart of the transform begin event, with the same point pair and flag.
        /// </summary>
        protected void OnObjectBeginModifyingCableDrawing()
        {
            if (ObjectBeginModifyingCableDrawing != null && _changedItems != null)
            {
                Dictionary<string, ChangedItem> dictToUpdate = new Dictionary<string, ChangedItem>();
                OpC2DTranslate.UpdateValues(dictToUpdate, _changedItems, _manOptions, _ptLast, _ptNew, false);
                ObjectBeginModifyingCableDrawing(this, dictToUpdate);
            }
        }

        protected void OnObjectModifyingCableDrawing()
        {
            if (ObjectModifyingCableDrawing != null)
            {
                Dictionary<string, ChangedItem> dictToUpdate = new Dictionary<string, ChangedItem>();
                OpC2DTranslate.UpdateValues(dictToUpdate, _changedItems, _manOptions, _ptLast, _ptNew, false);
                ObjectModifyingCableDrawing(this, dictToUpdate);
            }
        }

        protected void OnObjectEndModifyingCableDrawing()
        {
            if (ObjectEndModifyingCableDrawing != null)
            {
                Dictionary<string, ChangedItem> dictToUpdate = new Dictionary<string, ChangedItem>();
                OpC2DTranslate.UpdateValues(dictToUpdate, _changedItems, _manOptions, _ptFirst, _ptNew, true);
                ObjectEndModifyingCableDrawing(this, dictToUpdate);
            }
        }

        #endregion

        /// <summary>
        /// Redraws one line per distinct linked pair involving a selected occurrence, reusing
        /// pooled lines in order, inside a BeginEdit/EndEdit bracket on the view's link-line
        /// collection.
        /// </summary>
        public void RefreshLinkRelations()
        {
            int lindex = -1;
            ((IGraphicsControl2D)_cableDrawing.CurrentView).LinkLines.BeginEdit();

            // Deduplicates pairs: if A and B are both selected and linked, A's slave side and B's
            // master side both produce key "A-B", and only one line is drawn.
            Dictionary<string, IRelation> relProcessed = new Dictionary<string, IRelation>();
            if (_selOccs.Count > 0)
            {
                foreach (IDrawingOccurrence selOcc in _selOccs)
                {
                    foreach (IRelation rel in _cableDrawing.GetMasterRelationsOcc(selOcc).Where(rel => rel.Type == RelationType.Link))
                    {
                        // Relations whose object is not a drawing occurrence get no line.
                        if (!(rel.GetObject() is IDrawingOccurrence masterLinkOcc)) { continue; }

                        // The key is always ordered master first, as in the slave loop below, so
                        // the same pair yields the same key from either side.
                        string key = "{0}-{1}".FormatMe(masterLinkOcc.ID, selOcc.ID);

                        if (!relProcessed.ContainsKey(key) )
                        {
                            relProcessed.Add(key, rel);

                            // A pair with a hidden end is still recorded as processed but consumes
                            // no line index.
                            if (masterLinkOcc.Visible && selOcc.Visible)
                            {
                                ShowLinkLine(++lindex, masterLinkOcc, selOcc);
                            }
                        }
                    }

                    foreach (IRelation rel in _cableDrawing.GetSlaveRelationsOcc(selOcc).Where(rel => rel.Type == RelationType.Link))
                    {
                        if (!(rel.GetObject() is IDrawingOccurrence slaveLinkOcc)) { continue; }

                        string key = "{0}-{1}".FormatMe(selOcc.ID, slaveLinkOcc.ID);

                        if (!relProcessed.ContainsKey(key))
                        {
                            relProcessed.Add(key, rel);

                            if (slaveLinkOcc.Visible && selOcc.Visible)
                            {
                                ShowLinkLine(++lindex, selOcc, slaveLinkOcc);
                            }
                        }

                    }
                }

                // hide remaining lines
                if (_linkLines != null)
                {
                    // Hides pooled lines left over from a previous, larger refresh.
                    for (int i = lindex + 1; i < _linkLines.Count; i++)
                    {
                        _linkLines[i].Visible = false;
                    }
                }
            }
            else
            {
                // An empty selection shows no link lines at all.
                HideAllLinkLines();
            }

            ((IGraphicsControl2D)_cableDrawing.CurrentView).LinkLines.EndEdit();
        }

        /// <summary>
        /// Because callers raise the index by one each time, the growth loop adds at most one new
        /// line per call in that pattern; each new line goes to both the pool and the view's
        /// LinkLines collection.
        /// </summary>
        private void ShowLinkLine(int index, IDrawingOccurrence masterOcc, IDrawingOccurrence slaveOcc)
        {
            if (_linkLines != null)
            {
                for (int i = _linkLines.Count; i <= index; i++)
                {
                    // New lines are dashed, gray and of help width, starting at the origin until
                    // positions are assigned below.
                    R2DLine newVisibleLinkLine = new R2DLine(Point3.Zero, Point3.Zero, HELP_WIDTH, LPattern.ACAD_ISO05W100, FlexColor.Gray40, false);
                    newVisibleLinkLine.MortifyRenderable(false);
                    _linkLines.Add(newVisibleLinkLine);
                    ((IGraphicsControl2D)_cableDrawing.CurrentView).LinkLines.Add(newVisibleLinkLine);
                }

                Point3 masterPos = masterOcc.GetLinkLinePosition();
                Point3 slavePos = slaveOcc.GetLinkLinePosition();
                // Endpoints are set and the line shown only when both occurrences report a valid
                // link-line position.
                if (masterPos.IsValid() && slavePos.IsValid())
                {
                    _linkLines[index].StartPoint = masterPos;
                    _linkLines[index].EndPoint = slavePos;
                    _linkLines[index].Visible = true;
                }
            }
        }

        /// <summary>
        /// Lines stay in the pool and in the view; they are only made invisible.
        /// </summary>
        private void HideAllLinkLines()
        {
            if (_linkLines != null)
            {
                foreach (R2DLine multiDrawLink2D in _linkLines)
                {
                    multiDrawLink2D.Visible = false;
                }
            }
        }

        #region Event Handling

        protected void SelectSetCD_SelectionChanged(object sender, EventArgs e)
        {
            // The cache must be filled before listeners are notified and before the link lines and
            // grips are refreshed, since all of them read the current selection.
            FillSelObjsCache();

            // Order after the cache refill: listeners first, then link lines, then grips.
            if (ObjectSelectionChanged != null)
                ObjectSelectionChanged(this, new EventArgs());
            RefreshLinkRelations();
            RefreshGrips();
        }

        protected void Occurrence_VisibleChanged(object sender, EPEventArg e)
        {
        }

        #endregion

        #region OpSelect

        // called when user left-clicks on selected entity
        protected override void BeginModify()
        {
            // When this check fails, no change set is started, and the later DoModify and
            // EndModify calls return early through the same check.
            if (!ValidActionModify())
            {
                return;
            }

            // call here for interactive hosting
            Log.WriteVerbose("OpBeginModify: {0}, Type: {1}, Name: {2}, ID: {3}", ToString(), _gp.Renderable.ToString(), _gp.Renderable.Name, _gp.Renderable.ID);

            // disable highlighting during modification
            _gp.Highlightable = false;

            // begin modification
            _changedItems = new Dictionary<string, ChangedItem>();
            // Records the grip renderable's modify and transform state before any change, so later
            // Fill calls can capture the difference.
            _gp.Renderable.AddToModifyUndoList(_changedItems);
            _gp.Renderable.AddToTransformUndoList(_changedItems);
            OnObjectModify(_gp);
            // The cable-drawing begin event is suppressed when the first selected occurrence is a
            // cable unit; DoModify and EndModify apply the same rule.
            if (!(_selOccs.FirstOrDefault() is OccCCableUnit))  { OnObjectBeginModifyingCableDrawing(); }

            // All three points start at the grip's bounding-box center, so the first move is
            // measured from there.
            _ptFirst = _ptLast = _ptNew = _gp.BoundingBox.Center;
            _modified = false;
        }

        protected override void DoModify(FMouseEventArgs E)
        {
            if (!ValidActionModify())
            {
                return;
            }

            // Shifts the point history one step; the local keeps the point from two moves back.
            // First call after BeginModify: ptLast and _ptLast are the center c, and _ptNew is the
            // mouse location.
            Point3 ptLast = _ptLast;
            _ptLast = _ptNew;
            _ptNew = E.ComputedWorldLoc;

            // point creation during mouse move OR
            // command-line input
            if (_ptLast.IsValid() && _ptNew.IsValid())
            {
                // reposition the entity the first time during modification
                if (!_modified)
                {
                    // Points are repositioned only on the first valid step of a modify session.
                    _gp.Renderable.RepositionPoints();
                }

                // modify entity
                _gp.Renderable.ModifyPoint(_gp, _ptNew);

                OnObjectModifying(_gp);

                // Dim adjustment needed
                if (_ptNew != ptLast && ptLast.IsValid() && _ptNew.IsValid())
                {
                    Vector3 V = new Vector3(ptLast, _ptNew);

                    switch (_manOptions)
                    {
                        case Manipulator2DOptions.Horiz:
                            V.Y = 0;
                            break;

                        case Manipulator2DOptions.Vert:
                            V.X = 0;
                            break;

                        default:
                            break;
                    }

                    // Refreshes the transform change set after each move; the generic transforming
                    // event goes to the selected VH-sync renderables only outside a modify
                    // operation.
                    _gp.Renderable.FillTransformUndoList(_changedItems);
                    if (!_modifying)
                    {
                        OnObjectTransforming(_selRndrs.OfType<BaseTransform2DVHSyncRenderable>().ToList());
                    }

                    if (!(_selOccs.FirstOrDefault() is OccCCableUnit)) { OnObjectModifyingCableDrawing(); }
                }

                // mark as modified
                _modified = true;
            }
        }

        /// <summary>
        /// Publishes changes only if some DoModify step ran. The cleanup that follows (clearing
        /// _changedItems, restoring highlighting, clearing filters, resetting clip points) runs
        /// whenever the validity check passes.
        /// </summary>
        protected override void EndModify()
        {
            if (!ValidActionModify())
            {
                return;
            }

            if (_modified)
            {
                // call here for interactive hosting
                Log.WriteVerbose("OpEndModify: " + ToString());

                // END THE MODIFY STEP
                if (_gp != null)
                {
                    // Modify state is captured first and published through OnObjectModified as a
                    // list copied from the dictionary; the transform state is then refreshed
                    // before the cable-drawing end event reads _changedItems.
                    _gp.Renderable.FillModifyUndoList(_changedItems);
                    List<ChangedItem> chitems = new List<ChangedItem>();
                    chitems.AddRange(_changedItems.Values);
                    OnObjectModified(chitems, _gp);
                    _gp.Renderable.FillTransformUndoList(_changedItems);

                    if (_changedItems != null)
                    {
                        List<ChangedItem> chitemsT = new List<ChangedItem>();
                        chitemsT.AddRange(_changedItems.Values);
                        if (!(_selOccs.FirstOrDefault() is OccCCableUnit)) { OnObjectEndModifyingCableDrawing(); }
                    }
                }
            }

            // Ends the session; the On* cable-drawing helpers read this field, and the begin
            // variants skip it when null.
            _changedItems = null;

            // enable highlighting again
            if (_gp != null)
            {
                _gp.Highlightable = true;
            }

            // reenable filters
            _View.HighLightSet.ClearFilters();
            _View.SelectSet.ClearFilters();

            ResetClipPoints();
        }

        // called when user left-clicks on the transformation grip
        protected override void BeginTransform()
        {
            // The cache is refilled before validation because ValidAction reads _selOccs.
            FillSelObjsCache();
            if (!ValidAction())
            {
                return;
            }

            Log.WriteVerbose("OpBeginTransform: {0}, Cnt: {1}", ToString(), _selRndrs.Count);

            // begin transformation
            _changedItems = new Dictionary<string, ChangedItem>();
            // Captures each selected renderable's starting transform state into the new change
            // set.
            foreach (BaseTransform2DLayerRenderable rndr in _selRndrs)
            {
                if (rndr is BaseTransform2DLayerRenderable transRndr)
                {
                    transRndr.AddToTransformUndoList(_changedItems);
                }
            }

            OnObjectBeginTransforCableDrawing();

            // Stays false until a DoTransform step actually moves a renderable; EndTransform
            // publishes nothing otherwise.
            _transformed = false;
        }

        protected override void DoTransform(Point3 worldLoc)
        {
            if (!ValidAction())
            {
                return;
            }

            List<BaseTransform2DLayerRenderable> renderables = new List<BaseTransform2DLayerRenderable>();

            _ptNew = worldLoc;

            // point creation during mouse move OR command-line input
            if (_ptLast.IsValid() && _ptNew.IsValid())
            {
                // Example: _ptLast (10,5) and worldLoc (14,9) give V (4,4); with Horiz the vector
                // becomes (4,0), and with Vert it becomes (0,4).
                Vector3 V = new Vector3(_ptLast, _ptNew);

                switch (_manOptions)
                {
                    case Manipulator2DOptions.Horiz:
                        V.Y = 0;
                        break;

                    case Manipulator2DOptions.Vert:
                        V.X = 0;
                        break;

                    default:
                        break;
                }

                // Each non-null selected renderable is moved by the constrained step and its
                // change-set entry refreshed.
                foreach (BaseTransform2DLayerRenderable r in _selRndrs.Where(r => r != null))
                {
                    if (r != null)
                    {
                        r.TranslateBy(V);
                        renderables.Add(r);

                        // update changed items
                        r.FillTransformUndoList(_changedItems);
                        _transformed = true;
                    }
                }

                if (!_modifying)
                {
                    // translate DimLine2D & ClosedDimLine
                    OnObjectTransforming(_selRndrs.OfType<BaseTransform2DVHSyncRenderable>().ToList());
                }

                OnObjectTransformingCableDrawing();

                // Recomputes the manipulator origin from the moved renderables and redraws the
                // manipulator at the new place.
                ComputeOrigin(new List<IRenderable>(_selRndrs.OfType<IRenderable>()));

                ShowCurrentManipulator(false);

                // Advances the reference point, so every step translates only the delta since the
                // previous step.
                _ptLast = _ptNew;
            }
        }

        protected override void EndTransform()
        {
            if (!ValidAction())
            {
                return;
            }

            if (_transformed)
            {
                // call here for interactive hosting
                Log.WriteVerbose("OpEndTransform: " + ToString());

                // Only VH-sync renderables get a final transform-state refresh before publishing.
                foreach (BaseTransform2DLayerRenderable r in _selRndrs)
                {
                    if (r is BaseTransform2DVHSyncRenderable selectR)
                    {
                        selectR.FillTransformUndoList(_changedItems);
                    }
                }

                // END THE TRANSLATE
                if (_changedItems != null)
                {
                    List<ChangedItem> changed = new List<ChangedItem>();
                    changed.AddRange(_changedItems.Values);
                    OnObjectTransformed(changed);
                    // The generic transformed event receives a copied list; the cable-drawing end
                    // event then uses the full span from _ptFirst.
                    OnObjectEndTransforCableDrawing();
                }
            }

            _changedItems = null;
        }

        /// <summary>
        /// Any selected occurrence with Translate disabled blocks transforms; otherwise the base
        /// operator decides.
        /// </summary>
        protected override bool ValidAction()
        {
            foreach (IDrawingOccurrence o2d in _selOccs)
            {
                if (o2d.DisabledActions.HasFlag(OccurrenceActionType.Translate))
                {
                    return false;
                }
            }

            return base.ValidAction();
        }

        // for the modify checks has IsolatedNailboard to be ignored
        protected virtual bool ValidActionModify()
        {
            if (_selOccs?.Count == 1)
            {
                if ((_selOccs.FirstOrDefault() is OccCCableUnit))
                {
                    return true;
                }

                if ((_selOccs.FirstOrDefault() is OccCOuterDimension))
                {
                    return true;
                }

                if ((_selOccs.FirstOrDefault() is OccBaseNailboard))
                {
                    return true;
                }
            }

            foreach (IDrawingOccurrence o2d in _selOccs)
            {
                if (o2d.DisabledActions.HasFlag(OccurrenceActionType.Translate))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region BaseSelectSet2DOperator

        protected override void FillSelObjsCache()
        {
            // One call replaces both the renderable and occurrence lists, keeping them paired.
            _selRndrs = _cableDrawing.GetSelectSetRenderables(out _selOccs);
        }

        /// <summary>
        /// Only arrow keys produce a step; any other key returns Vector3.Invalid.
        /// </summary>
        protected override Vector3 PrepareTransformation(Keys manOpt)
        {
            // translate with keyboard
            BaseTransform2DLayerRenderable r = _selRndrs.Where(rndr => rndr != null).FirstOrDefault();

            if (manOpt == Keys.Left || manOpt == Keys.Up || manOpt == Keys.Down || manOpt == Keys.Right)
            {
                // translate with keyboard

                // first time when we press arrow keys
                if (!_transforming)
                {
                    // On the first arrow press the start and last points come from the first
                    // non-null renderable's translation, and any horizontal/vertical constraint is
                    // cleared; later presses update only _ptLast.
                    _ptFirst = _ptLast = (Point3)r.Translation;
                    _manOptions = Manipulator2DOptions.None;
                }
                else
                {
                    _ptLast = (Point3)r.Translation;
                }

                // Example: _ptLast (100,50) with d = 2 and Up gives _ptNew (100,52) and returns
                // (0,2,0).
                float d = PixelsToDistance(4);

                switch (manOpt)
                {
                    case Keys.Up: _ptNew = _ptLast; _ptNew.Y = _ptNew.Y + d; return new Vector3(0f, d, 0f);
                    case Keys.Down: _ptNew = _ptLast; _ptNew.Y = _ptNew.Y - d; return new Vector3(0f, -d, 0f);
                    case Keys.Left: _ptNew = _ptLast; _ptNew.X = _ptNew.X - d; return new Vector3(-d, 0f, 0f);
                    case Keys.Right: _ptNew = _ptLast; _ptNew.X = _ptNew.X + d; return new Vector3(d, 0f, 0f);
                }
            }

            return Vector3.Invalid;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Each pooled link line is removed from the view's collection before being disposed, and
        /// the pool is emptied before base disposal.
        /// </summary>
        public override void Dispose()
        {
            if (_selOccs != null)
            {
                _selOccs.Clear();
                _selOccs = null;
            }

            foreach (R2DLine lLine in _linkLines)
            {
                ((IGraphicsControl2D)_cableDrawing.CurrentView).LinkLines.Remove(lLine);
                lLine.Dispose();
            }
            _linkLines.Clear();
            _linkLines = null;

            base.Dispose();
        }

        #endregion

        #region Attach/Detach handle

        public override void Attach()
        {
            // Forwards to the base only after the constructor has set the gate.
            if (__isInitN)
            {
                base.Attach();
            }
        }

        public override void Detach()
        {
            // Link lines are hidden first so they do not stay drawn once the operator is detached.
            HideAllLinkLines();
            base.Detach();
        }

        protected override void AttachEvents(bool on)
        {
            // Set before the base attaches its own events.
            __nbLevel = true;
            base.AttachEvents(on);

            if (on)
            {
                // register event on occurrence change 
                _cableDrawing.SelectSet.SelectionChanged += SelectSetCD_SelectionChanged;

                // register for occurrence visibility event
                Singleton<EventProvider>.Instance.Register(NamedEvents.Occ_VisibleChanged, Occurrence_VisibleChanged);
            }
            else
            {
                // deregister occurrence visibility event
                if (_State != OperatorState.Ready)
                {
                    Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Occ_VisibleChanged, Occurrence_VisibleChanged);

                    // deregister event on occurrence change 
                    _cableDrawing.SelectSet.SelectionChanged -= SelectSetCD_SelectionChanged;
                }
            }
        }

        #endregion
    }
}
