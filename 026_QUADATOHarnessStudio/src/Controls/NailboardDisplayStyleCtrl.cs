/*
 * Lets the user browse the settings of a nailboard display configuration as a tree. FillTreeNodes
 * reads the configuration held in the inherited _displayConfiguration field, which the
 * NailboardStyle property also reads and writes. It adds nodes to itemsTreeView: a parent for
 * tables, a parent for special components, a run of root-level entries, and an organizers parent
 * for surface-protection settings. Most nodes come from the inherited CreateAddNode helper, and a
 * returned node becomes the parent of the next group. A nailboard configuration has to be assigned
 * before FillTreeNodes runs, or no nodes are added.
 */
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
    /// Specializes the base configuration control for nailboard configurations by supplying the
    /// tree layout and a typed accessor for the configuration.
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
            // A null configuration, or one of another type, leaves the tree as it is, since every
            // node below reads nailboard-specific properties.
            if (_displayConfiguration == null || !(_displayConfiguration is NailboardDisplayConfiguration))
                return;

            NailboardDisplayConfiguration displayConfiguration = _displayConfiguration as NailboardDisplayConfiguration;
            // продольные элементы
            TreeNodeAdv ltNode = CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nTABLE, null);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nCONNECTOR_TABLE, displayConfiguration.ConnectorTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nSPLICE_TABLE, displayConfiguration.SpliceTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nCONTROL_PATH_TABLE, displayConfiguration.ControlPathTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nWIRE_RUN_TABLE, displayConfiguration.WireTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nSURFACE_PROTECTION_TABLE, displayConfiguration.SurfaceProtectionTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nPATTERN_LEGEND_TABLE, displayConfiguration.SurfaceProtectionLegendTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nBOM_TABLE, displayConfiguration.BOMTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nHARNESSES_TABLE, displayConfiguration.HarnessesTable);

            CreateAddNode(ltNode.Nodes, OCC_TYPE.nRESISTOR_TABLE, displayConfiguration.ResistorTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nCAPACITOR_TABLE, displayConfiguration.CapacitorTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nFUSE_TABLE, displayConfiguration.FuseTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nLIGHT_TABLE, displayConfiguration.LightTable);

            CreateAddNode(ltNode.Nodes, OCC_TYPE.bNOTES_TABLE, displayConfiguration.NotesTable);

            CreateAddNode(ltNode.Nodes, OCC_TYPE.nACCESSORYLIST_TABLE, displayConfiguration.AccessoriesTable);
            CreateAddNode(ltNode.Nodes, OCC_TYPE.nPARTACCESSORY_TABLE, displayConfiguration.PartAccessoriesTable);

            // The special components parent gets an explicit localized caption from the LRS
            // singleton, looked up by section and key, and its children are added through the
            // returned node.
            TreeNodeAdv specialParNode = CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nSPECIAL_COMPONENTS, null, Singleton<LRS>.Instance["Core", "catSpecialComponents", "catSpecialComponents"]);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nFUSE, displayConfiguration.Fuse);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nRESISTOR, displayConfiguration.Resistor);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nLIGHT, displayConfiguration.Light);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nCAPACITOR, displayConfiguration.Capacitor);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nSPLICE, displayConfiguration.Splice);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nSPLICE_SYMBOL, displayConfiguration.SpliceSymbol);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nSPLICE_SPIDER_DIAGRAM, displayConfiguration.SpiderDiagram);

            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nFUSE_SYMBOL, displayConfiguration.FuseSymbol);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nRESISTOR_SYMBOL, displayConfiguration.ResistorSymbol);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nCAPACITOR_SYMBOL, displayConfiguration.CapacitorSymbol);
            CreateAddNode(specialParNode.Nodes, OCC_TYPE.nLIGHT_SYMBOL, displayConfiguration.LightSymbol);

            // From here on, entries are added directly at the tree root rather than under a group.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nTIE, displayConfiguration.CableTie);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nTIE_SYMBOL, displayConfiguration.CableTieSymbol);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nLABEL, displayConfiguration.Label);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nLABEL_SYMBOL, displayConfiguration.LabelSymbol);

            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nLEADING_PART, displayConfiguration.LeadingPart);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nPART, displayConfiguration.PartSymbol);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nSYMBOL, displayConfiguration.GenericSymbol);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nCONNECTOR_SYMBOL, displayConfiguration.ConnectorSymbol);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nLOOP, displayConfiguration.Loop);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nCONTROL_POINT, displayConfiguration.ControlPoint);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nPIN, displayConfiguration.FanOutPin);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nDIMENSION, displayConfiguration.Dimension, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nANNOTATION, displayConfiguration.Annotation);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nBOM_ANNOTATION, displayConfiguration.BomAnnotation);

            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nHARNESS, displayConfiguration.Harness);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nWIRE_SYMBOL, displayConfiguration.WireSymbol, Singleton<LRS>.Instance["Library", "CategoryType.WireSymbol", "Wire symbol"]);

            // FanPoint and FanInPin reuse the control point and pin types already used for
            // ControlPoint and FanOutPin, so a separate localized caption is passed to tell the
            // two pairs of entries apart.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nCONTROL_POINT, displayConfiguration.FanPoint, Singleton<LRS>.Instance["Studio", "OccNFanControlPoint",
                "OccNFanControlPoint"]);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nPIN, displayConfiguration.FanInPin, Singleton<LRS>.Instance["Studio", "OccNFanInPin",
                "OccFanInPin"]);

            // The organizers parent is built directly instead of through CreateAddNode: its
            // DataKey is set to the SurfaceProtections collection and its image to the organizer
            // icon, and it is added to the root before its children are created.
            TreeNodeAdv surfaceProtectionNode = new TreeNodeAdv(Singleton<LRS>.Instance["Studio", "dcOrganizers", "Organizers"]);
            surfaceProtectionNode.DataKey = displayConfiguration.SurfaceProtections;
            surfaceProtectionNode.ImageIndex = (int)EIconDisplayConfiguration.Organizer;
            itemsTreeView.Nodes.Add(surfaceProtectionNode);

            // дополнительные настройки поверхностной защиты
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.wSURFACE_PROTECTION, displayConfiguration.SurfaceProtection);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.wLOOM, displayConfiguration.Loom);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.wWRAP_TAPE, displayConfiguration.WrapTape);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.wFLEXTUBING, displayConfiguration.FlexTubing);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.wBRAIDED_SLEEWE, displayConfiguration.BraidedSleeve);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.wSHRINK_TUBING, displayConfiguration.ShrinkTubing);
            // Bundle, twist, cable and flat cable settings are grouped with the surface protection
            // kinds under the same organizers parent.
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.nBUNDLE, displayConfiguration.Bundle);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.cTWIST, displayConfiguration.Twist);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.nCABLE, displayConfiguration.Cable);
            CreateAddNode(surfaceProtectionNode.Nodes, OCC_TYPE.nFLATCABLE, displayConfiguration.FlatCable);
        }

        /// <summary>
        /// Gets the style.
        /// </summary>
        /// <value>The style.</value>
        public NailboardDisplayConfiguration NailboardStyle
        {
            get
            {
                // Returns null when the held configuration is of another type, because the as cast
                // yields null instead of throwing.
                return _displayConfiguration as NailboardDisplayConfiguration;
            }
            set
            {
                // Only stores the value, which may be null, in the shared field read by
                // FillTreeNodes; the setter does not rebuild the tree itself.
                _displayConfiguration = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, and this happens before
            // the base control cleans up.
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
