/*
 * Feeds processed wires into the XML file. The file is created when the transformation begins.
 * Each item takes its translated directions from the property mapping while its properties are
 * filled, and is then added to the file. The file is written at the end, and FillProps depends on
 * OnTransformationBegin having run first.
 */
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Schleuniger
{
    public class SchleunigerTransformer : TransformerWireEndsBase
    {
        private SchleunigerFile _schleunigerFile;

        public SchleunigerTransformer(WCRConfig config) : base(config)
        {

        }

        protected override void FillProps(ProcessedItem item, Report.BaseReportEntry entry)
        {
            base.FillProps(item, entry);
            // These values end up in the directionTranslated element of each connection.
            item.Start.DirectionTranslated = this.PropertyMapping.GetValue(SchleunigerProps.DirectionTranslatedA, entry);
            item.End.DirectionTranslated = this.PropertyMapping.GetValue(SchleunigerProps.DirectionTranslatedB, entry);
            _schleunigerFile.AddWireItem(item);
        }

        protected override void OnTransformationBegin(WCRConfig config)
        {
            _schleunigerFile = new SchleunigerFile(config);
        }

        protected override bool TransformEntry(ProcessedItem item)
        {
            return true;    //Items do not need further transformation
        }

        protected override bool OnTransformationEnd()
        {
            return _schleunigerFile.Write();
        }
    }
}
