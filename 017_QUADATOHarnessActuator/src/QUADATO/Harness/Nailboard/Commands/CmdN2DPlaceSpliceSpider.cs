// The nailboard half of the partial class CmdN2DPlaceSpliceSpider (the abstract
// CreateOccRndr(OccNSpecialComponentBase) of its base). It does for a nailboard splice what the cable-drawing overload in CmdN2DPlaceSpecialComponents.cs does.
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Nailboard.Commands
{
    public partial class CmdN2DPlaceSpliceSpider
    {
        /// <summary>
        /// Builds a spider occurrence of a nailboard splice and its renderable at the origin; null if the
        /// parent node refuses the renderable.
        /// </summary>
        public override BaseTransform2DVHSyncRenderable CreateOccRndr(OccNSpecialComponentBase occSpecialComponent)
        {
            _occ = new OccNSpliceSpider(this.Drawing, occSpecialComponent);
            _drawing.AddOccurrence(_occ);

            SpliceSpiderCols spiderCols = new SpliceSpiderCols(true);
            float[] angles = ((OccNSpliceSpider)_occ).GetAngles(occSpecialComponent);
            var texts = ((OccNSpliceSpider)_occ).GetTexts(occSpecialComponent, spiderCols);

            var diagSet = new SpiderDiagramSettings();

            if (this.Nailboard != null)
            {
                diagSet = this.Nailboard.CurrentDisplayConfiguration.SpiderDiagram;
            }
            else if (this.CableDrawing != null)
            {
                diagSet = this.CableDrawing.CurrentDisplayConfiguration.SpiderDiagram;
            }

            this._CreatedEntity = new R2DSpliceSpider(Point3.Zero, angles, texts, (float)diagSet.LegLength.NumVal, spiderCols, diagSet.Font, true);

            if (!_parentNode.Add(this._CreatedEntity))
            {
                return null;
            }
            _occ.AddRenderable(this._CreatedEntity, _parentNode);

            return (R2DSpliceSpider)this._CreatedEntity;
        }
    }
}
