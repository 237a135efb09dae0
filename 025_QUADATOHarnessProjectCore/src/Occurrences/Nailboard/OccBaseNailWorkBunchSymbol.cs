/*
 * Base for work-bunch symbol occurrences. Width, line pattern and colour pass straight to the
 * base. When graphics are loaded, the root renderable gets translate, rotate, scale and flip
 * disabled. SetDefaultSymbol selects the first 2D view of the library entity as the 2D chunk,
 * loading the entity's preview first if needed.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Core.Library.Interfaces;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Nailboard;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Width_VH and Color are listed for API exclusion even though they are overridden below.
    /// </summary>
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames=new string[0x2] {
        "Width_VH",
        "Color"
    })]
    public abstract class OccBaseNailWorkBunchSymbol : OccBaseNailWorkBunch
    {
        public OccBaseNailWorkBunchSymbol() {}
        protected OccBaseNailWorkBunchSymbol(FlexNailboard nailboard, string uidW, string nameW, PropertyList props, bool rapid) : base(nailboard, uidW, nameW, props, rapid)
        {
        }
        public override ValueHolder Width_VH
        {
            get {return base.Width_VH;}
            set {base.Width_VH = value;}
        }
        public override LPattern LinePattern
        {
            get {return base.LinePattern;}
            set {base.LinePattern = value;}
        }
        public override FlexColor Color
        {
            get {return base.Color;}
            set {base.Color = value;}
        }
        protected override List<IRenderable> PostHandleLoadedGraphics(IRenderable root)
        {
            if(root != null)
            {
                // Transform and flip actions are blocked on the renderable itself; a null root is
                // skipped. No extra renderables are returned.
                root.DisabledActions = Graphics.Renderables.Common.RenderableActionType.Translate | RenderableActionType.Rotate | RenderableActionType.Scale | RenderableActionType.Flip;
            }
            return null;
        }
        public void SetDefaultSymbol()
        {
            LibEntity entity = this.GetLibEntity();
            // Loads the preview only when it is not already loaded: the library part is opened,
            // its ID is used to load the preview, and then the part is closed.
            if(!entity.PreviewLoaded)
            {
                int iLPartId = this.OpenLibPart();
                entity.LoadPreview(iLPartId, LibraryPool.LibraryProvider);
                this.CloseLibPart();
            }
            // The first 2D view in the entity's view order wins; if no view is 2D, _2DChunkID
            // keeps its previous value.
            foreach(View view in entity.Views)
            {
                if(view.Is2D)
                {
                    this._2DChunkID = view.ID;
                    break;
                }
            }
        }
    }
}
