/*
 * Abstract command that places a symbol occurrence at a given position in a 2D drawing and links
 * it to an existing occurrence. Execute asks GetSymbolOccurrence for the occurrence and adds it to
 * the drawing. It then loads graphics for the stored library view id and attaches them under the
 * parent node. Finally it assigns a layer, builds the relations and moves the renderable to the
 * position before Finish. Subclasses supply the occurrence; the base version breaks and returns
 * null.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.Core.Graphicals;

namespace QUADATO.Harness.Nailboard.Commands.Comon2D
{
    public abstract class CmdN2DPlaceSymbolFromApi : QUADATO.Harness.Actuator.Commands.Common2D.BaseN2DPlaceCommand
    {
        /// <summary>
        /// The occurrence the new symbol is tied to. Its runtime type decides which relations
        /// SetUpRelations creates.
        /// </summary>
        protected BaseOccurrence _point;
        protected string _libViewId;
        protected Point3 _position;
        public CmdN2DPlaceSymbolFromApi(Flex2DDrawing drawing, BaseOccurrence point, Point3 position, string libViewId) : base(drawing, drawing.CurrentView.Scene)
        {
            _point = point;
            _position = position;
            _libViewId = libViewId;
        }
        #region overrides
        public override void Execute()
        {
            _occ = GetSymbolOccurrence();
            // A null occurrence ends Execute without Finish; the base GetSymbolOccurrence has
            // already called Break in that case.
            if (_occ == null)
                return;
            _drawing.AddOccurrence(_occ);
            // Graphics are loaded, attached and finalized in this order before GetRenderable is
            // asked for the result.
            _occ.LoadGraphics(_libViewId);
            _occ.AttachGraphics(_parentNode);
            _occ.FinalizeLoadGraphic();
            _CreatedEntity = _occ.GetRenderable();
            if (_CreatedEntity == null)
            {
                // Break runs after the occurrence has already been added to the drawing.
                Break();
                return;
            }
            // The layer is assigned before relations are set up and before the renderable is
            // positioned.
            OccAsBaseNailboard.AssignLayer();
            SetUpRelations();
            PlaceRenderableToScene(_CreatedEntity);
            Finish();
        }
        #endregion
        #region props

        public IEnumerable<OccBaseNailboard> CreatedOccurrences
        {
            get { return CreatedOccs; }
        }
        #endregion
        #region methods

        /// <summary>
        /// Subclasses must override this; the base version breaks the command and returns null, so
        /// Execute stops there.
        /// </summary>
        protected virtual BaseGraphOcc GetSymbolOccurrence()
        {
            Break();
            return null;
        }
        protected virtual void SetUpRelations()
        {
            //first initialize relations
            if(_point is OccBaseNailboard)
            {
                // Passed negated as the last argument, so that argument is false for connectors
                // and true for other symbols.
                bool isConn = _occ is OccNConnector;
                Nailboard.AddOccOccRelation(_point, _occ, RelationType.Topology, 0, Nailboard.GetRelActs(RelationType.Topology),!isConn);
                //add derivation initiator - harness
                OccNHarness harness = (_point as OccBaseNailboard).GetHarness();
                if(harness != null)
                {
                    // Copies the harness scale rate into the new occurrence's scale holder before
                    // the derivation root relation is added.
                    OccAsBaseNailboard.Scale_VH = new Core.Props.ValueHolder(harness.HarnessScale.GetScaleRate());
                    Nailboard.AddDrawingDerivationRootRelation(harness, OccAsBaseNailboard, (OccBaseNailboard)_point, isConn);
                }
            }
            // This is a separate check, not an else branch, so a point matching both types would
            // receive both sets of relations.
            if(_point is OccCGraphBase occ)
            {
                CableDrawing.AddOccOccRelation(_point, _occ, RelationType.Topology, 0, CableDrawing.GetRelActs(RelationType.Topology), true);
                // Also links the new occurrence to the point's cable unit and its sub-cable index.
                CableDrawing.AddCableUnitOccRelation(occ.GetCableUnit(), occ.GetSubCableUnitIndex(), _occ);
            }
        }
        protected virtual void PlaceRenderableToScene(IRenderable renderable)
        {
            // The stored position becomes the renderable's translation, and RenderControl is
            // called afterwards.
            renderable.Translation = _position.ToVector3();
            RenderControl();
        }
        #endregion
    }
}
