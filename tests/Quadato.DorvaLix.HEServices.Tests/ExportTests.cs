/*
 * PageWithPump opens a project, creates a page named "1" and places a function "-K1" at (100, 50)
 * on it. One test exports the page as a PNG and checks the returned path and the image width. The
 * other exports it through the "Plain" scheme to a DXF file and reads the lines back. The
 * constructor creates the output folder and sets the file type for the "Plain" scheme.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;
using Xunit;

namespace Quadato.DorvaLix.HEServices.Tests
{
    /// <summary>
    /// A page of a project opened through the data model, holding a function, is exported by 006's Export on the
    /// native-core stand-in: as an image and as a DXF file, which the tests read back.
    /// </summary>
    public unsafe class ExportTests : IDisposable
    {
        private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));

        public ExportTests()
        {
            Directory.CreateDirectory(m_strFolder);
            // The "Plain" scheme named in this setting is the one DxfDwgPageToDisk is called with,
            // so that export writes DXF.
            NativeCoreHost.SetSetting("USER.DxfDwgExport.Plain.FileType", "DXF");
        }

        public void Dispose()
        {
            Directory.Delete(m_strFolder, true);
        }

        private static Page PageWithPump(string strFile)
        {
            Project project = new ProjectManager().OpenProject(strFile);
            void* hPage = NativeDataModel.Allocate(24);
            NativeDataModel.CreateObject(hPage, (uint)InternalTypeIds.TypeIds.Page, NativeDataModel.GetProjectId(Handle.Fetch(project)));
            Page page = new DMObjectsFinder(project).GetPages(null)[0];
            // The page name "1" becomes the exported image's file name, "1.png".
            page.Properties.PAGE_NAME = "1";
            Function function = new Function();
            function.Create(page, Function.Enums.Category.Wire);
            function.Name = "-K1";
            function.Location = new PointD(100, 50);
            return page;
        }

        [Fact]
        public void PageExportedAsPngIsWrittenInTheWidthAsked()
        {
            Page page = PageWithPump("$(MD_PROJECTS)/ExportPng.qdx");

            // The 300 passed here is the width the bitmap must have when it is read back.
            string strFile = new Export().GraphicPageEx(page, m_strFolder, Export.Format.PNG, 24, 300, Export.Compression.None, false);

            Assert.Equal(Path.Combine(m_strFolder, "1.png"), strFile);
            using (Bitmap image = new Bitmap(strFile))
            {
                Assert.Equal(300, image.Width);
            }
        }

        [Fact]
        public void PageExportedAsDxfHoldsItsFunction()
        {
            Page page = PageWithPump("$(MD_PROJECTS)/ExportDxf.qdx");

            new Export().DxfDwgPageToDisk(page, "Plain", m_strFolder, "page1.dxf");

            string[] lines = File.ReadAllLines(Path.Combine(m_strFolder, "page1.dxf"));
            // After the first four lines, the next eight are DXF group code/value pairs: code 0
            // with POINT starts the entity, code 8 carries "1", and codes 10 and 20 carry X = 100
            // and Y = 50, the function's location.
            Assert.Equal(new[] { "0", "POINT", "8", "1", "10", "100", "20", "50" }, lines.Skip(4).Take(8));
            Assert.Contains("-K1", lines);
            // A DXF file ends with the EOF line, so this checks that the file was written to the
            // end.
            Assert.Equal("EOF", lines[lines.Length - 1]);
        }
    }
}
