using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.MenuItems;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore;
using Action = QUADATO.Harness.Common.Actions.Action;
using Image = System.Drawing.Image;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    ///     A tree-view control for use in the property grid, nacan handle the tree structure of the data
    /// </summary>
    public class PITreeView : TreeViewStd, IPropertyBarControl
    {
        /// <summary>
        /// constructs the control
        /// </summary>
        public PITreeView()
        {
            Size = new Size(50, 150);
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                if (value.A < 255 && !this.GetStyle(ControlStyles.SupportsTransparentBackColor))
                    base.BackColor = Color.FromArgb(255, value.R, value.G, value.B);
                else
                    base.BackColor = value;
            }
        }

        /// <summary>
        /// Sets the value of the control with the data in the array
        /// </summary>
        /// <param name="vals">Array with the data</param>
        public virtual void SetValue(object[] vals, object[] senders)
        {
            // Redraw is suspended while all nodes are replaced.
            this.BeginUpdate();

            ClearNodes();
            // A null array, or any length other than one, leaves the tree empty.
            if (vals != null)
            {
                //
                //if we pass just an array with exactly one item in it, we have to somehow support an array in an array
                // - so in this case, we must provide the PGTreeData as the only parameter in it.
                if (vals.Length == 1)
                {
                    // The tree data arrives as the only element of the array; any other element
                    // type also leaves the tree empty.
                    PGTreeData treeData = vals[0] as PGTreeData;

                    if (treeData != null)
                    {
                        this.Nodes.AddRange(treeData.GetRootNodes<TreeNodeAdv>().ToArray());
                        if (treeData.IconProvider != null)
                        {
                            // The image list comes from the same provider as the nodes, so their
                            // icons resolve against it.
                            this.ImageList = treeData.IconProvider.ImageList;
                        }
                    }
                }
            }

            this.EndUpdate();
        }

        /// <summary>
        ///     Get or set Read Only option for this bar
        /// </summary>
        public bool ReadOnly
        {
            // The control always reports read-only, whatever value is assigned.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Is called before the value is set to an Object
        /// </summary>
        /// <param name="valueinObj">The value that will be set</param>
        /// <returns>The value to set - return null to not set anything</returns>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            // Returning null means the grid never writes a value from this tree back to the
            // object.
            return null;
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// raises the ValueChanged event safely
        /// </summary>
        protected void OnValueChanged()
        {
            ValueChanged.Fire(this);
        }
    }


    /// <summary>
    ///     A control that is allowed to contain actions bound in the context menu
    /// </summary>
    public abstract class PIActionTreeview : PITreeView, IPropertyBarControlCMD
    {
        protected Action _invokedAction;
        private readonly SimpleContextMenu _contextMenu;

        /// <summary>
        /// This constructor runs before the derived constructor body, so SetUpActions must not rely
        /// on state set there. It must also run before the menu is built, because
        /// CreateExposedActions returns the actions it creates.
        /// </summary>
        protected PIActionTreeview()
        {
            _contextMenu = new SimpleContextMenu(this);
            SetUpActions();
            UpdateContextMenuItems();
        }

        /// <summary>
        /// Called when a Action is Execed from a contextmenu (after the var _invokedAction was set)
        /// </summary>
        protected void OnActionInvoked(Action act)
        {
            // _invokedAction is non-null only while the ValueChanged handlers run, which is when
            // PrepareCommand can see which action was chosen. The assert flags a nested
            // invocation.
            RedPillMod.Assert(_invokedAction == null, "dev.owner",
                "PIActionTreeview: temporary storage is not empty !");
            _invokedAction = act;
            OnValueChanged();
            _invokedAction = null;
        }

        protected abstract void SetUpActions();


        public abstract IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl);

        /// <summary>
        /// Overridable - creates the actions exposed to the user - each implementation should call the base thus we need all actions there
        /// </summary>
        /// <returns>list of actions</returns>
        protected virtual IEnumerable<Action> CreateExposedActions()
        {
            return Enumerable.Empty<Action>();
        }

        private void UpdateContextMenuItems()
        {
            InitializeContextMenu(CreateExposedActions());
        }

        private void InitializeContextMenu(IEnumerable<Action> exposedActions)
        {
            _contextMenu.Clear();

            _contextMenu.AddMenuItems(exposedActions.Select(a => new ActionMenuItemWrapper(a)));
        }
    }

    /// <summary>
    /// Shows the structure of the Cable unit, allows to add and remove occurrences
    /// </summary>
    public class PITreeViewCUcontent : PIActionTreeview
    {
        /// <summary>
        /// These bitmaps are shared by all instances; each action gets its own clone, so no two
        /// actions hold the same Image object.
        /// </summary>
        private static readonly Image _imgRemove = Properties.Resources._16_Remove_CableUnit.ToBitmap();
        private static readonly Image _imgAdd = Properties.Resources._16_Add_CableUnit.ToBitmap();
        private Action _acRemove;
        private Action _acAdd;
        private FlexBaseOrganizer _organizer;


        public override void SetValue(object[] vals, object[] senders)
        {
            base.SetValue(vals, senders);

            // The organizer comes from the first occurrence among the senders; if there is none,
            // the previous organizer is kept.
            var cu = senders.OfType<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>().FirstOrDefault();

            if (cu != null)
            {
                _organizer = cu.ParentOrganizer;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override void SetUpActions()
        {
            _acRemove = new Action
            {
                Name = "RemoveOcc",
                Text = LRS.Instance["PropGrid", "RemoveOccFromCU", "RemoveOccFromCU"],
                ToolTipText = LRS.Instance["PropGrid", "RemoveOccFromCUTooltip", "RemoveOccFromCU - Tooltip"],
                Image = (Image) _imgRemove.Clone(),
            };
            _acRemove.Execute += (s, e) => OnActionInvoked(_acRemove);
            _acAdd = new Action
            {
                Name = "AddOcc",
                Text = LRS.Instance["PropGrid", "AddOccToCU", "AddOccToCU"],
                ToolTipText = LRS.Instance["PropGrid", "AddOccToCUTooltip", "AddOccToCU - Tooltip"],
                Image = (Image) _imgAdd.Clone(),
            };
            _acAdd.Execute += (s, e) => OnActionInvoked(_acAdd);
        }


        protected override IEnumerable<Action> CreateExposedActions()
        {
            // This order is the menu order: Add above Remove.
            yield return _acAdd;
            yield return _acRemove;
        }

        public override IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            // Remove needs a selected node that carries an occurrence. Add needs no selection and
            // uses the first cable unit among the changed objects.
            var node = SelectedNode as IDataTreeNode<ProjectCore.Occurrences.BaseOccurrence>;

            // remove from CU
            if (node != null && node.Data != null &&
                _invokedAction == _acRemove)
            {
                var cmd =
                    new Actuator.Commands.Designer.CableUnit.
                        CmdD3DCableUnitRemoveR(_organizer);
                cmd.SelectCommandPanelOnStart = false;

                return cmd.WithInput(Actuator.Commands.Designer.RecordableCommandsUtil.
                    GetOccInput(node.Data, "Occurrence"));
            }

            // add to CU
            if (_invokedAction == _acAdd)
            {
                var occCu =
                    changedobj.OfType<ProjectCore.Occurrences.Designer.OccCableUnit>().FirstOrDefault();

                var cmd = new Actuator.Commands.Designer.CableUnit.CmdD3DCableUnitModifyR(_organizer);

                return cmd.WithInput(Actuator.Commands.Designer.RecordableCommandsUtil.
                    GetOccInput(occCu, "CableUnit"));
            }

            // Null is returned when no action is being invoked, or when Remove has no occurrence
            // selected.
            return null;
        }
    }
}
