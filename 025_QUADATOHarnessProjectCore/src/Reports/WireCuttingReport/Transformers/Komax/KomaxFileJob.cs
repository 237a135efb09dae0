/*
 * Builds job.dds as INI sections: one DeleteAllJobs section, then one NewJob section per article
 * package. In each NewJob section the job name and the article key are both the package key, and
 * total pieces and batch size are both the package item count.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Komax
{
	public class KomaxFileJob : KomaxFileBase
	{
		const string DELETEALL = "DeleteAllJobs";
		const string SECTION = "NewJob";
		const string JOB = "Job";
		const string ARTICLE_KEY = "ArticleKey";
		const string TOTAL = "TotalPieces";
		const string BATCHSIZE = "BatchSize";

		public KomaxFileJob(string directory) : base(directory)
		{
		}

		protected override string Filename
		{
			get
			{
				return "job.dds";
			}
		}

		public void AddDeleteAll()
		{
			var sectionItem = new IniWriter.Section(DELETEALL);
			AddSection(sectionItem);
		}

		/// <summary>
		/// The section is registered before its values are filled, and the values are then added to
		/// that same object. For example, a package keyed NEWLEADSET3 holding 12 items gives
		/// Job=NEWLEADSET3, ArticleKey=NEWLEADSET3, TotalPieces=12 and BatchSize=12.
		/// </summary>
		public void AddJob(ItemsPackage article)
		{
			var sectionItem = new IniWriter.Section(SECTION);
			AddSection(sectionItem);

			sectionItem.Values.Add(JOB, article.Key);
			sectionItem.Values.Add(ARTICLE_KEY, article.Key);
			sectionItem.Values.Add(TOTAL, article.Count.ToString());
			sectionItem.Values.Add(BATCHSIZE, article.Count.ToString());
		}
	}
}
