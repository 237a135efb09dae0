/*
 * Base for nailboard symbol occurrences. Width, line pattern and colour pass straight to the base,
 * and Height is exposed as read-only. DisabledActions depends on the loaded root symbol
 * renderable: if that renderable, or any of its children, forbids thickness or colour changes,
 * Flip is added to the base set. Default disabled actions are none.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Graphics.NonInclude;
    using QUADATO.Harness.Graphics.Renderables.Nailboard;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Styling;
    using System;

    [Serializable]
    public abstract class OccBaseNailSymbol : OccBaseNailboard
    {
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
        public override OccurrenceActionType DisabledActions
        {
            get
            {
                // If the renderable is missing or is not an R2DRootSymbol, the base value is
                // returned unchanged.
                R2DRootSymbol root = this.GetRenderable() as R2DRootSymbol;
                if(root != null)
                {
                    // Merges the root's own and its children's disabled renderable actions. If
                    // either ChangeThickness or ChangeColor is present, Flip is added. For
                    // example, a child forbidding only ChangeColor yields base.DisabledActions
                    // with Flip.
                    if((((root.DisabledActions | root.DisabledActionsChildren) & (Graphics.Renderables.Common.RenderableActionType.ChangeThickness | Graphics.Renderables.Common.RenderableActionType.ChangeColor)) != 0) ) { return base.DisabledActions | OccurrenceActionType.Flip; }
                }
                return base.DisabledActions;
            }
        }
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.None;
        }
        public override float Width
        {
            get	{ return base.Width;}
            set	{base.Width = value; }
        }
        public override float Height
        {
            // Height has no setter at this level, so it can only be read through this override.
            get	{ return base.Height; }
        }
        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative() { return null;}
        public OccBaseNailSymbol() { }
        public OccBaseNailSymbol(FlexNailboard nailboard) : base(nailboard) {}
        public OccBaseNailSymbol(Flex2DDrawing drawing) : base(drawing)
        {}
    }
}
