/*
 * Cuts or copies a set of renderables to the FlexClipboard as an undoable command. The
 * constructors record each requested object in _GraphObj. Execute reduces that map to top-level
 * items in dataStore, writes them and their relation-linked objects through a temporary scene
 * manager into the clipboard library file, and then calls InternalRedo. For a cut, InternalRedo
 * detaches the items from the live scene and Undo re-attaches them. Both methods replay the
 * relation snapshot and the CmdMultiCmdHandler built in ToClipBrd, so ToClipBrd must run before
 * either of them.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.Common
{
    /// <summary>
    /// Pairs a renderable with the parent it had when the command was built, so it can be removed
    /// from and re-added to that parent later.
    /// </summary>
    public class XItem 
    {
        public IRenderable Parent;
        public IRenderable Item;
        public List<IRelation> Relations;

        public XItem(IRenderable _parent, IRenderable _item) 
        {
            Parent = _parent; Item = _item;
        }
    }

    /// <summary>
    /// This command cut a renderable Object. 
    /// </summary>
    /// <remarks>
    /// Only Renderable Objects (<c>IRenderable</c>) could be cuted.
    /// </remarks>
    public class CmdCutObject : BasePointCommand
    {
        /// <summary>
        /// originale Object
        /// </summary>
        protected Dictionary<Object, XItem> _GraphObj;

        /// <summary>
        /// object to go into Clipboard
        /// </summary>
        protected Dictionary<Object, XItem> dataStore;

        /// <summary>
        /// type of the field to go into the clipboard (IRenderable, IMounting ,...)
        /// </summary>
        /// <seealso cref="FlexClipboard"/>
        protected FlexClipboard.Type _ClpBrdType;

        /// <summary>
        /// name of the file inside of the clipboard file
        /// </summary>
        private const String ADD_DATA = "FileRenderable";

        /// <summary>
        /// name of the library file for clipboard storage
        /// </summary>
        internal const String CLPBRD = "clipboard";

        /// <summary>
        /// cut the Objects or copy ?
        /// </summary>
        protected Boolean _cut;

        /// <summary>
        /// store relation snapshot for Undo/Redo
        /// </summary>
        protected Dictionary<IRenderable, RelSnapshot> _RelSnapshot;

        /// <summary>
        /// Cmdhandler for setting relations on graphobject ( user defined )
        /// </summary>
        private CmdMultiCmdHandler _multiCmdHandler = null;

        /// <summary>
        /// Library entity of a 3D-library control; when set, ToClipBrd opens its storage to load
        /// step data before saving.
        /// </summary>
        private LibEntity _parentEntity;

        public CmdCutObject(IGraphicsControl GraphicsControl, IRenderable GraphObject, Boolean Cut) : this(GraphicsControl, Cut)
        {
            GenerateUndoName(new List<IRenderable>() { GraphObject });
            FillGraphObj(new List<IRenderable>() { GraphObject });
        }

        public CmdCutObject(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> GraphObjects, Boolean Cut) : this(GraphicsControl, Cut)
        {
            GenerateUndoName(GraphObjects);
            FillGraphObj(GraphObjects);
        }

        public CmdCutObject(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> GraphObjects, Boolean Cut, Boolean FirstLevelOnly) : this(GraphicsControl, Cut)
        {
            GenerateUndoName(GraphObjects);
            FillGraphObj(GraphObjects);
        }

        /// <summary>
        /// Shared setup for the public constructors; the command is marked non-repeatable and shows
        /// a wait cursor.
        /// </summary>
        private CmdCutObject(IGraphicsControl GraphicsControl, Boolean Cut) : base(GraphicsControl)
        {
            _cut = Cut;
            _UndoName = "Cut";
            _RelSnapshot = new Dictionary<IRenderable, RelSnapshot>();
            _repeatable = false;

            RequiresWaitCursor = true;

            if (GraphicsControl is IGraphicsControl3DLib control)
            {
                _parentEntity = control.Entity;
            }

        }

        /// <summary>
        /// Keys each entry by the renderable that was passed in, but stores the renderable that
        /// will actually be moved. Passing the same renderable twice makes Dictionary.Add throw.
        /// </summary>
        void FillGraphObj(IEnumerable<IRenderable> lst)
        {
            if (_GraphObj == null)
                _GraphObj = new Dictionary<object, XItem>();

            foreach (var renderable in lst)
            {
                // A renderable flagged with TransferManeuvre is handled through its parent, so the
                // parent and the grandparent are what get stored.
                var gRenderable = renderable.TransferManeuvre ? renderable.Parent : renderable;
                var xItem = new XItem(gRenderable.Parent, gRenderable);
                _GraphObj.Add(renderable, xItem);
            }
        }

        /// <summary>
        /// Sets the undo description to the object's name for a single object, or to the count for
        /// several, for example "3".
        /// </summary>
        String GenerateUndoName(IEnumerable<IRenderable> lst)
        {
            List<IRenderable> lstRen = new List<IRenderable>(lst);
            if (lstRen.Count == 1)
                _UndoDescription = lstRen[0].Name;
            else
                _UndoDescription = lstRen.Count.ToString();

            return null;
        }

        /// <summary>
        /// cut ( delete ) the Graphobject
        /// </summary>
        /// <remarks>
        /// copies the objects to the clipboard and calls <c>InternalRedo</c>
        /// </remarks> 
        /// <seealso cref="InternalRedo"/>
        public override void Execute()
        {
            base.Execute();

            // Builds dataStore from _GraphObj, leaving out any object whose ancestor was also
            // selected.
            CreatePreList();

            // Nothing left to copy: the command ends unsuccessful without touching the clipboard.
            if (dataStore.Count == 0)
            {
                _cmdStatus = CommandStatus.FINISHED_UNSUCCESSFUL;
                OnAfterExecute(new CommandBaseEventArgs());
                return;
            }

            // Must run before InternalRedo, because it creates _multiCmdHandler and the relation
            // snapshot that InternalRedo and Undo use.
            ToClipBrd();

            //Redo / Execute
            InternalRedo();

            //only Cut ( not copy )
            if (!_cut)
            {
                // For a copy, ToClipBrd has already set dataStore to null, so InternalRedo removed
                // nothing. The command then ends as unsuccessful instead of calling Finish.
                _cmdStatus = CommandStatus.FINISHED_UNSUCCESSFUL;
                OnAfterExecute(new CommandBaseEventArgs());
                return;
            }

            //finalize process.
            this.Finish();
        }

        public override System.Object Clone()
        {
            return null;
        }

        public override void Undo()
        {

            base.Undo();
            // Each cut item goes back under the parent recorded in its XItem.
            foreach (var store in dataStore.Values)
            {
                store.Parent.Add(store.Item);
                // Passes the item's children to RenderableConfig.Restore under the parent, with
                // the flag set to true.
                RenderableConfig.Restore(store.Parent, store.Item.Children, true);
                if (store.Item is IRenderableGroup)
                    ((IRenderableGroup)store.Item).Owner = _graphicsControl;

                // Group ownership is reset on every element ForEach visits, not only on the
                // top-level item.
                store.Item.ForEach(B =>
                {
                    if (B is IRenderableGroup)
                        ((IRenderableGroup)B).Owner = _graphicsControl;
                });
            }

            // Relations are restored only after all items are back in the scene, so both ends of
            // each relation exist again.
            RestoreRelationSnapshot(_RelSnapshot);

            //commands
            _multiCmdHandler.Undo();

            _graphicsControl.Render();
        }

        public override void Redo()
        {
            base.Redo();

            //clear relationanapshot first
            _RelSnapshot.Clear();

            //Redo / Execute
            InternalRedo();
        }

        /// <summary>
        /// (internel) redo or execute functionality
        /// </summary>
        internal void InternalRedo()
        {
            // Selection events are held back while items are removed; a single change is raised at
            // the end.
            _graphicsControl.SelectSet.RaiseSelChanged = false;
            if (dataStore != null)
            {

                foreach (var store in dataStore.Values)
                {
                    // Records the item's relations before they are removed, so Undo can put them
                    // back.
                    _RelSnapshot = CreateRelationSnaphot(store.Item, _RelSnapshot);
                    _graphicsControl.SceneManager.Relations.RemoveRelations(store.Item.ID);

                    _graphicsControl.SelectSet.Remove(store.Item);
                    // Detaches the item from its parent but keeps it in dataStore for Undo.
                    store.Parent.Remove(store.Item);
                }

                _graphicsControl.KeyPoints.ClearChildren();
            }

            //commands
            _multiCmdHandler.Redo();

            // Re-enables selection events and fires one notification for all the removals.
            _graphicsControl.SelectSet.RaiseSelChanged = true;
            _graphicsControl.SelectSet.OnSelectionChanged(null);
            _graphicsControl.Render();
        }

        /// <summary>
        /// copy the GraphObject to the <c>FlexClipboard</c>
        /// </summary>
        private void ToClipBrd()
        {
            // A fresh snapshot and a fresh handler for each clipboard write.
            _RelSnapshot = new Dictionary<IRenderable, RelSnapshot>();
            _multiCmdHandler = new CmdMultiCmdHandler(_graphicsControl);
            var _stor = FileManager.OpenUpdate(FlexClipboard.LibraryFileName, FlexStreamFileType.Misc, false, 512, true);

            //SceneManagerTmp create: Note all Renderables in the clipboard will be stored with the special RenderableGuid =RenderableGUIDMode.SAVE_CLIPBOARD_ID
            IRenderable _graphobj;
            // The temporary root type must match the control implementation.
            if (!(_graphicsControl is GraphicsControl_New))
                _graphobj = new BaseRenderable_NI();
            else
                _graphobj = new BaseRenderable_New( _graphicsControl);

            ControlSceneManager _SceneManagerTmp = new ControlSceneManager(_graphobj);
            List<DynamicCommandItem> RelActionsResultsOrig = new List<DynamicCommandItem>();

            //Browse graphical object children
            int fid = -1;
            // Stays -1 when there is no library entity or no storage reader, which skips step-data
            // loading.
            if (_parentEntity != null)
            {
                fid = LibrarySystem.Provider.StorageRead?.StorageOpenRead(_parentEntity.GuidVer) ?? -1;
            }

            foreach (var store in dataStore.Values)
            {
                // Add the original child object to target facet
                _graphobj.Add(store.Item);
                if (fid != -1)
                    store.Item.ForEach(b =>
                    {
                        if (b.StepGUID != null)
                            b.LoadStepData(fid, LibrarySystem.Provider);
                    });
                // Saves each item's transform under "mtx_" plus its ID, for example "mtx_42", in
                // the temporary scene's settings.
                _SceneManagerTmp.CustomSettings.Add($"mtx_{store.Item.ID}", store.Item.Transform.Matrix);
                
                // Each pass overwrites this value, so the type of the last item in dataStore
                // decides the clipboard type.
                _ClpBrdType = store.Item.ClipBoardObjectType;
                //important for restore renderable ID 
                _RelSnapshot = CreateRelationSnaphot(store.Item, _RelSnapshot);

                List<DynamicCommandItem> lst;

                //Our store
                if (_cut)
                    lst = _graphicsControl.SceneManager.Relations.InvokeRelatedObjects(store.Item, store.Item.ID, RelationAction.Cut);
                else
                    lst = _graphicsControl.SceneManager.Relations.InvokeRelatedObjects(store.Item, store.Item.ID, RelationAction.Copy);
                
                foreach (var item in lst)
                {
                    // Keeps only results whose command matches this operation: CmdCut for a cut,
                    // CmdCopy for a copy. CheckContent stops the same renderable from being added
                    // twice.
                    if ((item.Command == DynamicCommands.CmdCopy && !_cut) || (item.Command == DynamicCommands.CmdCut && _cut))
                    {
                        if (CheckContent(RelActionsResultsOrig, item))
                            RelActionsResultsOrig.Add(item);
                    }
                }
                // Matching results are carried along as extra clipboard objects and are not run as
                // commands. The list builds up across iterations, so earlier matches are also
                // removed here.
                foreach (var item in RelActionsResultsOrig)
                {
                    lst.Remove(item);
                }

                // The rest of the relation actions become sub-commands, which run on Execute,
                // InternalRedo and Undo.
                _multiCmdHandler.CreateCommandsFromRelActionItem(lst);
            }

            if (fid != -1)
            {
                LibrarySystem.Provider.StorageRead?.StorageClose(fid, false);
            }

            //used for specified converters to store object into clipboard
            //needed by copy from backstage pipes to manifold
            foreach (var item in RelActionsResultsOrig)
            {
                // Related transform renderables that are not already stored are added as clipboard
                // items, with their matrix and relation snapshot. Because they are added to
                // dataStore, a cut also removes them from the scene.
                if (item.Item is ITransformRenderable renderable && !dataStore.ContainsKey(renderable.ID))
                {
                    _SceneManagerTmp.CustomSettings.Add($"mtx_{renderable.ID}", renderable.Transform.Matrix);
                    dataStore.Add(renderable.ID, new XItem(renderable.Parent, renderable));
                    _graphobj.Add(renderable);

                    _RelSnapshot = CreateRelationSnaphot(renderable, _RelSnapshot);
                }
            }



            // For a cut, relations are removed from the live scene here; for a copy they stay.
            foreach (var store in dataStore.Values)
            {
                if (_cut)
                {
                    _graphicsControl.SceneManager.Relations.RemoveRelations(store.Item.ID);
                }
            }
            //commands
            _multiCmdHandler.Execute();
            //restore Relations
            RestoreRelationSnapshot(_RelSnapshot, _SceneManagerTmp);


            // The snapshot was restored into the temporary scene manager above, so the saved
            // clipboard file includes the relations among the stored items.
            _SceneManagerTmp.Save(_stor, CLPBRD, true, true);
            FileManager.FinalizeWriterStream(_stor, true);
            FlexClipboard.SetClipboardData(_ClpBrdType, _stor.FilePath);
            // Puts each item back under its original parent after the temporary root borrowed it.
            dataStore.Values.ForEach(xItem => xItem.Item.SetParent(xItem.Parent));

            // Empty the temp list so that the garbage collector can free the memory
            if (!_cut)
                dataStore = null;
        }

        /// <summary>
        /// Returns false for items that are not renderables, or whose ID is already in the list,
        /// and true otherwise.
        /// </summary>
        private bool CheckContent(List<DynamicCommandItem> DCIs, DynamicCommandItem item)
        {
            if(!(item.Item is IRenderable r))
                return false;
            foreach (var it in DCIs)
            {
                if (it.Item is IRenderable rd)
                    if (r.ID == rd.ID)
                        return false;
            }
            return true;
        }

        /// <summary>
        /// clean up list from only child-objects
        /// </summary>
        private void CreatePreList()
        {
            // Keyed by item ID, so two requests that resolve to the same renderable, for example
            // two TransferManeuvre children of one parent, give one entry.
            dataStore = new Dictionary<Object, XItem>();

            // If a group and one of its children are both selected, the child's parent is a key in
            // _GraphObj and is skipped. Only the group is stored, and the child comes along with
            // it.
            foreach (var item in _GraphObj.Values)
                if (!ParentInList(item.Parent) && !dataStore.ContainsKey(item.Item.ID))
                    dataStore.Add(item.Item.ID, item);

        }

        /// <summary>
        /// general parent check
        /// </summary>
        private Boolean ParentInList(Object Parent)
        {
            // Recurses up the parent chain and returns true as soon as an ancestor is one of the
            // originally requested renderables.
            if (Parent == null)
                return false;


            if (_GraphObj.ContainsKey(Parent))
                return true;


            // Only IRenderable parents can be followed further up; any other object type ends the
            // search with false.
            if (Parent is IRenderable && ((IRenderable)Parent).Parent != null)
            {
                if (ParentInList(((IRenderable)Parent).Parent))
                    return true;
                else
                    return false;
            }

            return false;
        }
    }
}
