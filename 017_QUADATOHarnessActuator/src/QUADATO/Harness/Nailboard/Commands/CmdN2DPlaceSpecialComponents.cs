/*
 * Places a symbol for a special component, such as a splice spider, into a nailboard or cable
 * drawing and links the new occurrence to the chosen component. The base command's Execute builds
 * an operator through CreateOperator and subscribes selection handlers for whichever drawing kind
 * is present. A selection handler builds the renderable through CreateOccRndr, gives it to the
 * operator and moves to stage 1. When the operator reports the created object, relations are
 * written before the base handler runs. The Place...Object methods do the same work directly at
 * _position, without the operator.
 */
using System.Collections.Generic;

using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Nailboard.Commands
{
    /// <summary>
    /// Shared flow for placing a symbol onto either a nailboard special component (N) or a
    /// cable-drawing special component (C). Subclasses supply the operator and the renderable for
    /// each component kind.
    /// </summary>
    public abstract class CmdN2DPlaceSpecialComponentsBase : BaseN2DPlaceCommand
    {
        /// <summary>
        /// Set by the nailboard selection handler. A non-null value makes ObjectCreated and
        /// PlaceOccNSpecialComponentObject take the nailboard path.
        /// </summary>
        protected OccNSpecialComponentBase _occNSpecialComponent = null;
        /// <summary>
        /// Set by the cable-drawing selection handler. It is checked only after the nailboard
        /// component, so the nailboard path wins if both are set.
        /// </summary>
        protected OccCSpecialComponentBase _occCSpecialComponent = null;

        /// <summary>
        /// Target location used by SetPosition when a component is placed directly rather than
        /// through the operator.
        /// </summary>
        protected MathLib.Point3 _position;

        /// <summary>
        /// Must create the occurrence in _occ and return the renderable already added under the
        /// parent node. Returning null makes the selection handlers reject the pick.
        /// </summary>
        public abstract BaseTransform2DVHSyncRenderable CreateOccRndr(OccNSpecialComponentBase occSpecialComponent);
        public abstract BaseTransform2DVHSyncRenderable CreateOccRndr(OccCSpecialComponentBase occSpecialComponent);

        /// <summary>
        /// Execute does nothing further when this returns null, so no handlers are attached.
        /// </summary>
        public abstract OpN2DPlaceToSpecialComponent CreateOperator();

        public CmdN2DPlaceSpecialComponentsBase(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode)
        {
        }

        public override void Dispose()
        {
            // Clears both selected components before the base disposal, so later handlers take
            // neither placement path.
            _occNSpecialComponent = null;
            _occCSpecialComponent = null;

            base.Dispose();
        }

        public override void Break()
        {
            base.Break();
        }

        public override void Execute()
        {
            // The base Execute runs first. The operator is created and wired only after it.
            base.Execute();

            _OpDraw = CreateOperator();

            if (_OpDraw != null)
            {
                // Action display is suppressed until a component has been selected. The selection
                // handlers set _showActs back to true.
                _showActs = false;

                this.ExposedMainActions = null;
                this.DoShowActions();

                // Control-point picks are subscribed only on a nailboard, so the nailboard handler
                // never runs for a cable drawing.
                if (this.Nailboard != null)
                {
                    ((OpN2DPlaceToSpecialComponent)_OpDraw).ControlPointSelected += new OpSelectControlPointEventHandler(CmdN2DPlaceSpliceBase_ControlPointSelected);
                }

                // The cable-drawing handler is subscribed independently. If both drawings were
                // present, both handlers would be attached.
                if (this.CableDrawing != null)
                {
                    ((OpN2DPlaceToSpecialComponent)_OpDraw).CableDrawingEntitySelected += new OpSelectCableDrawingEntityEventHandler(CmdN2DPlaceConnBase_CableDrawingEntitySelected);
                }

                // The created-object and break events are wired before the operator connects to a
                // preselected point. That connection can therefore already raise them.
                this._OpDraw.ObjectCreated += new QUADATO.Harness.Graphics.Operators.OpCreateObjectEventHandler(Cmd2DCommand_ObjectCreated);
                // An operator break ends this command through the kill handler.
                this._OpDraw.OperatorBreak += new QUADATO.Harness.Graphics.Operators.OpBreak(Cmd2DCommand_KillMe);

                ((OpN2DPlaceToSpecialComponent)_OpDraw).ConnectToPreselectedPoint();
            }
        }

        protected override void CancelOperators()
        {
            //release event handlers to avoid memory leaks
            if (_OpDraw != null)
            {
                ((OpN2DPlaceToSpecialComponent)_OpDraw).ControlPointSelected -= new OpSelectControlPointEventHandler(CmdN2DPlaceSpliceBase_ControlPointSelected);
            }

            // Only ControlPointSelected is detached here. A new delegate instance still removes
            // the earlier one, because delegates compare equal by target and method.
            base.CancelOperators();
        }

        protected override string LrsKeyBase
        {
            get
            {
                // Same resource key as CmdN2DPlaceSpliceSymbol, so both commands share their
                // texts.
                return "csdPlaceSymbolToSplice";
            }
        }

        private void CmdN2DPlaceSpliceBase_ControlPointSelected(object sender, OpSelectOccEventArgs<BaseOccurrence> e)
        {
            Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}",
                                                                             _stage.ToString(),
                                                                             e.SelectedOcc != null ? e.SelectedOcc.Name : "NULL",
                                                                             e.SelectedOcc != null ? e.SelectedOcc.ID : "NULL");

            // The `as` cast yields null for any other occurrence type, which leads to the
            // rejection at the end of the handler.
            _occNSpecialComponent = e.SelectedOcc as OccNSpecialComponentBase;

            if (_occNSpecialComponent != null)
            {
                BaseTransform2DVHSyncRenderable placedSymbol = CreateOccRndr(_occNSpecialComponent);
                // The ReferenceFor relation is written as soon as the component matches, before
                // the null check on the symbol.
                _drawing.AddOccOccRelation(_occNSpecialComponent, _occ, RelationType.ReferenceFor, 0, new List<RelationAction>(), true);
                
                if (placedSymbol != null)
                {
                    // The temporary symbol is hidden from the tree view while the operator drags
                    // it.
                    placedSymbol.TreeNodeVisible = false;
                    ((OpN2DPlaceToSpecialComponent)_OpDraw).SetSymbol(placedSymbol);

                    // Actions are hidden and then shown again with ExposedMainActions cleared, so
                    // the action set is rebuilt for stage 1.
                    this._showActs = true;

                    this.DoHideActions();

                    this.ExposedMainActions = null;
                    this.DoShowActions();

                    this.Stage = 1;
                    // An accepted selection returns early, leaving e.SelectedOcc intact for the
                    // operator.
                    return;
                }
            }

            // Clearing the selection in the event args tells the operator that the pick was
            // refused.
            e.SelectedOcc = null;
        }
        
        /// <summary>
        /// Mirror of the nailboard handler for cable-drawing entities. It uses the
        /// OccCSpecialComponentBase overload of CreateOccRndr.
        /// </summary>
        private void CmdN2DPlaceConnBase_CableDrawingEntitySelected(object sender, OpSelectOccEventArgs<BaseOccurrence> e)
        {
            Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}",
                                                                             _stage.ToString(),
                                                                             e.SelectedOcc != null ? e.SelectedOcc.Name : "NULL",
                                                                             e.SelectedOcc != null ? e.SelectedOcc.ID : "NULL");

            _occCSpecialComponent = e.SelectedOcc as OccCSpecialComponentBase;

            if (_occCSpecialComponent!= null)
            {
                BaseTransform2DVHSyncRenderable placedSymbol = CreateOccRndr(_occCSpecialComponent);

                // As in the nailboard handler, the relation is added before the symbol is checked
                // for null.
                _drawing.AddOccOccRelation(_occCSpecialComponent, _occ, RelationType.ReferenceFor, 0, new List<RelationAction>(), true);

                if (placedSymbol != null)
                {
                    placedSymbol.TreeNodeVisible = false;
                    ((OpN2DPlaceToSpecialComponent)_OpDraw).SetSymbol(placedSymbol);

                    this._showActs = true;

                    this.DoHideActions();

                    this.ExposedMainActions = null;
                    this.DoShowActions();

                    this.Stage = 1;
                    return;
                }
            }

            e.SelectedOcc = null;
        }

        /// <summary>
        /// Writes the final relations once the operator reports that the object was created. If
        /// neither component path applies, the command breaks instead of completing.
        /// </summary>
        protected override void Cmd2DCommand_ObjectCreated(object sender, QUADATO.Harness.Graphics.Operators.OpCreateEventArgs<IRenderable> e)
        {
            Log.WriteVerbose("CmdObjCreated: " + this.ToString());

            if (_occNSpecialComponent != null)
            {
                // A nailboard component without a harness skips this block. Control then falls
                // through to the cable check, and otherwise to Break.
                OccNHarness occNHarness = _occNSpecialComponent.GetHarness();
                if (occNHarness != null)
                {
                    Nailboard.AddOccOccRelation(_occNSpecialComponent, _occ, RelationType.VisualAssignment, 0, Nailboard.GetRelActs(RelationType.VisualAssignment), true);
                    // Registers the harness as the derivation root of this nailboard for the new
                    // occurrence and its component.
                    Nailboard.AddDrawingDerivationRootRelation(occNHarness, OccAsBaseNailboard, _occNSpecialComponent, false);
                    // The base handler is called only after the relations exist, so completion
                    // sees a fully linked occurrence.
                    base.Cmd2DCommand_ObjectCreated(sender, e);
                    return;
                }
            }

            if (_occCSpecialComponent != null)
            {
                CableDrawing.AddOccOccRelation(_occCSpecialComponent, _occ, RelationType.VisualAssignment, 0, CableDrawing.GetRelActs(RelationType.VisualAssignment), true);
                
                // Links the new occurrence to the component's cable unit and to its sub-cable-unit
                // index.
                CableDrawing.AddCableUnitOccRelation(_occCSpecialComponent.GetCableUnit(), _occCSpecialComponent.GetSubCableUnitIndex(), _occ);
                base.Cmd2DCommand_ObjectCreated(sender, e);
                return;
            }

            // Reached when no component was selected, or when a nailboard component had no harness
            // and no cable component was set.
            Break();
        }


        /// <summary>
        /// Places the symbol at _position without the interactive operator. Returns true only when
        /// a nailboard component and its harness both exist.
        /// </summary>
        protected bool PlaceOccNSpecialComponentObject()
        {
            if (_occNSpecialComponent != null)
            {
                // The renderable and the ReferenceFor relation are created before the harness
                // check. The harness check can still return false afterwards.
                _CreatedEntity = CreateOccRndr(_occNSpecialComponent);

                UpdateOccurrence(_occNSpecialComponent);

                SetPosition();

                OccNHarness occNHarness = _occNSpecialComponent.GetHarness();
                if (occNHarness != null)
                {
                    Nailboard.AddOccOccRelation(_occNSpecialComponent, _occ, RelationType.VisualAssignment, 0, Nailboard.GetRelActs(RelationType.VisualAssignment), true);
                    Nailboard.AddDrawingDerivationRootRelation(occNHarness, OccAsBaseNailboard, _occNSpecialComponent, false);

                    // The layer is assigned after the relations are written and before Finish ends
                    // the command.
                    OccAsBaseNailboard.AssignLayer();

                    Finish();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Cable-drawing counterpart of the nailboard placement. It needs only a selected cable
        /// component, with no harness check.
        /// </summary>
        protected bool PlaceOccCSpecialComponentObject()
        {
            if (_occCSpecialComponent != null)
            {
                _CreatedEntity = CreateOccRndr(_occCSpecialComponent);

                UpdateOccurrence(_occCSpecialComponent);

                SetPosition();

                CableDrawing.AddOccOccRelation(_occCSpecialComponent, _occ, RelationType.VisualAssignment, 0, CableDrawing.GetRelActs(RelationType.VisualAssignment), true);
                
                CableDrawing.AddCableUnitOccRelation(_occCSpecialComponent.GetCableUnit(), _occCSpecialComponent.GetSubCableUnitIndex(), _occ);

                // The layer is assigned on OccAsBaseNailboard on this path too.
                OccAsBaseNailboard.AssignLayer();

                Finish();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires _CreatedEntity to be set by CreateOccRndr first. Both placement methods call
        /// this right after it.
        /// </summary>
        private void SetPosition()
        {
            _CreatedEntity.Translation = _position.ToVector3();

            // Re-renders the current view so the moved entity shows at its new translation.
            this.Drawing.CurrentView.Render();
        }

        /// <summary>
        /// Adds the ReferenceFor relation from the component to _occ, then refreshes the
        /// occurrence's decorated content.
        /// </summary>
        private void UpdateOccurrence(BaseOccurrence specialComponentTable)
        {
            _drawing.AddOccOccRelation(specialComponentTable, _occ, RelationType.ReferenceFor, 0, new List<RelationAction>(), true);

            UpdateOccContent();
        }

        private void UpdateOccContent()
        {
            IDecorableOccurrence decOcc = null;
            // Occurrences that do not implement IDecorableOccurrence are left unchanged.
            if ((decOcc = this._occ as IDecorableOccurrence) != null)
            {
                decOcc.UpdateContent(true);
            }
        }
    }

    public partial class CmdN2DPlaceSpliceSpider : CmdN2DPlaceSpecialComponentsBase
    {
        public CmdN2DPlaceSpliceSpider(Flex2DDrawing drawing, IRenderable parentNode)
            : base (drawing, parentNode)
        {
        }

        /// <summary>
        /// Uses the spider operator, which drives the selection and creation events wired in
        /// Execute.
        /// </summary>
        public override OpN2DPlaceToSpecialComponent CreateOperator()
        {
            return new OpN2DPlaceSpider(this.Drawing, _parentNode);
        }

        /// <summary>
        /// Builds a spider for a cable-drawing component. Leg angles and labels are taken from the
        /// component through the new OccNSpliceSpider occurrence.
        /// </summary>
        public override BaseTransform2DVHSyncRenderable CreateOccRndr(OccCSpecialComponentBase occSpecialComponent)
        {
            _occ = new OccNSpliceSpider(this.Drawing, occSpecialComponent);
            // The occurrence is registered in the drawing before the renderable exists. It stays
            // registered even if adding the renderable fails below.
            _drawing.AddOccurrence(_occ);

            SpliceSpiderCols spiderCols = new SpliceSpiderCols(true);
            float[] angles = ((OccNSpliceSpider)_occ).GetAngles(occSpecialComponent);
            var texts = ((OccNSpliceSpider)_occ).GetTexts(occSpecialComponent, spiderCols);

            // Default settings are used when neither a nailboard nor a cable drawing is present.
            // Otherwise the current display configuration's spider settings apply, and nailboard
            // takes precedence.
            var diagSet = new SpiderDiagramSettings();

            if (this.Nailboard != null)
            {
                diagSet = this.Nailboard.CurrentDisplayConfiguration.SpiderDiagram;
            }
            else if (this.CableDrawing != null)
            {
                diagSet = this.CableDrawing.CurrentDisplayConfiguration.SpiderDiagram;
            }

            var font = diagSet.Font;

            // Created at the origin. The operator or SetPosition moves it to its final place
            // later.
            this._CreatedEntity = new R2DSpliceSpider(Point3.Zero, angles, texts, (float)diagSet.LegLength.NumVal, spiderCols, font, true);

            // A failed add under the parent node returns null, so the selection handler rejects
            // the pick.
            if (!_parentNode.Add(this._CreatedEntity))
            {
                return null;
            }
            _occ.AddRenderable(this._CreatedEntity, _parentNode);

            return (R2DSpliceSpider)this._CreatedEntity;
        }

        public override object Clone()
        {
            CmdN2DPlaceSpliceSpider cl;
            // The clone shares only the drawing and uses the current view's scene as parent. No
            // selection or placement state is copied.
            cl = new CmdN2DPlaceSpliceSpider(Drawing, this.Drawing.CurrentView.Scene);

            return cl;
        }
    }

    /// <summary>
    /// Places a component symbol onto a control point. It picks the symbol occurrence class from
    /// the parent component's type.
    /// </summary>
    public class CmdN2DPlaceSpliceSymbol : CmdN2DPlaceCPSymbolBase
    {
        public CmdN2DPlaceSpliceSymbol(Flex2DDrawing drawing, IRenderable parentNode)
            : base (drawing, parentNode)
        {
        }

        protected override string LrsKeyBase
        {
            get
            {
                return "csdPlaceSymbolToSplice";
            }
        }
        protected override OpN2DPlaceToControlPoint GetOperator()
        {
            // Returns the special-component operator through the control-point operator type the
            // base class expects.
            return new OpN2DPlaceToSpecialComponent(this.Drawing, _parentNode);
        }

        /// <summary>
        /// The nailboard parent is checked first, then the cable parent. Types outside the five
        /// listed cases, or having no parent, give null.
        /// </summary>
        protected override OccBaseNailWorkSymbol GetSymbolOccurrence()
        {
            // Only nailboard special components are mapped here, and each type gets its matching
            // symbol class; a Fuse parent, for example, yields OccNFuseSymbol.
            if (_occParentPt != null && _occParentPt is OccNSpecialComponentBase)
            {
                OccNSpecialComponentBase occParent = _occParentPt as OccNSpecialComponentBase;

                switch ((_occParentPt as OccNSpecialComponentBase).SpecialComponentType)
                {
                    case SpecialComponentTypeOcc.Splice:
                        return new OccNSpliceSymbol(this.Drawing, occParent);
                    case SpecialComponentTypeOcc.Resistor:
                        return new OccNResistorSymbol(this.Drawing, occParent);
                    case SpecialComponentTypeOcc.Capacitor:
                        return new OccNCapacitorSymbol(this.Drawing, occParent);
                    case SpecialComponentTypeOcc.Fuse:
                        return new OccNFuseSymbol(this.Drawing, occParent);
                    case SpecialComponentTypeOcc.Light:
                        return new OccNLightSymbol(this.Drawing, occParent);
                    default:
                        break;
                }
            }

            if (_occCParentPt != null && _occCParentPt is OccCSpecialComponentBase)
            {
                // For cable parents, the component is narrowed to the concrete class for each type
                // before being passed to the matching nailboard symbol constructor.
                switch ((_occCParentPt as OccCSpecialComponentBase).SpecialComponentType)
                {
                    case SpecialComponentTypeOcc.Splice:
                        return new OccNSpliceSymbol(this.Drawing, (OccCSpecialComponentBase)_occCParentPt as OccCSplicePoint);
                    case SpecialComponentTypeOcc.Resistor:
                        return new OccNResistorSymbol(this.Drawing, (OccCSpecialComponentBase)_occCParentPt as OccCResistor);
                    case SpecialComponentTypeOcc.Capacitor:
                        return new OccNCapacitorSymbol(this.Drawing, (OccCSpecialComponentBase)_occCParentPt as OccCCapacitor);
                    case SpecialComponentTypeOcc.Fuse:
                        return new OccNFuseSymbol(this.Drawing, (OccCSpecialComponentBase)_occCParentPt as OccCFuse);
                    case SpecialComponentTypeOcc.Light:
                        return new OccNLightSymbol(this.Drawing, (OccCSpecialComponentBase)_occCParentPt as OccCLight);
                    default:
                        break;
                }
            }

            return null;
        }

        public override object Clone()
        {
            CmdN2DPlaceSpliceSymbol cl;
            // As in the spider command, the clone starts fresh with the current view's scene as
            // parent.
            cl = new CmdN2DPlaceSpliceSymbol(Drawing, this.Drawing.CurrentView.Scene);

            return cl;
        }

    }
}
