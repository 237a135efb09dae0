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
        /// The tree is not filled here. The base class calls FillTreeNodes once a configuration has
        /// been assigned.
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
            // The tree is filled only for a cable drawing configuration; with none set, or with
            // another configuration kind, the tree is left as it is.
            if (_displayConfiguration == null || !(_displayConfiguration is CableDrawingDisplayConfiguration))
                return;

            // The as cast cannot give null here, because the check above already returned for any
            // other type.
            CableDrawingDisplayConfiguration config = _displayConfiguration as CableDrawingDisplayConfiguration;

            //Таблицы
            TreeNodeAdv nNodeTables = CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_DO_WDSK, null, Singleton<LRS>.Instance["Studio", "Tables", "Tables"]);

            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_CONNECTOR_WDSK, config.ConnectorTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_SPLICETABLE_WDSK, config.SpliceTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_CONTROLPATH_WDSK, config.ControlPathTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_WIRE_WDSK, config.WireTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_SURFACEPROTECTIONTABLE_WDSK, config.SurfaceProtectionTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_SURFACEPROTECTIONLEGEND_WDSK, config.SurfaceProtectionLegendTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_NOMENCLATURETABLE_WDSK, config.BOMTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_CABLEUNIT_TABLE, config.CableUnitsTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_RESISTOR_TABLE, config.ResistorTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_CAPACITOR_TABLE, config.CapacitorTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_FUSE_TABLE, config.FuseTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_LIGHT_TABLE, config.LightTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_NOTETABLE_WDSK, config.NotesTable, null);
            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_ACCESOIRETABLE_WSDK, config.AccessoriesTable, null);

            CreateAddNode(nNodeTables.Nodes, OCC_TYPE.OCC_TYPE_PARTACCESSORYTABLE_WSDK, config.PartAccessoriesTable, null);

            // These nodes are added to the root and not to the tables group, so they appear as
            // siblings of it.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_CONTROLPATH_CLIP, config.ControlPathClip, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_CONTROLPATH_TIE, config.ControlPathTie, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_CABLETIE_SYMBOL, config.CableTieSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_CONTROLPATH_LABEL, config.ControlPathLabel, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_LABEL_SYMBOL, config.LabelSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_CONTROLPOINT_WDSK, config.ControlPoint, null);
            //Специальные компоненты

            TreeNodeAdv nNodeSpecialComponents = CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_CONTAINER, null, Singleton<LRS>.Instance["Core", "catSpecialComponents", "catSpecialComponents"]);

            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_FUSE_WDSK, config.Fuse, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_RESISTOR_WDSK, config.Resistor, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_LIGHT_WDSK, config.Lights, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_CAPACITOR_WDSK, config.Capacitor, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_SPLICE_WDSK, config.Splice, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_SPLICE_SYMBOL, config.SpliceSymbol, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_SPIDERDIAGRAM_WDSK, config.SpiderDiagram, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_FUSE_SYMBOL, config.FuseSymbol, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_RESISTOR_SYMBOL, config.ResistorSymbol, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_CAPACITOR_SYMBOL, config.CapacitorSymbol, null);
            CreateAddNode(nNodeSpecialComponents.Nodes, OCC_TYPE.OCC_TYPE_LIGHT_SYMBOL, config.LightSymbol, null);

            //Изоляция провода и защитные покрытия
            TreeNodeAdv f1 = new TreeNodeAdv(Singleton<LRS>.Instance["Studio", "dcOrganizers", "Organizers"])
            {
                DataKey = config.SurfaceProtections,
                ImageIndex = (int)EIconDisplayConfiguration.Organizer
            };
            itemsTreeView.Nodes.Add(f1);

            CreateAddNode(f1.Nodes, OCC_TYPE.OCC_TYPE_SURFACEPROTECTION_WDSK, config.SurfaceProtection, null);
            CreateAddNode(f1.Nodes, OCC_TYPE.OCC_TYPE_LOOM_WDSK, config.Loom, null);
            CreateAddNode(f1.Nodes, OCC_TYPE.OCC_TYPE_WRAPTAPE_WDSK, config.WrapTape, null);
            CreateAddNode(f1.Nodes, OCC_TYPE.OCC_TYPE_FLEXTUBING_WDSK, config.FlexTubing, null);

            CreateAddNode(f1.Nodes, OCC_TYPE.OCC_TYPE_BRAIDEDSLEEVE_WDSK, config.BraidedSleeve, null);

            CreateAddNode(f1.Nodes, OCC_TYPE.OCC_TYPE_SHRINKTUBING_WDSK, config.ShrinkTubing, null);
            CreateAddNode(f1.Nodes, OCC_TYPE.OCC_TYPE_BUNDLE_WDSK, config.Bundle, null);
            CreateAddNode(f1.Nodes, OCC_TYPE.OCC_TYPE_TWIST_WDSK, config.Twist, null);

            // From here on, nodes go back to the root of the tree. They follow the groups in the
            // order they are added.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_INLINE_DEVICE_WDSK, config.LeadingPart, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_PARTCODE, config.PartSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_GENERICSYMBOL, config.GenericSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_LOOP, config.Loop, null);

            // Unlike the tables and special components groups, this group node is bound to its own
            // settings object, config.CableElements, so the group itself can be styled as well as
            // its children.
            TreeNodeAdv f2 = CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_CABLE, config.CableElements, Singleton<LRS>.Instance["Studio", "CableElements", "Cable elements"]);

            CreateAddNode(f2.Nodes, OCC_TYPE.OCC_TYPE_CABLEINSULATOR_WDSK, config.CableInsulator, null);
            CreateAddNode(f2.Nodes, OCC_TYPE.OCC_TYPE_CABLESHIELD_WDSK, config.CableShield, null);
            CreateAddNode(f2.Nodes, OCC_TYPE.OCC_TYPE_CABLETWIST_WDSK, config.CableTwist, null);
            CreateAddNode(f2.Nodes, OCC_TYPE.OCC_TYPE_CABLEWIRE_WDSK, config.CableWire, null);
            // OCC_TYPE_CABLEWIRE_WDSK is used a second time here, at the top level and bound to
            // config.Wire, so a lookup by kind alone cannot tell this node from the cable wire
            // node above it.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_CABLEWIRE_WDSK, config.Wire, null);

            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_PIN_WDSK, config.Pin, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_CONTROLPATH_END_SYMBOL, config.ControlPathEndSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_CONNECTOR_SYMBOL, config.ConnectorSymbol, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_UNIDIMENSION, config.Dimension, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_ANNOTATION, config.Annotation, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_BOMANNOTATION_WDSK, config.BomAnnotation, null);

            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_NODE_WDSK, config.Node, null);  //Отображение узлов в проекте
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_AUTODIMENSION, config.Autodimensions, null);
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_SHRINKTUBEOVERLAP_WDSK, config.ShrinkTubeOverlap, null);  //Термоусадка

            // This is the only leaf that passes an explicit caption, so its label comes from the
            // Library resource set instead of the default text for its kind.
            CreateAddNode(itemsTreeView.Nodes, OCC_TYPE.OCC_TYPE_WIRESYMBOL_SETTING, config.WireSymbol, Singleton<LRS>.Instance["Library", "CategoryType.WireSymbol", "Wire symbol"]);
        }
        /// <summary>
        /// This returns null whenever the current configuration is not a cable drawing
        /// configuration, in the same cases where FillTreeNodes adds nothing.
        /// </summary>
        public CableDrawingDisplayConfiguration CableDrawingStyle
        {
            get => _displayConfiguration as CableDrawingDisplayConfiguration;
        }

        #endregion Protected methods
    }
}
