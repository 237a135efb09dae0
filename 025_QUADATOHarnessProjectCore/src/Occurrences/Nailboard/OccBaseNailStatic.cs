/*
 * Base for nailboard occurrences that stay fixed in place. By default they disable translate,
 * rotate, scale, delete and both flips, and their name cannot be changed. The transform value
 * holders and the selection and highlight flags are overridden only to pass through to the base.
 * There is no derived drawing representative.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.Graphics.NonInclude;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.Graphics.Renderables.Nailboard;
    using System;

    [Serializable]
    public abstract class OccBaseNailStatic : OccBaseNailboard
    {
        [Editable(Category="pgcGeneral", Description="pgdName", Name="pgnName", ReadOnly=true)]
        public override string Name
        {
            get {return base.Name;}
            // The setter discards the value, so assigning Name on this type has no effect. The
            // property grid entry is also marked read-only.
            set {}
        }
        public override ValueHolderList Translation_VH
        {
            get {return base.Translation_VH;}
            set {base.Translation_VH = value;}
        }
        public override ValueHolder Rotation_VH
        {
            get {return base.Rotation_VH;}
            set {base.Rotation_VH = value;}
        }
        public override ValueHolder Scale_VH
        {
            get {return base.Scale_VH;}
            set {base.Scale_VH = value;}
        }
        public override bool Selectable
        {
            get {return base.Selectable;}
            set {base.Selectable = value;}
        }
        public override bool Highlightable
        {
            get {return base.Highlightable;}
            set {base.Highlightable = value;}
        }
        public OccBaseNailStatic() {}
        public OccBaseNailStatic(Flex2DDrawing drawing) : base(drawing)
        {
        }
        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative() { return null;}
        public override QUADATO.Harness.ProjectCore.OccurrenceActionType GetDefaultDisabledActions()
        {
            // Moving, rotating, scaling, deleting and flipping in either direction are all
            // disabled by default; subclasses that need one of these must override this.
            return (OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Delete | OccurrenceActionType.FlipVertical | OccurrenceActionType.FlipHorizontal);
        }
    }
}
