/*
 * Represents a symbol slaved to a label point: a nailboard label point, or an OccCLabel on a
 * drawing. Its constructors copy the library id and version from that label and store the label's
 * LibPrevId as the 2D chunk id. Create2DRenderable loads and attaches the graphics, then moves
 * them relative to the center of the master label point found through the NailboardLabelPoint
 * relation. The Label property and the BOM master are resolved by looking up the master occurrence
 * in the drawing.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	using QUADATO.Harness.CodeGenAttributes;
	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.Extensions;
	using QUADATO.Harness.Common.Interfaces;
	using QUADATO.Harness.Common.Persistence;
	using QUADATO.Harness.Common.Uvp;
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Core.Interfaces;
	using QUADATO.Harness.Graphics.Operators;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.Graphics.Renderables.Lib2D;
	using QUADATO.Harness.MathLib;
	using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
	using QUADATO.Harness.ProjectCore.Occurrences.Designer;
	using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
	using System;

	[Serializable]
	[ApiClass(ApiName = "OccNbLabelSymbol", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[ApiClass(ApiName = "OccCdLabelSymbol", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Selectable", "Rotation_VH", "Scale_VH", "AvoidApplyDisplayConfiguration" })]
    [SerializedClass("o2_lblsmbl")]
    [UvpClass("OccNLabelSymbol", "OCC_TYPE.nLABEL_SYMBOL", "OCC_TYPE.nLABEL_SYMBOL", "Studio",
              UVPEnvironment.Nailboard | UVPEnvironment.Electrical)]
    public class OccNLabelSymbol : OccBaseNailWorkSymbol, IDecorableOccurrence
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public OccNLabelSymbol() : base()
        {
            // A label symbol is never independent and is always visible in the tree.
            _independent = false;
            _treeNodeVisible = true;
        }

        public OccNLabelSymbol(Flex2DDrawing drawing, Occurrences.Nailboard.Interfaces.IOccNLabelPoint occNFLibPt) : base(drawing, occNFLibPt.IDW, occNFLibPt.Name)
        {
            // The interface instance is passed to Init as an OccNBasePoint, which supplies the
            // library fields copied there.
            Init(occNFLibPt as OccNBasePoint);
            _type = OCC_TYPE.nLABEL_SYMBOL;
        }

        public OccNLabelSymbol(Flex2DDrawing drawing, OccCLabel occNFLibPt) : base(drawing, occNFLibPt.IDW, occNFLibPt.Name)
        {
            Init(occNFLibPt);
            _type = OCC_TYPE.nLABEL_SYMBOL;
        }

        private void Init(BaseGraphOcc occLabel)
        {
            _independent = false;
            _treeNodeVisible = true;
            _libID = occLabel.LibID;
            _libVersion = occLabel.LibVersion;
            // The 2D chunk id is taken from the label's LibPrevId.
            _2DChunkID = occLabel.LibPrevId;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns master object <see cref="OccNLabelPoint"/>
        /// </summary>
        [UvpProperty("Label", "pgnLabel", "pgdLabel", "PropGrid")]
        public IUVPNBLabel Label
        {
			get { return GetLabel(); }
        }
		#endregion

		#region Methods
		public IUVPNBLabel GetLabel()
		{
			// Without a drawing there is no relation to follow, so the result is null.
			if (Drawing == null) return null;
			return Drawing.GetMasterOccsFirstIs<IUVPNBLabel>(this) as IUVPNBLabel;
		}
		#endregion

        #region Other Functions

        /// <summary>
        /// Creates 2d-renderables
        /// </summary>
        /// <param name="parentRndr">defines the parent renderable</param>
        /// <param name="zorderMan">defines the z-order manager</param>
        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {
            // The graphics must be loaded, attached and finalized before TransformBy can move
            // them.
            LoadGraphics();
            AttachGraphics(parentRndr);
            FinalizeLoadGraphic();
            // Looks for an OccNLabelPoint master first, then an OccNFlatLabelPoint under the same
            // relation type.
            OccNBasePoint parent = Drawing.GetMasterOccsFirst(this, RelationType.NailboardLabelPoint) as OccNLabelPoint;
            if (parent == null)
            {
                parent = Drawing.GetMasterOccsFirst(this, RelationType.NailboardLabelPoint) as OccNFlatLabelPoint;

            }

            if (parent != null)
            {
                // Places the symbol relative to the parent center using the initial translation
                // and rotation; without a parent the symbol stays untransformed.
                TransformBy(parent.Center, _initTransl, _initRot);
            }
            AssignLayer(zorderMan);
        }

        /// <summary>
        /// Gets default position for hooking-up on this occurrence.
        /// </summary>
        /// <returns>returns the default position</returns>
        public override Point3 GetHookUpDefaultPosition()
        {
            // Uses the renderable's optimal hook-up point when it is a transform renderable, and
            // otherwise the base position.
            BaseTransform2DVHSyncRenderable rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null)
                return rndr.GetOptimalHookUpPoint(HookUpOption.None);
            return base.GetHookUpDefaultPosition();
        }

        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            // The BOM master is the first OccNLabelPoint master of this symbol in the drawing.
            return Drawing.GetMasterOccsFirst<OccNLabelPoint>(this);
        }

        #endregion
    }
}
