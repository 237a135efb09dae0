/*
 * Base for work-bunch occurrences on the nailboard. By default they disable moving, rotating,
 * scaling, deleting and flipping, and they answer snapshot signals without further solving.
 * UpdateMeByOcc carries state from an older occurrence into this one. Inside a renderable edit it
 * copies display settings and adds missing properties. It then moves the old occurrence's clipping
 * and symbol slaves onto this one. Anchor-based moves share _imoveAngle and _imoveDistance. A
 * ResetBefore method, or a caller of the Once methods, must set them before the MoveByAnchor
 * methods compute positions from them.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Library;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Core.Settings;
    using QUADATO.Harness.Graphics.NonInclude;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Organization;
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Rotation_VH and Scale_VH are listed for API exclusion even though they are overridden below.
    /// </summary>
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames=new string[0x2] {
        "Rotation_VH",
        "Scale_VH"
    })]
    public abstract class OccBaseNailWorkBunch : OccBaseNailWork
    {
        [Editable(Category="pgcGeneral", Description="pgdName", Name="pgnName", ReadOnly=true)]
        public override string Name
        {
            get {return base.Name;}
            // Unlike the static base, the setter passes through. Only the property grid treats
            // Name as read-only.
            set {base.Name = value;}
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
        public OccBaseNailWorkBunch() {}
        // The nailboard is passed on as the drawing, and rapid is kept in _rapidPrototype.
        public OccBaseNailWorkBunch(FlexNailboard nailboard, string uidW, string nameW, Core.Props.Collections.PropertyList props = null, bool rapid = false) : base(nailboard, uidW, nameW, props)
        {
            _rapidPrototype = rapid;
        }
        // Always reports success without changing anything when a point is replaced.
        public override bool RelinkMe(List<OccBaseNailboard> newOccs, OccNBasePoint oldPt, OccNBasePoint newPt)
        {
            return true;
        }
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return (OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Delete | OccurrenceActionType.FlipVertical | OccurrenceActionType.FlipHorizontal);
        }
        public override List<Core.Relations.DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, 
                    out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, 
                        bool useSnapshot)
        {
            // A CreateSnapshot signal is answered here, so the base snapshot handling never sees
            // it. The chain continues with the same action and data, no forced invoker and no
            // commands.
            if (action == RelationAction.CreateSnapshot)
            {
                //nothing to solve here
                outContinue = true;
                outData = data;
                outForcedInvoker = null;
                outAction = action;
                return null;
            }
            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }
        protected virtual void UpdateMyVisibilityWhenDisabled(OccBaseNailWorkBunch oldOcc)
        {
            // By default a disabled old occurrence makes this one visible; subclasses can override
            // this choice.
            this.Visible = true;
        }
        public virtual void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            // Decoration set and display-configuration flag are copied even when no renderable
            // exists. Everything else below needs the renderable.
            this.SetDecorationSet(occ.DecorationSet);
            this.AvoidApplyDisplayConfiguration = occ.AvoidApplyDisplayConfiguration;

            BaseTransform2DVHSyncRenderable rndr = this.GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null)
            {
                // BeginEdit and EndEdit enclose the visibility, style and layer changes.
                // Reclipping runs only after EndEdit.
                rndr.BeginEdit();
                // A disabled old occurrence's visibility is not copied; the virtual hook decides
                // instead.
                if (!occ.Disable)
                {
                    this.Visible = occ.Visible;
                }
                else
                {
                    UpdateMyVisibilityWhenDisabled(occ);
                }
                this.Selectable = occ.Selectable;
                //update properties
                foreach(Property p in occ.Properties)
                {
                    bool bFound = false;
                    foreach(Property myp in this._properties)
                    {
                        if(myp.PropDef.Name != null && p.PropDef.Name != null)
                        {
                            if(myp.PropDef.Name.ToUpper() == p.PropDef.Name.ToUpper())
                            {
                                bFound = true;
                                break;
                            }
                        }
                    }
                    if(!bFound)
                    {
                        this._properties.Add(p.Clone());
                    }
                }
                
                this.Color = occ.Color;
                this.LinePattern = occ.LinePattern;
                // A clone of the width holder is stored rather than the old occurrence's instance.
                this.Width_VH = occ.Width_VH.Clone();
                // The layer ID is set first, then the layer manager copies the old occurrence's
                // renderable layer onto this renderable.
                this._LayerId = occ.LayerId;
                this.Nailboard.LayerMan.CopyRndrLayer(occ, rndr);
                rndr.EndEdit();
                rndr = null;

                this.ReclipAndRehook(data.NewOccs, occ);
            }

        }
        // The colour is inverted against the nailboard background only when it is valid and the
        // hatch-colour setting is on; otherwise it is returned unchanged.
        public static FlexColor GetInitColor(FlexColor initColor)
        {
            if(initColor.IsValid() && StudioSettings.Instance.Project.Obsolete_AdaptHatchColor)
            {
                initColor = initColor.CreateInvertedIfRequired(StudioSettings.Instance.BackgroundNBColor1);
            }
            return initColor;
        }
        public virtual void ResetBeforeRotating(Point3 centerAnchor) {}
        public virtual void ResetBeforeShrinking(Point3 centerAnchor) {}
        protected void ResetBeforeMovingTranslate(Point3 centerAnchor)
        {
            BaseTransform2DVHSyncRenderable rndr = this.GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null)
            {
                // Stores the renderable's position in polar form around the anchor. Anchor (0,0)
                // and position (3,4) give distance 5 and the angle of (3,4) from the X axis.
                _imoveAngle = Math2D.GetAngleFromXAxis(centerAnchor, rndr.Translation.ToPoint3());
                _imoveDistance = (rndr.Translation.ToPoint3() - centerAnchor).ToVector3().Length;
            }
        }
        protected void ResetBeforeMovingRotate(Point3 centerAnchor)
        {
            BaseTransform2DVHSyncRenderable rndr = this.GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null)
            {
                // Rotate-type moves only record the current Z rotation as the start angle; the
                // stored distance is left as it was.
                _imoveAngle = rndr.Rotation.Z;
            }
        }
        public virtual void RotateByAnchor(Point3 centerAnchor, float angle)
        {
        }

        public virtual void ShrinkByAnchor(Point3 centerAnchor)
        {
        }

        protected void MoveByAnchorTranslate(Point3 centerAnchor, float angle)
        {
            BaseTransform2DVHSyncRenderable rndr = this.GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null)
            {
                // Places the renderable at the stored distance and at start angle plus angle. Each
                // call is measured from the recorded start, not from the previous call, so calling
                // with 10 and then 20 ends 20 from the start.
                rndr.Translation = Math2D.GetRelativePoint(centerAnchor, _imoveDistance,
                        _imoveAngle + angle).ToVector3();
            }
        }
        protected void MoveByAnchorRotate(Point3 centerAnchor, float angle)
        {
            BaseTransform2DVHSyncRenderable rndr = this.GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null)
            {
                // Sets Z rotation to the stored start angle plus angle, around centerAnchor.
                rndr.RotationAroundCenter = new RotationAroundCenter(
                        new Vector3(0, 0, _imoveAngle + angle), centerAnchor, true);
            }
        }
        public void RotateOnceByAnchor(Point3 centerAnchor, float angle,
                    float imoveDistance, float imoveAngle)
        {
            // Sets the start values directly instead of reading them from the renderable, then
            // calls the virtual hook, which does nothing unless overridden.
            _imoveAngle = imoveAngle;
            _imoveDistance = imoveDistance;
            this.RotateByAnchor(centerAnchor, angle);
        }
        public void ShrinkOnceByAnchor(Point3 centerAnchor, Vector3 difference,
                    float imoveDistance, float imoveAngle)
        {
            _imoveAngle = imoveAngle;
            _imoveDistance = imoveDistance;
            // The hook receives the anchor already shifted by difference.
            this.ShrinkByAnchor(centerAnchor + difference);
        }
        private void ReclipAndRehook(List<OccBaseNailboard> newOccs, OccBaseNailWorkBunch occ)
        {
            //recreate clips if needed (copy cutlines etc...)
            HashSet<string> modified = new HashSet<string>();
            // First pass: clipping slaves of the old occurrence that are IClippableObject are
            // reclipped onto this one, and their IDs are recorded. They are cast to
            // OccBaseNailboard.
            foreach(BaseOccurrence slaveOcc in this.Nailboard.GetSlavedOccs(occ, RelationType.TrepClipping))
            {
                if((slaveOcc is IClippableObject))
                {
                    ((OccBaseNailboard)slaveOcc).ReclipMe(newOccs, occ, this);
                    modified.Add(slaveOcc.ID);
                }
            }

            foreach(BaseOccurrence slaveOcc in this.Nailboard.GetSlavedOccs(occ, RelationType.MasterSymbol))
            {
                if((slaveOcc is OccBaseNailboard))
                {
                    // Second pass: master-symbol slaves are rehooked. dontSetupCutline is true for
                    // slaves not reclipped above and false for those that were, so this pass must
                    // run after the first.
                    bool dontSetupCutline = !modified.Contains(slaveOcc.ID);
                    ((OccBaseNailboard)slaveOcc).RehookUpMe(newOccs, occ, this, dontSetupCutline);
                }
            }
        }
    }
}
