// The settings editor of the bill of
// materials report (ReportFormaterBOM.CreateEditor). It adds no options of its own to the base report
// editor, so it is the surface protection report's editor: the column list and the buttons.
namespace QUADATO.Harness.ProjectCore.Reports.Formaters.Editors
{
	using QUADATO.Harness.ProjectCore.Report;

	/// <summary>
	/// Report settings editor for bill of materials reports.
	/// </summary>
	public class EdRBOM : GaltaNexSurfProt
	{
		public EdRBOM(ReportFormater formater)
			: base(formater)
		{
		}
	}
}
