/*
 * Places a drawing header chosen in the part browser, which is filtered to drawing-header items.
 * It uses the plain place operator, with no control-point linking. Before the shared created
 * handler assigns the layer and finishes, it replaces the header's items with the structure
 * returned by GetUpdatedDHStructure.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Actuator.Operators.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    public class CmdN2DPlaceDH : BaseN2DPlaceBrowseCommand
    {
        public CmdN2DPlaceDH(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode) { }

        protected override BaseN2DPlace GetPlaceOperator()
        {
            return new OpN2DPlaceDrawing(Drawing, _parentNode);
        }

        protected override CategoryType[] _Filter => new[]{CategoryType.DrawingHeader};

        protected override string GetPartBrowserCaption()
        {
            return LRS.Instance["Nailboard", "pbSelectDH", "pbSelectDH"];
        }
        
        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            // Skipped when no occurrence exists; the cast assumes _occ is a drawing header.
            if(_occ != null)
                ((OccNDrawingHeader)_occ).DHItems = ((OccNDrawingHeader)_occ).GetUpdatedDHStructure();
            base.Cmd2DCommand_ObjectCreated(sender, e);
        }
        #region Cloneable

        public override object Clone()
        {
            return null;
        }


        #endregion
    }
}
