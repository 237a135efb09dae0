/*
 * Creates connector symbol occurrences for the shared connector placement command. One
 * CreateOccRndr overload serves nailboard objects and the other serves cable drawing objects. Each
 * builds an OccNConnectorSymbol, adds it to the drawing, loads and attaches the chosen symbol
 * graphics, and returns its renderable. Each returns null when the object is not connectable.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.Nailboard.Commands
{
    public class CmdN2DPlaceConnSymbol : Harness.Actuator.Commands.Common2D.CmdN2DPlaceConnBase
    {
        public CmdN2DPlaceConnSymbol(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode, true)
        { }

        /// <summary>
        /// Nailboard overload: only IConnectableOccurrence2D objects produce a symbol; for any
        /// other object it returns null and nothing is added.
        /// </summary>
        public override BaseTransform2DVHSyncRenderable CreateOccRndr(OccBaseNailboard occ, OccNBasePoint occPt, string selSymbol)
        {
            if (occ is IConnectableOccurrence2D)
            {
                _occ = new OccNConnectorSymbol(Drawing, (IConnectableOccurrence2D)occ);
                // The harness is kept in _Harness so the nailboard scale can be set after the
                // graphics load.
                _Harness = occ.GetHarness();
            }
            else
            {
                return null;
            }

            _drawing.AddOccurrence(_occ);

            _occ.LoadGraphics(selSymbol);
            _occ.AttachGraphics(_parentNode);
            _occ.FinalizeLoadGraphic();


            OccNHarness harness = _Harness;
            if (harness != null)
            {
                // The nailboard scale follows the harness scale rate; without a harness it is left
                // as is.
                OccAsBaseNailboard.Scale_VH = new ValueHolder(harness.HarnessScale.GetScaleRate());
            }

            // Null when the renderable is not a BaseTransform2DVHSyncRenderable, even though the
            // occurrence has already been added.
            return _occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
        }

        /// <summary>
        /// Cable drawing overload: same load sequence as the nailboard overload, with no harness or
        /// scale update.
        /// </summary>
        public override BaseTransform2DVHSyncRenderable CreateOccRndr(BaseOccurrence occ, OccCGraphBase occPt, string selSymbol)
        {
            var cableOccCObj = occ as Harness.ProjectCore.Occurrences.CableDrawing.OccCConnectableObject;

            if (cableOccCObj == null) { return null; }

            _occ = new Harness.ProjectCore.Occurrences.Nailboard.OccNConnectorSymbol(Drawing, cableOccCObj);

            _drawing.AddOccurrence(_occ);

            _occ.LoadGraphics(selSymbol);
            _occ.AttachGraphics(_parentNode);
            _occ.FinalizeLoadGraphic();
            return _occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
        }

        public override object Clone()
        {
            // The clone is a fresh command on the current view's scene and does not copy this
            // command's parent node or placement state.
            return new CmdN2DPlaceConnSymbol(Drawing, Drawing.CurrentView.Scene);
        }
    }
}
