/*
 * Abstract base for a nailboard symbol that stands in for a splice component. It takes its IDW,
 * name and library identity from either a nailboard or a cable-drawing splice component. It builds
 * its 2D graphics and moves them to the center of its master splice point. Connection queries go
 * to the master splice occurrence found through the drawing, and each subclass chooses which
 * display-configuration item applies to it.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Selectable" , "Rotation_VH", "Scale_VH", "AvoidApplyDisplayConfiguration"})]
	public abstract class OccNBaseComponentSymbol : OccNEntitySymbol, IDecorableOccurrence
	{
		#region Public Constructors

		// The parameterless constructor sets only the two flags, so library identity and _type
		// keep their defaults.
		public OccNBaseComponentSymbol()
		{
            _independent = false;
            _treeNodeVisible = true;
        }

		// Takes IDW and name from a nailboard splice component and copies its library ID, version
		// and previous ID, so the symbol points at the same library part; the type is fixed as
		// nSPLICE_SYMBOL.
		public OccNBaseComponentSymbol(Flex2DDrawing drawing, OccNSpecialComponentBase occNSplicePt)
			: base(drawing, occNSplicePt.IDW, occNSplicePt.Name)
		{
            _independent = false;
            _treeNodeVisible = true;
            this._libID = occNSplicePt.LibID;
            this._libVersion = occNSplicePt.LibVersion;
            this._2DChunkID = occNSplicePt.LibPrevId;
            _type = OCC_TYPE.nSPLICE_SYMBOL;
        }

		// Works like the nailboard overload, but for a cable-drawing component, whose SymbolName
		// rather than Name becomes the symbol's name.
		public OccNBaseComponentSymbol(Flex2DDrawing drawing, OccCSpecialComponentBase occCSplicePt)
			: base(drawing, occCSplicePt.IDW, occCSplicePt.SymbolName)
		{
            _independent = false;
            _treeNodeVisible = true;
            this._libID = occCSplicePt.LibID;
            this._libVersion = occCSplicePt.LibVersion;
            this._2DChunkID = occCSplicePt.LibPrevId;
            _type = OCC_TYPE.nSPLICE_SYMBOL;
        }

        #endregion Public Constructors

        #region Public Methods

        // Graphics are loaded, attached to the parent and finalized before any transform, so
        // TransformBy acts on an attached renderable; the layer is assigned last.
        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			LoadGraphics();
			AttachGraphics(parentRndr);
			FinalizeLoadGraphic();
            // The symbol is placed only when the first master occurrence is an OccNSplicePoint.
            // Otherwise it stays where loading put it, with scale factor 1 kept.
            var splicePoint = this.Drawing.GetMasterOccsFirst(this) as OccNSplicePoint;
            if (splicePoint != null)
                TransformBy(splicePoint.Center, _initTransl, _initRot, 1);
            AssignLayer(zorderMan); 
		}

		public override Point3 GetHookUpDefaultPosition()
		{
			// Falls back to the base position when the renderable is absent or is not a
			// BaseTransform2DVHSyncRenderable.
			var renderable = GetRenderable() as BaseTransform2DVHSyncRenderable;
			if (renderable != null)
			{
				return renderable.GetOptimalHookUpPoint(HookUpOption.CenterSLB);
			}
			return base.GetHookUpDefaultPosition();
		}

		public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
		{
			// BOM annotations take their library data from the first master OccNSplicePoint on the
			// nailboard.
			return this.Nailboard.GetMasterOccsFirst<OccNSplicePoint>(this);
		}
        
		#endregion Public Methods

		#region Protected Methods

		// Each subclass picks its own settings item from the configuration. Returning null leaves
		// pin visibility and decoration set unchanged, while the base configuration is still
		// applied afterwards.
		protected abstract DisplayConfigurations.Nailboard.SettingItems.BaseComponentSymbolSettings ExtractDisplayConfigItem(DisplayConfiguration displayConfiguration);
		protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
		{
			DisplayConfigurations.Nailboard.SettingItems.BaseComponentSymbolSettings dispConfigItem;
			if ((dispConfigItem = ExtractDisplayConfigItem(style)) != null)
			{
				Pins2DVisible = dispConfigItem.Pins2DVisible;
				DecorationSet = dispConfigItem.DecorationSet;
			}
			base.ApplyDisplayConfiguration(style);
		}
        #endregion Protected Methods

        #region IDrawingSpliceOccurrence

        /// <summary>
        /// Returns the connected <see cref="IDrawingPin"/>s.
        /// </summary>
        /// <returns>The connected pins, or null if there is no master occurrence.</returns>
        public override IEnumerable<IDrawingPin> GetConnectedPins()
        {
            var masterOcc = GetMasterOccurrence();
            if (masterOcc == null)
                return null;

            return masterOcc.GetConnectedPins();
        }

        /// <summary>
        /// Returns the master occurrence for this splice point.
        /// </summary>
        /// <returns>An instance of <see cref="IDrawingSpliceOccurrence"/>.</returns>
        public IDrawingSpliceOccurrence GetMasterOccurrence()
        {
            // Returns null when there is no drawing or when no master implements
            // IDrawingSpliceOccurrence; only the first match is used.
            if (this.Drawing != null)
                return this.Drawing.GetMasterOccsIs<IDrawingSpliceOccurrence>(this).FirstOrDefault();
            else
                return null;
        }

        #endregion IDrawingSpliceOccurrence
	}
}
