/*
 * Abstract base for organizer documents. Each keeps its occurrences and their links in a
 * FlexOrganizerData object held in _data. That object has three relation stores:
 * organizer-to-occurrence structure links (RelOrg_Occ), occurrence-to-occurrence links
 * (RelOcc_Occ) and occurrence-to-renderable links (RelOcc_Rend). Queries turn relation IDs into
 * occurrences through the global SelfControler lookup, then keep only those IsOccRegistered
 * confirms belong to this organizer. Changes raise named events on the EventProvider singleton so
 * a tree view can mirror them, and then call OnDataModified, which also clears the value cache.
 * Attaching a graphics control through CurrentView hooks its scene dirty events and creates the
 * selection sets. ReadData and WriteData move _data and the scene through the document file, and
 * MutateData renumbers IDs forward and back.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using Image = System.Drawing.Image;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Common.Autocheck;

namespace QUADATO.Harness.ProjectCore
{
	/// <summary>
    ///     Base class for every organizer
    ///     Every organizer depends on BaseOrganizerData which holds all necessary relations and graphical engine
    /// </summary>
    public abstract class FlexBaseOrganizer : FlexProjectEntity<FlexBaseOrganizer>, IAutocheckContext
    {
        /// <summary>
        /// Called from both constructors, so an override runs before the derived constructor body;
        /// it must not rely on anything that body sets.
        /// </summary>
        public abstract FlexOrganizerData GetOrganizerData();
        public abstract string GetOrganizerDataName();
        public abstract CameraBase CreatePreviewCamera(bool fit);
        public abstract FlexVariant Variant { get; }
        /// <summary>
        /// Called by WriteData only while a view is attached, with a progress handler that scales
        /// reported progress into the first third of the save.
        /// </summary>
        protected abstract void WriteSceneData(IGraphicsControl ctr, IFlexWriter flxWriter, ProgressHandler progressHandler);
        /// <summary>
        /// Called by ReadData only when graphics are loaded; the result becomes _renderableRoot,
        /// which LoadSceneGraphics fills and StoreRenderables then snapshots.
        /// </summary>
        protected abstract IRenderable CreateSceneManagerRoot();

        #region private response to demands
        /// <summary>
        /// Raised only from OnDataModified, and only while RaiseOnDataModified is true.
        /// </summary>
        public event DocChangedEventHandler DataModified;
        public event UpdateCommandAvailabilityHandler UpdateCommandAvailability;
        public event TreeviewIDsChnagedEventHandler TreeviewIDsChanged;
        public event ClearHistoryEventHandler ClearUndoHistory;
        public event EventHandler<EventArgs<BaseOccurrence>> OccurrenceRemoved;
        public event TreeViewReloadHandler TreeViewReloadRequired;

        /// <summary>
        /// Each raiser checks for subscribers first, so calling it with no handler attached does
        /// nothing.
        /// </summary>
        public void OnTreeViewReloadRequired() { if (TreeViewReloadRequired != null) TreeViewReloadRequired(this); }
        public void OnClearHistory() { if (ClearUndoHistory != null) ClearUndoHistory(this); }
        public void OnTreeviewIDsChanged(TreeviewIDsChangedEventArg args) { if (TreeviewIDsChanged != null) TreeviewIDsChanged(this, args); }
        public void OnUpdateCommandAvailability() { if (UpdateCommandAvailability != null) UpdateCommandAvailability(this); }

        /// <summary>
        /// The value cache is cleared before the RaiseOnDataModified check. A change made with
        /// notifications switched off still drops cached values, so later reads never see values
        /// computed before the change.
        /// </summary>
        public void OnDataModified(DocChangedEventArg args)
        {
            ClearValueCache();
            if (_raiseOnDataModified)
            {
                if (DataModified != null) DataModified(this, args);
            }
        }

        /// <summary>
        /// Called last in RemoveOccurrence, after every relation of the occurrence is gone, so
        /// handlers already see it detached.
        /// </summary>
        protected virtual void OnOccurrenceRemoved(BaseOccurrence bo)
        {
            if (OccurrenceRemoved != null) OccurrenceRemoved(this, new EventArgs<BaseOccurrence>(bo));
        }

        #endregion

        /// <summary>
        /// All relation stores live here. DisposeData sets it to null, and ReadData replaces it
        /// with the deserialized object, so members that test it for null treat null as "organizer
        /// not loaded".
        /// </summary>
        protected FlexOrganizerData _data = null;
        protected QUADATO.Harness.Core.Commands.CommandInvoker _commandInvoker = null;

        /// <summary>
        /// Null means no graphics control is attached. Renumbering, preview creation and scene
        /// writing all skip their scene work in that case.
        /// </summary>
        private IGraphicsControl _currentView = null;
        private Camera _camera = null;

        /// <summary>
        /// Created together with _highlightSet by SetUpSelectSet the first time a view is attached;
        /// DisposeData disposes both and sets them to null.
        /// </summary>
        private OccSelectSet _selectSet = null;
        private OccHighlightSet _highlightSet = null;

        /// <summary>
        /// Last used renderable's IDs (set in StoreRenderables)
        /// </summary>
        protected Dictionary<string, string> _lastUsedRenderables = null;

        /// <summary>
        /// Lets Dispose run its cleanup once; later calls go straight to base.Dispose.
        /// </summary>
        protected bool _disposed = false;

        /// <summary>
        /// Maps old ID to new ID. MutateData(false) builds it and returns it. MutateData(true)
        /// turns it around to map new ID to old, applies it, then sets it back to null.
        /// </summary>
        protected Dictionary<string, string> _renumberDict = null;
        /// <summary>
        /// ReadData applies this map to RelOcc_Rend only when RenumberSceneGraphicsOnLoad is true
        /// and an override of LoadSceneGraphics has filled it; the base LoadSceneGraphics never
        /// sets it.
        /// </summary>
        protected Dictionary<string, string> _rndrLoadingRenumberDict = null;

        /// <summary>
        /// Both constructors get the data through the abstract GetOrganizerData; ReadData later
        /// overwrites _data with what it reads from the file.
        /// </summary>
        public FlexBaseOrganizer()
        {
            _data = GetOrganizerData();
            RaiseOnDataModified = true;
        }

        public FlexBaseOrganizer(string name, FlexProject project)
            : base(name, project)
        {
            _data = GetOrganizerData();
            RaiseOnDataModified = true;
        }

        /// <summary>
        /// Returns 0 when no data is loaded, for example after DisposeData.
        /// </summary>
        public int GetLimitedTag()
        {
            if (_data != null)
                return _data.LTag;
            else
                return 0;
        }

        /// <summary>
        /// Plain flag behind FillPropertyGrid; nothing in this class reads it.
        /// </summary>
        private bool _fillPropertyGrid = true;

        public bool FillPropertyGrid
        {
            get { return _fillPropertyGrid; }
            set { _fillPropertyGrid = value; }
        }

        /// <summary>
        /// Guards SetUpSelectSet so two views attached at the same time cannot each create their
        /// own selection and highlight sets.
        /// </summary>
        private object _lckSelectSet = new object();

        /// <summary>
        /// Read by OnDataModified. When false, DataModified is not raised, but the value cache is
        /// still cleared.
        /// </summary>
        private bool _raiseOnDataModified = true;

        public bool RaiseOnDataModified
        {
            get { return _raiseOnDataModified; }
            set { _raiseOnDataModified = value; }
        }

        public virtual LibPoolBase LibraryPool
        {
            get { return Project.LibraryPool; }
        }

        public virtual ProjectLibPool FlexLibraryPool
        {
            get { return LibraryPool as ProjectLibPool; }
        }

        public OccFactory OccurrenceFactory
        {
            get { return Project.OccurrenceFactory; }
        }

        /// <summary>
        /// The order of steps in the setter matters. The dirty handlers must be removed from the
        /// old control before the field changes, because UnregisterControlSceneManagerDirtyEvent
        /// reads CurrentView. Setting null only detaches; the selection sets stay as they were.
        /// </summary>
        public IGraphicsControl CurrentView
        {
            get { return _currentView; }
            set 
            {
                UnregisterControlSceneManagerDirtyEvent();
                _currentView = value;

                // Handlers and selection sets are set up only for a real control, so assigning
                // null leaves nothing subscribed.
                if (null != _currentView)
                {
                    RegisterControlSceneManagerDirtyEvent();
                    SetUpSelectSet();
                }
            }
        }

        public OccSelectSet SelectSet
        {
            get { return _selectSet; }
            set { _selectSet = value; }
        }

        public OccHighlightSet HighlightSet
        {
            get { return _highlightSet; }
            set { _highlightSet = value; }
        }

        /// <summary>
        /// File path built from the project location, the document name and the extension supplied
        /// by GetFileExtension.
        /// </summary>
        public override string Path { get { return BuildPath(Project.Location, _commonDocProps.Name + "." + GetFileExtension()); } }

        public Camera Camera
        {
            get { return _camera; }
        }

        /// <summary>
        /// Built on first access over the current _data.RelOcc_Occ. Dispose and DisposeData set it
        /// back to null, so the next access builds a new one against whatever data is loaded then.
        /// </summary>
        public QueryCache QueryCacheOccOccRelation
        {
            get
            {
                if (_queryCacheOccOccRelation == null)
                    _queryCacheOccOccRelation = new QueryCache(_data.RelOcc_Occ);
                return _queryCacheOccOccRelation;
            }
        }

        public QUADATO.Harness.Core.Commands.CommandInvoker CommandInvoker
        {
            get { return _commandInvoker; }
            set { _commandInvoker = value; }
        }

        /// <summary>
        /// Reports false when no data is loaded, instead of reading through a null _data.
        /// </summary>
        public bool DataModifiedDuringLoading
        {
            get { return _data == null ? false : _data.DataModifiedDuringLoading; }
        }

        public IRenderable RenderableRoot
        {
            get { return _renderableRoot; }
            set { _renderableRoot = value; }
        }

        /// <summary>
        /// Created on first access. OnDataModified clears it after every change, and so do scene
        /// dirty events from the attached view, so cached values never outlive a change.
        /// </summary>
        internal ValueCache ValueCache
        {
            get
            {
                if (_valueCache == null)
                    _valueCache = new ValueCache();
                return _valueCache;
            }
        }
        ValueCache _valueCache;
        QueryCache _queryCacheOccOccRelation;

        /// <summary>
        /// Creates the sets only while _selectSet is null. If a select set was assigned through the
        /// property first, no highlight set is created here.
        /// </summary>
        private void SetUpSelectSet()
        {
            lock (_lckSelectSet)
            {
                if (_selectSet == null)
                {
                    _selectSet = new OccSelectSet(this);
                    _highlightSet = new OccHighlightSet(this);
                }
            }
        }

        /// <summary>
        /// Fits the view to the renderables of the selected occurrences
        /// </summary>
        public void FitToSelectSet()
        {
            // Nothing happens when nothing is selected. SelectSet and CurrentView must both be
            // non-null here, because they are used without a check.
            if (SelectSet.Count > 0)
            {
                // The list may contain nulls and duplicates; Fit receives it with the nulls
                // removed.
                List<IRenderable> renderables = GetRenderablesToFit(SelectSet);
                if (renderables.Count == 0)
                    return;

                // The highlight set is cleared and the view is rendered before fitting, so the fit
                // works on the current scene without highlight state.
                HighlightSet.Clear();
                CurrentView.Render();
                CurrentView.Fit(renderables.WhereNotNull().ToList());
            }
        }

        /// <summary>
        /// Collects the renderables which represent given occurrences in the view
        /// </summary>
        /// <param name="occurrences"></param>
        /// <returns></returns>
        public List<IRenderable> GetRenderablesToFit(IEnumerable<BaseOccurrence> occurrences)
        {
            // Each occurrence runs through every type check in turn, not an else-if chain, so one
            // occurrence can add renderables through several branches. Only some branches use
            // AddIfNotPresent, so the result can hold duplicates and nulls; callers must tolerate
            // both.
            List<IRenderable> renderables = new List<IRenderable>();
            foreach (BaseOccurrence occ in occurrences)
            {
                // The occurrence itself is the default graphical entity; the forked-cable and node
                // checks below may swap it for another entity before the final block adds its
                // renderable.
                BaseGraphOcc graphOcc = occ as BaseGraphOcc;
                // A forked cable has no renderable of its own; its top cable entity stands in for
                // it in the final block.
                if (occ is OccCableForked)
                    graphOcc = (occ as OccCableForked).GetTopCableEntity() as BaseGraphOcc;
                if (occ is OccNCableFork)
                    graphOcc = (occ as OccNCableFork).GetTopCableEntity() as BaseGraphOcc;
                // For a node, the connected graphical entity is used. A super pin or pin there is
                // replaced by its parent part, so fitting a node frames the whole part. After the
                // super-pin step the pin test runs against the part.
                if (occ is OccNode)
                {
                    graphOcc = (occ as OccNode).GetConnectedGraphicEntity();
                    if (Utils.IsTypeof<OccSuperPin>(graphOcc))
                        graphOcc = (graphOcc as OccSuperPin).PinParentPart as BaseGraphOccWsp;
                    if (Utils.IsTypeof<OccPin>(graphOcc))
                        graphOcc = (graphOcc as OccPin).PinParentPart as BaseGraphOccWsp;
                }

                // A connector contributes the renderables of all its graphical subordinate
                // objects, with no null check, in addition to whatever the final block adds for
                // it.
                if (occ is OccNConnector)
                {
                    foreach (BaseOccurrence sub in (occ as OccNConnector).GetAllGraphicalSuborderedObjects())
                    {
                        if (sub is BaseGraphOcc)
                            renderables.Add((sub as BaseGraphOcc).GetRenderable());
                    }
                }

                // Every subordinate object of an assembly is cast to BaseGraphOccWsp by the
                // foreach, so the assembly must yield only that type here.
                if (occ is BaseAssemblyOcc)
                {
                    foreach (BaseGraphOccWsp sub in (occ as BaseAssemblyOcc).GetAllGraphicalSuborderedObjects())
                        renderables.Add(sub.GetRenderable());
                }

                // Fallback chain for a logical node. It uses the node's wire node renderable
                // first; if there is none, the parent control point; then the first wire node of
                // the parent pin; then the fan splice point above a parent pin splice.
                // AddIfNotPresent stops nodes that share one control point or pin from adding it
                // twice.
                OccNNode nNode = occ as OccNNode;
                if (nNode != null)
                {
                    IRenderable wireNodeRend = nNode.WireNode?.GetRenderable();
                    if (wireNodeRend != null)
                    {
                        renderables.Add(wireNodeRend);
                    }
                    else
                    {
                        OccNControlPoint controlPoint = nNode.Parents.OfType<OccNControlPoint>().FirstOrDefault();
                        if (controlPoint != null)
                        {
                            renderables.AddIfNotPresent(controlPoint.GetRenderable());
                        }
                        else
                        {
                            OccNPin parentPin = nNode.Parents.OfType<OccNPin>().FirstOrDefault();
                            if (parentPin != null)
                            {
                                renderables.AddIfNotPresent(parentPin.WireNodes.FirstOrDefault()?.GetRenderable());
                            }
                            else
                            {
                                OccNPinSplice pinSplice = nNode.Parents.OfType<OccNPinSplice>().FirstOrDefault();
                                renderables.AddIfNotPresent(pinSplice?.Parents.OfType<OccNFanSplicePoint>().FirstOrDefault()?.GetRenderable());
                            }
                        }
                    }
                }

                // A pin contributes the renderable of each of its non-null wire nodes; a wire node
                // without a renderable is skipped.
                OccNPin nPin = occ as OccNPin;
                if (nPin != null)
                {
                    foreach (OccNWireNode wireNode in nPin.WireNodes.WhereNotNull())
                    {
                        IRenderable wireRend = wireNode.GetRenderable();
                        if (wireRend != null)
                            renderables.Add(wireRend);
                    }
                }

                OccNAssembly nAssembly = occ as OccNAssembly;
                if (nAssembly != null)
                {
                    foreach (BaseOccurrence sub in nAssembly.GetAllGraphicalSuborderedObjects())
                    {
                        BaseGraphOcc subGraph = sub as BaseGraphOcc;
                        if (subGraph != null)
                            renderables.Add(subGraph.GetRenderable());
                    }
                }

                // Virtual group masters have no geometry of their own, so their graphical
                // subordinate objects stand in for them; null renderables are skipped.
                if (occ is IVirtualOccGroupMaster)
                {
                    ((IVirtualOccGroupMaster)occ).GetAllGraphicalSuborderedObjects()
                        .Where(o => o is BaseGraphOcc)
                        .ForEach(o =>
                        {
                            IRenderable subRend = ((BaseGraphOcc)o).GetRenderable();
                            if (subRend != null)
                                renderables.Add(subRend);
                        });
                }

                if (occ is OccNWireBase)
                {
                    foreach (BaseOccurrence sub in (occ as OccNWireBase).GetAllGraphicalSuborderedObjects())
                    {
                        if (sub is BaseGraphOcc)
                            renderables.Add((sub as BaseGraphOcc).GetRenderable());
                    }
                }

                // Only the first supported occurrence is tested. If it is an assembly, the whole
                // list is replaced by the Structure slaves of every supported item, and only
                // workspace graphical occurrences from the result add their renderables.
                if (occ is OccSupportPattern)
                {
                    IEnumerable<BaseOccurrence> supported = GetSlavedOccs(occ, RelationType.SupportPattern);
                    if (supported.FirstOrDefault() is BaseAssemblyOcc)
                        supported = supported.SelectMany(sa => GetSlavedOccs(sa, RelationType.Structure)).ToList();

                    renderables.AddRange(supported.OfType<BaseGraphOccWsp>().Select(g => g.GetRenderable()));
                }

                // A drawing node without a connected pin is represented by its point alone. When
                // the point has a renderable, the continue skips decorations and the final block
                // for this occurrence; otherwise processing falls through.
                OccCNode cNode = occ as OccCNode;
                if (cNode != null && cNode.ConnectedPin == null)
                {
                    IRenderable pointRend = cNode.Point?.GetRenderable();
                    if (pointRend != null)
                    {
                        renderables.Add(pointRend);
                        continue;
                    }
                }

                // A decoration set attached to a decorable occurrence is fitted together with it.
                if (occ is IDecorableOccurrence)
                {
                    OccNDecorationSet decoration = (occ as IDecorableOccurrence).DecorationOccurrence;
                    if (decoration != null)
                        renderables.Add(decoration.GetRenderable());
                }

                // Final block for the resolved graphical entity. A complex entity first adds all
                // its inner graphical occurrences. The entity's connector pins, connected drawing
                // pin and accessories are added only when the entity itself has a renderable.
                if (graphOcc != null)
                {
                    if (graphOcc is OccComplexEntity)
                        renderables.AddRange(((OccComplexEntity)graphOcc).GetAllOccurrences().OfType<BaseGraphOcc>().Select(bo => bo.GetRenderable()).WhereNotNull());

                    IRenderable rend = graphOcc.GetRenderable();
                    if (rend != null)
                    {
                        renderables.Add(rend);

                        // A connector adds each graphical pin and its super pin, if it has one, so
                        // the fit frames the pins that stick out of the body.
                        if (graphOcc is OccConnector)
                        {
                            foreach (OccPin pin in (graphOcc as OccConnector).GraphicalPins)
                                renderables.Add(pin.GetRenderable());
                            if ((graphOcc as OccConnector).SuperPin != null)
                                renderables.Add((graphOcc as OccConnector).SuperPin.GetRenderable());
                        }

                        // A drawing node that is not coated, or whose coating is hidden, also adds
                        // its connected pin.
                        if (graphOcc is OccCNode)
                        {
                            OccCNode drawingNode = (OccCNode)graphOcc;
                            if (!drawingNode.Coating || !drawingNode.CoatingVisible)
                            {
                                OccCPin connectedPin = drawingNode.ConnectedPin;
                                if (connectedPin != null)
                                    renderables.Add(connectedPin.GetRenderable());
                            }
                        }

                        // A graphical accessory adds its own renderable. An assembly accessory
                        // adds the non-null renderables of its graphical subordinate objects. Null
                        // accessories and other types add nothing.
                        foreach (BaseOccurrence accessory in graphOcc.GetGraphicalAccessories())
                        {
                            if (accessory == null)
                                continue;

                            BaseGraphOcc graphAccessory = accessory as BaseGraphOcc;
                            if (graphAccessory != null)
                            {
                                IRenderable accessoryRend = graphAccessory.GetRenderable();
                                if (accessoryRend != null)
                                    renderables.Add(accessoryRend);
                                continue;
                            }

                            BaseAssemblyOcc assemblyAccessory = accessory as BaseAssemblyOcc;
                            if (assemblyAccessory != null)
                                renderables.AddRange(assemblyAccessory.GetAllGraphicalSuborderedObjects().OfType<BaseGraphOcc>().Select(asmSubOcc => asmSubOcc.GetRenderable()).WhereNotNull());
                        }
                    }
                }
            }
            return renderables;
        }

        #region renderables
        /// <summary>
        /// offers organizer specific renderable configurations
        /// </summary>
        /// <returns></returns>
        public virtual IRenderableParams GetRenderableParams()
        {
            // The base organizer offers no renderable configuration; callers receive null unless a
            // derived organizer overrides this.
            return null;
        }
        #endregion

        #region IOrganizer
        /// <summary>
        /// Invalid means this organizer specifies no background color of its own.
        /// </summary>
        public virtual FlexColor BackgroundColor { get { return FlexColor.Invalid; } }

        /// <summary>
        /// Does nothing when no data is loaded.
        /// </summary>
        public void AfterAddToGraphicControl()
        {
            if (_data != null)
                _data.AfterAddToGraphicControl(this);
        }

        public void ClearHistory()
        {
            OnClearHistory();
        }

        /// <summary>
        /// Only announces the change on the event provider. Unlike RenameOccurrence it does not
        /// call OnDataModified, so the value cache stays as it was.
        /// </summary>
        public void ChangeOccurrence(BaseOccurrence occ)
        {
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Changed, this, occ);
        }

        /// <summary>
        /// The rename event is raised first, then OnDataModified, which clears the value cache and
        /// raises DataModified.
        /// </summary>
        public void RenameOccurrence(BaseOccurrence occ)
        {
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Renamed, this, occ);
            OnDataModified(new DocChangedEventArg(occ));
        }

        /// <summary>
        /// Passes null as the new ID and leaves the choice to the organizer data; returns an empty
        /// string when no data is loaded.
        /// </summary>
        public string RenumberOccurrence(BaseOccurrence occ)
        {
            if (_data == null)
                return string.Empty;

            return _data.RenumberOccurrence(occ, null);
        }

        /// <summary>
        /// Returns an empty string without renumbering when no data is loaded; otherwise returns
        /// whatever the organizer data returns.
        /// </summary>
        public string RenumberOccurrence(BaseOccurrence occ, string newid)
        {
            if (_data == null)
                return string.Empty;

            return _data.RenumberOccurrence(occ, newid);
        }

        /// <summary>
        /// AddRenderable
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="rend"></param>
        public void AddRenderable(BaseOccurrence occurrence, IRenderable rend)
        {
            // Uses order 0, the same default AddOccOccRelation uses.
            AddRenderable(occurrence, rend, 0);
        }

        /// <summary>
        /// AddRenderable
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="rend"></param>
        /// <param name="order">order of renderable for occ</param>
        public void AddRenderable(BaseOccurrence occurrence, IRenderable rend, int order)
        {
            // A relation is stored as a pair of ends: the first end carries the occurrence ID and
            // the second the renderable ID. Both get type Graphics and the same order, so an
            // occurrence with several renderables can keep them ordered.
            OccurrenceRelation occRnd = new OccurrenceRelation(occurrence.ID, RelationType.Graphics);
            TransformRenderableRelation rOcc = new TransformRenderableRelation(rend.ID, RelationType.Graphics);
            occRnd.Order = order;
            rOcc.Order = order;
            _data.RelOcc_Rend.AddRelation(occRnd, rOcc);
        }

        /// <summary>
        /// RemoveRenderable
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="rend"></param>
        public void RemoveRenderable(BaseOccurrence occurrence, IRenderable rend)
        {
            // Works from the renderable's ID alone, passing false as the store's flag; the
            // occurrence argument does not take part in the removal.
            _data.RelOcc_Rend.RemoveRelations(rend.ID, false);
        }

        /// <summary>
        /// RemoveRenderablesAll
        /// </summary>
        /// <param name="occurrence"></param>
        public void RemoveRenderablesAll(BaseOccurrence occurrence)
        {
            // Each slave is cast to TransformRenderableRelation by the foreach, so only that
            // relation type may be stored as a slave of an occurrence in this store.
            IEnumerable<IRelation> Slaves = _data.RelOcc_Rend.GetSlaves(occurrence.ID, false);
            foreach (TransformRenderableRelation rendRel in Slaves)
                _data.RelOcc_Rend.RemoveRelations(occurrence.ID, rendRel.ID, RelationType.Graphics);
        }

        /// <summary>
        /// GetRenderables
        /// </summary>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public List<ITransformRenderable> GetRenderables(BaseOccurrence occurrence)
        {
            // Only renderables that the renderable registry finds by ID and that implement
            // ITransformRenderable are returned; IDs that resolve to nothing are skipped.
            System.Collections.Generic.List<ITransformRenderable> renderables = new List<ITransformRenderable>();

            IEnumerable<IRelation> Slaves = _data.RelOcc_Rend.GetSlaves(occurrence.ID, false);

            // A null from the store yields null, not an empty list, so callers must check for
            // both.
            if (null == Slaves)
                return null;

            foreach (TransformRenderableRelation rendRel in Slaves)
            {
                IRenderable rend = GetRenderableByID(rendRel.ID);
                if (rend is ITransformRenderable)
                    renderables.Add(rend as ITransformRenderable);
            }
            return renderables;
        }

        /// <summary>
        /// GetRndRelations returns master OccRelations
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public List<IRelation> GetRndRelations(BaseOccurrence master)
        {
            // The relations returned are the renderable ends linked to the occurrence, not
            // occurrence ends.
            return GetRndRelations(master.ID);
        }

        public List<IRelation> GetRndRelations(string masterID)
        {
            return _data.RelOcc_Rend.GetSlaves(masterID, false).ToList();
        }

        /// <summary>
        /// Returns an organizer's occurence by a renderable
        /// This function searches the nearest relation between renderale
        /// and occurence
        /// </summary>
        /// <param name="br">BaseRenderable</param>
        /// <returns></returns>
        public BaseOccurrence GetOccurrenceByRndr(IRenderable br)
        {
            // Resolves only when the nearest level with any relation has exactly one. For example,
            // a text renderable with no relation whose parent is linked to one connector gives
            // that connector; if the parent were linked to two occurrences, the result would be
            // null.
            List<IRelation> ret;
            List<BaseOccurrence> lBOcc = new List<BaseOccurrence>();
            ret = GetNearestRelation(br);

            if (ret == null) return null;
            foreach (OccurrenceRelation r in ret)
            {
                BaseOccurrence bo = GetOccurrenceByRel(r);
                lBOcc.Add(bo);
            }
            // jen kdyz dojdu k jednomu
            if (lBOcc.Count == 1) return lBOcc[0];
            // Also null when the single relation's ID no longer resolves to a registered
            // occurrence.
            return null;
        }

        /// <summary>
        /// Returns a list of occurrences generated by renderables
        /// This function searches the nearest relations between renderable
        /// and occurences
        /// </summary>
        /// <param name="brs">list of BaseRenderable</param>
        /// <returns></returns>
        public List<BaseOccurrence> GetOccurrencesByRndrs(IEnumerable<IRenderable> brs)
        {
            // Unresolved renderables are skipped, and each occurrence appears once, at the
            // position where it was first found.
            List<BaseOccurrence> lboS = new List<BaseOccurrence>();
            foreach (IRenderable br in brs)
            {
                BaseOccurrence bo = GetOccurrenceByRndr(br);
                // Contains makes this quadratic in the number of distinct results, which is fine
                // for selection-sized inputs.
                if (bo != null && !lboS.Contains(bo)) lboS.Add(bo);
            }
            return lboS;
        }

        /// <summary>
        /// Returns the occurrence relations of the renderable or of its nearest parent having any
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        private List<IRelation> GetNearestRelation(IRenderable br)
        {
            // A renderable without a parent returns null before its own relations are read, so a
            // scene root or a detached renderable never maps to an occurrence.
            if (br == null || br.Parent == null)
                return null;

            List<IRelation> rels = _data.RelOcc_Rend.GetMasters(br.ID, false).ToList();
            if (rels.Count != 0)
                return rels;

            // Walks up one parent per call until a level with relations is found or the chain
            // ends.
            return GetNearestRelation(br.Parent);
        }
        #endregion

        #region reload occtreeview
        /// <summary>
        /// Hook run after TreeView_BeginUpdate and before any node is re-added.
        /// </summary>
        protected virtual void BeforeReloadOccTreeView() { }

        /// <summary>
        /// An override that does not call the base leaves the tree view without its
        /// TreeView_EndUpdate event.
        /// </summary>
        protected virtual void AfterReloadOccTreeView() { Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_EndUpdate, this); }

        /// <summary>
        /// ReloadOccTreeView
        /// </summary>
        /// <returns></returns>
        public bool ReloadOccTreeView()
        {
            // The result is true when a relation pointed to a missing slave, so true means failure
            // here.
            bool error = false;

            // Begin and end update bracket the whole reload so the tree view can delay redrawing
            // until every node and relation is in.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_BeginUpdate, this);
            BeforeReloadOccTreeView();

            // While set, IsOccRegistered compares the occurrence's ParentOrganizer ID instead of
            // querying RelOrg_Occ, which speeds up the many lookups made below. It is reset after
            // the relation loop.
            ForceFastIsOccRegistered = true;

            // adding to nodes all holded by this organizer
            foreach (BaseOccurrence bo in GetOrganizerOccurrences(ID))
            {
                // A designer adds only occurrences that belong to its current configuration; every
                // other organizer adds all of its occurrences.
                if (!(this is FlexDesigner) || ((FlexDesigner)this).IsPartOfConfiguration(bo))
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added, this, bo);
            }

            // adding all relations
            foreach (KeyValuePair<string, RelationList> rel in _data.RelOcc_Occ.__masterRel) 
            {
                // loop slaves
                foreach (IRelation r in rel.Value)
                {
                    // find slave
                    BaseOccurrence oSlave = GetOccurrenceByRel(r);

                    // A missing slave asserts, marks the reload as failed and breaks, so the
                    // remaining relations of the same master are not added.
                    if (oSlave == null)
                    {
                        RedPillMod.Assert(false, "john.doe", "Restore treeview: Missing slave occ [" + r.ID + "] was not found in Hash");
                        error = true;
                        break;  // ! Ignore the rest of master's relations
                    }
                    else
                    {
                        // don't add promoted objects with FlexDesigner.GetVariant(..), external cable or subcable add to their despite wire/core
						
						if (oSlave.ParentOrganizer != this)
							continue;

                        // Relations to designer occurrences outside the current configuration are
                        // left out, so the tree matches the nodes added above.
                        FlexDesigner curDesignerOrg = this as FlexDesigner;
                        if (curDesignerOrg != null && !curDesignerOrg.IsPartOfConfiguration(oSlave))
                            continue;

                        // find master
                        BaseOccurrence oMaster = SelfControler<BaseOccurrence>.FindInstance(rel.Key);

                        // A missing master asserts and breaks; unlike a missing slave, this does
                        // not set the error result.
                        if (oMaster == null)
                        {
                            RedPillMod.Assert(false, "john.doe", "Restore treeview: Missing slave occ [{0}] for master [{1}]".FormatMe(rel.Key, oSlave.ToStringEx("NULL")));
                            break; // ! Ignore the rest of slave's relations
                        }
                        else
                        {
                            // The relation carries its own TreeViewVisible flag, so handlers can
                            // decide whether to show the edge.
                            RelMasterSlave<BaseOccurrence, BaseOccurrence> rMS = new RelMasterSlave<BaseOccurrence, BaseOccurrence>(oMaster, oSlave, r.TreeViewVisible);
                            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added_Relation, this, rMS);
                        }
                    }
                }
            }
            // Turned off only after both loops.
            ForceFastIsOccRegistered = false;

            AfterReloadOccTreeView();

            return error;
        }

        public void TryCorrectRelations()
        {
            // All removals are logged inside one task group.
            Log.StartTaskGroup("Relation error correction");

            // The map entries are copied first because RemoveRelations changes __masterRel while
            // the loop runs; ToArray on each list protects the inner loop the same way.
            Dictionary<string, RelationList> temp = new Dictionary<string, RelationList>();
            foreach (KeyValuePair<string, RelationList> rel in _data.RelOcc_Occ.__masterRel)
                temp.Add(rel.Key, rel.Value);

            foreach (KeyValuePair<string, RelationList> rel in temp)
            {
                // masters
                foreach (IRelation r in rel.Value.ToArray())
                {
                    // A relation whose ID no longer resolves to an occurrence registered here is
                    // treated as dead and removed, together with the other relations the store
                    // holds for that ID.
                    if (GetOccurrenceByRel(r) == null)
                    {
                        RelationCorrectionLog(r);
                        _data.RelOcc_Occ.RemoveRelations(r.ID);
                    }
                }
            }

            // Same pass over the slave-side map, so dead IDs seen only as masters are removed too.
            temp = new Dictionary<string, RelationList>();
            foreach (KeyValuePair<string, RelationList> rel in _data.RelOcc_Occ.__slaveRel)
                temp.Add(rel.Key, rel.Value);

            foreach (KeyValuePair<string, RelationList> rel in temp)
            {
                // slaves
                foreach (IRelation r in rel.Value.ToArray())
                {
                    if (GetOccurrenceByRel(r) == null)
                    {
                        RelationCorrectionLog(r);
                        _data.RelOcc_Occ.RemoveRelations(r.ID);
                    }
                }
            }

            Log.EndTaskGroup();
        }

        /// <summary>
        /// Collects what the store still holds for the ID into two text lists for the verbose log,
        /// then removes every relation of that ID itself.
        /// </summary>
        private void RelationCorrectionLog(IRelation r)
        {
            StringBuilder masters = new StringBuilder();
            StringBuilder slaves = new StringBuilder();

            if (_data.RelOcc_Occ.__masterRel.Contains(r.ID))
            {
                foreach (IRelation temp in _data.RelOcc_Occ.__masterRel[r.ID])
                {
                    BaseOccurrence occ = GetOccurrenceByRel(r);
                    if (occ != null) masters.Append(occ.Name + ",");
                    else masters.Append(temp.ID + " [" + temp.Type.ToString() + "]");
                }
            }

            if (_data.RelOcc_Occ.__slaveRel.Contains(r.ID))
            {
                foreach (IRelation temp in _data.RelOcc_Occ.__slaveRel[r.ID])
                {
                    BaseOccurrence occ = GetOccurrenceByRel(r);
                    if (occ != null) slaves.Append(occ.Name + ",");
                    else slaves.Append(temp.ID + " [" + temp.Type.ToString() + "]");
                }
            }

            // The warning names the dead ID; the verbose lines list the names, or ID and type, of
            // its linked entries.
            Log.Warn("Relations removed for dead object: {0}", r.ID, r.Type.ToString());
            Log.WriteVerbose("Parent objects for {0}: {1}", r.ID, masters.ToString());
            Log.WriteVerbose("Slave objects for {0}: {1}", r.ID, slaves.ToString());

            _data.RelOcc_Occ.RemoveRelations(r.ID);
        }

        /// <summary>
        /// ReloadOccInTreeview
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="updateTreeview"></param>
        public void ReloadOccInTreeview(BaseOccurrence occ, bool updateTreeview)
        {
            // Fast registration checks stay on while the occurrence's relations are resolved
            // below.
            ForceFastIsOccRegistered = true;
            // Callers that reload several occurrences can pass false and send the begin and end
            // events themselves around the whole batch.
            if (updateTreeview)
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_BeginUpdate, this);

            // Removing and then adding the node rebuilds it from scratch, so a changed name or
            // type shows in the tree.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Removed, this, occ);
            // add to master
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added, this, occ);

            // Slave relations make the reloaded occurrence the master of each re-added edge; the
            // loop below handles the opposite direction.
            foreach (IRelation r in GetSlaveRelationsOcc(occ.ID))
            {
                RelMasterSlave<BaseOccurrence, BaseOccurrence> rms = 
                    new RelMasterSlave<BaseOccurrence,BaseOccurrence>(occ, GetOccurrenceByRel(r), r.TreeViewVisible);
                
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added_Relation, this, rms);
            }

            // Master relations put the reloaded occurrence on the slave side of each edge.
            foreach (IRelation r in GetMasterRelationsOcc(occ.ID))
            {
                RelMasterSlave<BaseOccurrence, BaseOccurrence> rms = 
                    new RelMasterSlave<BaseOccurrence, BaseOccurrence>(GetOccurrenceByRel(r), occ, r.TreeViewVisible);

                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added_Relation, this, rms);
            }

            if (updateTreeview)
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_EndUpdate, this);

            // Reset only at the end, so every lookup in this method uses the fast check.
            ForceFastIsOccRegistered = false;
        }
        #endregion

        #region renderable
        internal void StoreRenderables(IRenderable root)
        {
            // The dictionary serves as an ID set; values stay null. Dictionary.Add throws on a
            // repeated key, so every renderable ID in the tree must be unique.
            _lastUsedRenderables = new Dictionary<string, string>();
            EntityTreeTraverser.ForEach(root, (rend) => _lastUsedRenderables.Add(rend.ID, null));
        }

        /// <summary>
        /// Get all IRenderable ids that was deleted from view
        /// </summary>
        /// <returns></returns>
        protected List<string> GetDeletedRenderables()
        {
            // The difference is computed before the snapshot is refreshed from the current scene,
            // so the next call reports only deletions made after this one. Requires an attached
            // view.
            var dr = GetDeletedRenderables(_lastUsedRenderables);
            StoreRenderables(_currentView.Scene);
            return dr;
        }

        /// <summary>
        /// Get all IRenderable ids that was deleted between actual state and lastUsed
        /// </summary>
        /// <param name="lastUsed">last used renderable's ids (use StoreRenderables)</param>
        /// <returns></returns>
        protected List<string> GetDeletedRenderables(Dictionary<string, string> lastUsed)
        {
            // With no snapshot taken yet, nothing counts as deleted.
            if (lastUsed == null)
                return new List<string>();

            // The scene root is added to its flattened children so the root's ID is never
            // reported. For example, stored {A,B,C} against a scene holding {A,C,D} gives [B].
            return lastUsed.Keys.Except(_currentView.Scene.ChildrenFlat().Prepend(_currentView.Scene).Select(r => r.ID)).ToList();
        }
        #endregion

        #region methods for between occ trough relations
        /// <summary>
        /// GetOccurrenceByRel gets occurrence by rel .. symetric methods to AddOccOccRelation
        /// </summary>
        /// <param name="rel">suitable rel. from query</param>
        /// <returns></returns>
        public BaseOccurrence GetOccurrenceByRel(IRelation rel)
        {
            // The ID on a relation end is the ID of the occurrence at that end, so resolving a
            // relation means looking up that ID.
            return GetOccurrenceByID(rel.ID);
        }

        /// <summary>
        /// GetOccurrenceByID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual BaseOccurrence GetOccurrenceByID(string id)
        {
            // The global lookup can return occurrences owned by any organizer; the registration
            // check below turns those into null.
            BaseOccurrence bo = SelfControler<BaseOccurrence>.FindInstance(id);

            // A null lookup result also ends here, because IsOccRegistered returns false for null.
            if (!IsOccRegistered(bo))
                return null;

            return bo;
        }

        /// <summary>
        /// GetRenderableByID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual IRenderable GetRenderableByID(string id)
        {
            // Lookup goes to the shared renderable registry, not this organizer's scene.
            return RenderableConfig.Find(id);
        }

        public string ChangeOccurrenceID(BaseOccurrence occ, string newID)
        {
            // The ID is changed before SwapInHash, so the registration sees the new ID and the old
            // one it replaces. Relations stored under the old ID are not touched here.
            string oldID = occ.ID;
            occ.ID = newID;
            SwapInHash(occ, oldID);
            return newID;
        }

        protected virtual void SwapInHash(BaseOccurrence occ, string oldID)
        {
            // Re-registers the occurrence under its current ID, giving the old ID as the one to
            // replace.
            BaseOccurrence.RegisterOccurrence(occ, true, oldID);
        }

        #region contain checks
        /// <summary>
        /// IsOccRegistered
        /// </summary>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public bool IsOccRegistered(BaseOccurrence occurrence)
        {
            // Null occurrences and blank IDs are never registered.
            if (string.IsNullOrWhiteSpace(occurrence?.ID))
                return false;

            // Fast mode trusts ParentOrganizer and skips the relation store. Tree view reloads
            // switch it on around their loops.
            if (ForceFastIsOccRegistered)
                return occurrence.ParentOrganizer.ID == this.ID;

            // NORMALY ! code make working, but is redundant 
            // and little effecient
            if (_data == null)
            {
                // Without loaded data the relation store cannot be read, so the call fails loudly
                // and returns false.
                RedPillMod.Fail("jane.roe", "Call to uloaded organizer " + Name);
                return false;
            }

            // An occurrence is registered here when RelOrg_Occ holds exactly one master relation
            // for it and that relation's ID is this organizer's ID.
            List<IRelation> rels = _data.RelOrg_Occ.GetMasters(occurrence.ID, false).ToList();

            if (rels.Count == 1)
                return ID == rels[0].ID;

            // No master gives false quietly; two or more also give false and raise an assertion.
            RedPillMod.Assert(rels.Count <= 1, "john.doe", "Occurence registered in more than one organizer.");

            return false;
        }

        public bool ContainsSlaveOccurrence(BaseOccurrence masterOccurrence, BaseOccurrence slaveOccurrence)
        {
            // Compared by reference, among the distinct registered slaves of the master.
            IEnumerable<BaseOccurrence> bos = GetSlavedOccs(masterOccurrence);
            foreach (BaseOccurrence bo in bos)
            {
                if (bo == slaveOccurrence)
                    return true;
            }
            return false;
        }

        public bool ContainsMasterOccurrence(BaseOccurrence slaveOccurrence, BaseOccurrence masterOccurrence)
        {
            IEnumerable<BaseOccurrence> bos = GetMasterOccs(slaveOccurrence);
            foreach (BaseOccurrence bo in bos)
            {
                if (bo == masterOccurrence)
                    return true;
            }
            return false;
        }
        #endregion

        public List<GUIDVer> GetOrganzierOccurrencesGuidVers()
        {
            // Every library object used by any occurrence is listed once, after nulls are dropped,
            // and converted to the struct form.
            return
                GetOrganizerOccurrences()
                .SelectMany(o => o.GetUsedLibObjects())
                .WhereNotNull()
                .Distinct()
                .Select(gvc => gvc.ToStruct())
                .ToList();
        }

        /// <summary>
        /// Filters assigning occurrence into this organizer
        /// </summary>
        /// <param name="occ">Occurrence to test</param>
        /// <returns>True when occurrence can be added to this organizer</returns>
        public virtual bool AcceptOccurrence(BaseOccurrence occ)
        {
            // The base organizer accepts every occurrence.
            return true;
        }

        /// <summary>
        /// Performs additional operations on pasted occurrences after paste op occured
        /// </summary>
        /// <param name="occ">Pasted occurrence in this organizer</param>
        public virtual void AdjustOccurrenceAfterPaste(BaseOccurrence occ)
        {
        }

        public void AddOccurrence(BaseOccurrence occurrence)
        {
            // Adds the structure relation and the tree node, then raises DataModified. There is no
            // duplicate check; TryAddOccurrence provides one.
            AddOccurrence(occurrence, this, true);
            OnDataModified(new DocChangedEventArg(occurrence));
        }

        public void TryAddOccurrence(BaseOccurrence occurrence)
        {
            // Adds only when the occurrence is not already registered to this organizer.
            if (!IsOccRegistered(occurrence))
            {
                AddOccurrence(occurrence);
            }
        }

        /// <summary>
        /// Adds every occurrence of the sorted set, each as AddOccurrence(BaseOccurrence) adds one
        /// (017's repeat-tie command puts a placed tie back).
        /// </summary>
        public void AddOccurrence(SortedOccurrences sorted)
        {
            // The list is copied first, so adding cannot disturb the enumeration of
            // AllOccurrences.
            foreach (var occurrence in sorted.AllOccurrences.ToList())
                AddOccurrence(occurrence);
        }

        /// <summary>
        /// Removes every occurrence of the sorted set, each as RemoveOccurrence(BaseOccurrence) removes one.
        /// </summary>
        public void RemoveOccurrence(SortedOccurrences sorted)
        {
            // Copied first for the same reason; each removal raises its own events.
            foreach (var occurrence in sorted.AllOccurrences.ToList())
                RemoveOccurrence(occurrence);
        }

        public void AddOccurrence(BaseOccurrence occurrence, bool addToTreeView)
        {
            // Same as AddOccurrence(occurrence), except the tree view event can be skipped.
            AddOccurrence(occurrence, this, addToTreeView);
            OnDataModified(new DocChangedEventArg(occurrence));
        }

        public void RemoveOccurrence(BaseOccurrence occurrence)
        {
            // remove master relations
            foreach (IRelation master in _data.RelOrg_Occ.GetMasters(occurrence.ID, false).ToList())
                _data.RelOrg_Occ.RemoveRelations(master.ID, occurrence.ID, RelationType.Structure);

            // remove all room 101 all relations - duely occ removed
            _data.RelOcc_Occ.RemoveRelations(occurrence.ID);
            // All occurrence and renderable relations are dropped in this order, after the
            // organizer link. No tree view removal or relation-removed event is raised here.
            _data.RelOcc_Rend.RemoveRelations(occurrence.ID);

            // Raised only after every store has been updated, so handlers see the occurrence fully
            // detached.
            OnDataModified(new DocChangedEventArg(occurrence));
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.RemoveFromSilentReportCache, this, occurrence);
            // Removal from the silent report cache is announced before OccurrenceRemoved fires.
            OnOccurrenceRemoved(occurrence);
        }

        /// <summary>
        /// RemoveOccRelations - remove ALL relations an organizer has (similar to the Ultimate Silencer),
        /// </summary>
        /// <param name="occurrence"></param>
        public void RemoveOccRelationsAll(BaseOccurrence occurrence)
        {
            // One event names every master with the occurrence as slave; then one event per slave
            // names the occurrence as sole master. Both are raised before the store changes, so
            // handlers can still query the links. No DataModified follows.
            List<BaseOccurrence> allConnected = GetMasterOccs(occurrence).ToList();
            OnRemoveRelation(allConnected, occurrence);

            // The same list object is reused as the single-master list for the slave events.
            allConnected.Clear();
            allConnected.Add(occurrence);
            foreach (BaseOccurrence bo in GetSlavedOccs(occurrence))
                OnRemoveRelation(allConnected, bo);

            // One call removes the occurrence's relations in both directions.
            _data.RelOcc_Occ.RemoveRelations(occurrence.ID);
        }

        /// <summary>
        /// RemoveOccRelations
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="slave"></param>
        public void RemoveOccRelations(BaseOccurrence parent, BaseOccurrence slave)
        {
            // Notifies before removing, so handlers can still resolve the link.
            List<BaseOccurrence> allConnected = new List<BaseOccurrence>();
            allConnected.Add(parent);

            OnRemoveRelation(allConnected, slave);

            // Removes every relation type between the two occurrences, then raises DataModified
            // for the parent.
            _data.RelOcc_Occ.RemoveRelations(parent.ID, slave.ID);

            OnDataModified(new DocChangedEventArg(parent));
        }

        /// <summary>
        /// HasSlavedOccsType - check if there are other occurrence of the same type as input occurrence for a given master occurrence
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="occurrence">master occurrence</param>
        /// <returns></returns>
        public bool HasSlavedOccsType<T>(BaseOccurrence occurrence)
        {
            // Compares exact runtime types; subclasses of T do not count. HasSlavedOccsTypeIs
            // accepts them.
            foreach (IRelation slave in _data.RelOcc_Occ.GetSlaves(occurrence.ID.ToString(), false))
            {
                BaseOccurrence slaveOcc = GetOccurrenceByRel(slave);
                if (slaveOcc != null && slaveOcc.GetType() == typeof(T))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// HasSlavedOccsType - check if there are other occurrence of the same type as input occurrence for a given master occurrence
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="occurrence">master occurrence</param>
        /// <returns></returns>
        public bool HasSlavedOccsTypeIs<T>(BaseOccurrence occurrence)
        {
            // The is test also accepts subclasses of T.
            foreach (IRelation slave in _data.RelOcc_Occ.GetSlaves(occurrence.ID.ToString(), false))
            {
                BaseOccurrence slaveOcc = GetOccurrenceByRel(slave);
                if (slaveOcc != null && slaveOcc is T)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// GetSlavedOccs
        /// </summary>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetSlavedOccs(BaseOccurrence occurrence)
        {
            // Lazy: slaves are looked up when enumerated. Unresolved or foreign IDs are dropped,
            // and Distinct keeps one entry for a slave linked by several relation types.
            return _data.RelOcc_Occ.GetSlaves(occurrence.ID.ToString(), false).Select<IRelation, BaseOccurrence>(GetOccurrenceByRel).WhereNotNull().Distinct();
        }

        /// <summary>
        /// GetSlavedOccsFirst
        /// </summary>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public BaseOccurrence GetSlavedOccsFirst(BaseOccurrence occurrence)
        {
            // Null when the master has no registered slave.
            return GetSlavedOccs(occurrence).FirstOrDefault();
        }

        /// <summary>
        /// HasSlavedOccs
        /// </summary>
        /// <typeparam name="T">BaseOccurrence type</typeparam>
        /// <param name="occurrence">slave occurrence</param>
        /// <returns></returns>
        public bool HasSlavedOccs<T>(BaseOccurrence occurrence) where T : class
        {
            // Same exact-type test as HasSlavedOccsType, with T limited to reference types.
            foreach (IRelation slave in _data.RelOcc_Occ.GetSlaves(occurrence.ID.ToString(), false))
            {
                BaseOccurrence slaveOcc = GetOccurrenceByRel(slave);
                if (slaveOcc != null && slaveOcc.GetType() == typeof(T))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// GetSlavedOccs
        /// </summary>
        /// <typeparam name="T">BaseOccurrence type</typeparam>
        /// <typeparam name="LT">Resulted type</typeparam>
        /// <param name="occurrence">slave occurrence</param>
        /// <returns></returns>
        public IEnumerable<LT> GetSlavedOccs<T, LT>(BaseOccurrence occurrence)
            where T : class
            where LT : class
        {
            // Filters the distinct slaves with the ExactType and OfType extensions; both are lazy,
            // like GetSlavedOccs.
            return GetSlavedOccs(occurrence).ExactType<T>().OfType<T, LT>();
        }


        /// <summary>
        /// GetSlavedOccs
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetSlavedOccs<T>(BaseOccurrence occurrence) where T : class
        {
            // Shorthand that keeps the result typed as BaseOccurrence.
            return GetSlavedOccs<T, BaseOccurrence>(occurrence);
        }

        /// <summary>
        /// GetSlavedOccsFirst
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public BaseOccurrence GetSlavedOccsFirst<T>(BaseOccurrence occurrence) where T : BaseOccurrence
        {
            return GetSlavedOccs<T>(occurrence).FirstOrDefault();
        }


        /// <summary>
        /// GetSlavedOccsIs
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public IEnumerable<T> GetSlavedOccsIs<T>(BaseOccurrence occurrence) where T : class
        {
            // OfType also keeps subclasses of T.
            return GetSlavedOccs(occurrence).OfType<T>();
        }


        /// <summary>
        /// GetSlavedOccsIs
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="LT"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public List<LT> GetSlavedOccsIs<T, LT>(BaseOccurrence occurrence) where LT : class
        {
            // Each slave that is a T is added with an as cast, so a T that is not an LT is added
            // as null.
            List<LT> ret = new List<LT>();
            foreach (BaseOccurrence slave in GetSlavedOccs(occurrence))
            {
                // Membership is decided by T; LT only sets the element type of the result.
                if (slave is T)
                    ret.Add(slave as LT);
            }
            return ret;
        }

        /// <summary>
        /// GetSlavedOccsIs
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="LT"></typeparam>
        /// <param name="occurrence"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<LT> GetSlavedOccsIs<T, LT>(BaseOccurrence occurrence, RelationType type) where LT : class
        {
            // Same as the previous overload, but only slaves reached through relations of the
            // given type are considered, and without Distinct.
            List<LT> ret = new List<LT>();
            foreach (BaseOccurrence slave in GetSlavedOccs(occurrence, type))
            {
                if (slave is T)
                    ret.Add(slave as LT);
            }
            return ret;
        }

        /// <summary>
        /// GetSlavedOccsIs
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<BaseOccurrence> GetSlavedOccsIs(BaseOccurrence occurrence, Type type)
        {
            // IsInstanceOfType also accepts subclasses of the given type.
            List<BaseOccurrence> ret = new List<BaseOccurrence>();
            foreach (BaseOccurrence slave in GetSlavedOccs(occurrence))
            {
                if (type.IsInstanceOfType(slave))
                    ret.Add(slave);
            }
            return ret;
        }

        /// <summary>
        /// GetSlavedOccs
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<BaseOccurrence> GetSlavedOccs(BaseOccurrence occurrence, Type type)
        {
            // Exact runtime type only; a subclass does not match.
            List<BaseOccurrence> ret = new List<BaseOccurrence>();
            foreach (BaseOccurrence slave in GetSlavedOccs(occurrence))
            {
                if (slave.GetType() == type)
                    ret.Add(slave);
            }
            return ret;
        }

        /// <summary>
        /// GetSlavedOccsFirst
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="typ"></param>
        /// <returns></returns>
        public BaseOccurrence GetSlavedOccsFirst(BaseOccurrence occurrence, Type typ)
        {
            // Null when no slave has exactly the given type.
            List<BaseOccurrence> ret = GetSlavedOccs(occurrence, typ);
            return ret.Count > 0 ? ret[0] : null;
        }

        /// <summary>
        /// GetSlavedOccsFirstIs
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public BaseOccurrence GetSlavedOccsFirstIs<T>(BaseOccurrence occurrence) where T : class
        {
            // Returns the first slave that is a T, including subclasses, or null.
            return GetSlavedOccsIs<T>(occurrence).FirstOrDefault() as BaseOccurrence;
        }

        /// <summary>
        /// GetSlavedOccsNegative
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="LT"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public List<LT> GetSlavedOccsNegative<T, LT>(BaseOccurrence occurrence)
            where T : class
            where LT : class
        {
            // Keeps every slave whose type is not exactly T, so subclasses of T are kept; each is
            // cast to LT with as and may be null.
            List<LT> ret = new List<LT>();
            foreach (BaseOccurrence slave in GetSlavedOccs(occurrence))
            {
                if (slave.GetType() != typeof(T))
                    ret.Add(slave as LT);
            }
            return ret;
        }

        /// <summary>
        /// GetSlavedOccs
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="rType"></param>
        /// <returns></returns>
        public List<BaseOccurrence> GetSlavedOccs(BaseOccurrence occurrence, RelationType rType)
        {
            // Unlike the untyped overload there is no Distinct here, but unresolved slaves are
            // still dropped; the list is built at once.
            return _data.RelOcc_Occ.GetSlaves(occurrence.ID, rType).Select<IRelation, BaseOccurrence>(GetOccurrenceByRel).WhereNotNull().ToList();
        }

        /// <summary>
        /// GetSlavedOccs
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="rTypes"></param>
        /// <returns></returns>
        public List<BaseOccurrence> GetSlavedOccs(BaseOccurrence occurrence, params RelationType[] rTypes)
        {
            // Same as the single-type overload for any of the given relation types.
            return _data.RelOcc_Occ.GetSlaves(occurrence.ID, rTypes).Select<IRelation, BaseOccurrence>(GetOccurrenceByRel).WhereNotNull().ToList();
        }

        /// <summary>
        /// GetSlavedOccsFirst
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="rType"></param>
        /// <returns></returns>
        public BaseOccurrence GetSlavedOccsFirst(BaseOccurrence occurrence, RelationType rType)
        {
            // Null when no slave is linked by that relation type.
            List<BaseOccurrence> ret = GetSlavedOccs(occurrence, rType);
            return ret.Count > 0 ? ret[0] : null;
        }

        /// <summary>
        /// GetSlavedOccsFirst
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="occurrence"></param>
        /// <param name="rType"></param>
        /// <returns></returns>
        public T GetSlavedOccsFirst<T>(BaseOccurrence occurrence, RelationType rType) where T : class
        {
            // The first slave among those of the relation type that is a T, or null; other types
            // before it are skipped.
            List<BaseOccurrence> ret = GetSlavedOccs(occurrence, rType);
            if (ret.Count > 0)
                return ret.OfType<T>().FirstOrDefault();
            else
                return null;
        }

        /// <summary>
        /// GetMasterOccs
        /// </summary>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetMasterOccs(BaseOccurrence occurrence)
        {
            // Lazy and distinct, with unresolved or foreign masters dropped, mirroring
            // GetSlavedOccs.
            return _data.RelOcc_Occ.GetMasters(occurrence.ID, false).Select<IRelation, BaseOccurrence>(GetOccurrenceByRel).WhereNotNull().Distinct();
        }

        /// <summary>
        /// GetMasterOccsFirst
        /// </summary>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public BaseOccurrence GetMasterOccsFirst(BaseOccurrence occurrence)
        {
            return GetMasterOccs(occurrence).FirstOrDefault();
        }

        /// <summary>
        /// GetMasterOccsIs
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public IEnumerable<T> GetMasterOccsIs<T>(BaseOccurrence occurrence)
        {
            // The two-argument overload tests T and yields BaseOccurrence; OfType converts the
            // results to T.
            return GetMasterOccsIs<T>(occurrence, false).OfType<T>();
        }

        /// <summary>
        /// Lazy. With onlyValid, masters whose relation end has IsValid false are skipped;
        /// SetRelationsValidity and snapshot restore set that flag.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetMasterOccsIs<T>(BaseOccurrence occurrence, bool onlyValid)
        {
            IEnumerable<IRelation> masters = _data.RelOcc_Occ.GetMasters(occurrence.ID, false);
            foreach (IRelation master in masters)
            {
                BaseOccurrence bo = GetOccurrenceByRel(master);
                if (bo is T)
                {
                    // Unresolved masters never get here, because a null reference fails the is
                    // test.
                    if (!onlyValid || master.IsValid)
                        yield return bo;
                }
            }
        }

        /// <summary>
        /// Exact runtime type only, no Distinct, so a master linked by two relation types is
        /// yielded twice.
        /// </summary>
        public IEnumerable<T> GetMasterOccsIsExact<T>(BaseOccurrence occurrence) where T : BaseOccurrence
        {
            IEnumerable<IRelation> masters = _data.RelOcc_Occ.GetMasters(occurrence.ID, false);
            foreach (IRelation master in masters)
            {
                BaseOccurrence bo = GetOccurrenceByRel(master);
                if (bo != null && bo.GetType() == typeof(T))
                {
                    yield return (T)bo;
                }
            }
        }

        /// <summary>
        /// GetMasterOccsIs
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="LT"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public IEnumerable<LT> GetMasterOccsIs<T, LT>(BaseOccurrence occurrence) where LT : class
        {
            // The type test and conversion are done by the OfType<T, LT> extension over the
            // distinct masters.
            return GetMasterOccs(occurrence).OfType<T, LT>();
        }

        /// <summary>
        /// GetMasterOccs
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="typ"></param>
        /// <returns></returns>
        public List<BaseOccurrence> GetMasterOccs(BaseOccurrence occurrence, Type typ)
        {
            // Exact-type filter with nulls skipped, no Distinct.
            List<BaseOccurrence> ret = new List<BaseOccurrence>();
            foreach (IRelation master in _data.RelOcc_Occ.GetMasters(occurrence.ID, false))
            {
                BaseOccurrence bo = GetOccurrenceByRel(master);
                if (bo != null && bo.GetType() == typ)
                    ret.Add(bo);
            }
            return ret;
        }

        /// <summary>
        /// GetMasterOccs
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="LT"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public IEnumerable<LT> GetMasterOccs<T, LT>(BaseOccurrence occurrence)
            where T : class
            where LT : class
        {
            // Exact type T, converted to LT with as, so a non-LT match comes out as null.
            foreach (BaseOccurrence bo in GetMasterOccs(occurrence))
            {
                if (bo.GetType() == typeof(T))
                {
                    yield return bo as LT;
                }
            }
        }

        /// <summary>
        /// GetMasterOccsFirst
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public T GetMasterOccsFirst<T>(BaseOccurrence occurrence) where T : BaseOccurrence
        {
            // The first master whose type is exactly T, or null.
            return GetMasterOccs<T, T>(occurrence).FirstOrDefault();
        }

        /// <summary>
        /// GetMasterOccsNegative
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="LT"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public IEnumerable<LT> GetMasterOccsNegative<T, LT>(BaseOccurrence occurrence)
            where T : BaseOccurrence
            where LT : BaseOccurrence
        {
            // Every master whose type is not exactly T, converted to LT with as.
            foreach (BaseOccurrence bo in GetMasterOccs(occurrence))
            {
                if (bo.GetType() != typeof(T))
                {
                    yield return bo as LT;
                }
            }
        }

        /// <summary>
        /// GetMasterOccsFirst
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="typ"></param>
        /// <returns></returns>
        public BaseOccurrence GetMasterOccsFirst(BaseOccurrence occurrence, Type typ)
        {
            // Null when no master has exactly that type.
            List<BaseOccurrence> ret = GetMasterOccs(occurrence, typ);
            return ret.Count > 0 ? ret[0] : null;
        }


        /// <summary>
        /// GetMasterOccsFirstIs
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public BaseOccurrence GetMasterOccsFirstIs<T>(BaseOccurrence occurrence)
        {
            // The first master that passes the OfType<T, BaseOccurrence> filter, or null.
            return GetMasterOccsIs<T, BaseOccurrence>(occurrence).FirstOrDefault();
        }

        /// <summary>
        /// GetMasterOccs
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="rType"></param>
        /// <returns></returns>
        public List<BaseOccurrence> GetMasterOccs(BaseOccurrence occurrence, RelationType rType)
        {
            // Unlike the slave variants, unresolved or foreign masters are kept as null entries,
            // so callers must check each item.
            return _data.RelOcc_Occ.GetMasters(occurrence.ID, rType)
                .Select<IRelation, BaseOccurrence>(GetOccurrenceByRel).ToList();
        }

        /// <summary>
        /// GetMasterOccs
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="rTypes"></param>
        /// <returns></returns>
        public List<BaseOccurrence> GetMasterOccs(BaseOccurrence occurrence, params RelationType[] rTypes)
        {
            // Null entries are possible here too, for the same reason.
            return _data.RelOcc_Occ.GetMasters(occurrence.ID, rTypes)
                .Select<IRelation, BaseOccurrence>(GetOccurrenceByRel).ToList();
        }

        /// <summary>
        /// GetMasterOccsFirst
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="rType"></param>
        /// <returns></returns>
        public BaseOccurrence GetMasterOccsFirst(BaseOccurrence occurrence, RelationType rType)
        {
            // Can return null both when there is no master and when the first master does not
            // resolve.
            return GetMasterOccs(occurrence, rType).FirstOrDefault();
        }

        /// <summary>
        /// GetOrganizerOccurrences
        /// </summary>
        /// <param name="organizerUID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetOrganizerOccurrences(string organizerUID, Type type)
        {
            // Builds the list at once by walking the structure relations whose master is the given
            // organizer ID.
            List<BaseOccurrence> ret = new List<BaseOccurrence>();
            foreach (IRelation r in _data.RelOrg_Occ.GetSlaves(organizerUID, false))
            {
                BaseOccurrence bo = GetOccurrenceByRel(r);
                // A null type means no filter; otherwise only the exact runtime type matches.
                if (bo != null && (type == null || bo.GetType() == type))
                    ret.Add(bo);
            }
            return ret;
        }

        /// <summary>
        /// GetOrganizerOccurrences
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="LT"></typeparam>
        /// <param name="exactType"></param>
        /// <returns></returns>
        public IEnumerable<LT> GetOrganizerOccurrences<T, LT>(bool exactType)
             where T : class
            where LT : class
            => GetOrganizerOccurrences<T, LT>(ID, exactType);

        /// <summary>
        /// GetOrganizerOccurrences
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="LT"></typeparam>
        /// <param name="orgID"> uid organizer</param>
        /// <param name="exactType"></param>
        /// <returns></returns>
        public IEnumerable<LT> GetOrganizerOccurrences<T, LT>(string orgID, bool exactType)
            where T : class
            where LT : class
        {
            // Lazy. Unresolved relations come out as null: OfType drops them, while the exact-type
            // path passes them to Utils.IsTypeof. Cast<LT> throws InvalidCastException for a
            // matching item that is not an LT.
            var slaves = _data.RelOrg_Occ.GetSlaves(orgID, false).Select<IRelation, BaseOccurrence>(GetOccurrenceByRel);
            if (exactType)
                return slaves.Where(Utils.IsTypeof<T>).Cast<LT>();
            else
                return slaves.OfType<T>().Cast<LT>();
        }

        /// <summary>
        /// GetOrganizerOccurrences
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="LT"></typeparam>
        /// <returns></returns>
        public IEnumerable<LT> GetOrganizerOccurrences<T, LT>()
            where T : class
            where LT : class
        {
            // Default is the exact-type match; GetOrganizerOccurrencesIs accepts subclasses.
            return GetOrganizerOccurrences<T, LT>(true);
        }

        public IEnumerable<LT> GetOrganizerOccurrencesIs<T, LT>()
             where T : class
            where LT : class
        {
            // The non-exact path, so subclasses of T are included.
            return GetOrganizerOccurrences<T, LT>(false);
        }

        /// <summary>
        /// GetOrganizerOccurrencesDict
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="LT"></typeparam>
        /// <returns></returns>
        public Dictionary<string, LT> GetOrganizerOccurrencesDict<T, LT>()
            where T : BaseOccurrence
            where LT : BaseOccurrence
        {
            // Keyed by occurrence ID. Exact type only; IDs are expected to be unique, since Add
            // throws on a repeated key.
            Dictionary<string, LT> ret = new Dictionary<string, LT>();
            foreach (IRelation r in _data.RelOrg_Occ.GetSlaves(ID, false))
            {
                T bo = GetOccurrenceByRel(r) as T;
                if (bo != null && bo.GetType() == typeof(T))
                    ret.Add(bo.ID, bo as LT);
            }
            return ret;
        }

        /// <summary>
        /// GetOrganizerOccurrences
        /// </summary>
        /// <param name="organizerUID"></param>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetOrganizerOccurrences(string organizerUID)
        {
            List<BaseOccurrence> ret = new List<BaseOccurrence>();
            foreach (IRelation r in _data.RelOrg_Occ.GetSlaves(organizerUID, false))
            {
                BaseOccurrence bo = GetOccurrenceByRel(r);
                if (bo != null)
                    ret.Add(bo);
            }
            return ret;
        }

        public int OccurrencesCount
        {
            // Counts the keys of the RelOcc_Occ master map, not the organizer's structure
            // relations, so occurrences with no entry in that map are not counted.
            get { return _data.RelOcc_Occ.__masterRel.Count; }
        }

        /// <summary>
        /// GetOrganizerOccurrences
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetOrganizerOccurrences()
        {
            // All occurrences of this organizer, in store order.
            return GetOrganizerOccurrences(ID);
        }

        /// <summary>
        /// GetOrganizerOccurrences
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetOrganizerOccurrences(Type filter)
        {
            // The filter matches exact runtime types; null means no filter.
            return GetOrganizerOccurrences(ID, filter);
        }

        /// <summary>
        /// GetOccurrencesByName 
        /// Gets an occurrence by Name. Not case-sensitive; regexp search
        /// </summary>
        /// <param name="name">organizer name</param>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetOccurrencesByName(string name)
        {
            // Case-insensitive by default.
            return GetOccurrencesByName(name, false);
        }

        /// <summary>
        /// GetOccurrencesByName 
        /// </summary>
        /// <param name="name">organizer name</param>
        /// <param name="caseSensitive">make a case sensitive search</param>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetOccurrencesByName(string name, bool caseSensitive)
        {
            return GetOccurrencesByName(name, null, caseSensitive);
        }

        /// <summary>
        /// Returns all occurrences with given LibID
        /// </summary>
        /// <param name="libID">Guid of library object</param>
        /// <returns>list of occurrences - can be enpty if non found</returns>
        public IEnumerable<BaseOccurrence> GetOccurrencesByLibID(string libID)
        {
            // Lazy. Each occurrence's library entity is looked up in the pool while enumerating.
            foreach (BaseOccurrence bo in GetOrganizerOccurrences())
            {
                // Occurrences with an empty LibID or version 0 are skipped, because they cannot
                // name a pool entity.
                if (bo.LibID != string.Empty && bo.LibVersion != 0)
                {
                    // The pool is asked by the occurrence's own LibID and version, and the
                    // entity's GUID is then compared with the requested one.
                    LibEntity obj = LibraryPool.GetEntity(bo.LibID, bo.LibVersion);

                    if (obj != null && libID == obj.GUID)
                    {
                        yield return bo;
                    }
                }
            }
        }

        /// <summary>
        /// GetOccurrenceByName 
        /// Gets an occurrence by Name and type. Not case-sensitive; regexp search
        /// </summary>
        /// <param name="name">organizer name</param>
        /// <param name="type">filter type</param>
        /// <returns></returns>
        public BaseOccurrence GetOccurrenceByName(string name, Type type)
        {
            return GetOccurrenceByName(name, type, false);
        }

        /// <summary>
        /// GetOccurrenceByName 
        /// Gets an occurrence by Name and type
        /// </summary>
        /// <param name="name">organizer name</param>
        /// <param name="type">filter type</param>
        /// <param name="caseSensitive">make a case sensitive search</param>
        /// <returns></returns>
        public BaseOccurrence GetOccurrenceByName(string name, Type type, bool caseSensitive)
        {
            // Null when nothing matches.
            return GetOccurrencesByName(name, type, caseSensitive).FirstOrDefault();
        }

        /// <summary>
        /// GetOccurrenceByName 
        /// Gets an occurrence by Name and type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="caseSensitive"></param>
        /// <returns></returns>
        public T GetOccurrenceByName<T>(string name, Type type, bool caseSensitive)
        {
            // Anything that is not a T, including null, gives default(T).
            object obj = GetOccurrenceByName(name, type, caseSensitive);
            return obj is T ? (T)obj : default(T);
        }

        /// <summary>
        /// GetOccurrencesByName 
        /// Gets an occurrence by Name. Not case-sensitive; regexp search
        /// </summary>
        /// <param name="name">organizer name</param>
        /// <param name="type">type filter, if null is add no type restriction</param>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetOccurrencesByName(string name, Type type) { return GetOccurrencesByName(name, type, false); }

        /// <summary>
        /// GetOccurrencesByName 
        /// </summary>
        /// <param name="name">organizer name</param>
        /// <param name="type">type filter, if null is add no type restriction</param>
        /// <param name="caseSensitive">make a case sensitive search</param>
        /// <returns></returns>
        public IEnumerable<BaseOccurrence> GetOccurrencesByName(string name, Type type, bool caseSensitive)
        {
            // The type filter matches exact runtime types only.
            var occurances = type == null 
                ? GetOrganizerOccurrences() 
                : GetOrganizerOccurrences().Where(bo => bo.GetType() == type);
            // A null or empty name returns every occurrence that passes the type filter; otherwise
            // each name is tested with the Match extension, honoring caseSensitive.
            return string.IsNullOrEmpty(name) 
                ? occurances 
                : occurances.Where(bo => bo.Name.Match(name, caseSensitive));
        }

        /// <summary>
        /// CreateRelationSnaphotOcc
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="RelSnapshot"></param>
        /// <param name="organizer"></param>
        /// <returns></returns>
        public Dictionary<BaseOccurrence, RelSnapshot> CreateRelationSnaphotOcc(BaseOccurrence occ,
            Dictionary<BaseOccurrence, RelSnapshot> RelSnapshot, FlexBaseOrganizer organizer = null)
        {
            // The organizer argument decides which relation store the snapshot reads, so relations
            // can be captured from another organizer.
            if (null == organizer)
                organizer = this;

            // An occurrence already in the snapshot is not visited again.
            if (!RelSnapshot.ContainsKey(occ))
            {
                // True requests cloned relations, so later changes to the live store do not alter
                // the snapshot.
                RelSnapshot snap = new RelSnapshot(
                    organizer.GetMasterRelationsOcc(occ.ID, true),
                    organizer.GetSlaveRelationsOcc(occ.ID, true));

                // Occurrences with no relations are left out of the dictionary, which keeps the
                // result to what must be restored.
                if (snap.Masters.Count != 0 || snap.Slaves.Count != 0)
                    RelSnapshot.Add(occ, snap);

                // obj zmrazi children i parenty
                foreach (BaseOccurrence oc in occ.Children)
                    RelSnapshot = CreateRelationSnaphotOcc(oc, RelSnapshot, organizer);
                // The walk also goes through parents, so the whole connected tree of children and
                // parents is captured.
                foreach (BaseOccurrence oc in occ.Parents)
                    RelSnapshot = CreateRelationSnaphotOcc(oc, RelSnapshot, organizer);
            }
            return RelSnapshot;
        }

        /// <summary>
        /// The same functionality nad CreateRelationSnaphotOcc(BaseOccurrence occ, Dictionary<BaseOccurrence, RelSnapshot> RelSnapshot,
        ///                                                       FlexBaseOrganizer organizer = null)
        ///  - but cieck only 1 level 
        /// 
        /// IMPORTANT : !!!SortedOccurrences only hold 1 level occurences
        /// </summary>
        /// <param name="sorted"></param>
        /// <returns></returns>
        public Dictionary<BaseOccurrence, RelSnapshot> CreateRelationSnapshot1Level(SortedOccurrences sorted)
            => CreateRelationSnapshot1Level(sorted.Enumerate());

        /// <summary>
        /// The same functionality nad CreateRelationSnaphotOcc(BaseOccurrence occ, Dictionary<BaseOccurrence, RelSnapshot> RelSnapshot,
        ///                                                       FlexBaseOrganizer organizer = null)
        ///  - but cieck only 1 level 
        /// 
        /// IMPORTANT : !!!SortedOccurrences only hold 1 level occurences
        /// </summary>
        /// <param name="sorted"></param>
        /// <returns></returns>
        public Dictionary<BaseOccurrence, RelSnapshot> CreateRelationSnapshot1Level(IEnumerable<SortedOccurrences> sorted)
        {
            // One flat snapshot across every occurrence of every sorted set.
            Dictionary<BaseOccurrence, RelSnapshot> snap = new Dictionary<BaseOccurrence, RelSnapshot>();
            // Each occurrence is snapshotted without following children or parents.
            sorted.SelectMany(s => s.AllOccurrences).ForEach(o => CreateRelationSnaphotOcc1Level(o, snap));
            return snap;
        }

        /// <summary>
        /// CreateRelationSnaphotOcc
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="relSnapshot"></param>
        /// <param name="organizer"></param>
        /// <returns></returns>
        public Dictionary<BaseOccurrence, RelSnapshot> CreateRelationSnaphotOcc1Level(BaseOccurrence occ,
            Dictionary<BaseOccurrence, RelSnapshot> relSnapshot = null, FlexBaseOrganizer organizer = null)
        {
            // A new dictionary and this organizer are used when none is passed, so the method can
            // be called with just an occurrence.
            relSnapshot = relSnapshot ?? new Dictionary<BaseOccurrence, RelSnapshot>();
            organizer = organizer ?? this;

            // Occurrences already in the snapshot are left as they are, so the first capture wins.
            if (!relSnapshot.ContainsKey(occ))
            {
                RelSnapshot snap = new RelSnapshot(
                    organizer.GetMasterRelationsOcc(occ.ID, true),
                    organizer.GetSlaveRelationsOcc(occ.ID, true));
                if (snap.Masters.Count != 0 || snap.Slaves.Count != 0)
                    relSnapshot.Add(occ, snap);
            }
            return relSnapshot;
        }

        /// <summary>
        /// CreateRelationSnaphotOccNLevel
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="levels"></param>
        /// <param name="relSnapshot"></param>
        /// <param name="organizer"></param>
        /// <returns></returns>
        public Dictionary<BaseOccurrence, RelSnapshot> CreateRelationSnaphotOccNLevel(BaseOccurrence occ, int levels,
            Dictionary<BaseOccurrence, RelSnapshot> relSnapshot = null, FlexBaseOrganizer organizer = null)
        {
            // A negative level count falls back to the unlimited walk over children and parents.
            if (levels < 0)
                return CreateRelationSnaphotOcc(occ, relSnapshot, organizer);

            // Zero returns the dictionary unchanged, possibly null. Example: with 2, the
            // occurrence is captured, then each direct master and slave is called with 1 and
            // captured, and their neighbors are called with 0 and return at once.
            if (levels-- <= 0)
                return relSnapshot;

            relSnapshot = relSnapshot ?? new Dictionary<BaseOccurrence, RelSnapshot>();
            organizer = organizer ?? this;

            // Captured before the recursion, so the ContainsKey check stops repeat captures when
            // neighbors lead back here.
            CreateRelationSnaphotOcc1Level(occ, relSnapshot, organizer);
            // Neighbors are found through this organizer's relations even when another organizer
            // is passed in.
            foreach (BaseOccurrence oc in GetMasterOccs(occ).Concat(GetSlavedOccs(occ)))
                CreateRelationSnaphotOccNLevel(oc, levels, relSnapshot, organizer);

            return relSnapshot;
        }

        /// <summary>
        /// RestoreRelationSnapshotOcc
        /// </summary>
        /// <param name="RelSnapshot"></param>
        /// <param name="organizer"></param>
        public void RestoreRelationSnapshotOcc(Dictionary<BaseOccurrence, RelSnapshot> RelSnapshot,
            FlexBaseOrganizer organizer = null)
        {
            if (null == organizer)
                organizer = this;

            // Every relation is re-added first and events are raised afterwards, so handlers see
            // the complete restored state.
            var relsToInvoke = new List<RelMasterSlave<BaseOccurrence, BaseOccurrence>>();
            foreach (var occ in RelSnapshot)
                relsToInvoke.AddRange(RestoreRelationSnapshotOcc(occ.Key, occ.Value, organizer));

            // invoking all events
            foreach (var rel in relsToInvoke)
            {
                // A new IGNORE result is passed by reference for each event.
                FlexEventResult fer = FlexEventResult.IGNORE;
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added_Relation, this, ref fer, rel);
            }
        }

        /// <summary>
        /// RestoreRelationSnapshotOcc
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="snap"></param>
        /// <param name="organizer"></param>
        private IEnumerable<RelMasterSlave<BaseOccurrence, BaseOccurrence>> RestoreRelationSnapshotOcc(BaseOccurrence occ, RelSnapshot snap,
            FlexBaseOrganizer organizer)
        {
            // Both helpers return finished lists, so the relations are in the store once this
            // returns; the Concat only chains the two event lists.
            return organizer.SetSlaveRelationsOcc(occ.ID, snap.Slaves).Concat(organizer.SetMasterRelationsOcc(occ.ID, snap.Masters));
        }

        /// <summary>
        /// CopyRelations
        /// </summary>
        /// <param name="sourceOcc"></param>
        /// <param name="destiantionOcc"></param>
        /// <param name="organizer"></param>
        public void CopyRelations(BaseOccurrence sourceOcc, BaseOccurrence destiantionOcc, FlexBaseOrganizer organizer = null)
        {
            // This organizer is the default for both the read and the write.
            if (null == organizer)
                organizer = this;

            // Captures only the source's own relations; the source must be in the snapshot for a
            // value to exist.
            RelSnapshot snap = CreateRelationSnaphotOcc1Level(sourceOcc, null, organizer).Values.FirstOrDefault();
            if (snap == null) return;

            // One result value is shared, by reference, across all the events.
            FlexEventResult fer = FlexEventResult.IGNORE;
            foreach (var rmsOcc in RestoreRelationSnapshotOcc(destiantionOcc, snap, organizer))
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added_Relation, this, ref fer, rmsOcc);
        }

        /// <summary>
        /// SetSlaveRelationsOcc
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="relations"></param>
        private List<RelMasterSlave<BaseOccurrence, BaseOccurrence>> SetSlaveRelationsOcc(string ID, List<IRelation> relations)
        {
            // Each snapshot relation r is a slave end whose ID is the slave. A new master end is
            // built for ID, so ID becomes the master of every restored link.
            var rmsInvocation = new List<RelMasterSlave<BaseOccurrence, BaseOccurrence>>();
            foreach (IRelation r in relations)
            {
                // The new end gets the snapshot's type, actions, order and tree visibility.
                OccurrenceRelation oc = new OccurrenceRelation(ID, r.Type);
                // AddSupportedActions appends to the new end's own list, so the snapshot's action
                // list is not shared.
                oc = AddSupportedActions(oc, r.RelationSupportedActions);
                oc.Order = r.Order;
                oc.TreeViewVisible = r.TreeViewVisible;
                // != r.IsValid - IsValid sjou tady vzdy stejny
                oc.IsValid = true;

                // The pair is stored master end first, matching AddOccOccRelation.
                _data.RelOcc_Occ.AddRelation(oc, r);

                // Only relations visible in the tree produce an event; hidden ones are restored
                // silently.
                if (r.TreeViewVisible)
                {
                    RelMasterSlave<BaseOccurrence, BaseOccurrence> relOccOcc = new RelMasterSlave<BaseOccurrence, BaseOccurrence>(GetOccurrenceByRel(oc), GetOccurrenceByRel(r), r.TreeViewVisible);
                    rmsInvocation.Add(relOccOcc);
                }
            }
            return rmsInvocation;
        }

        /// <summary>
        /// SetMasterRelationsOcc
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="relations"></param>
        private List<RelMasterSlave<BaseOccurrence, BaseOccurrence>> SetMasterRelationsOcc(string ID, List<IRelation> relations)
        {
            // Mirror of SetSlaveRelationsOcc: each snapshot relation r is a master end, and ID
            // becomes the slave.
            var rmsInvocation = new List<RelMasterSlave<BaseOccurrence, BaseOccurrence>>();
            foreach (IRelation r in relations)
            {
                OccurrenceRelation oc = new OccurrenceRelation(ID, r.Type);
                oc = AddSupportedActions(oc, r.RelationSupportedActions);
                oc.Order = r.Order;
                oc.TreeViewVisible = r.TreeViewVisible;
                oc.IsValid = true;
                // The snapshot's own end is also marked valid here.
                r.IsValid = true;

                // r is the master end, so it goes first in the pair.
                _data.RelOcc_Occ.AddRelation(r, oc);

                if (oc.TreeViewVisible)
                {
                    RelMasterSlave<BaseOccurrence, BaseOccurrence> relOccOcc = new RelMasterSlave<BaseOccurrence, BaseOccurrence>(GetOccurrenceByRel(r), GetOccurrenceByRel(oc), oc.TreeViewVisible);
                    rmsInvocation.Add(relOccOcc);
                }
            }
            return rmsInvocation;
        }

        /// <summary>
        /// GetSlaveRelationsOcc
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public List<IRelation> GetSlaveRelationsOcc(IOccurrence master)
            => GetSlaveRelationsOcc(master.ID);

        /// <summary>
        /// GetSlaveRelationsOcc
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="cloneRelations"></param>
        /// <returns></returns>
        public List<IRelation> GetSlaveRelationsOcc(string masterID, bool cloneRelations = false)
            => GetSlaveRelationsOccEnumerable(masterID, cloneRelations).ToList();

        /// <summary>
        /// Lazy forms read straight from the store with no copying; the List forms above build a
        /// list from them.
        /// </summary>
        public IEnumerable<IRelation> GetSlaveRelationsOccEnumerable(IOccurrence master)
            => GetSlaveRelationsOccEnumerable(master.ID);

        /// <summary>
        /// With cloneRelations the store is asked for copies, which snapshots need so later edits
        /// do not change them.
        /// </summary>
        public IEnumerable<IRelation> GetSlaveRelationsOccEnumerable(string masterID, bool cloneRelations = false)
            => _data.RelOcc_Occ.GetSlaves(masterID, cloneRelations);

        /// <summary>
        /// GetMasterRelationsOcc
        /// </summary>
        /// <param name="slave"></param>
        /// <returns></returns>
        public List<IRelation> GetMasterRelationsOcc(IOccurrence slave)
            => GetMasterRelationsOcc(slave.ID);

        /// <summary>
        /// GetMasterRelationsOcc
        /// </summary>
        /// <param name="slaveID"></param>
        /// <param name="cloneRelations"></param>
        /// <returns></returns>
        public List<IRelation> GetMasterRelationsOcc(string slaveID, bool cloneRelations = false)
            => GetMasterRelationsOccEnumerable(slaveID, cloneRelations).ToList();

        /// <summary>
        /// Same lazy pattern on the master side.
        /// </summary>
        public IEnumerable<IRelation> GetMasterRelationsOccEnumerable(IOccurrence slave)
            => GetMasterRelationsOccEnumerable(slave.ID);

        /// <summary>
        /// Passes the clone flag to the store for master ends.
        /// </summary>
        public IEnumerable<IRelation> GetMasterRelationsOccEnumerable(string slaveID, bool cloneRelations = false)
            => _data.RelOcc_Occ.GetMasters(slaveID, cloneRelations);

        /// <summary>
        /// GetRelation 
        /// Tries to find the occurencc in master's list of slaves and returns a relation
        /// between both (master to slave)
        /// </summary>
        /// <param name="master">master occurrence</param>
        /// <param name="slave">slave occurrence</param>
        /// <param name="relType">relation type</param>
        /// <returns>Found relations or null if nothing found</returns>
        public IRelation GetRelation(BaseOccurrence master, BaseOccurrence slave, RelationType relType)
        {
            // The first slave relation of the given type whose end resolves to the same slave
            // object, compared by reference; null if none.
            return
            _data.RelOcc_Occ.GetSlaves(master.ID, relType)
                .FirstOrDefault(rel => GetOccurrenceByRel(rel) == slave)
                ;
        }

        /// <summary>
        /// GetRelation 
        /// Tries to find the occurencc in master's list of slaves and returns a relation
        /// between both (master to slave)
        /// </summary>
        /// <param name="master">master occurrence</param>
        /// <param name="slave">slave occurrence</param>
        /// <returns>Found relations or null if nothing found</returns>
        public IRelation GetRelation(BaseOccurrence master, BaseOccurrence slave)
        {
            // Same search over all relation types.
            return _data.RelOcc_Occ.GetSlaves(master.ID, false).FirstOrDefault(r => GetOccurrenceByRel(r) == slave);
        }

        /// <summary>
        /// Tries to find first occurencc in master's list of slaves and returns a relation
        /// between both (master to slave)
        /// </summary>
        /// <param name="master">master occurrence</param>
        /// <param name="slave">slave occurrence</param>
        /// <param name="cloneRelations">return clones of the relations</param>
        /// <returns>list of relations or empty list if nothing is found</returns>
        public IEnumerable<IRelation> GetRelations(BaseOccurrence master, BaseOccurrence slave, bool cloneRelations = false)
        {
            // Lazy. With cloneRelations, each match is cloned when enumerated.
            var rels = _data.RelOcc_Occ.GetSlaves(master.ID, false).Where(r => GetOccurrenceByRel(r) == slave);
            return cloneRelations ? rels.Select(r => r.Clone()) : rels;
        }

        /// <summary>
        /// RemoveOccRelations
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="slave"></param>
        /// <param name="rType"></param>
        public void RemoveOccRelations(BaseOccurrence parent, BaseOccurrence slave, RelationType rType)
        {
            // Notifies with the parent as sole master before removing only the relations of the
            // given type.
            List<BaseOccurrence> allConnected = new List<BaseOccurrence>();
            allConnected.Add(parent);

            OnRemoveRelation(allConnected, slave);

            // Relations of other types between the pair stay.
            _data.RelOcc_Occ.RemoveRelations(parent.ID, slave.ID, rType);

            OnDataModified(new DocChangedEventArg(parent));
        }

        /// <summary>
        /// RemoveOccMasterRelations
        /// </summary>
        /// <param name="slave"></param>
        public void RemoveOccMasterRelations(BaseOccurrence slave)
        {
            // One event lists every master of the slave, raised before the store changes.
            List<BaseOccurrence> allConnected = GetMasterOccs(slave).ToList();
            OnRemoveRelation(allConnected, slave);

            // Removes the slave's relations; no DataModified follows.
            _data.RelOcc_Occ.RemoveRelations(slave.ID, false);
        }

        /// <summary>
        /// RemoveOccSlaveRelations
        /// </summary>
        /// <param name="master"></param>
        public void RemoveOccSlaveRelations(BaseOccurrence master)
        {
            // One event per slave, each naming the master as sole master, raised before the store
            // changes.
            List<BaseOccurrence> allConnected = new List<BaseOccurrence>();
            allConnected.Add(master);

            foreach (BaseOccurrence bo in GetSlavedOccs(master))
                OnRemoveRelation(allConnected, bo);

            // Removes the master's relations; no DataModified follows.
            _data.RelOcc_Occ.RemoveRelations(master.ID, true);
        }

        /// <summary>
        /// Adds the relation with the second occurrence as the child (RelationDirection.Child) or as the
        /// parent (RelationDirection.Parent) of the first; the cable drawing adapters call it so.
        /// </summary>
        public void AddOccOccRelation(BaseOccurrence occ1, BaseOccurrence occ2, RelationType relType, RelationDirection direction, IEnumerable<RelationAction> actions = null, bool addToTreeView = true)
        {
            // With Parent the arguments are swapped, so occ2 becomes the master. Example: (pin,
            // connector, Structure, Parent) stores connector as master and pin as slave. Order is
            // always 0.
            if (direction == RelationDirection.Parent)
                AddOccOccRelation(occ2, occ1, relType, 0, actions, addToTreeView);
            else
                AddOccOccRelation(occ1, occ2, relType, 0, actions, addToTreeView);
        }

        /// <summary>
        /// AddOccOccRelation
        /// </summary>
        /// <param name="master"></param>
        /// <param name="slave"></param>
        /// <param name="relType"></param>
        /// <param name="order"></param>
        /// <param name="actions">none: the relation supports no actions</param>
        /// <param name="addToTreeView"></param>
        public void AddOccOccRelation(BaseOccurrence master, BaseOccurrence slave, RelationType relType, int order = 0, IEnumerable<RelationAction> actions = null, bool addToTreeView = true)
        {
            // The master end carries the master's ID and the slave end the slave's ID.
            OccurrenceRelation oc = new OccurrenceRelation(master.ID, relType);
            OccurrenceRelation oc2 = new OccurrenceRelation(slave.ID, relType);

            // Both ends get one list instance by chained assignment, so changing one end's actions
            // changes the other's. Null actions give an empty list.
            oc.RelationSupportedActions = oc2.RelationSupportedActions = (actions ?? Enumerable.Empty<RelationAction>()).ToList();
            oc.Order = order;
            oc2.Order = order;
            oc.TreeViewVisible = addToTreeView;
            oc2.TreeViewVisible = addToTreeView;

            // Added without a duplicate check, so calling twice for the same pair and type stores
            // two relations.
            _data.RelOcc_Occ.AddRelation(oc, oc2);

            // The tree view event is raised only for visible relations; DataModified is raised
            // either way.
            if (addToTreeView)
            {
                FlexEventResult fer = FlexEventResult.IGNORE;

                RelMasterSlave<BaseOccurrence, BaseOccurrence> rms = new RelMasterSlave<BaseOccurrence, BaseOccurrence>(master, slave, addToTreeView);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added_Relation, this, ref fer, rms);
            }

            OnDataModified(new DocChangedEventArg(master));
        }

        /// <summary>
        /// SetOccMasterRelations
        /// </summary>
        /// <param name="master"></param>
        /// <param name="relations"></param>
        public void SetOccMasterRelations(BaseOccurrence master, List<IRelation> relations)
        {
            // Bare restore: new master ends get only ID and type, not order, actions or
            // visibility, and no events or DataModified are raised.
            foreach (IRelation r in relations)
            {
                OccurrenceRelation oc = new OccurrenceRelation(master.ID, r.Type);
                _data.RelOcc_Occ.AddRelation(oc, r);
            }
        }

        /// <summary>
        /// SetOccSlaveRelations
        /// </summary>
        /// <param name="slave"></param>
        /// <param name="relations"></param>
        public void SetOccSlaveRelations(BaseOccurrence slave, List<IRelation> relations)
        {
            // Mirror of SetOccMasterRelations, with the given relations as master ends and the
            // slave on the new end.
            foreach (IRelation r in relations)
            {
                OccurrenceRelation oc = new OccurrenceRelation(slave.ID, r.Type);
                _data.RelOcc_Occ.AddRelation(r, oc);
            }
        }

        /// <summary>
        /// SetOrganizerRelation
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="workspaces"></param>
        public void SetOrganizerRelation(BaseOccurrence occ, List<IRelation> workspaces)
        {
            // The given relations are the organizer ends (masters); the occurrence becomes their
            // structure slave, the link IsOccRegistered reads.
            foreach (IRelation r in workspaces)
            {
                OccurrenceRelation oc = new OccurrenceRelation(occ.ID, r.Type);
                _data.RelOrg_Occ.AddRelation(r, oc);
            }
        }

        /// <summary>
        /// GetOrganizerRelation
        /// </summary>
        /// <param name="occurrence"></param>
        /// <returns></returns>
        public List<IRelation> GetOrganizerRelation(BaseOccurrence occurrence)
        {
            // Lists the organizers holding this occurrence; one entry is the normal case.
            return _data.RelOrg_Occ.GetMasters(occurrence.ID.ToString(), false).ToList();
        }

        /// <summary>
        /// SetRelationsValidity
        /// </summary>
        /// <param name="master"></param>
        /// <param name="slave"></param>
        /// <param name="relType"></param>
        /// <param name="validity"></param>
        public void SetRelationsValidity(BaseOccurrence master, BaseOccurrence slave, RelationType relType, bool validity)
        {
            // Only the first matching end on each side is updated, and only among relations of the
            // given type.
            foreach (IRelation r in _data.RelOcc_Occ.GetSlaves(master.ID, relType))
            {
                if (r.ID == slave.ID)
                {
                    r.IsValid = validity;
                    break;
                }
            }
            // The master-side end is updated too, so both ends report the same validity.
            foreach (IRelation r in _data.RelOcc_Occ.GetMasters(slave.ID, relType))
            {
                if (r.ID == master.ID)
                {
                    r.IsValid = validity;
                    break;
                }
            }
        }

        /// <summary>
        /// SetRelationsValidity
        /// </summary>
        /// <param name="master"></param>
        /// <param name="slave"></param>
        /// <param name="validity"></param>
        public void SetRelationsValidity(BaseOccurrence master, BaseOccurrence slave, bool validity)
        {
            // Same as the typed overload, matching across all relation types.
            foreach (IRelation r in _data.RelOcc_Occ.GetSlaves(master.ID, false))
            {
                if (r.ID == slave.ID)
                {
                    r.IsValid = validity;
                    break;
                }
            }
            foreach (IRelation r in _data.RelOcc_Occ.GetMasters(slave.ID, false))
            {
                if (r.ID == master.ID)
                {
                    r.IsValid = validity;
                    break;
                }
            }
        }

        /// <summary>
        /// SetRelationsVisibility
        /// </summary>
        /// <param name="master"></param>
        /// <param name="slave"></param>
        /// <param name="visibility"></param>
        /// <param name="reloadInTreeView"></param>
        public bool SetRelationsVisibility(BaseOccurrence master, BaseOccurrence slave, bool visibility, bool reloadInTreeView)
        {
            // dirty becomes true as soon as either end actually changes.
            IRelation r;
            bool dirty = false;

            r = (
                from rel in _data.RelOcc_Occ.GetSlaves(master.ID, false)
                where rel.ID == slave.ID
                select rel)
            .FirstOrDefault();
            if (r != null)
            {
                // XOR is true only when the stored flag differs from the requested one, so setting
                // the same value leaves dirty false.
                dirty |= (r.TreeViewVisible ^ visibility);
                r.TreeViewVisible = visibility;
            }

            r = (
                from rel in _data.RelOcc_Occ.GetMasters(slave.ID, false)
                where rel.ID == master.ID
                select rel)
            .FirstOrDefault();
            if (r != null)
            {
                dirty |= (r.TreeViewVisible ^ visibility);
                r.TreeViewVisible = visibility;
            }

            // Both occurrences are reloaded in the tree only when something changed and the caller
            // asked for it.
            if (dirty && reloadInTreeView)
            {
                ReloadOccInTreeview(master, true);
                ReloadOccInTreeview(slave, true);
            }

            // The caller learns whether any flag changed, even when no reload was requested.
            return dirty;
        }

        /// <summary>
        /// InvokeRelatedObjects
        /// </summary>
        /// <param name="source"></param>
        /// <param name="ID"></param>
        /// <param name="action"></param>
        /// <param name="data"></param>
        /// <param name="useSnapshot"></param>
        /// <returns></returns>
        public List<DynamicCommandItem> InvokeRelatedObjectsOcc(object source, string ID, RelationAction action, object data = null, bool useSnapshot = false)
        {
            // Delegates to the occurrence relation store, which returns the command items.
            return _data.RelOcc_Occ.InvokeRelatedObjects(source, ID, action, data, useSnapshot);
        }

        /// <summary>
        /// ForceInternalSnapshotBuilding
        /// </summary>
        /// <param name="source"></param>
        /// <param name="ID"></param>
        /// <param name="action"></param>
        /// <param name="data"></param>
        public void ForceInternalSnapshotBuilding(object source, string ID, RelationAction action, object data = null)
        {
            // Delegates to the occurrence relation store.
            _data.RelOcc_Occ.CreateInternalSnaphotInObjects(source, ID, action, data);
        }

        /// <summary>
        /// OnRemoveRelation
        /// </summary>
        /// <param name="masters"></param>
        /// <param name="slave"></param>
        private void OnRemoveRelation(List<BaseOccurrence> masters, BaseOccurrence slave)
        {
            // The master side is a list, so one event can describe several removed edges to the
            // same slave.
            RelMasterSlave<List<BaseOccurrence>, BaseOccurrence> rel = new RelMasterSlave<List<BaseOccurrence>, BaseOccurrence>(masters, slave, true);
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_RelationRemoved, this, rel);
        }

        /// <summary>
        /// AddOccurrence
        /// </summary>
        /// <param name="occurrence"></param>
        /// <param name="organizer"></param>
        /// <param name="addToTreeView"></param>
        private void AddOccurrence(BaseOccurrence occurrence, FlexBaseOrganizer organizer, bool addToTreeView)
        {
            // The organizer argument is the master end, so the occurrence becomes its structure
            // slave, the link IsOccRegistered checks.
            OrganizerRelation orgN = new OrganizerRelation(organizer.ID, RelationType.Structure);
            OccurrenceRelation occN = new OccurrenceRelation(occurrence.ID, RelationType.Structure);

            // No duplicate check here; TryAddOccurrence does that.
            _data.RelOrg_Occ.AddRelation(orgN, occN);

            // add to GC aka control using Occurrence Type settings
            if (addToTreeView)
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added, this, occurrence);

            // The hook runs whether or not the tree view was told.
            OnOccurrenceAdded(occurrence);
        }

        /// <summary>
        /// AddSupportedActions
        /// </summary>
        /// <param name="occR"></param>
        /// <param name="lRA"></param>
        /// <returns></returns>
        private OccurrenceRelation AddSupportedActions(OccurrenceRelation occR, List<RelationAction> lRA)
        {
            // The passed relation is changed in place and returned.
            foreach (RelationAction ra in lRA)
                occR.RelationSupportedActions.Add(ra);
            return occR;
        }

        /// <summary>
        /// Hook run after the structure relation exists; the base does nothing.
        /// </summary>
        protected virtual void OnOccurrenceAdded(BaseOccurrence occ) { }
        #endregion

        #region autochceck
        /// <summary>
        /// Clears the cache only if it was ever created.
        /// </summary>
        protected void ClearValueCache()
        {
            if (_valueCache != null)
                _valueCache.ClearCache();
        }

        /// <summary>
        /// One handler is hooked to both the node manager of a GraphicsControl_New and the general
        /// scene manager, so either one becoming dirty clears the value cache.
        /// </summary>
        void RegisterControlSceneManagerDirtyEvent()
        {
            // Only GraphicsControl_New exposes a node manager, so other controls get just the
            // scene manager subscription.
            if (CurrentView is GraphicsControl_New && (CurrentView as GraphicsControl_New).NodeManager != null)
            {
                (CurrentView as GraphicsControl_New).NodeManager.DirtyChanged += new EventHandler(SceneManager_DirtyChanged);
            }
            if (CurrentView != null && CurrentView.SceneManager != null)
            {
                CurrentView.SceneManager.DirtyChanged += new EventHandler(SceneManager_DirtyChanged);
            }
        }

        /// <summary>
        /// Removing with a new delegate works, because delegates to the same method on the same
        /// target compare equal. It must run while CurrentView still points at the control the
        /// handlers were added to.
        /// </summary>
        void UnregisterControlSceneManagerDirtyEvent()
        {
            if (CurrentView is GraphicsControl_New && (CurrentView as GraphicsControl_New).NodeManager != null)
            {
                (CurrentView as GraphicsControl_New).NodeManager.DirtyChanged -= new EventHandler(SceneManager_DirtyChanged);
            }
            if (CurrentView != null && CurrentView.SceneManager != null)
            {
                CurrentView.SceneManager.DirtyChanged -= new EventHandler(SceneManager_DirtyChanged);
            }
        }

        /// <summary>
        /// Clears cached values whenever the scene reports a dirty change.
        /// </summary>
        void SceneManager_DirtyChanged(object sender, EventArgs e)
        {
            ClearValueCache();
        }
        #endregion

        #region mutation
        /// <summary>
        /// Hooks run at the start and end of either direction of MutateData.
        /// </summary>
        protected virtual void BeforeMutateData(bool undo) { }
        protected virtual void AfterMutateData(bool undo) { }

        public override Dictionary<string, string> MutateData(bool undo)
        {
            // The undo branch reverses the map a previous redo produced; the else branch makes new
            // IDs.
            if (undo)
            {
                BeforeMutateData(undo);
                // Without a stored map there is nothing to reverse, and only the hooks run.
                if (_renumberDict != null)
                {
                    // Now maps new ID to old. Example: a redo that stored {O1: O7} gives {O7: O1},
                    // and ID, now O7, changes back to O1.
                    _renumberDict = FlexProject.SwitchDictionaryKeyValue(_renumberDict);
                    // The current ID must be a key of the map, or the indexer throws.
                    ChangeID(_renumberDict[ID]);

                    // Renderable IDs are restored in a first full pass. Only after that do the
                    // IRenumerable items remap the IDs they reference, so every reference resolves
                    // against the restored IDs. Without a view the redo renumbered no scene, so
                    // there is none to restore.
                    if (_currentView != null)
                    {
                        EntityTreeTraverser.ForEach<IRenderable>(_currentView.Scene, (B) =>
                        {
                            if (_renumberDict.ContainsKey(B.ID))
                                B.CreateNewID(true, true, _renumberDict[B.ID]);
                        });

                        EntityTreeTraverser.ForEach<IRenderable>(_currentView.Scene, (B) =>
                        {
                            if (B is IRenumerable)
                                ((IRenumerable)B).Renumber(_renumberDict);
                        });
                    }

                    // Renderable relations are mapped back after the scene so they point at the
                    // restored IDs.
                    _data.RelOcc_Rend.ReNumber(_renumberDict);

                    // Occurrence IDs are restored after the renderable relations.
                    _data.RenumberBackOrganizerOccurrences(_renumberDict);

                    // must be after all BR-ids updates etc.
                    OnTreeviewIDsChanged(new TreeviewIDsChangedEventArg(_renumberDict));
                }

                AfterMutateData(undo);
                // Cleared after use, so the undo branch returns null and a second undo does
                // nothing but run the hooks.
                _renumberDict = null;
            }
            else
            {
                // Forward direction: scene, cache, renderable relations and occurrences are
                // renumbered first, then the organizer's own ID.
                BeforeMutateData(undo);
                // Renumber fills _renumberDict only when a view is attached. Without a view the
                // dictionary stays as it was, and an empty one is created when none exists.
                Renumber();
                if (_renumberDict == null)
                    _renumberDict = new Dictionary<string, string>();
                // renumber of organizer itself
                string id = ID; string newID = RenumberItem();
                // Add throws if the organizer's old ID is already a key in the map.
                _renumberDict.Add(id, newID);

                // Only the organizer's own ID is renumbered in RelOrg_Occ, so the structure links
                // follow the organizer's new ID.
                Dictionary<string, string> oneRelation = new Dictionary<string, string>();
                oneRelation.Add(id, newID);

                _data.RelOrg_Occ.ReNumber(oneRelation);

                // must be after all BR-ids updates etc.
                OnTreeviewIDsChanged(new TreeviewIDsChangedEventArg(_renumberDict));
                AfterMutateData(undo);
            }
            // The redo branch returns the map so the caller can pass it on; the undo branch
            // returns null.
            return _renumberDict;
        }
        #endregion

        public override void Dispose()
        {
            // Runs once; later calls only reach base.Dispose.
            if (!_disposed)
            {
                _queryCacheOccOccRelation = null;
                _data = null;
                // Must come before _currentView is cleared, because unregistering reads
                // CurrentView to find the control.
                UnregisterControlSceneManagerDirtyEvent();
                _currentView = null;
                _camera = null;
                _lastUsedRenderables = null;
                _selectSet = null;
                _highlightSet = null;
                _disposed = true;
            }
            // Always called, even on repeat calls.
            base.Dispose();
        }

        /// <summary>
        /// Organizers hold large ammounts of memory and user may open an close it, so its good to free this memory
        /// </summary>
        public override void DisposeData()
        {
            // Releases far more than Dispose: it disposes the selection sets, the organizer data
            // and the renderable root, so a closed organizer gives its memory back.
            _queryCacheOccOccRelation = null;
            // Set during the release so other code can tell data is being torn down.
            _disposingData = true;

            _commandInvoker = null;
            _isolationModeCmd = null;
            // The sets are disposed before being set to null, so their own resources are released.
            if (_highlightSet != null)
                _highlightSet.Dispose();
            if (_selectSet != null)
                _selectSet.Dispose();
            _highlightSet = null;
            _selectSet = null;
            _lastUsedRenderables = null;

            Log.StartTaskGroup("Dispose data [" + Name + "]");

            // The data is disposed here but cleared only after base.DisposeData, so the base still
            // sees the disposed object.
            if (_data != null)
                _data.Dispose();

            Log.EndDebugTaskGroup();

            // The scene root is disposed and cleared.
            if (_renderableRoot != null)
                _renderableRoot.Dispose();
            _renderableRoot = null;

            // Unregistered before the view reference is cleared, for the same reason as in
            // Dispose.
            UnregisterControlSceneManagerDirtyEvent();
            _currentView = null;
            _camera = null;

            base.DisposeData();

            // Set to null after the base call, marking the organizer unloaded for the null checks
            // elsewhere.
            _data = null;

            _disposingData = false;
        }

        /// <summary>
        /// Empty string while the document properties are missing.
        /// </summary>
        public override string ToString()
        {
            if (_commonDocProps == null) return string.Empty;
            return _commonDocProps.Name;
        }

        /// <summary>
        /// Does nothing without a view, so _renumberDict keeps its previous value; MutateData then
        /// creates an empty map if there is none.
        /// </summary>
        private void Renumber()
        {
            if (_currentView != null)
            {
                // The scene manager assigns new IDs to every renderable and returns the old-to-new
                // map.
                _renumberDict = _currentView.SceneManager.ReNumber();
                // The renderable cache and the renderable relations are rekeyed with the same map
                // so lookups by the new IDs work.
                RenderableConfig.RenderableCache.RenumberHash(_renumberDict);
                _data.RelOcc_Rend.ReNumber(_renumberDict);

                // after ReNumber Relations
                // There is problem with LatchPoints. See description in class LatchPoint2D
                EntityTreeTraverser.ForEach<IRenderable>(_currentView.Scene, B => { B.Dirty = true; });

                // Occurrences are renumbered last, and the returned map replaces the scene map, so
                // the dictionary MutateData keeps is the organizer data's result.
                _renumberDict = _data.RenumberOrganizerOccurrences(_renumberDict);
            }
        }

        /// <summary>
        /// Created by CreateSceneManagerRoot during ReadData and disposed in DisposeData.
        /// </summary>
        protected IRenderable _renderableRoot = null;

        /// <summary>
        /// Scales a save step's progress into the first third, since scene writing takes one third
        /// of WriteData. Example: 0.6 from the writer becomes 0.2.
        /// </summary>
        private void HadleProgress(object o, float f)
        {
            if (o.GetType() == typeof(FlexBaseOrganizer))
                return;

            double d = (double)f / 3.0;
            // 1/3 of progress = graphics objects saving
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, d, Singleton<LRS>.Instance["PleaseWait"]);
        }

        /// <summary>
        /// True only while DisposeData runs.
        /// </summary>
        protected bool _disposingData = false;

        /// <summary>
        /// Switched on by tree view reloads; while true, IsOccRegistered trusts ParentOrganizer
        /// instead of the relation store.
        /// </summary>
        public bool ForceFastIsOccRegistered { get; set; }

        /// <summary>
        /// overrides for progress and ref data creation 
        /// for time savings
        /// </summary>
        /// <param name="readRequest"></param>
        /// <returns></returns>
        public override bool Read(DataReaderRequest readRequest)
        {
            // when read, StudioSettings.ActualDocument is type of FlexDesignerSettings,
            // this is a hot mess, dont work with settings from other project 
            //WHICH may be not desiner
            var origSettings = StudioSettings.Instance.ActualDocument;
            // ReadData sets ActualDocument to this organizer's settings, so the previous value is
            // put back right after the base read.
            bool read = base.Read(readRequest);
            StudioSettings.Instance.ActualDocument = origSettings;
            return read;
        }

        /// <summary>
        /// WriteData - internaly saves a whole document
        /// </summary>
        /// <param name="flxWriter"></param>
        protected override void WriteData(IFlexWriter flxWriter)
        {
            // Scene writing reports through HadleProgress, which maps its values into the first
            // third.
            ProgressHandler prgHandler = new ProgressHandler(HadleProgress);

            // The current application language is stored in the data before it is serialized, so
            // it is saved with the document.
            _data.LastSavedLanguageId = (int)global::QUADATO.Harness.Core.Lrs.Lrs.GetApplicationLanguage();

            #region build preview
            // Without a view only the data is saved, with no scene, camera or new preview.
            if (_currentView != null)
            {
                #region save scene informations: renderables
                // THIS IS VERY BLOCKING OPERATION (especially for small machines)
                WriteSceneData(_currentView, flxWriter, prgHandler);
                // Marks the first third done after the scene data is written.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, (1.0 / 3.0), Singleton<LRS>.Instance["PleaseWait"]);

                #endregion

                // save camera
                if (_currentView.Camera != null)
                    _data.Camera = (Camera)_currentView.Camera.Clone();

                // preview will not be saved when external content was added 
                // or graphical control choosen is the designer's one
                if (!_commonDocProps.ExtPreview && !Utils.IsTypeof<EmptyGraphicsControl>(_currentView))
                    _commonDocProps.Preview = CreatePreview(true);
            }
            #endregion
            
            #region custom data
            // The camera clone and language ID set above are part of _data, so they are written
            // with the content chunk.
            byte[] arr = FileManager.SerializeObject(_data);
            // Two thirds are reported once serialization is done.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, (2.0/3.0), Singleton<LRS>.Instance["PleaseWait"]);

            // The chunk name must match the one ReadData reads.
            flxWriter.Write("content", arr, false);
            #endregion
            // Full progress after the content chunk is written.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, 1.0, Singleton<LRS>.Instance["PleaseWait"]);
        }

        /// <summary>
        /// Returns null without a view.
        /// </summary>
        internal Image CreatePreview(bool fit)
        {
            if (null == _currentView)
                return null;

            // Renders the current scene with a camera from the derived CreatePreviewCamera into a
            // square of IMAGE_SIZE, 192 by 192 pixels.
            return _currentView.GetPreviewImage(new Size(IMAGE_SIZE, IMAGE_SIZE), CreatePreviewCamera(fit), _currentView.Scene);
        }

        private const int IMAGE_SIZE = 192;
        private const int THUMBNAIL_SIZE = 96;

        /// <summary>
        /// ReadData - internaly loads a whole document
        /// </summary>
        /// <param name="flxReader"></param>
        /// <param name="loadGraphics"></param>
        /// <returns></returns>
        protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
        {
            // The whole load is logged as one task group.
            Log.StartTaskGroup("Organizer : ReadData");

            #region custom data
            // The chunk name must match the one WriteData writes.
            byte[] arr = flxReader.ReadChunk("content");

            // The data is deserialized inside a BlockRegistration_Using scope, which ends before
            // any further step.
            using (SelfControler<BaseOccurrence>.BlockRegistration_Using(true))
            {
                FlexOrganizerData fod = (FlexOrganizerData)FileManager.DeserializeObject(arr);
                // A chunk that deserializes to null aborts the load with false, leaving the
                // previous _data in place.
                if (fod == null) return false;
                _data = fod;
            }
            #endregion

            // Read restores the caller's settings after this method returns.
            StudioSettings.Instance.ActualDocument = GetSettings();

            #region thread signaling
            // Links the loaded data to this organizer; loadGraphics is passed for both flags.
            _data.SetParentOrganizer(this, loadGraphics, loadGraphics);
            #endregion

            // The scene is rebuilt only when graphics are requested; otherwise only relations and
            // occurrences are loaded.
            if (loadGraphics)
            {
                #region before load graphics ops (OnBeforeDeserializeGraphics, registering managers to RenderableRoot)

                // use all OccGroupMasterObjects
                GetOrganizerOccurrences().ForEach(o => o.BeforeDeserailizeGraphics());
                // Occurrences get BeforeDeserailizeGraphics before any scene graphics exist.
                LibPoolBase fl = LibraryPool;

                Log.StartTaskGroup("Organizer: LoadGraphics");
                // The root must exist before LoadSceneGraphics, which loads into it.
                _renderableRoot = CreateSceneManagerRoot();
                LoadSceneGraphics(flxReader, fl, RenumberSceneGraphicsOnLoad);
                // The base LoadSceneGraphics never fills the map, so this step applies only when
                // an override sets it.
                if (RenumberSceneGraphicsOnLoad && _rndrLoadingRenumberDict != null)
                    _data.RelOcc_Rend.ReNumber(_rndrLoadingRenumberDict);

                // Snapshots the loaded scene's IDs, the starting point for GetDeletedRenderables.
                StoreRenderables(_renderableRoot);
                Log.EndTaskGroup();
                #endregion
            }

            #region after deserialize ops
            // Runs whether or not graphics were loaded.
            _data.AfterFullLoaded(this, loadGraphics);
            #endregion            

            // A camera saved with the data replaces the current one; without it the camera is left
            // as it was.
            if (_data.Camera != null)
                _camera = _data.Camera;

            // Derived organizers finish their own setup last, after data, graphics and camera are
            // in place.
            AfterAllDataDeserialized(loadGraphics);

            Log.EndTaskGroup();
            return true;
        }

        /// <summary>
        /// Override point for organizers that renumber the scene on load; the base ignores renumber
        /// and leaves _rndrLoadingRenumberDict unset.
        /// </summary>
        protected virtual void LoadSceneGraphics(IFlexReader flxReader, LibPoolBase fl, bool renumber)
        {
            // The scene is read from entries stored under GetOrganizerDataName.
            new ControlSceneManager(_renderableRoot).LoadEntityGraphics(flxReader, fl, GetOrganizerDataName());
        }

		/// <summary>
		/// Hook called at the end of ReadData; the base does nothing.
		/// </summary>
		protected virtual void AfterAllDataDeserialized(bool loadGraphics) { }

        /// <summary>
        /// Indicate that we want to renumber Scene graphics on Load (upgrade) to correct
        /// version
        /// </summary>
        protected virtual bool RenumberSceneGraphicsOnLoad { get { return false; } }

        /// <summary>
        /// Gets a dictionary relating each library object's unique id necessary to manage
        /// associated occurrences (relevant in case of GUID update)
        /// </summary>
        /// <param name="ignoreVersion">Specifies whether it is not relevant for client's algorithm to
        /// know the exact version of conflicting library object</param>
        /// <returns>Dictionary key is library object's id (see IdentifiedByGUIDVer::GUID
        /// if ignoreVersion is true, see object::ToString otherwise), value is list of occurrrence's ids related
        /// to given library object</returns>
        public virtual Dictionary<string, List<string>> GetAllOccurrencesByLibID(bool ignoreVersion)
        {
            // The map is built from the current occurrences on every call.
            var occsByLibIds = new Dictionary<string, List<string>>();

            foreach (var occ in GetOrganizerOccurrences())
            {
                // Occurrences not created from a library object are skipped.
                if (occ.LibID == string.Empty)
                    continue;
                var libObjId = new GUIDVerClass(occ.LibID, occ.LibVersion);
                string key = string.Empty;
                // Example: two occurrences built from versions 1 and 2 of the same object share
                // one key when version is ignored and get two keys otherwise.
                if (ignoreVersion)
                    key = libObjId.GUID;
                else
                    key = libObjId.ToString();

                List<string> occIds;
                // The first occurrence with a key creates its list; later ones append.
                occsByLibIds.TryGetValue(key, out occIds);
                if (occIds == null)
                    occsByLibIds.Add(key, new List<string> { occ.ID });
                else
                    occIds.Add(occ.ID);
            }

            // Each list keeps the occurrences' store order.
            return occsByLibIds;
        }

        /// <summary>
        /// Returns ids of occurrences created from given imported library object
        /// </summary>
        /// <param name="libIDVer">Unique object's identifier (see IdentifiedByGUIDVer::GUID if
        /// ignoreVersion is tru, see object::ToString otherwise) </param>
        /// <param name="ignoreVersion">Specifies whether it is not relevant for client's algorithm to
        /// know the exact version of conflicting library object</param>
        /// <returns>List of ids of occurrence related to given library object</returns>
		public virtual List<string> GetOccurrencesWithSameLibID(GUIDVerClass libIDVer, bool ignoreVersion)
        {
            // The full map is rebuilt for one lookup, so repeated calls cost a full pass each
            // time.
            var occsByLibIds = GetAllOccurrencesByLibID(ignoreVersion);
            string key = string.Empty;
            if (ignoreVersion)
                key = libIDVer.GUID;
            else
                key = libIDVer.ToString();
            List<string> ret;
            occsByLibIds.TryGetValue(key, out ret);

            // A new empty list is returned when nothing matches, never null.
            if (ret == null)
                return new List<string>();
            else
                return ret;
        }

        /// <summary>
        /// The base applies no configuration filter; the snapshot methods below use whatever an
        /// override returns.
        /// </summary>
        public virtual IEnumerable<BaseOccurrence> GetOrganizerOccurrencesFilteredByConfig() => GetOrganizerOccurrences();

        /// <summary>
        /// Plain storage; DisposeData sets it back to null.
        /// </summary>
        public ICommand IsolationModeCmd
        {
            get { return _isolationModeCmd; }
            set { _isolationModeCmd = value; }
        }
        protected ICommand _isolationModeCmd = null;

        public ObservableCollection<CustomView> CustomViews
        {
            get
            {
                // Null while no data is loaded; assignments made then are ignored.
                if (_data == null)
                    return null;

                return _data.CustomViews;
            }
            set
            {
                if (_data == null)
                    return;

                _data.CustomViews = value;
            }
        }

        /// <summary>
        /// Only graphical occurrences and virtual group masters are captured, keyed by ID, with
        /// their user visibility.
        /// </summary>
        public Dictionary<string, bool> CreateVisibilitySnapshot()
        {
            Dictionary<string, bool> snapshot = new Dictionary<string, bool>();

            // Add throws on a repeated ID, so the filtered sequence must list each occurrence
            // once.
            foreach (BaseOccurrence occurrence in GetOrganizerOccurrencesFilteredByConfig())
                if (occurrence is BaseGraphOcc || occurrence is IVirtualOccGroupMaster)
                    snapshot.Add(occurrence.ID, occurrence.VisibleByUser);

            return snapshot;
        }

        public void RestoreVisibilitySnapshot(Dictionary<string, bool> visibility)
        {
            // Visibility spreading is switched off so each stored value is applied as it stands,
            // without one change overriding another.
            BaseOccurrence.AutoPropagateVisibility = false;

            foreach (KeyValuePair<string, bool> vis in visibility)
            {
                // Lookup is global, not limited to this organizer; IDs that no longer resolve are
                // skipped.
                BaseOccurrence occ = SelfControler<BaseOccurrence>.FindInstance(vis.Key);
                // Occurrences whose visibility is not editable keep their current state.
                if (null != occ && occ.VisibilityEditable())
                {
                    occ.Visible = vis.Value;
                    occ.VisibleByUser = vis.Value;
                }
            }

            // Set back to true at the end whatever its value was before the call.
            BaseOccurrence.AutoPropagateVisibility = true;
        }

        /// <summary>
        /// Only graphical occurrences are captured.
        /// </summary>
        public Dictionary<string, bool> CreateSelectabilitySnapshot()
        {
            Dictionary<string, bool> snapshot = new Dictionary<string, bool>();

            foreach (BaseOccurrence occurrence in GetOrganizerOccurrencesFilteredByConfig())
                if (occurrence is BaseGraphOcc)
                    snapshot.Add(occurrence.ID, occurrence.Selectable);

            return snapshot;
        }

        /// <summary>
        /// Lookup is global; missing IDs are skipped.
        /// </summary>
        public void RestoreSelectabilitySnapshot(Dictionary<string, bool> selectability)
        {
            foreach (KeyValuePair<string, bool> selectabilitySetting in selectability)
            {
                BaseOccurrence occ = SelfControler<BaseOccurrence>.FindInstance(selectabilitySetting.Key);
                if (null != occ)
                    occ.Selectable = selectabilitySetting.Value;
            }
        }

		/// <summary>
		/// Key for this organizer's tree view instance.
		/// </summary>
		public string GetTreeviewIoCKey()
			=> GetTreeviewIoCKey(this);

		/// <summary>
		/// The key joins the runtime environment and the organizer ID, so organizers of different
		/// kinds or IDs get separate keys.
		/// </summary>
		public static string GetTreeviewIoCKey(FlexBaseOrganizer org)
			=> "{0}_{1}".FormatMe(org.GetRuntimeEnvironment(), org.ID);

        /// <summary>
        /// See GetEnvironmentFromOrg for how the environment is chosen.
        /// </summary>
        public CmdRunEnv GetRuntimeEnvironment()
            => GetEnvironmentFromOrg(this);

        /// <summary>
        /// Compared through Utils.CompareEnvironment.
        /// </summary>
        public bool IsRuntimeEnvironment(CmdRunEnv env)
            => Utils.CompareEnvironment(GetRuntimeEnvironment(), env);

        /// <summary>
        /// True when the organizer's environment matches env or any of otherEnvs; a null array
        /// counts as empty.
        /// </summary>
        public bool IsRuntimeEnvironment(CmdRunEnv env, params CmdRunEnv[] otherEnvs)
            => otherEnvs.EmptyIfNull().Prepend(env).Any(e => IsRuntimeEnvironment(e));

        /// <summary>
        /// Types are tested in a fixed order and the first test that passes decides the
        /// environment.
        /// </summary>
        public static CmdRunEnv GetEnvironmentFromOrg(FlexBaseOrganizer org)
		{
			if (Utils.IsTypeof<FlexReport>(org))
				return CmdRunEnv.Report;

			if (Utils.IsTypeof<FlexNailboard>(org))
				return CmdRunEnv.Nailboard;

			if (Utils.IsTypeof<FlexWorkdesk>(org))
				return CmdRunEnv.Workdesk;
			
			if (Utils.IsTypeof<FlexWorkspace>(org))
				return CmdRunEnv.Workspace;

			if (Utils.IsTypeof<FlexCableDrawing>(org))
				return CmdRunEnv.CableDrawing;

			// Any other organizer type gets NotSet.
			return CmdRunEnv.NotSet;
		}
	}
}
#pragma warning restore 1591
