/*
 * Builds the item tree of a settings control for cable-drawing display styles, mapping each
 * drawing element type to the style object it is edited through. FillTreeNodes reads the
 * configuration held in the inherited _displayConfiguration field and works only when that field
 * holds a CableDrawingDisplayConfiguration. Each node is made by the inherited CreateAddNode from
 * an OCC_TYPE, a style object from the configuration and an optional caption, and is put either at
 * the tree root or under a group node. CableDrawingStyle exposes the same field already cast to
 * the cable-drawing type.
 */
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Studio.Controls
{
    public partial class CableDrawingDisplayStyleCtrl : DisplayConfiguratiopnCtrl
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent creates the components container that Dispose later releases, and
        /// sets font-based auto-scaling.
        /// </summary>
        public CableDrawingDisplayStyleCtrl()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Protected methods

        /// <summary>
        /// Заполнить элементы отображения дерева
        /// </summary>
        protected override void FillTreeNodes()
        {
            // Returns before touching the tree when no configuration is set or it is some other
            // kind, so the property reads below never run on a null config.
            if (_displayConfiguration == null || !(_displayConfiguration is CableDrawingDisplayConfiguration))
                return;

            // Cannot be null here, because the check above has already confirmed the type.
            CableDrawingDisplayConfiguration config = _displayConfiguration as CableDrawingDisplayConfiguration;

            //Таблицы
            TreeNodeAdv nNodeTables = CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nTABLE, null, Singleton<LRS>.Instance["Studio", "Tables", "Tables"]);

            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.cCONNECTOR, config.ConnectorTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.nSPLICE_TABLE, config.SpliceTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.cCONTROLPATH, config.ControlPathTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.cWIRE, config.WireTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.nSURFACE_PROTECTION_TABLE, config.SurfaceProtectionTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.nPATTERN_LEGEND_TABLE, config.SurfaceProtectionLegendTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.nBOM_TABLE, config.BOMTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.cCABLEUNITS_TABLE, config.CableUnitsTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.nRESISTOR_TABLE, config.ResistorTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.nCAPACITOR_TABLE, config.CapacitorTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.nFUSE_TABLE, config.FuseTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.nLIGHT_TABLE, config.LightTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.bNOTES_TABLE, config.NotesTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.nACCESSORYLIST_TABLE, config.AccessoriesTable, null);

            // The last child of the Tables group; later calls add to other collections.
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.nPARTACCESSORY_TABLE, config.PartAccessoriesTable, null);

            // These nodes go into itemsTreeView.Nodes, so they sit at the root beside the Tables
            // group rather than under it.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cCLIP, config.ControlPathClip, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cTIE, config.ControlPathTie, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nTIE_SYMBOL, config.CableTieSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cLABEL, config.ControlPathLabel, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nLABEL_SYMBOL, config.LabelSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cCONTROL_POINT, config.ControlPoint, null);
            //Специальные компоненты

            TreeNodeAdv nNodeSpecialComponents = CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cSPECIAL_COMPONENTS, null, Singleton<LRS>.Instance["Core", "catSpecialComponents", "catSpecialComponents"]);

            // Children of the special components group, which was created with a null style object
            // and only a caption from the LRS singleton.
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.cFUSE, config.Fuse, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.cRESISTOR, config.Resistor, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.cLIGHT, config.Lights, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.cCAPACITOR, config.Capacitor, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.nSPLICE, config.Splice, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.nSPLICE_SYMBOL, config.SpliceSymbol, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.nSPLICE_SPIDER_DIAGRAM, config.SpiderDiagram, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.nFUSE_SYMBOL, config.FuseSymbol, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.nRESISTOR_SYMBOL, config.ResistorSymbol, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.nCAPACITOR_SYMBOL, config.CapacitorSymbol, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.nLIGHT_SYMBOL, config.LightSymbol, null);

            //Изоляция провода и защитные покрытия
            TreeNodeAdv f1 = new TreeNodeAdv(Singleton<LRS>.Instance["Studio", "dcOrganizers", "Organizers"])
            {
                DataKey = config.SurfaceProtections,
                ImageIndex = (int)EIconDisplayConfiguration.Organizer
            };
            // This group is built directly instead of through CreateAddNode, so it carries
            // config.SurfaceProtections as its DataKey and the Organizer icon, and it is added to
            // the root by hand.
            itemsTreeView.Nodes.Add(f1);

            // The protective coverings below are children of the Organizers node f1, not of the
            // root.
            CreateAddNode(f1.Nodes, OCC_TYPE.cSURFACEPROTECTION, config.SurfaceProtection, null);
            CreateAddNode(f1.Nodes, OCC_TYPE.cLOOM, config.Loom, null);
            CreateAddNode(f1.Nodes, OCC_TYPE.cWRAPTAPE, config.WrapTape, null);
            CreateAddNode(f1.Nodes, OCC_TYPE.cFLEXTUBING, config.FlexTubing, null);

            CreateAddNode(f1.Nodes, OCC_TYPE.wBRAIDED_SLEEWE, config.BraidedSleeve, null);

            CreateAddNode(f1.Nodes, OCC_TYPE.cSHRINKTUBING, config.ShrinkTubing, null);
            CreateAddNode(f1.Nodes, OCC_TYPE.cBUNDLE, config.Bundle, null);
            // OCC_TYPE.cTWIST is used again for config.CableTwist under the cable node, so the
            // element type alone does not identify a node; the style object passed with it
            // differs.
            CreateAddNode(f1.Nodes, OCC_TYPE.cTWIST, config.Twist, null);

            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cLEADINGPART, config.LeadingPart, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nPART, config.PartSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nSYMBOL, config.GenericSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cLOOP, config.Loop, null);

            // The cable node has both a style object, config.CableElements, and a caption, and it
            // is the parent of the cable parts that follow.
            TreeNodeAdv f2 = CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cCABLE, config.CableElements, Singleton<LRS>.Instance["Studio", "CableElements", "Cable elements"]);

            CreateAddNode(f2.Nodes, OCC_TYPE.cINSULATOR, config.CableInsulator, null);
            CreateAddNode(f2.Nodes, OCC_TYPE.cSHIELD, config.CableShield, null);
            CreateAddNode(f2.Nodes, OCC_TYPE.cTWIST, config.CableTwist, null);
            CreateAddNode(f2.Nodes, OCC_TYPE.cCABLEWIRE, config.CableWire, null);
            // Goes back to the root: config.Wire shares OCC_TYPE.cCABLEWIRE with config.CableWire
            // above, but it is a separate node holding a different style object.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cCABLEWIRE, config.Wire, null);

            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cPIN, config.Pin, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cCONTROLPATH_ENDSYMBOL, config.ControlPathEndSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nCONNECTOR_SYMBOL, config.ConnectorSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nDIMENSION, config.Dimension, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nANNOTATION, config.Annotation, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nBOM_ANNOTATION, config.BomAnnotation, null);

            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cNODE, config.Node, null);  //Отображение узлов в проекте
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cOUTER_DIM, config.Autodimensions, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.cSHRINKTUBING_OVERLAP, config.ShrinkTubeOverlap, null);  //Термоусадка

            // One of the few leaf nodes given an explicit caption from the LRS singleton; most
            // leaves pass null.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.nWIRE_SYMBOL, config.WireSymbol, Singleton<LRS>.Instance["Library", "CategoryType.WireSymbol", "Wire symbol"]);
        }
        /// <summary>
        /// Returns null when _displayConfiguration is null or is not a
        /// CableDrawingDisplayConfiguration, because the as operator is used rather than a cast.
        /// </summary>
        public CableDrawingDisplayConfiguration CableDrawingStyle
        {
            get => _displayConfiguration as CableDrawingDisplayConfiguration;
        }

        #endregion Protected methods
    }
}
