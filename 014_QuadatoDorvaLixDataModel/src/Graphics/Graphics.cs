// Members of the graphical layer, the layer table and the pen. A layer and a
// pen keep their values in the object; the layer table is the project's.
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.Graphics
{
    public partial class GraphicalLayer
    {
        /// <summary>
        /// Layer id. Values of 1000 and above mark the layer as custom when it is constructed.
        /// </summary>
        private short m_nId;
        /// <summary>
        /// New layers start visible and printed, while m_bLocked and m_bCustom start false.
        /// </summary>
        private bool m_bVisible = true;
        private bool m_bPrinted = true;
        private bool m_bLocked;
        private bool m_bCustom;
        private string m_strName = string.Empty;
        private double m_dTextHeight;
        private MultiLangString m_description = new MultiLangString();

        /// <summary>The layer of the id in the project.</summary>
        public unsafe GraphicalLayer(Project oProject, short nId)
        {
            // A null project gives a project id of 0. Otherwise the id comes from
            // Module1.GetProjectId applied to the project's handle.
            this.m_dbID = oProject == null ? (ushort)0 : Module1.GetProjectId(oProject.getHandle());
            this.m_nId = nId;
            // isCustom is fixed here and has no setter. For example, id 999 gives false, 1000
            // gives true, and any negative id gives false.
            this.m_bCustom = nId >= 1000;
        }

        /// <summary>The id of the layer.</summary>
        public short Id => this.m_nId;

        public bool isVisible { get { return this.m_bVisible; } set { this.m_bVisible = value; } }

        public bool isPrinted { get { return this.m_bPrinted; } set { this.m_bPrinted = value; } }

        public bool isLocked { get { return this.m_bLocked; } set { this.m_bLocked = value; } }

        public bool isCustom => this.m_bCustom;

        /// <summary>
        /// A null name is stored as an empty string, so Name never returns null.
        /// </summary>
        public string Name { get { return this.m_strName; } set { this.m_strName = value ?? string.Empty; } }

        public double TextHeight { get { return this.m_dTextHeight; } set { this.m_dTextHeight = value; } }

        /// <summary>
        /// A null description is replaced by a new empty MultiLangString, so Description never
        /// returns null.
        /// </summary>
        public MultiLangString Description { get { return this.m_description; } set { this.m_description = value ?? new MultiLangString(); } }

        private unsafe void ReleaseNative()
        {
            // The pointer is cleared after the delete, so a second ReleaseNative call finds null
            // and skips the delete.
            if (this.m_pLayerObj != null)
            {
                Module1.delete(this.m_pLayerObj);
                this.m_pLayerObj = null;
            }
        }
    }

    public partial class GraphicalLayerTable
    {
        private Project m_project;

        /// <summary>The layer table of the project.</summary>
        public GraphicalLayerTable(Project oProject)
        {
            // The project is stored without a null check, so a table built with null keeps null.
            this.m_project = oProject;
        }

        private unsafe void ReleaseNative()
        {
            // Same guard as the layer's: the delete runs only when the pointer is set, and the
            // pointer is cleared afterwards.
            if (this.m_pTable != null)
            {
                Module1.delete(this.m_pTable);
                this.m_pTable = null;
            }
        }
    }

    public partial class Pen
    {
        /// <summary>
        /// The pen values are plain auto-properties that start at zero. None of them is checked or
        /// limited here.
        /// </summary>
        public short ColorId { get; set; }

        public short LineEndType { get; set; }

        public double StyleFactor { get; set; }

        public short StyleId { get; set; }

        public double Width { get; set; }

        private unsafe void ReleaseNative()
        {
            if (this.m_pPen != null)
            {
                Module1.delete(this.m_pPen);
                this.m_pPen = null;
            }
        }
    }
}
