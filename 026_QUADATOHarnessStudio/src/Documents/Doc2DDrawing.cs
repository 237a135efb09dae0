using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.Navigators;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Studio;

namespace QUADATO.Harness.Nailboard
{
    /// <summary>
    /// Document window of a 2D drawing (nailboard or cable drawing; StudioApp opens both kinds):
    /// a DocEntity over the drawing with one BaseStudioControl
    /// (the plug-in's 2D view, the occurrence tree and property grid); the drawing is written under a progress form.
    /// The drawings differ only in their settings type, which the subclasses give.
    /// </summary>
    public abstract class Doc2DDrawing : DocEntity<FlexBaseOrganizer>
    {
        protected Doc2DDrawing() { }

        protected Doc2DDrawing(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc) { }

        protected Flex2DDrawing _flexDrawing => (Flex2DDrawing)_entity;

        protected override BaseControl CreateEntityControl() => new Drawing2DCtrl(_UI, _flexDrawing);

        protected override bool WriteEntity()
        {
            var progressForm = new ProgressForm();
            bool saved = Convert.ToBoolean(progressForm.Run(Singleton<LRS>.Instance["Studio", "Saving", "Saving"] + " " + _entity.Name, data => _entity.Write()));
            progressForm.Dispose();
            return saved;
        }

        /// <summary>
        /// The drawing's view: BaseStudioControl makes no graphics view of its own (DocWorkspace's ctrl3Dwnd gives the
        /// plug-in's workspace view); a drawing's is the plug-in's nailboard or cable-drawing view, in the placeholder.
        /// </summary>
        private class Drawing2DCtrl : BaseStudioControl
        {
            public Drawing2DCtrl(BaseUIProvider uiprov, Flex2DDrawing drawing) : base(uiprov, drawing) { }

            protected override void OnCI_CreateControls()
            {
                base.OnCI_CreateControls();
                var type = _organizer is FlexNailboard ? GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_NAILBOARD : GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_KABELTYPLAN;
                var settings = Settings.Common.GraphicsSettings2D;
                GraphicsControl = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(grphControl_x, type, settings.DisplayDriver, settings.Antialiasing);
                grphControl_x = GraphicsControl as Control;
            }

            /// <summary>The drawing's layers order its renderables through the view's z-order manager (as the API's Drawing2D.Open sets it).</summary>
            protected override void OnCI_LoadData()
            {
                ((Flex2DDrawing)_organizer).LayerMan.ZOrderMan = ((IGraphicsControl2D)GraphicsControl).ZOrderMng;
                base.OnCI_LoadData();
            }

            protected override void CreateTreeView() => _occTreeView = new DrawingTreeView { ImageList = icons };

            /// <summary>The occurrence tree in the document's side bar, placed as the designer (ctrl3Dwnd) places its own.</summary>
            public override IEnumerable<SideBarItem> GetSideBarItems()
            {
                var text = _organizer is FlexNailboard ? Singleton<LRS>.Instance["Nailboard", "Nailboard"] : Singleton<LRS>.Instance["CableDrawing", "CableDrawing"];
                return new[] { new SideBarItem("2D_Drawing", CTR_ENTITY, text, new NvgTreeView(_occTreeView), 6, addBottomSeparator: true, helpFile: null) };
            }
        }

        /// <summary>
        /// The drawing's occurrence tree: its occurrences under the designer's categories (DesignerTreeView), each drawing
        /// type under the category of its kind and the rest under Other; pins and nodes only under their masters, none
        /// grouped or replaced.
        /// </summary>
        private class DrawingTreeView : OccurrenceTreeView
        {
            private static readonly Dictionary<OCC_TYPE, OCC_TYPE> Categories = new Dictionary<OCC_TYPE, OCC_TYPE>
            {
                { OCC_TYPE.nHARNESS, OCC_TYPE.wHARNESS }, { OCC_TYPE.nCABLEUNIT, OCC_TYPE.wHARNESS },
                { OCC_TYPE.nCONNECTOR, OCC_TYPE.wCONNECTOR }, { OCC_TYPE.nSPLICE, OCC_TYPE.wCONNECTOR },
                { OCC_TYPE.nWIRE, OCC_TYPE.wWIRE }, { OCC_TYPE.nCABLE, OCC_TYPE.wCABLE }, { OCC_TYPE.nFLATCABLE, OCC_TYPE.wCABLE },
                { OCC_TYPE.nBUNDLE, OCC_TYPE.wBUNDLE }, { OCC_TYPE.nPART, OCC_TYPE.wPART }, { OCC_TYPE.nLEADING_PART, OCC_TYPE.wLEADING_PART },
            };

            private static readonly OCC_TYPE[] UnderMaster = { OCC_TYPE.nPIN, OCC_TYPE.nNODE, OCC_TYPE.nNODE_START, OCC_TYPE.nNODE_END, OCC_TYPE.nCONTROL_POINT };

            protected override void CreateSpecialNodes()
            {
                foreach (var (type, key, text, icon) in new[]
                {
                    (OCC_TYPE.wHARNESS, "catHarnessesCableUnits", "Harnesses", 27), (OCC_TYPE.wCONNECTOR, "catConnectableObjects", "Connectable objects", 26),
                    (OCC_TYPE.wWIRE, "catWires", "Wires", 30), (OCC_TYPE.wCABLE, "catCables", "Cables", 25), (OCC_TYPE.wBUNDLE, "catOrganizers", "Bundles", 24),
                    (OCC_TYPE.wPART, "catParts", "Parts", 29), (OCC_TYPE.wLEADING_PART, "catLeadingParts", "Leading parts", 51), (OCC_TYPE.wOTHER, "catOther", "Other", 28),
                })
                    _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(type.ToString(), Singleton<LRS>.Instance["Core", key, text], null, false, true, false, icon, type));
                LoadSpecialNodes();
            }

            protected override DatTreeNodeEx<BaseOccurrence> GetSpecialNode(BaseOccurrence occ)
            {
                if (UnderMaster.Contains(occ.TreeViewType))
                    return null;
                OCC_TYPE category;
                return _specialNodes.First(n => n.Category == (Categories.TryGetValue(occ.TreeViewType, out category) ? category : OCC_TYPE.wOTHER));
            }

            protected override bool FilterOccurrence(BaseOccurrence occurrence) => true;
            protected override DatTreeNodeEx<BaseOccurrence> ReplaceMasterNode(DatTreeNodeEx<BaseOccurrence> masterNode, BaseOccurrence masterOcc, BaseOccurrence slaveOcc) => masterNode;
            protected override bool IsMasterNodeToBeReplaced(BaseOccurrence masterOcc, BaseOccurrence slaveOcc) => false;
        }
    }

    /// <summary>Document of a nailboard (see Doc2DDrawing).</summary>
    public class DocNailboard : Doc2DDrawing
    {
        protected DocNailboard() : this(null, false) { }

        public DocNailboard(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            _docName = Singleton<LRS>.Instance["Nailboard", "Nailboard"];
            Name = "DocNailboard";
            langRes1.ControlClass = "DocNailboard";
        }

        public override ICloneable FlexDataSettings
        {
            get { return ((FlexNailboard)_flexDrawing).Settings; }
            set { ((FlexNailboard)_flexDrawing).Settings = (NailboardSettings)value; }
        }
    }

    /// <summary>Document of a cable drawing (see Doc2DDrawing).</summary>
    public class DocCableDrawing : Doc2DDrawing
    {
        protected DocCableDrawing() : this(null, false) { }

        public DocCableDrawing(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            _docName = Singleton<LRS>.Instance["CableDrawing", "CableDrawing"];
            Name = "DocCableDrawing";
            langRes1.ControlClass = "DocCableDrawing";
        }

        public override ICloneable FlexDataSettings
        {
            get { return ((FlexCableDrawing)_flexDrawing).Settings; }
            set { ((FlexCableDrawing)_flexDrawing).Settings = (CableDrawingSettings)value; }
        }
    }
}
