using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;

namespace QUADATO.Harness.Studio.Controls
{
    /// <summary>
    /// Settings panel for board-drawing display styles; the base class supplies the tree and the
    /// stored configuration, and this class only decides which nodes appear and in what order.
    /// </summary>
    public class NailboardDisplayStyleCtrl : DisplayConfiguratiopnCtrl
    {
        public NailboardDisplayStyleCtrl()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Fills the tree nodes.
		/// </summary>
        protected override void FillTreeNodes()
        {
            // Any configuration of another type is ignored and the tree is left as it is, since
            // every node below reads a board-specific property.
            if (_displayConfiguration == null || !(_displayConfiguration is NailboardDisplayConfiguration))
                return;

            // The type check above guarantees this cast yields a non-null value.
            NailboardDisplayConfiguration displayConfiguration = _displayConfiguration as NailboardDisplayConfiguration;
            // продольные элементы
            TreeNodeAdv ltNode = CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.LONGITUDINAL_TABLE, null);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.CONNECTOR_TABLE, displayConfiguration.ConnectorTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.SPLICE_TABLE, displayConfiguration.SpliceTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.CONTROL_POINT_TABLE, displayConfiguration.ControlPathTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.WIRE_TABLE, displayConfiguration.WireTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.SRV_SurfaceProtectionTable, displayConfiguration.SurfaceProtectionTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.SRV_SurfaceProtectionLegendTable, displayConfiguration.SurfaceProtectionLegendTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.BOM_TABLE, displayConfiguration.BOMTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.HARNESS_TABLE, displayConfiguration.HarnessesTable);

            CreateAddNode(ltNode.Nodes, OCC_TYPE.HARN_ResistorTable, displayConfiguration.ResistorTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.HARN_CapacitorTable, displayConfiguration.CapacitorTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.HARN_FuseTable, displayConfiguration.FuseTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.HARN_LightTable, displayConfiguration.LightTable);

            CreateAddNode(ltNode.Nodes, OCC_TYPE.NOTE_TABLE, displayConfiguration.NotesTable);

            CreateAddNode(ltNode.Nodes, OCC_TYPE.ACCESSORY_TABLE, displayConfiguration.AccessoriesTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.PART_ACCESSORY_TABLE, displayConfiguration.PartAccessoriesTable);

            // The caption is looked up through the localisation service with the key given as
            // fallback text, so a missing entry shows the key rather than an empty label.
            TreeNodeAdv specialParNode = CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.LRS_SPECIAL_PARTS, null, Singleton<LRS>.Instance["Core", "catSpecialComponents", "catSpecialComponents"] as string);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.FUSE, displayConfiguration.Fuse);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.RESISTOR, displayConfiguration.Resistor);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.LIGHT, displayConfiguration.Light);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.CAPACITOR, displayConfiguration.Capacitor);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.SPLICE, displayConfiguration.Splice);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.SPLICE_SYMBOL, displayConfiguration.SpliceSymbol);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.SPIDER_DIAGRAM, displayConfiguration.SpiderDiagram);

            CreateAddNode(specialParNode.Nodes, OCC_TYPE.FUSE_SYMBOL, displayConfiguration.FuseSymbol);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.RESISTOR_SYMBOL, displayConfiguration.ResistorSymbol);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.CAPACITOR_SYMBOL, displayConfiguration.CapacitorSymbol);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.LIGHT_SYMBOL, displayConfiguration.LightSymbol);

            // From here on, nodes are added at the root rather than under a group, so they appear
            // as siblings of the group nodes.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.CABLETIE, displayConfiguration.CableTie);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.CABLETIE_SYMBOL, displayConfiguration.CableTieSymbol);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.LABEL, displayConfiguration.Label);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.LABEL_SYMBOL, displayConfiguration.LabelSymbol);

            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.LEADING_PART, displayConfiguration.LeadingPart);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.PART_SYMBOL, displayConfiguration.PartSymbol);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.GENERIC_SYMBOL, displayConfiguration.GenericSymbol);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.CONNECTOR_SYMBOL, displayConfiguration.ConnectorSymbol);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.LOOP, displayConfiguration.Loop);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.CONTROL_POINT, displayConfiguration.ControlPoint);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.FAN_OUT_PIN, displayConfiguration.FanOutPin);
            // The trailing null caption behaves like the calls without one, assuming the overload
            // treats an omitted caption as null.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.DIMENSION, displayConfiguration.Dimension, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.ANNOTATION, displayConfiguration.Annotation);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.BOM_ELEMENT, displayConfiguration.BomAnnotation);

            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.HARNESS, displayConfiguration.Harness);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.WIRE_SYMBOL, displayConfiguration.WireSymbol, Singleton<LRS>.Instance["Library", "CategoryType.WireSymbol", "Wire symbol"] as string);

            // The occurrence type is reused from the plain control point, so the explicit caption
            // is what tells the two nodes apart in the tree.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.CONTROL_POINT, displayConfiguration.FanPoint, Singleton<LRS>.Instance["Studio", "OccNFanControlPoint",
                "OccNFanControlPoint"] as string);
            // Same pattern as above: the fan-in pin shares the fan-out pin type and differs only
            // by its caption and style object.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.FAN_OUT_PIN, displayConfiguration.FanInPin, Singleton<LRS>.Instance["Studio", "OccNFanInPin",
                "OccFanInPin"] as string);

            // Built by hand instead of through the helper because this group node carries its own
            // style collection as data and a fixed image index.
            TreeNodeAdv surfaceProtectionNode = new TreeNodeAdv(Singleton<LRS>.Instance["Studio", "dcOrganizers", "Organizers"] as string);
            surfaceProtectionNode.DataKey = displayConfiguration.SurfaceProtections;
            // Index into the tree's image list; changing the list order would change the icon
            // shown.
            surfaceProtectionNode.ImageIndex = 24;
            itemsTreeView.Nodes.Add(surfaceProtectionNode);

            // дополнительные настройки поверхностной защиты
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.SRV_SurfaceProtection, displayConfiguration.SurfaceProtection);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.SRV_Loom, displayConfiguration.Loom);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.SRV_WrapTape, displayConfiguration.WrapTape);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.SRV_FlexTubing, displayConfiguration.FlexTubing);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.SRV_BraidedSleeve, displayConfiguration.BraidedSleeve);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.SRV_ShrinkTubing, displayConfiguration.ShrinkTubing);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.SRV_Bundle, displayConfiguration.Bundle);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.SRV_Twist, displayConfiguration.Twist);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.SRV_Cable, displayConfiguration.Cable);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.SRV_FlatCable, displayConfiguration.FlatCable);
        }

        /// <summary>
        /// Gets the style.
        /// </summary>
        /// <value>The style.</value>
        public NailboardDisplayConfiguration NailboardStyle
        {
            get
            {
                return _displayConfiguration as NailboardDisplayConfiguration;
            }
            set
            {
                _displayConfiguration = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
