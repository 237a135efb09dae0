// A wire list opened in its document (026 DocReport) and exported through the API (018 Report.Export, which runs 017
// CmdExportReports.ExportReport over the program's ICtrlReport, 026 CtrlReport) to each format it offers.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ClosedXML.Excel;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tests;
using QUADATO.Harness.Studio;
using QUADATO.Harness.Studio.Forms;
using Xunit;
using static QUADATO.Harness.API.Common.Enums.ApiExportReportType;

namespace QUADATO.Harness.API.Tests
{
    /// <summary>
    /// The exported files are checked against the opened grid's own column names and captions
    /// rather than fixed texts.
    /// </summary>
    public class ReportExportTests
    {
        [Fact]
        public void WireListOpenedInItsDocumentShowsItsTextColumnsAndExportsToEachFormat()
        {
            // ProgramApi starts the process's shared API as the program does; the harness below is
            // built outside the API and only reopened through it.
            HpdApi api = HpdApiInitTests.ProgramApi();
            using (var h = new DesignedHarness())
            {
                var sources = new List<ReportSource> { new ReportSource(h.Designer.ID, h.Designer.Name, DerivationSourceDataType.Designer) };
                h.Project.CreateReport("WL", h.Variant, sources, "", false, typeof(WireListReporter).AssemblyQualifiedName);
                // The designer must write without error and Lock must return null before the save,
                // so the report and designer are stored with the project.
                Assert.True(h.Designer.Write());
                Assert.Null(h.Project.Lock());
                h.Project.SaveProject();
                // Dropping the current project and SelfControler's hashes makes the project the
                // API opens the one read back from the saved file.
                FlexProject.CurrentProject = null;
                SelfControler<FlexProject>.ClearAllHashes();
                using (var app = new StudioApp(null, null))
                {
                    app.Show();
                    Application.DoEvents();
                    // DesignedHarness saves its project in h.Dir under the name "PH" with
                    // FlexProject's extension.
                    var project = api.OpenProject(Path.Combine(h.Dir, "PH." + FlexProject.EXTENSION));
                    var report = project.GetVariants().Single().GetReports().Single();
                    report.Open(false, false);
                    // Opening the report through the API must leave exactly one DocReport among
                    // the program's open documents.
                    var doc = app.OpenedDocuments.OfType<DocReport>().Single();

                    // The document's grid: a header row, then the wire with its ends and the order quantity in pieces.
                    var grid = doc.Controls.OfType<Control>().SelectMany(Controls).OfType<FlexFlexGrid>().Single();
                    // Row 0 is the header, so row 1 is the wire's row; a cell that holds no string
                    // reads as null.
                    string Cell(string column) => grid[1, grid.Cols.IndexOf(column)] as string;
                    // One header row plus one row for the harness's single wire.
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal(new[] { h.Wire.Name, h.X1.Name, "P:1", h.X2.Name, "P:1" }, new[] { "WireName", "ConnectorFrom", "PinFrom", "ConnectorTo", "PinTo" }.Select(Cell));
                    Assert.Equal("1", Cell("MinimumOrderQuantity").Trim());

                    string dir = HpdApiInitTests.NewDirectory();
                    // Each export writes a file named after the report, WL, with the format's
                    // extension, into the same folder.
                    foreach (var type in new[] { TxtReport, CsvReport, XmlReport, XlsxReport })
                        report.Export(type, dir);

                    string[] txt = File.ReadAllLines(Path.Combine(dir, "WL.txt"));
                    Assert.Equal(2, txt.Length);
                    // The text export's header holds column captions, not column names, so the
                    // wire column is found by the grid column's caption.
                    int wireCol = txt[0].Split('\t').ToList().IndexOf(grid.Cols["WireName"].Caption);
                    Assert.Equal(h.Wire.Name, txt[1].Split('\t')[wireCol]);
                    // The CSV file must equal the text file line for line, with tabs replaced by
                    // semicolons.
                    Assert.Equal(txt.Select(l => l.Replace('\t', ';')), File.ReadAllLines(Path.Combine(dir, "WL.csv")));
                    var data = XDocument.Load(Path.Combine(dir, "WL.xml")).Root.Elements("Data").Single();
                    Assert.Equal(h.X2.Name, data.Element("ConnectorTo").Value);
                    // ClosedXML counts rows and columns from 1, so the grid's 0-based column index
                    // gets 1 added, and row 2 is the first row under the header.
                    using (var book = new XLWorkbook(Path.Combine(dir, "WL.xlsx")))
                        Assert.Equal(h.X1.Name, book.Worksheet("WL").Cell(2, grid.Cols.IndexOf("ConnectorFrom") + 1).GetString());

                    report.Close();
                    project.Close();
                }
            }
        }

        /// <summary>
        /// Yields the control itself and then every descendant, depth first, so the grid is found
        /// however deeply the document nests it.
        /// </summary>
        private static IEnumerable<Control> Controls(Control c) => new[] { c }.Concat(c.Controls.OfType<Control>().SelectMany(Controls));
    }
}
