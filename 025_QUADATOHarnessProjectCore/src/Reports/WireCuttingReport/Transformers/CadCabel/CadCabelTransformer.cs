/*
 * Feeds wire items into one CadCabelFile. The file is created when the transformation begins, and
 * each item is given its cable code and wire type from the property mapping and queued during
 * FillProps. At the end the file is written, and its result becomes the result of the
 * transformation.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.CadCabel
{
	public class CadCabelTransformer : TransformerWireEndsBase
	{
		private CadCabelFile _cadCabelFile;

		public CadCabelTransformer(WCRConfig config) : base(config)
		{
		}

		protected override void OnTransformationBegin(WCRConfig config)
		{
			_cadCabelFile = new CadCabelFile(config);
		}

		/// <summary>
		/// This step has nothing left to do, because FillProps has already queued the item.
		/// </summary>
		protected override bool TransformEntry(ProcessedItem item)
		{
			return true;
		}

		protected override bool OnTransformationEnd()
		{
			return _cadCabelFile.Write();
		}

		protected override void FillProps(ProcessedItem item, BaseReportEntry entry)
		{
			base.FillProps(item, entry);

			item.CadCabelCode = PropertyMapping.GetValue(CadCabelProps.CableCode, entry);
			item.CadCabelWireType = PropertyMapping.GetValue(CadCabelProps.WireType, entry);
			// This relies on OnTransformationBegin having created _cadCabelFile before any
			// FillProps call.
			_cadCabelFile.AddItem(item);
		}
	}
}
