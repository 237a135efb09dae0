/*
 * Gives graphical occurrences their renderable tree: LoadGraphics reads the linked library part
 * into a 2D root (control-path and nailboard occurrences) or a 3D root (all others), then
 * HandleLoadedGraphics and RecurseRenderable walk that tree level by level. Two flags,
 * _graphicLoaded and _graphicsAttached, decide where renderables are kept: before attachment they
 * wait in child_parent with their intended parent, and after it the organizer holds them in the
 * scene. AttachGraphics drains child_parent and DetachGraphics refills it with the root and its
 * parent, so the two can be called in turn. Visibility, selectability and highlightability go down
 * the renderable tree, and visibility also goes on to slaved occurrences; the class further
 * records transform undo entries, batches edits with a nesting counter, picks library views and
 * answers transformation relations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;


namespace QUADATO.Harness.ProjectCore.Occurrences
{
    /// <summary>
    /// Abstract base: subclasses supply Translation, Rotation and Scale and may override the load
    /// hooks HandleLoadedGraphics, RecurseRenderable, PostHandleLoadedGraphics and
    /// GraphicLoadingFinished.
    /// </summary>
    public abstract class BaseGraphOcc : BaseOccurrence, IGraphicalOccurrence
    {
        /// <summary>
        /// ID of the 2D chunk inside the library part; when null or empty, the 2D branches of
        /// LoadGraphics read no graphics. It is persisted and also exposed as LibPrevId.
        /// </summary>
        [Serialized("2dchunk")]
        protected string _2DChunkID;

        /// <summary>
        /// Persisted anchor state; AfterFullLoaded turns it back into disabled translate and rotate
        /// actions after a document load.
        /// </summary>
        [Serialized("anchored")]
        protected bool _anchored;

        /// <summary>
        /// Nesting depth of BeginEditSpecialRenderables/EndEditSpecialRenderables, read and written
        /// only under lock(this).
        /// </summary>
        private int _editCnt;

        /// <summary>
        /// The three transform parts are read by the undo helpers and by HandleTransformations,
        /// which changes the translation through a property change named Translation.
        /// </summary>
        public abstract Vector3 Translation { get; set; }

        public abstract Vector3 Rotation { get; set; }

        public abstract Vector3 Scale { get; set; }

        #region Overriden Methodes
        [NonSerialized]
        internal Dictionary<IRenderable, IRenderable> child_parent = new Dictionary<IRenderable, IRenderable>();

        public BaseGraphOcc()
            : base(null)
        {
        }

        public BaseGraphOcc(FlexBaseOrganizer workspace)
            : base(workspace)
        {
        }

        /// <summary>
        /// Repairs renderables left without a valid colour after placement. One with exactly one
        /// child takes that child's colour, and one with no children gets the default colour from
        /// settings. One with two or more children keeps its invalid colour.
        /// </summary>
        public void CorrectColorsAfterPlace()
        {
            GetRenderable().ForEach(br =>
                {
                    if (br.Color.IsValid() == false)
                    {
                        if (br.ChildCount == 1)
                        {
                            foreach (var chld in br.Children)
                            {
                                br.Color = chld.Color;
                            }
                        }
                        else if (br.ChildCount == 0)
                        {
                            br.Color = Settings.Common.DefaultColor;
                        }
                    }
                });
        }

        /// <summary>
        /// Special renderables go into the same store as regular ones with no parent. While
        /// unattached they wait in child_parent under a null parent, and AttachGraphics later
        /// places them under the given parent or the view's scene.
        /// </summary>
        public virtual void AddSpecialRenderable(IRenderable br)
        {
            AddRenderable(br, null);
        }

        public virtual void RemoveSpecialRenderable(IRenderable br)
        {
            RemoveRenderable(br);
        }

        public virtual IRenderable GetSpecialRenderable()
        {
            return GetRenderable();
        }

        /// <summary>
        /// Subclasses that keep extra renderables override these, and
        /// BeginEditSpecialRenderables/EndEditSpecialRenderables iterate this list. The base list
        /// holds just the root, which is null before loading.
        /// </summary>
        public virtual List<IRenderable> GetSpecialRenderables()
        {
            return new List<IRenderable>() { GetRenderable() };
        }

        /// <summary>
        /// The root is the first entry of GetRenderables. The result is null before graphics are
        /// loaded or when nothing is registered.
        /// </summary>
        public virtual IRenderable GetRenderable()
        {
            if (_graphicLoaded)
            {
                var l = GetRenderables();

                if (l.Count > 0)
                {
                    return l[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Root first, then its descendants in the order ChildrenFlat yields them; the list is
        /// empty when there is no root.
        /// </summary>
        public virtual IEnumerable<IRenderable> GetAllResponsibleRenderables()
        {
            List<IRenderable> rnds = new List<IRenderable>();

            var rnd = GetRenderable();
            if (rnd is null)
                return rnds;

            rnds.AddRange(rnd.ChildrenFlat().Prepend(rnd));

            return rnds;
        }

        public SceneNode GetSceneNode()
        {

            // Resolves the node in two steps. First the organizer's relation for this occurrence
            // is parsed as a Guid and looked up in the view's node cache. If there is no relation
            // (FirstOrDefault gives Guid.Empty), no GraphicsControl_New view, or no cached node,
            // it falls back to the Node of the first BaseRenderable_New. Guid.Parse throws if a
            // relation ID is not in Guid format.
            var soid = _organizer.GetRndRelations(this).Select(r => Guid.Parse(r.ID)).FirstOrDefault();
            var view = _organizer.CurrentView as GraphicsControl_New;
            SceneNode node = null;
            if (view != null && soid != Guid.Empty)
            {
                node = view.LoadingContext.NodeCache.Find(soid);
            }
            if (node == null)
            {
                // Fallback; the node stays null when no renderable is a BaseRenderable_New.
                node = GetRenderables().OfType<BaseRenderable_New>().Select(r => r.Node).FirstOrDefault();
            }

            return node;
        }

        /// <summary>
        /// loaded geometries on the first load,
        /// can be overriden to implement non-Hoops oritented loading, but keep IGeometryReference base mesh and also graphics loader needs to be modified accordingly
        /// </summary>
        public virtual List<IRenderable> LoadGraphics()
        {
            ITransformRenderable root = null;
            var res = new List<IRenderable>();
            Dictionary<string, string> renumber = null;
            if (_disposing)
            {
                //true if load is after document load and there is a mechanism that would query graphics to load while project is
                //being closed. e.g. queue loading of graphic in document loaded and then not loading because the project is no being closed
                return res;
            }
            // The load runs only when a library ID is set and nothing is loaded yet. Otherwise
            // root stays null and only the two hooks after this block run.
            if ((LibID != null && LibID != String.Empty) && _graphicLoaded == false)
            {

                var guidVer = new GUIDVer(LibID, (short)LibVersion);
                var libEntity = GetLibEntity();

                // Opens a storage handle and keeps it in _libPartHandle; LoadGraphics does not
                // close it, and FinalizeLoadGraphic does. sharedGeoCache is the current view's
                // scene manager, or null when there is no organizer or view.
                int libEntityId = OpenLibPart();
                var sharedGeoCache = _organizer != null && _organizer.CurrentView is not null ? _organizer.CurrentView.SceneManager : null;

                // Branch order matters: control-path graphics are checked first, then nailboard,
                // and every other occurrence gets a 3D root.
                if (this is OccCGraphBase)
                {
                    if (this is OccCControlPathEndSymbol)
                    {
                        // An end symbol reuses its registered connector symbol root when there is
                        // one; otherwise it creates a black one.
                        root = GetRenderable() as R2DCConnectorSymbol;
                        root ??= new R2DCConnectorSymbol(FlexColor.Black);
                    }
           
                    // Without a chunk ID no 2D graphics are read and renumber stays null, a case
                    // GetOldID handles by returning an empty string.
                    if (_2DChunkID.IsNullOrEmpty() == false)
                        LibPartLoader.LoadEntityGraphics2D(sharedGeoCache, libEntityId,
                    LibraryPool.LibraryProvider.StorageRead, root, true, out renumber, guidVer.ToString(), _2DChunkID);
                }

                else if (this is OccBaseNailboard)
                {

                    if (libEntity is LeadingPart)
                    {
                        root = new R2DRootStatic();
                    }
                    if (this is OccBaseNailboard)
                    {
                        root = new R2DRootSymbol();
                    }
                    if (_2DChunkID.IsNullOrEmpty() == false)
                        LibPartLoader.LoadEntityGraphics2D(sharedGeoCache, libEntityId,
                    LibraryPool.LibraryProvider.StorageRead, root, true, out renumber, guidVer.ToString(), _2DChunkID);
                }
                else
                {
                    
                    //3D module
                    var r3d = new R3DEmpty(false, _organizer.CurrentView, _organizer.CurrentView);
                  
                    // The root is named after the occurrence, or "load.root" when the occurrence
                    // has no name.
                    r3d.Name = Name ?? "load.root";
                    root = r3d;
                  
                    // The loading context is passed only when the view is a GraphicsControl_New;
                    // otherwise null is handed over.
                    LibPartLoader.LoadEntityGraphics3D(sharedGeoCache, (_organizer?.CurrentView as GraphicsControl_New)?.LoadingContext, libEntityId,
                          LibraryPool.LibraryProvider.StorageRead, root, true, out renumber, guidVer, true);



                    // Gives the renderables visited by root.ForEach this occurrence's library pool
                    // before the root is registered.
                    root.ForEach(InitRenderableDuringLoad);

                    var n = ((BaseRenderable_New)root).Node;


                    // Registers the root only when the renderable cache has no entry for its ID,
                    // so the same root is not registered twice.
                    if (RenderableConfig.RenderableCache.Find((((BaseRenderable_New)root).ID)) is null)
                    {
                        ((BaseRenderable_New)root).Register();
                    }
                    if (n.Loader != null)
                    {
                        n.AllSubNodes().ForEach(n => n.Geometries.OfType<IGeometryReference>().Select(g => g.GetSharedGeometry(n)).ForEach(g => g.IsSaved = true));
                    }
                }

                // Set before the handlers run, because GetRenderable and GetRenderables return
                // nothing while this flag is false.
                _graphicLoaded = true;

                // This cast needs the loader to return a DictionaryBidirectional or null; a plain
                // Dictionary would raise InvalidCastException. The root is handled at level -1,
                // and RecurseRenderable then handles its children from level 0.
                var biRenumber = (DictionaryBidirectional<string, string>)renumber;
                HandleLoadedGraphics(root, biRenumber, -1);
                RecurseRenderable(root, biRenumber, 0);
            }
            // Both hooks run on every call, including calls where nothing was loaded, so overrides
            // must accept a null root.
            PostHandleLoadedGraphics(root);
            GraphicLoadingFinished();
            return res;
        }

        public virtual List<IRenderable> LoadGraphics(string chunkId)
        {
            // Storing the chunk first lets LoadGraphics use it. Because _2DChunkID is persisted,
            // the chosen chunk stays with the occurrence.
            this._2DChunkID = chunkId;
            return LoadGraphics();
        }

        /// <summary>
        /// should be prefered over LoadGraphics+AttachGraphics, as it takes full advantage of render grouping feature in after process
        /// </summary>
        public List<IRenderable> LoadAndAttach(IRenderable parent = null)
        {
            // Loading first leaves the new renderables in child_parent, so AttachGraphics can
            // place all of them in one pass.
            var res = LoadGraphics();
            AttachGraphics(parent);

            return res;
        }


        public virtual void AddRenderable(IRenderable renderable, IRenderable parent)
        {
            // Any added renderable counts as loaded graphics, so GetRenderables starts reporting
            // it.
            _graphicLoaded = true;
            // There are three states. When attached, the renderable is registered with the
            // organizer and added under parent unless it is already attached or contained. When
            // not attached but the renderable already is, the occurrence switches to attached and
            // only registers it. Otherwise it is parked in child_parent until AttachGraphics;
            // Dictionary.Add throws if the same renderable is parked twice.
            if (_graphicsAttached)
            {
                _organizer.AddRenderable(this, renderable);
                if (parent != null && renderable.Attached == false && parent.Contains(renderable) == false)
                {
                    parent.Add(renderable);
                }
            }
            else if (!_graphicsAttached && renderable.Attached)
            {
                _graphicsAttached = true;
                _organizer.AddRenderable(this, renderable);
            }
            else if (!_graphicsAttached)
            { //during the load
                child_parent.Add(renderable, parent);
            }

        }

        public virtual void RemoveRenderable(IRenderable br)
        {
            // Mirrors AddRenderable. When attached, the renderable is unregistered and detached
            // from its parent. When not attached but the renderable sits in a tree, it is dropped
            // from the pending map and from its parent. Otherwise only the pending entry is
            // removed.
            if (_graphicsAttached)
            {
                _organizer?.RemoveRenderable(this, br);
                if (br.Attached && br.Parent != null)
                {
                    br.Parent.Remove(br);
                }
            }
            else if (!_graphicsAttached && br.Attached)
            {
                if (child_parent.ContainsKey(br))
                {
                    child_parent.Remove(br);
                }
                if (br.Parent != null)
                {
                    br.Parent.Remove(br);
                }
            }
            else if (child_parent != null && child_parent.ContainsKey(br))
            {
                child_parent.Remove(br);
            }
        }

        public virtual void UpdateRenderable()
        {
            var rndr = GetRenderable();
            if (rndr != null)
            {
                // Setting RenderableUpdateType.All before Update makes the root refresh every
                // aspect, not just a single one.
                rndr._needUpdate = RenderableUpdateType.All;
                rndr.Update();
            }
        }

        public virtual bool IsGraphicsAttached()
        {
            return _graphicsAttached;
        }

        public void FinalizeLoadGraphic()
        {
            // Pairs with the OpenLibPart call in LoadGraphics; call it once loading is done to
            // release the storage handle.
            CloseLibPart();
        }

        /// <summary>
        /// Open a libpart handle for use with library spooler
        /// </summary>
        public int OpenLibPart()
        {
            // When there is no storage reader, -1 is both stored as the handle and returned.
            return _libPartHandle = LibraryPool.LibraryProvider.StorageRead?.StorageOpenRead(new GUIDVer(LibID, LibVersion)) ?? -1;
        }

        /// <summary>
        /// Close the libpart handle used with library spooler
        /// </summary>
        protected void CloseLibPart()
        {
            LibraryPool.LibraryProvider.StorageRead?.StorageClose(_libPartHandle, false);
            // The handle is reset to 0 after closing.
            _libPartHandle = 0;
        }
        
        /// <summary>
        /// Covers each root and every descendant that is a BaseRenderable_New; other renderables
        /// are skipped.
        /// </summary>
        public void ClearRenderableData()
        {
            // without releasing the indices, also the node will be released on demand, forcing costly regeneration during resize
            foreach (var node in GetRenderables().SelectMany(r => r.ChildrenFlat().Prepend(r)).OfType<BaseRenderable_New>())
            {
                node.Node.ClearData();
            }
        }

        public void SetSelectableWithoutChildren(bool value)
        {
            // Unlike Selectable, this sets the flag on the root only and leaves children
            // unchanged. A value equal to the current one does nothing, including no dirty mark.
            if (_selectable != value)
            {
                var rndr = GetRenderable();

                if (rndr is not null)
                {
                    rndr.Selectable = value;
                }
                _selectable = value;
                SetDocumentDirty();
            }
        }

        public virtual void AddToTransformUndoList(Dictionary<string, ChangedItem> changeItems)
        {
            // Call before the transform: the old values are taken now, and FillTransformUndoList
            // later sets the new ones. Keys are FullPath plus T, R or S, and Add throws if this
            // occurrence is already in the map.
            changeItems.Add(FullPath + "T", new ChangedItem(this, "Translation", Translation, Vector3.Zero, false));
            changeItems.Add(FullPath + "R", new ChangedItem(this, "Rotation", Rotation, Vector3.Zero, false));
            changeItems.Add(FullPath + "S", new ChangedItem(this, "Scale", Scale, Vector3.Zero, false));
        }

        public virtual void FillTransformUndoList(Dictionary<string, ChangedItem> changeItems)
        {
            // Only entries created by AddToTransformUndoList are filled; missing keys are skipped
            // without error.
            if (changeItems.ContainsKey(FullPath + "T")) changeItems[FullPath + "T"].NewValue = Translation;
            if (changeItems.ContainsKey(FullPath + "R")) changeItems[FullPath + "R"].NewValue = Rotation;
            if (changeItems.ContainsKey(FullPath + "S")) changeItems[FullPath + "S"].NewValue = Scale;
        }

        #endregion

        #region Editing support
        /// <summary>
        /// Non-zero if editing changes to renderables are to be batched
        /// </summary>
        protected bool RndUpdateSuspended
        {
            get
            {
                bool res;
                // True while at least one BeginEditSpecialRenderables call has no matching End
                // call.
                lock (this)
                {
                    res = (_editCnt > 0);
                }
                return res;
            }
        }

        /// <summary>
        /// start editing of special renderables of this occurrence
        /// </summary>
        public void BeginEditSpecialRenderables()
        {
            lock (this)
            {
                // Only the outermost call starts editing. Example: Begin, Begin, End, End moves
                // the counter 0→1→2→1→0. OnBeginningOfEdit and BeginEdit run at the first step,
                // and EndEdit and OnEditingEnded run at the last. The hook runs before BeginEdit.
                if (_editCnt++ == 0)
                {
                    OnBeginningOfEdit();
                    foreach (var br in GetSpecialRenderables())
                        br.BeginEdit();
                }
            }
        }

        /// <summary>
        /// base class overridable function for actions needed before rnds update disabled
        /// </summary>
        protected virtual void OnBeginningOfEdit()
        {
            //nop
        }

        /// <summary>
        /// finish editing of special renderables of this occurrence
        /// </summary>
        public void EndEditSpecialRenderables()
        {
            lock (this)
            {
                // Calls must pair with BeginEditSpecialRenderables. Only the call that brings the
                // counter back to zero ends editing, and OnEditingEnded runs after EndEdit.
                if (--_editCnt == 0)
                {
                    foreach (var br in GetSpecialRenderables())
                        br.EndEdit();

                    OnEditingEnded();
                }
            }
        }

        /// <summary>
        /// base class overridable function for actions needed after rnds update reenabled
        /// </summary>
        protected virtual void OnEditingEnded()
        {
            //nop
        }
        #endregion

        #region Internal
        /// <summary>
        /// Hook with no base behaviour. LoadGraphics and InvokePostHandlers call it after the tree
        /// walk and then call GraphicLoadingFinished.
        /// </summary>
        protected virtual List<IRenderable> PostHandleLoadedGraphics(IRenderable root)
        {
            return null;
        }

        protected virtual void GraphicLoadingFinished()
        {
        }

        protected virtual void HandleLoadedGraphics(IRenderable br, DictionaryBidirectional<string, string> renumber, int level)
        {
            // Level -1 marks the root, which is registered through AddRenderable with no parent;
            // deeper levels are left to overrides. renumber may be null.
            if (level == -1)
            {
                AddRenderable(br, null);
            }
        }

        public override bool VisibleByUser
        {
            get
            {
                return (_visibleByUser);
            }
            set
            {
                // Stores the flag without touching renderables, then passes old and new values to
                // parent-dependent slaves and the new value to decoration sets.
                var oldVal = _visibleByUser;
                _visibleByUser = value;
                PropagateVisibilityByUserToParentDependent(value, oldVal);
                PropagateVisibilityByUserToDecorationSet(value);
            }
        }

        public override bool Visible
        {
            get
            {
                return (_visible);
            }
            set
            {
                // oldVal is captured before SetVisibility changes _visible. So OnVisibleChanged
                // fires only on a real change, while propagation runs on every set.
                var oldVal = _visible;
                SetVisibility(value);
                PropagateVisibilityToParentDependent(value, oldVal);
                PropagateVisibilityToDecorationSet(value);

                if (oldVal != _visible)
                    OnVisibleChanged();
            }
        }

        protected void PropagateVisibilityToDecorationSet(bool value)
        {
            // Cable units and sub-harnesses do not pass visibility to decoration sets. Every other
            // occurrence sets the flag on each slaved OccNDecorationSet.
            if (this is not OccCCableUnit
                && this is not OccNSubHarness)
            {
                foreach (var item in _organizer.GetSlavedOccsIs<OccNDecorationSet, OccNDecorationSet>(this))
                    item.Visible = value;
            }
        }

        protected void PropagateVisibilityByUserToDecorationSet(bool value)
        {
            if (this is not OccCCableUnit
                && this is not OccNSubHarness)
            {
                foreach (var item in _organizer.GetSlavedOccsIs<OccNDecorationSet, OccNDecorationSet>(this))
                    item.VisibleByUser = value;
            }
        }

        protected void PropagateVisibilityByUserToParentDependent(bool value, bool oldVal)
        {
            // Propagation happens only with AutoPropagateVisibility set; each slaved
            // IParentDependent receives this occurrence with the old and new values.
            if (AutoPropagateVisibility)
            {
                foreach (var item in _organizer.GetSlavedOccsIs<IParentDependent, IParentDependent>(this))
                    (item).VisibilityByUserChanged(this, oldVal, value);
            }
        }
        
        protected void PropagateVisibilityToParentDependent(bool value, bool oldVal)
        {
            if (AutoPropagateVisibility)
            {
                foreach (var item in _organizer.GetSlavedOccsIs<IParentDependent, IParentDependent>(this))
                    (item).VisibilityChanged(this, oldVal, value);
            }
        }

        public override void AttachGraphics(IRenderable parent = null)
        {
            // A second call while attached returns at once.
            if (_graphicsAttached == true)
                return;

            if (_graphicLoaded == true)
            {
                // With an empty pending map and an explicit parent, the organizer's unattached
                // renderables are added under parent. Otherwise each pending renderable is
                // registered and placed under the first of these that exists: the given parent,
                // its stored parent, the view's scene. A renderable already contained is not added
                // twice.
                if (child_parent.Count == 0 && parent != null)
                {
                    _organizer.GetRenderables(this).Where(br => !br.Attached).ForEach(br =>
                    {
                        parent.Add(br);
                    });
                }
                else
                    foreach (var item in child_parent)
                    {
                        _organizer.AddRenderable(this, item.Key);

                        var p = parent ?? item.Value ?? _organizer.CurrentView.Scene;
                        if (!p.Contains(item.Key))
                            p.Add(item.Key);
                    }
                // Cleared because, once attached, GetRenderables reads from the organizer instead
                // of this map.
                child_parent.Clear();
            }

            // Set even when nothing was loaded. Then every slaved BaseGraphOcc that implements
            // IParentDependent is told that this occurrence's graphics are attached.
            _graphicsAttached = true;
            foreach (var item in _organizer.GetSlavedOccsIs<BaseGraphOcc, BaseGraphOcc>(this))
            {
                if (item is IParentDependent pd)
                    pd.UpdateAfterGraphicAttached(this);
            }

        }

        public override void ReAttachGraphics(IRenderable parent = null)
        {
            // Moves the root to parent, which defaults to the parent organizer's scene. It returns
            // without change when no scene is available, there is no root, or the root is already
            // under parent.
            if (parent == null)
            {
                if (ParentOrganizer == null || ParentOrganizer.CurrentView == null || ParentOrganizer.CurrentView.Scene == null)
                    return;
                parent = ParentOrganizer.CurrentView.Scene;
            }
            var rndr = GetRenderable();
            if (rndr == null || rndr.Parent == parent)
                return;

            DetachGraphics();
            AttachGraphics(parent);
        }

        public override void DetachGraphics()
        {
            if (_graphicsAttached == false)
                return;

            // Only the root is recorded, together with its current parent, so a later
            // AttachGraphics(null) puts it back under that parent, or under the scene if it had
            // none. While disposing, the root is unregistered but left in its parent.
            child_parent.Clear();

            var rnd = GetRenderable();
            if (rnd != null)
            {
                child_parent.Add(rnd, rnd.Parent);
                _organizer.RemoveRenderable(this, rnd);

                if (rnd.Attached == true && rnd.Parent != null && !_disposing)
                {
                    rnd.Parent.Remove(rnd);
                }
            }
            _graphicsAttached = false;
        }

        public override object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Dispose()
        {
            if (!_disposed)
            {
                // _disposing is set first, so later LoadGraphics calls return at once and
                // DetachGraphics leaves the root in its parent. Without fast dispose it detaches
                // and then disposes the root; child_parent becomes null in both cases.
                _disposing = true;

                if (!__fastDispose)
                {
                    if (_graphicsAttached)
                        DetachGraphics();

                    if (_graphicLoaded)
                    {
                        var rndr = GetRenderable();
                        if (rndr != null)
                        {
                            rndr.Dispose();
                        }
                    }
                }
                child_parent = null;
                base.Dispose();
            }
        }
        
        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);

            var rndr = GetRenderable();
            // After loading, the occurrence adopts the root's visibility when they differ, setting
            // both _visible and _visibleByUser. It then reapplies the persisted anchor to the
            // disabled actions.
            if (rndr != null && rndr.Visible != _visible)
            {
                _visibleByUser = _visible = rndr.Visible;
            }
            if (_anchored)
            {
                SetAchor();
            }
            else
            {
                UnSetAchor();
            }
        }

        public override bool ShowProperty(string name)
        {
            // The debug property is shown only while RedPillMod.IsActive; every other name goes to
            // the base.
            if (name == "DBG_Renderable_GS_ID")
                return RedPillMod.IsActive;
            return base.ShowProperty(name);
        }

        #endregion

        #region Dependent on IParentDependent
        /// <summary>
        /// should be implemented by occ that doesnt inherit from bases that enable it like BaseLibHostedGraphOcc and it is used in a spatial relation
        /// </summary>
        public virtual bool ShowHideShowAllButMeAvailable => true;
        #endregion Dependent on IParentDependent

        #region API - old property n methode

        [
                ApiProperty
                (
                ApiName = "Anchored",
                DocumentationFile = "../../Documentation/docsOccProperties.xml",
                DocumentationPath = "docs/members[@name='Properties']/Anchored/*",
                PropertyType = "BooleanProperty",
                IsReadOnly = false,
                Style = PropertyStyle.Hidden,
                DataRequest = ApiDataReaderRequest.Write
                ),
                Editable
                (
                Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnchorEdit",
                Name = "pgnAnchored",
                Description = "pgdAnchored",
                Category = "pgcPosition"
                ),
                ForceLoad
                ]
        public override bool Anchored
        {
            get
            {
                return _anchored;
            }
            // Besides storing the field, the setter updates the disabled actions, lets the
            // organizer refresh command availability, raises OnAnchorChanged and marks the
            // document dirty. It does all of this even when the value is unchanged.
            set
            {
                _anchored = value;
                if (value)
                {
                    SetAchor();
                }
                else
                {
                    UnSetAchor();
                }

                ParentOrganizer?.OnUpdateCommandAvailability();

                //note:avoid this mechanism for non app wide/global featurs/functions
                OnAnchorChanged();
                //one action alert
                SetDocumentDirty();
            }
        }

        public string LibPrevId
        {
            // Same field as _2DChunkID under another name.
            get
            {
                return _2DChunkID;
            }
            set
            {
                _2DChunkID = value;
            }
        }

        #endregion API - old property

        #region Rendering
        /// <summary>
        /// Reads and writes reach the root only when attached and the root is an
        /// ITransformRenderable. Otherwise the getter returns Matrix4Transform.Invalid and the
        /// setter does nothing.
        /// </summary>
        public virtual Matrix4Transform Transform
        {
            get
            {
                if (_graphicsAttached)
                {
                    var rndr = GetRenderable() as ITransformRenderable;
                    if (rndr != null)
                    {
                        return rndr.Transform;
                    }
                }
                return Matrix4Transform.Invalid;
            }
            set
            {
                if (_graphicsAttached)
                {
                    var rndr = GetRenderable() as ITransformRenderable;
                    if (rndr != null)
                    {
                        rndr.Transform = value;
                    }
                }
            }
        }

        [Editable(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get
            {
                return _selectable;
            }
            set
            {
                // Acts only on a change: it applies the value to the root and every descendant,
                // stores it and marks the document dirty.
                if (_selectable != value)
                {
                    var rndr = GetRenderable();
                    if (rndr != null)
                    {
                        SetRndrsSelectability(rndr, value);
                    }
                    _selectable = value;

                    //one action alert
                    SetDocumentDirty();
                }
            }
        }

        public override bool Highlightable
        {
            get
            {
                return base.Highlightable;
            }
            set
            {
                // Same pattern as Selectable, with the value stored in the base property.
                if (base.Highlightable != value)
                {
                    var rndr = GetRenderable();
                    if (rndr != null)
                    {
                        SetRndrsHighlightability(rndr, value);
                    }
                    base.Highlightable = value;

                    //one action alert
                    SetDocumentDirty();
                }
            }
        }

        [Editable(Name = "Rnd_GsID", Category = "DEBUG", Description = "Hoops Segment Key", Editor = "QUADATO.Harness.Graphics.Hoops.Diagnostics.RenderableDebugInfo, QUADATO.Harness.Graphics.Hoops", LRSable = false)]
        public long DBG_Renderable_GS_ID
        {
            get
            {
                var rndr = GetRenderable();
                // Returns 0 when there is no root renderable.
                if (rndr != null)
                {
                    return rndr.GS_ID;
                }
                return 0;
            }
        }

        [Editable(Name = "VisibleByUser", Category = "DEBUG", Description = "VisibleByUser", LRSable = false)]
        public bool DBG_VisibleByUser => VisibleByUser;

        #endregion

        #region Rendering virtual
        protected virtual void InitRenderableDuringLoad(IRenderable ir)
        {
            // Called for the renderables of a 3D load before the root is registered; overrides can
            // prepare them further.
            ir.LibPool = LibraryPool;
        }

        protected virtual void SetVisibility(bool visible)
        {
            // No-op when unchanged. It marks the document dirty and pushes the value through the
            // root tree before storing it.
            if (_visible != visible)
            {
                SetDocumentDirty();
                var rndr = GetRenderable();
                if (rndr != null)
                {
                    SetRndrsVisibility(rndr, visible);
                }
                _visible = visible;
            }
        }

        protected virtual void SetRndrsVisibility(IRenderable rndr, bool visible)
        {
            // Recursive: sets the renderable, then each child, depth first.
            rndr.Visible = visible;
            foreach (var rndrChild in rndr.Children)
            {
                SetRndrsVisibility(rndrChild, visible);
            }
        }
        #endregion

        #region Util

        protected string GetNewID(string oldID, Dictionary<string, string> renumber)
        {
            string res = "";

            // TryGetValue overwrites res with null when oldID is missing, so unknown IDs give
            // null, not an empty string.
            renumber.TryGetValue(oldID, out res);

            return res;
        }

        protected string GetOldID(string newID, DictionaryBidirectional<string, string> renumber)
        {
            string res;

            // Reverse lookup through the second key of the bidirectional map; a null map or an
            // unknown new ID yields String.Empty.
            if (renumber != null && renumber.TryGetBySecond(newID, out res))
            {
                return res;
            }
            else
            {
                return String.Empty;
            }
        }

        protected virtual Image LoadImage<T>() where T : IRenderable, new()
        {
            Image res = null;

            // Loads the part's image into a temporary T and keeps only its first child. If that
            // child is an Image, it is renamed to the library GUID, added to the image library
            // unless an image of that name is already there, and returned. Otherwise the result is
            // null.
            if (LibID != null && LibID != String.Empty)
            {
                var libEntity = GetLibEntity();
                IRenderable r2d = new T();

                try
                {
                    var guidVer = new GUIDVer(LibID, (short)LibVersion);
                    var libentId = OpenLibPart();

                    try
                    {
                        Dictionary<string, string> renumber = null;
                        GraphicsControl_New ctrl = null;
                        if (_organizer != null && _organizer.CurrentView != null && _organizer.CurrentView is GraphicsControl_New)
                            ctrl = _organizer.CurrentView as GraphicsControl_New;

                        LibPartLoader.LoadEntityGraphicsImage(_organizer != null && _organizer.CurrentView != null ? _organizer.CurrentView.SceneManager : null, ctrl != null ? ctrl.LoadingContext : null, libentId,
                            LibraryPool.LibraryProvider.StorageRead, r2d, true, ref renumber, guidVer);
                    }
                    finally
                    {
                        // Closes the handle opened just above even if the loader throws.
                        CloseLibPart();
                    }

                    foreach (var child in r2d.Children)
                    {
                        if (child is Image img)
                        {
                            img.Name = libEntity.GuidVer.GUID;
                            if (GraphicsLibrary.Instance.ImageLibrary != null &&
                                GraphicsLibrary.Instance.ImageLibrary.ContainsImage(img.Name) == false)
                            {
                                GraphicsLibrary.Instance.ImageLibrary.AddImage(img);
                            }
                            res = img;
                        }
                        // The loop stops after the first child, whether or not it is an Image.
                        break;
                    }
                }
                finally
                {
                    // Runs whether or not loading succeeded, so the temporary root is always
                    // emptied and disposed.
                    r2d.ClearChildrenOnly();
                    r2d.Dispose();
                }
            }
            return res;
        }

        protected void InvokePostHandlers(IRenderable br)
        {
            // Runs the post-load sequence of LoadGraphics for a tree built elsewhere, at most
            // once: the flag set here makes later calls do nothing. renumber is null throughout.
            if (_graphicLoaded == false)
            {
                _graphicLoaded = true;

                HandleLoadedGraphics(br, null, -1);
                RecurseRenderable(br, null, 0);
                PostHandleLoadedGraphics(br);
                GraphicLoadingFinished();
            }
        }
        #endregion

        #region Util - Internals
        void SetAchor()
        {
            // Anchoring adds Translate and Rotate to the disabled actions and keeps the other
            // flags.
            _disabledActions |= OccurrenceActionType.Translate |
                                            OccurrenceActionType.Rotate;
        }

        void UnSetAchor()
        {
            // Unanchoring resets to the default set, so flags disabled by other means are replaced
            // as well.
            _disabledActions = GetDefaultDisabledActions();
        }

        private void SetRndrsSelectability(IRenderable rndr, bool selectable)
        {
            rndr.Selectable = selectable;
            foreach (var rndrChild in rndr.Children)
            {
                SetRndrsSelectability(rndrChild, selectable);
            }
        }

        private void SetRndrsHighlightability(IRenderable rndr, bool highlightable)
        {
            rndr.Highlightable = highlightable;
            foreach (var rndrChild in rndr.Children)
            {
                SetRndrsHighlightability(rndrChild, highlightable);
            }
        }

        #endregion

        #region private
        protected List<IRenderable> GetRenderables()
        {
            List<IRenderable> l = null;

            l = new List<IRenderable>();

            // Before loading the list is empty. Loaded but unattached, it holds the keys of
            // child_parent. Attached, it holds the organizer's renderables for this occurrence, or
            // is empty without an organizer. Each call returns a new list.
            if (_graphicLoaded)
            {
                if (_graphicsAttached == false)
                {
                    if (child_parent != null)
                    {
                        foreach (var item in child_parent)
                        {
                            l.Add(item.Key);
                        }
                    }
                }
                else
                {
                    if (_organizer == null)
                    {
                        return new List<IRenderable>();
                    }
                    foreach (var br in _organizer.GetRenderables(this))
                    {
                        l.Add(br);
                    }
                }
            }

            return l;
        }

        protected virtual void RecurseRenderable(IRenderable parent, DictionaryBidirectional<string, string> biRenumber, int level)
        {
            // Children are copied first so handlers can change parent's children during the walk.
            // The root's children get level 0, grandchildren level 1, and so on.
            var chlds = new List<IRenderable>();
            chlds.AddRange(parent.Children);
            foreach (IRenderable br in chlds)
            {
                HandleLoadedGraphics(br, biRenumber, level);
                RecurseRenderable(br, biRenumber, level + 1);
            }
        }
        #endregion

        public static View GetCableDrawingView(LibEntity libEntity, LibPoolBase libPool)
        {
            return GetView(libEntity, libPool, ViewDocumentType.CableDrawing);
        }

        public static View GetNailboardView(LibEntity libEntity, LibPoolBase libPool)
        {
            return GetView(libEntity, libPool, ViewDocumentType.Nailboard);
        }

        public static View GetView(LibEntity libEntity, LibPoolBase libPool, string name)
        {
            // Takes views whose ID equals name and prefers a 2D one, else the first match. The
            // result is null for a null entity or no match. LoadViews runs before each lookup.
            if (libEntity == null)
            {
                return null;
            }
            libEntity.LoadViews(libPool.LibraryProvider);
            var l = libEntity.Views.Where(v => v.ID == name).ToList();
            return l.FirstOrDefault(v => v.Is2D) ?? l.FirstOrDefault();
        }

        public static View GetView(LibEntity libEntity, LibPoolBase libPool, ViewDocumentType viewDocumentType)
        {
            // Considers only 2D views and takes the first of the requested document type. If there
            // is none, a request with the CableDrawing flag falls back to a cable drawing view,
            // and any other request to the first 2D view. Example: asking for Nailboard on an
            // entity whose only 2D view is a cable drawing returns that view.
            if (libEntity == null)
            {
                return null;
            }
            libEntity.LoadViews(libPool.LibraryProvider);
            var l = libEntity.Views.Where(v => v.Is2D).ToList();
            var r = l.FirstOrDefault(v => v.IsDocumentType(viewDocumentType));
            if (r is null && viewDocumentType.HasFlag(ViewDocumentType.CableDrawing))
                r = l.FirstOrDefault(v => v.IsDocumentType(ViewDocumentType.CableDrawing)) ?? l.FirstOrDefault();
            else if (r is null)
                r = l.FirstOrDefault();
            return r;
        }

        /// <summary>
        /// Shared answer of the graphical occurrences that follow the transformation of the
        /// occurrence they hang on (pin, connector, leading part, annotation...): the occurrence
        /// takes the move as a change of its translation, and the same action with the same data
        /// goes on to its own related objects.
        /// </summary>
        protected internal List<DynamicCommandItem> HandleTransformations(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action,
            RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            var ret = new List<DynamicCommandItem>();
            // Outputs start as copies of the inputs and outContinue stays true, so the relation
            // goes on unchanged unless the action is changed below.
            outForcedInvoker = forcedInvoker;
            outContinue = true;
            outAction = action;
            outData = data;

            // Selection and activation only pass on; the geometry does not change.
            if (action == RelationAction.Selection || action == RelationAction.Activation)
                return ret;
            // A moved control point tells its paths through Modify (OccControlPath.SendSignal).
            if (this is Designer.OccControlPoint)
                outAction = RelationAction.Modify;

            // A move: the occurrence's translation, as it stood before the move (snapshot), changes by
            // the move's delta, through a property change (undone with the move).
            var from = _internalCustomStorage is TransformSnapshot ts ? ts.Translation.ToVector3() : Translation;
            // Each Translation change becomes a new absolute value. Example: from (10,0,0), a
            // change from old (0,0,0) to new (2,1,0) gives a ChangedItem from (10,0,0) to
            // (12,1,0). data that is not a ChangedItem sequence yields no command.
            var moves = (data as IEnumerable<ChangedItem>)?.Where(i => i.PropertyName == "Translation")
                .Select(i => new ChangedItem(this, "Translation", from, from + ((Vector3)i.NewValue - (Vector3)i.OldValue))).ToList();
            if (moves?.Count > 0)
                ret.Add(new DynamicCommandItem(this, DynamicCommands.CmdPropertyChange, moves));
            return ret;
        }
    }
}
