/*
 * Represents a cable-tie symbol that is drawn as library graphics for a tie on a nailboard or a
 * cable drawing. At construction it takes the library id, version and 2D chunk id from its tie.
 * When rendered, it places those graphics relative to the master tie found through the drawing's
 * R2DToIDW relation. Width, colour and size are read through the drawing's master tie at each
 * access, so they are null or Invalid when the symbol has no master.
 */
using System;
using System.Xml.Serialization;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.LibEntities;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Organization;
using Drg = QUADATO.Harness.ProjectCore.Occurrences.Drawing;

using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Operators;

using QUADATO.Harness.PlatformCore.Interfaces;

using CodeGenAttribute = QUADATO.Harness.CodeGenAttributes.ApiClassAttribute;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [CodeGen(ApiName = @"OccNbCableTieSymbol", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Drawing)]
    [CodeGen(ApiName = @"OccCdCableTieSymbol", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { @"Selectable", @"Rotation_VH", @"Scale_VH", @"AvoidApplyDisplayConfiguration" })]
    [SerializedClass("o2_tiesmbl")]
    [UvpClass("OccNTieSymbol", "OCC_TYPE.nTIE_SYMBOL", "OCC_TYPE.nTIE_SYMBOL", "Studio", UVPEnvironment.Nailboard | UVPEnvironment.CableDrawing)]
    public class OccNTieSymbol : OccBaseNailWorkSymbol, IDecorableOccurrence, IUVPNBTie
    {
        public OccNTieSymbol()
        {
            _independent = false;
            _treeNodeVisible = true;
        }

        public OccNTieSymbol(Flex2DDrawing drawing, IOccNTiePoint tiePt)
            : base(drawing, tiePt.IDW, tiePt.Name)
        {
            // A cast failure passes null into Init, which then dereferences it.
            Init(tiePt as OccNBasePoint);
            _type = OCC_TYPE.nTIE_SYMBOL;
        }

        public OccNTieSymbol(Flex2DDrawing drawing, OccCTie tiePt)
            : base(drawing, tiePt.IDW, tiePt.Name)            
        {
            Init(tiePt);
            _type = OCC_TYPE.nTIE_SYMBOL;
        }

        private void Init(BaseGraphOcc occTie)
        {
            _independent = false;
            _treeNodeVisible = true;
            _libID = occTie.LibID;
            _libVersion = occTie.LibVersion;
            // The tie's LibPrevId becomes the chunk id; OccNTiePoint matches it against
            // connecting-point View to place this symbol.
            _2DChunkID = occTie.LibPrevId;
        }

        [UvpProperty("Tie", "pgnTie", "pgdTie", "PropGrid")]
        public IUVPNBTie Tie { get { return GetTie(); } }

        public IUVPNBTie GetTie()
        {
            if (Drawing == null) return null;
            return Drawing.GetMasterOccsFirstIs<IUVPNBTie>(this) as IUVPNBTie;
        }

        // The symbol shows its tie: the tie values are those of the tie it belongs to (none while
        // it has no tie).
        public ValueHolder TieWidth => GetTie()?.TieWidth;

        // Falls back to FlexColor.Invalid rather than null when there is no tie.
        public FlexColor TieColor => GetTie()?.TieColor ?? FlexColor.Invalid;

        public ValueHolder TieSize_VH => GetTie()?.TieSize_VH;

        #region Override

        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {
            // Graphics are loaded, attached and finalized before the master lookup, so a symbol
            // without a master still renders, just untransformed.
            LoadGraphics();
            AttachGraphics(parentRndr);
            FinalizeLoadGraphic();
            // The master is tried as OccNTiePoint first, then as OccNFlatTiePoint.
            OccNBasePoint masterTie = Drawing.GetMasterOccsFirst(this, RelationType.R2DToIDW) as OccNTiePoint;
            if (masterTie == null)
                masterTie = Drawing.GetMasterOccsFirst(this, RelationType.R2DToIDW) as OccNFlatTiePoint;

            if (masterTie != null)
            {
                // Places the graphics at the master's centre, using the stored initial translation
                // and rotation and a fixed scale of 1.
                TransformBy(masterTie.Center, _initTransl, _initRot, 1);
            }
            
            AssignLayer(zorderMan);
        }

        #endregion

        public override Point3 GetHookUpDefaultPosition()
        {
            // Uses the renderable's optimal hook-up point when it is a
            // BaseTransform2DVHSyncRenderable; otherwise it uses the base default.
            BaseTransform2DVHSyncRenderable graph = GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (graph != null)
                return graph.GetOptimalHookUpPoint();
            else
                return base.GetHookUpDefaultPosition();
        }

        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            // The BOM annotation master is the owning OccNTiePoint, so a symbol reports its tie
            // point's library part.
            return Drawing.GetMasterOccsFirst<OccNTiePoint>(this);
        }
    }
}
