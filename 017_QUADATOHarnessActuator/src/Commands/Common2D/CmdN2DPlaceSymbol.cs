/*
 * Places a 2D symbol chosen in the part browser, which is filtered to Symbol2D items, using its
 * base's point-linking placement flow.
 */
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    public class CmdN2DPlaceSymbol : BaseN2DPlaceBrowseCommandToPoint
    {
        public CmdN2DPlaceSymbol(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode) { }

        protected override CategoryType[] _Filter => new[] {CategoryType.Symbol2D};

        protected override string GetPartBrowserCaption()
        {
            return LRS.Instance["Nailboard", "pbSelectSymbol", "pbSelectSymbol"];
        }

        #region Cloneable

        public override object Clone()
        {
            // The clone takes the drawing's current scene as its parent node and is handed the
            // placed part ID, version and view name through SetReinvokeFields.
            var res = new CmdN2DPlaceSymbol(Drawing, Drawing.CurrentView.Scene);

            res.SetReinvokeFields(_placedPartId, _placedPartVer, _placeViewName);
            return res;
        }

        #endregion
    }
}
