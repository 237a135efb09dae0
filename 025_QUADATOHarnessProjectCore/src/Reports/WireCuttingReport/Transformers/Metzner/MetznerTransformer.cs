/*
 * Connects the transformation steps to the CSV file. The file is created when the transformation
 * begins, each item is added to it while its properties are filled, and the file is written at the
 * end. Items pass through unchanged.
 */
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Metzner
{
    public class MetznerTransformer : TransformerWireEndsBase
    {
        private MetznerFile _metznerFile;

        public MetznerTransformer(WCRConfig config) : base(config)
        {
        }

        protected override void OnTransformationBegin(WCRConfig config)
        {
            _metznerFile = new MetznerFile(config);
        }

        protected override bool TransformEntry(ProcessedItem item)
        {
            return true;    //Items do not need further transformation
        }

        protected override bool OnTransformationEnd()
        {
            return _metznerFile.Write();
        }

        /// <summary>
        /// OnTransformationBegin must have run first, because it creates the file.
        /// </summary>
        protected override void FillProps(ProcessedItem item, Report.BaseReportEntry entry)
        {
            base.FillProps(item, entry);
            _metznerFile.AddItem(item);
        }
    }
}
