/*
 * An abstract user control that pairs a tree of display-configuration setting items with a
 * property grid, letting the user browse and edit them. Assigning DisplayConfiguration rebuilds
 * the tree through InitTreeView, which calls the subclass's FillTreeNodes; subclasses usually add
 * nodes with CreateAddNode, storing each settings item in the node's DataKey. Selecting a node
 * hands that item to the property grid. When RedPillMod is active, two extra buttons export or
 * import the selected item's DecorationSet as a file holding a single named chunk. The buttons are
 * enabled only while the grid shows an IDecorationDefinition.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.Studio.Controls;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Studio.Controls
{
    public abstract partial class DisplayConfiguratiopnCtrl : UserControl
    {
        #region Members
        /// <summary>
        /// The configuration being shown; while it is null, the tree stays empty and
        /// DisplayConfigurationType reports None.
        /// </summary>
        protected DisplayConfiguration _displayConfiguration;
        private ButtonStd _btnImportDecorationSet;
        private ButtonStd _btnExportDecorationSet;
        /// <summary>
        /// Shared by both file dialogs: the text before the pipe is the description, and the text
        /// after it is the *.hpdds pattern.
        /// </summary>
        private const string DecorationSetFilter = "Decoration Set (*.hpdds) | *.hpdds";
        /// <summary>
        /// The chunk name WriteDecorationSet stores the serialized set under, and the name
        /// ReadDecorationSet looks it up by, so the two must stay equal.
        /// </summary>
        private const string DecorationSetChunkName = "DecorationSet";
        /// <summary>
        /// Both dialogs are created on the first button click and then reused, so they keep their
        /// settings between uses.
        /// </summary>
        private SaveFileDialog _sfd;
        private OpenFileDialog _ofd;
        #endregion Members
        #region Properties
        /// <summary>
        /// Get/ sets <see cref="DisplayConfiguration"/> to handlem e.g. to be used by the <see cref="NailboardStyleCtrl"/>.
        /// </summary>
        public DisplayConfiguration DisplayConfiguration
        {
            get
            {
                return _displayConfiguration;
            }
            set
            {
                // The field must be stored before InitTreeView runs, because the rebuild reads it.
                _displayConfiguration = value;
                InitTreeView();
                // When no selection survives the rebuild but nodes exist, the first node is
                // selected so the grid shows something. For example, on the first assignment the
                // index is -1 and becomes 0.
                if (this.itemsTreeView.SelectedIndex == -1 &&
                    this.itemsTreeView.Nodes.Count > 0)
                {
                    this.itemsTreeView.SelectedIndex = 0;
                }
            }
        }
        public virtual DisplayConfigurationTypes DisplayConfigurationType
        {
            get
            {
                if (_displayConfiguration == null)
                {
                    return DisplayConfigurationTypes.None;
                }
                else
                {
                    return _displayConfiguration.DisplayConfigurationType;
                }
            }
        }
        #endregion Properties

        #region Methods

        #region Designer related
        public DisplayConfiguratiopnCtrl()
        {
            InitializeComponent();
            // Runtime setup is skipped whenever DesignMode reports true.
            if (!DesignMode)
            {
                imlTreeView.ImageStream = AppCore.Controls.BaseStudioControl.GetImageList16Stream();

                propGrid.UseHeader = false;

                propGrid.Init(null, null);

                double dpiRatioX, dpiRatioY;
                Utils.GetDPIRatio(this, out dpiRatioX, out dpiRatioY);
                Rectangle screenRect = RectangleToScreen(ClientRectangle);
                // This is the distance between the screen position of the client area's top and
                // the control's Top value.
                int titleHeight = screenRect.Top - Top;
                // The panel and the tree get the same height: the panel's height minus titleHeight
                // plus 30. For example, 428 - 100 + 30 gives 358.
                propGridPanel.Height = itemsTreeView.Height = propGridPanel.Height - titleHeight + 30;
                // Without this flag the button fields stay null, and
                // EnableDisableDecorationExchange checks for that.
                if (RedPillMod.IsActive)
                {
                    InitDecorationSetExchange();
                }
            }
        }
        #endregion Designer related

        /// <summary>
        /// Initialized <see cref="NailboardStyleCtrl.itemsTreeView"/>.
        /// </summary>
        protected virtual void InitTreeView()
        {
            if (this.DesignMode)
            {
                return;
            }

            // The index is remembered before the nodes are cleared and written back after the
            // rebuild.
            int selectedIndex = itemsTreeView.SelectedIndex;

            itemsTreeView.ClearNodes();
            // Clearing the grid keeps an item from the previous configuration from staying
            // editable.
            propGrid.SelectedObjects = null;

            if (_displayConfiguration == null)
            {
                return;
            }
            // Returns at once when there is no configuration, so subclasses never fill nodes from
            // a null configuration.
            FillTreeNodes();

            // Top-level nodes are sorted, then each node's children are sorted, and every
            // top-level node is collapsed.
            itemsTreeView.Nodes.Sort();

            foreach (Primitives.Treeviews.TreeNodeAdv nailboardNode in itemsTreeView.Nodes.OfType<Primitives.Treeviews.TreeNodeAdv>())
            {
                nailboardNode.Nodes.Sort();
                nailboardNode.Expanded = false;
            }

            itemsTreeView.SelectedIndex = selectedIndex;
        }

        protected abstract void FillTreeNodes();


        /// <summary>
        /// Builds a node whose text is the localized OCC_TYPE name from LRS, unless
        /// overrideOccTypeLrs is non-empty. Its DataKey carries the settings item that
        /// itemsTreeView_SelectedIndexChanged later reads, and its image index is chosen by
        /// occType. Returns the node after adding it to the collection.
        /// </summary>
        protected static Primitives.Treeviews.TreeNodeAdv CreateAddNode(DevComponents.AdvTree.NodeCollection nodes,
                                             OCC_TYPE occType,
                                             ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract.DisplayConfigurationSettingsItem displayConfigSettingsItems,
                                             string overrideOccTypeLrs = null)
        {
            var imgIndex = 0;

            imgIndex = BaseDrawingControl.GetTreeviewImgIndexByType(occType);

            var addNode = new Primitives.Treeviews.TreeNodeAdv(overrideOccTypeLrs.IsNullOrEmpty() ? LRS.Instance.GetEnum("Studio", typeof(OCC_TYPE), occType) : overrideOccTypeLrs)
            {
                DataKey = displayConfigSettingsItems,
                ImageIndex = imgIndex
            };

            nodes.Add(addNode);
            return addNode;
        }
        #endregion Methods
        #region Event handlers
        private void itemsTreeView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            // When nothing is selected, the grid keeps its content, but the buttons are still
            // re-evaluated below.
            if (itemsTreeView.SelectedNode != null)
            {
                object settingsItem = itemsTreeView.SelectedNode.DataKey;

                // Only a DisplayConfigurationSettingsItem reaches the grid; any other DataKey
                // clears the grid.
                if (settingsItem is ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract.DisplayConfigurationSettingsItem displayConfigurationSettingsItem)
                {
                    object[] selectedSettingsItemCollection = { displayConfigurationSettingsItem };
                    propGrid.SelectedObjects = selectedSettingsItemCollection;
                }
                else
                {
                    propGrid.SelectedObjects = null;
                }
            }
            // Runs after every selection change, so the buttons always match what the grid shows.
            EnableDisableDecorationExchange();
        }
        private void InitDecorationSetExchange()
        {
            // The buttons are 80x24 and sit 4 pixels from the bottom-right corner, with export to
            // the left of import. On a 680x445 control, import lands at (596, 417) and export at
            // (512, 417).
            var siz = new Size(80, 24);
            _btnImportDecorationSet = new ButtonStd
            {
                Size = siz,
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                Text = "Import Deco",
                Location = new Point(Width - siz.Width - 4, Height - siz.Height - 4)
            };
            _btnImportDecorationSet.Click += btnImportDecorationSet_Click;
            _btnExportDecorationSet = new ButtonStd
            {
                Size = siz,
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                Text = "Export Deco",
                Location = new Point(_btnImportDecorationSet.Location.X - siz.Width - 4, _btnImportDecorationSet.Location.Y)
            };
            _btnExportDecorationSet.Click += btnExportDecorationSet_Click;
            Controls.Add(_btnImportDecorationSet);
            // Child indexes 0 and 1 put the buttons at the front of the z-order, above the panel
            // and the tree they overlap.
            Controls.SetChildIndex(_btnImportDecorationSet, 0);
            Controls.Add(_btnExportDecorationSet);
            Controls.SetChildIndex(_btnExportDecorationSet, 1);
            EnableDisableDecorationExchange();
        }
        private void EnableDisableDecorationExchange()
        {
            if (propGrid == null)
            {
                return;
            }
            // True when any selected object implements IDecorationDefinition; a null
            // SelectedObjects counts as empty.
            var decorable =
                     propGrid.SelectedObjects
                                .EmptyIfNull()
                                .OfType<IDecorationDefinition>()
                                .Any();
            if (_btnExportDecorationSet != null)
            {
                _btnExportDecorationSet.Enabled = decorable;
            }
            if (_btnImportDecorationSet != null)
            {
                _btnImportDecorationSet.Enabled = decorable;
            }
        }
        private void btnExportDecorationSet_Click(object sender, EventArgs e)
        {
            // Only the first decorable selected object is exported.
            var decorable =
                propGrid.SelectedObjects
                           .EmptyIfNull()
                           .OfType<IDecorationDefinition>()
                           .FirstOrDefault();
            if (decorable == null)
            {
                return;
            }
            if (_sfd == null)
            {
                _sfd = new SaveFileDialog()
                {
                    Title = "Export Decoration Set",
                    Filter = DecorationSetFilter,
                    OverwritePrompt = true,
                    AddExtension = true,
                    CheckPathExists = true
                };
            }
            if (_sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // WriteDecorationSet writes nothing when the set is null or empty.
            WriteDecorationSet(decorable.DecorationSet, _sfd.FileName);
        }
        private void btnImportDecorationSet_Click(object sender, EventArgs e)
        {
            var decorable =
                propGrid.SelectedObjects
                           .EmptyIfNull()
                           .OfType<IDecorationDefinition>()
                           .FirstOrDefault();
            if (decorable == null)
            {
                return;
            }
            if (_ofd == null)
            {
                _ofd = new OpenFileDialog()
                {
                    Title = "Import Decoration Set",
                    Filter = DecorationSetFilter,
                    AddExtension = true,
                    CheckFileExists = true,
                    CheckPathExists = true,
                    Multiselect = false
                };
            }
            if (_ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The current UvpContextType is saved and reapplied, so the imported set keeps the
            // context of the set it replaces rather than the one stored in the file.
            var contextType = decorable.DecorationSet.UvpContextType;
            decorable.DecorationSet = ReadDecorationSet(_ofd.FileName);
            decorable.DecorationSet.UvpContextType = contextType;
            // Calling the selection handler again refreshes the grid with the new set and
            // re-evaluates the buttons.
            itemsTreeView_SelectedIndexChanged(this, EventArgs.Empty);
        }
        public static void WriteDecorationSet(DecorationSet decorationSet, string fileName)
        {
            if (decorationSet.IsNullOrEmpty())
            {
                return;
            }
            // The set is serialized, written as one chunk named DecorationSetChunkName, then
            // flushed and closed inside the using block.
            using (var stream = FileManager.OpenUpdate(fileName, FlexStreamFileType.Misc, false, 512, true, 500))
            {
                var content = FileManager.SerializeObject(decorationSet);
                stream.Write(DecorationSetChunkName, content, false);
                stream.Flush();
                stream.Close(true);
            }
        }
        public static DecorationSet ReadDecorationSet(string fileName)
        {
            // Returns null when the file does not exist, and the as-cast also yields null when the
            // chunk does not deserialize to a DecorationSet.
            if (FlexIOBase.FileExists(fileName))
            {
                using (var stream = FileManager.OpenRead(fileName, false))
                {
                    var content = stream.ReadChunk(DecorationSetChunkName);
                    stream.Close(true);
                    return FileManager.DeserializeObject(content) as DecorationSet;
                }
            }
            return null;
        }
        #endregion Event handlers
    }
}
