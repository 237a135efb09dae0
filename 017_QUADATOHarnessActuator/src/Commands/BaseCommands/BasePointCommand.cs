/*
 * Provides the base for commands that act on a graphics view and its scene. It keeps the view and
 * a parent node, tracks suspend, awake and finish status itself, and offers helpers to render the
 * view and to refresh the scene. Its relation helpers save the master and slave relations of a
 * node tree into a dictionary and write that dictionary back. Both helpers use the view's scene
 * manager unless one is passed in, and both are skipped when _checkRelations is false.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    public abstract class BasePointCommand:Command,ICommandPreventCtrlFocus,
    Core.Commands.Interfaces.IRenderSuppressible
    {
        protected IRenderable _parentNode;
        protected IGraphicsControl _graphicsControl;

        /// <summary>
        /// Starts as false here, unlike in BaseActionCmd, so RenderControl does nothing until
        /// AllowRender is set to true.
        /// </summary>
        protected bool _render;

        // Using a string.Empty as setting a value instead of null avoids 
        // System.NotImplementedExceptions on command recording.
        protected string _UndoName = "";
        protected string _UndoDescription = "";

        /// <summary>
        /// When false, both relation helpers do nothing, and the create helper returns the
        /// dictionary unchanged.
        /// </summary>
        protected bool _checkRelations = true;
        protected BasePointCommand()
        {
            // command panel popup won't be shown on starting the cmd
            SelectCommandPanelOnStart = false;
        }
        /// <summary>
        /// Without an explicit parent node, the view's scene is used. With neither a parent node
        /// nor a view, the parent stays null.
        /// </summary>
        protected BasePointCommand(IGraphicsControl graphicsControl, IRenderable parentNode = null)
        {
            // command panel popup won't be shown on starting the cmd
            SelectCommandPanelOnStart = false;
            _graphicsControl = graphicsControl;
            _parentNode = parentNode ?? _graphicsControl?.Scene;
            GetActiveSession();
        }

        protected IRenderable ParentRenderable
        {
            get { return _parentNode; }
        }

        public override string UndoName
        {
            get
            {
                return _UndoName;
            }
            set
            {
                _UndoName = value;
            }
        }

        public override string UndoDescription
        {
            get
            {
                return _UndoDescription;
            }
            set
            {
                _UndoDescription = value;
            }
        }

        public override void Suspend()
        {
            _cmdStatus = Core.Commands.CommandStatus.SUSPENDED;
        }

        public override void Awake()
        {
            _cmdStatus = Core.Commands.CommandStatus.WORKING;
        }


        public override void Finish()
        {
            Finish(Core.Commands.CommandStatus.FINISHED_SUCCESSFUL);
        }

        protected virtual void Finish(CommandStatus FinishType)
        {
            _cmdStatus = FinishType;
            OnAfterExecute(new Core.Commands.Events.CommandBaseEventArgs());
        }

        public override void Dispose()
        {
            _parentNode = null;
            _graphicsControl = null;
            base.Dispose();
        }

        public bool AllowRender
        {
            get { return _render; }
            set { _render = value; }
        }

        protected void RenderControl()
        {
            if (AllowRender && _graphicsControl != null)
            {
                _graphicsControl.Render();
            }
        }

        /// <summary>
        /// Only GraphicsControl_New views get a scene update. For any other view the call does
        /// nothing.
        /// </summary>
        protected void UpdateScene()
        {
            if (_graphicsControl is GraphicsControl_New)
            {
                ((GraphicsControl_New)_graphicsControl).UpdateScene(true);
            }
        }

        /// <summary>
        /// Walks the node and its children depth first and adds an entry only for nodes that have
        /// at least one master or slave relation. A node already in the dictionary is skipped
        /// together with its subtree. The dictionary passed in is filled and returned, so it must
        /// not be null. For example, a root with relations, a child without any and a grandchild
        /// with some yields two entries.
        /// </summary>
        protected Dictionary<IRenderable, RelSnapshot> CreateRelationSnaphot(IRenderable br, 
            Dictionary<IRenderable, RelSnapshot> RelSnapshot, ControlSceneManager sMngr = null)
        {
            if (_checkRelations)
            {
                if (sMngr == null && _graphicsControl != null)
                    sMngr = _graphicsControl.SceneManager;

                if (!RelSnapshot.ContainsKey(br))
                {
                    var snap = new RelSnapshot(
                        sMngr.GetMasterRelations(br.ID),
                        sMngr.GetSlaveRelations(br.ID)
                    );
                    if (snap.Masters.Count != 0 || snap.Slaves.Count != 0)
                    {
                        RelSnapshot.Add(br, snap);
                    }

                    foreach (var item in br.Children)
                    {
                        // Children get no scene manager passed, so they use the view's manager
                        // even when one was given for the root.
                        RelSnapshot = CreateRelationSnaphot(item, RelSnapshot, null);
                    }
                }
            }
            return RelSnapshot;
        }

        /// <summary>
        /// Writes slaves before masters for each saved node. Nodes without an entry are left
        /// untouched, and a scene manager must be available whenever the dictionary is not empty.
        /// </summary>
        protected void RestoreRelationSnapshot(Dictionary<IRenderable, RelSnapshot> RelSnapshot, ControlSceneManager sMngr = null)
        {
            if (sMngr == null && _graphicsControl != null)
                sMngr = _graphicsControl.SceneManager;

            if (_checkRelations)
            {
                foreach (var item in RelSnapshot)
                {
                    sMngr.SetSlaveRelations(item.Key.ID, item.Value.Slaves);
                    sMngr.SetMasterRelations(item.Key.ID, item.Value.Masters);
                }
            }
        }

        public bool PreventCtrlFocusOnFinish
        {
            get { return true; }
        }
    }
}
