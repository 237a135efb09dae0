namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using System;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Geometries;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using QUADATO.Harness.ProjectCore.CableUnitGraph;

    /// <summary>
    /// Creator of point symbol styled component renderables
    /// </summary>
    /// <typeparam name="T">Type of related occurrence</typeparam>
    /// <typeparam name="TSYMBOL">Type of styled symbol</typeparam>
    abstract class StyledCdPointItemCreator<T, TSYMBOL> : StyledSingleItemCreator<T, TSYMBOL> where T : class where TSYMBOL : class
    {
        /// <summary>
        /// Current view region
        /// </summary>
        protected View _view;

        /// <summary>
        /// Adapter factory
        /// </summary>
        protected COccurrenceAdapterFactory _adapterFactory;

        /// <summary>
        /// Vertical offset for moved symbol in drawing scale
        /// </summary>
        protected float _verticalOffset;

        /// <summary>
        /// Horizontal offset for moved symbol in drawing scale
        /// </summary>
        protected float _horizontalOffset;

        /// <summary>
        /// create a dependant occ for a certain controllingOcc
        /// </summary>
        /// <param name="controllingOcc">controlling occurrence</param>
        /// <returns></returns>
        protected abstract BaseOccurrence CreateSymbolOccurrence(BaseOccurrence controllingOcc);

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="drawing">drawing</param>
        /// <param name="forceCreate">Force creation</param>
        /// <param name="forceRemove">Force removal</param>
        public StyledCdPointItemCreator(Flex2DDrawing drawing, bool forceCreate, bool forceRemove)
            : base(drawing, forceCreate, forceRemove)
        {
            // Default gap of 0.01 above or below the controller; there is no horizontal gap
            // because horizontal placement defaults to Middle.
            _verticalOffset = 0.01f;
            _horizontalOffset = 0.0f;
            _adapterFactory = new COccurrenceAdapterFactory();
        }

        protected override void CreateRelations(BaseOccurrence controllingOcc, BaseOccurrence dependant)
        {
            // Create relation between newly created and existing occ
            controllingOcc.ParentOrganizer.AddOccOccRelation(controllingOcc, dependant, RelationType.SymbolForSpecification, 0, CableDrawing.GetRelActs(RelationType.SymbolForSpecification), true);

            // Create relation to cable unit if any
            OccCCableUnit myCableUnit = CableDrawingUtilities.GetCableUnit(controllingOcc);
            // The cable unit relation needs both the unit and a non-negative sub-unit index; if
            // either is missing, only the specification relation is made.
            int subCblUnitIndex = CableDrawingUtilities.GetSubCableUnitIndex(controllingOcc);
            if (myCableUnit != null && subCblUnitIndex >= 0) {
                this._adapterFactory.GetAdapter(dependant).CreateCableUnitRelations(dependant, myCableUnit, CableDrawing, subCblUnitIndex);
            }
        }

        protected override void ArrangeDependant(BaseOccurrence reference, BaseGraphOcc toMove)
        {

            // The symbol is made visible for measuring, and its original visibility is restored at
            // the end.
            bool toMoveVisible = toMove.Visible;
            if (!toMove.Visible) {
                toMove.Visible = true;
            }

            // GetBoundingBox gives Box.Zero when the reference has no renderable, so the symbol is
            // then aligned to the origin.
            Box dependantBox = GetBoundingBox(reference);
            IRenderable renderable = toMove.GetRenderable();
            Box toMoveBox = Box.Zero;
            if (renderable != null)
                toMoveBox = renderable.BoundingBox;

            Point2 from = Point2.Zero;
            Point2 to = Point2.Zero;

            // Calculate aligned points for vertical position based on location.
            // Location defines the vertical position of the arranged symbol related
            // to the controlling dependant
            if (this.VerticalLocation == TxtVLocation.Bottom) {
                // Bottom: the top edge of the symbol is aligned with the bottom edge of the
                // controller.
                from = new Point2(dependantBox.Center.x, dependantBox.min.y);
                to = new Point2(toMoveBox.Center.x, toMoveBox.max.y);
            } else if (this.VerticalLocation == TxtVLocation.Center) {
                // Middle: the vertical centres are aligned, and no vertical offset is added
                // further down.
                from = new Point2(dependantBox.Center.x, Math2D.GetCenterPoint(dependantBox.min, dependantBox.max).y);
                to = new Point2(toMoveBox.Center.x, Math2D.GetCenterPoint(toMoveBox.min, toMoveBox.max).y);
            } else {
                // Top, and any other value: the bottom edge of the symbol is aligned with the top
                // edge of the controller.
                from = new Point2(dependantBox.Center.x, dependantBox.max.y);
                to = new Point2(toMoveBox.Center.x, toMoveBox.min.y);
            }

            // The move runs from the symbol point to the controller point; for example, controller
            // top 5 and symbol bottom 2 give a move of +3 in y.
            Vector2 move = new Vector2(to, from);
            // include offset
            if (this.VerticalLocation == TxtVLocation.Bottom)
                move = move + _verticalOffset * Vector2.NegativeUnitY;
            else if (this.VerticalLocation == TxtVLocation.Top)
                move = move + _verticalOffset * Vector2.UnitY;

            //apply offset
            toMove.Translation += move.ToVector3();



            // Measured again because the vertical move above changed where the symbol is.
            if (renderable != null)
                toMoveBox = renderable.BoundingBox;
            if (this.HorizontalLocation != TxtHLocation.Center) {
                if (this.HorizontalOffsetDirection == DirectionEnum.Left) {
                    // Left: the right edge of the symbol meets the left edge of the controller,
                    // and the multiplier of -1 then adds a gap.
                    move = new Vector2(dependantBox.min.x - toMoveBox.max.x, 0);
                } else if (HorizontalOffsetDirection == DirectionEnum.Right) {
                    move = new Vector2(dependantBox.max.x - toMoveBox.min.x, 0);
                }
                // With Unset, the move keeps the earlier vertical vector and the multiplier is 0,
                // so the same vertical move is applied a second time.
                move += this.HorizontalOffsetDirectionMultiplier * _horizontalOffset * Vector2.UnitX;
                toMove.Translation += move.ToVector3();
            }
            toMove.Visible = toMoveVisible;
        }

        /// <summary>
        /// horizontal location of symbol aligned to controlling occurrence
        /// </summary>
        protected virtual TxtHLocation HorizontalLocation
        {
            get { return TxtHLocation.Center; }
        }


        /// <summary>
        /// Determine bounding box of controlling occurrence
        /// </summary>
        /// <param name="controllingOcc"></param>
        /// <returns></returns>
        protected virtual Box GetBoundingBox(BaseOccurrence controllingOcc)
        {
            // Only graph occurrences have a renderable; anything else gives Box.Zero.
            if (controllingOcc is OccCGraphBase) {
                IRenderable contr = (controllingOcc as OccCGraphBase).GetRenderable();
                if (contr != null) {
                    // Determine bounding box even if symbol is not visible
                    bool contrVisible = contr.Visible;
                    // The visibility is switched on only for measuring and is restored before
                    // returning.
                    contr.Visible = true;
                    Box contrBbox = contr.BoundingBox;
                    contr.Visible = contrVisible;
                    return contrBbox;
                }
            }
            return Box.Zero;
        }

        /// <summary>
        /// Set the first 2D view for the given occurrence
        /// </summary>
        /// <param name="occ"></param>
        /// <returns></returns>
        protected virtual bool FindView(BaseOccurrence occ)
        {
            _view = GetFirst2DView(occ);

            return _view != null;
        }

        protected override BaseOccurrence CreateDependantOccurrence(BaseOccurrence controllingOcc)
        {
            // Without a 2D view there is nowhere to draw, so nothing is created.
            _view = GetFirst2DView(controllingOcc);
            if (_view == null)
                return null;

            BaseOccurrence newOcc = CreateSymbolOccurrence(controllingOcc);
            if (newOcc == null)
                return newOcc;

            // The symbol must be in the drawing before its graphics are loaded and attached.
            _drawing.AddOccurrence(newOcc);

            // The cast gives null for a symbol that is not nail work, which would fail inside
            // CreateRenderable.
            CreateRenderable(newOcc as OccBaseNailWork);
            if (newOcc is OccBaseNailWork) {
                (newOcc as OccBaseNailWork).Scale_VH = new QUADATO.Harness.Core.Props.ValueHolder(1D);
            }
            return newOcc;
        }

        protected virtual void CreateRenderable(OccBaseNailWork symbol)
        {
            // Load, attach and finalize must run in this order; the view comes from the _view set
            // just before.
            symbol.LoadGraphics(_view.ID);
            symbol.AttachGraphics(RenderableRoot);
            symbol.FinalizeLoadGraphic();
        }

        /// <summary>
        /// Horizontal offset definder where the symbol will be placed w.r.t. to the controlling occ
        /// </summary>
        protected virtual DirectionEnum HorizontalOffsetDirection
        {
            get
            {
                return DirectionEnum.Right;
            }
        }

        /// <summary>
        /// Horizontal offset multiplier, defines whether the symbol will be moved in positive or
        /// negative direction
        /// </summary>
        protected virtual int HorizontalOffsetDirectionMultiplier
        {
            get
            {
                // Left gives -1, Right gives 1, and anything else gives 0, which removes the
                // horizontal gap.
                switch (HorizontalOffsetDirection) {
                    case DirectionEnum.Left:
                        return -1;
                    case DirectionEnum.Right:
                        return 1;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Null when the drawing is not a flex cable drawing.
        /// </summary>
        protected FlexCableDrawing CableDrawing { get { return _drawing as FlexCableDrawing; } }
        protected virtual TxtVLocation VerticalLocation { get { return TxtVLocation.Top; } }
    }
}
