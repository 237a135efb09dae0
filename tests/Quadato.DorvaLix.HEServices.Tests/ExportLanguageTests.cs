using System;
using System.IO;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;
using Xunit;

namespace Quadato.DorvaLix.HEServices.Tests
{
    /// <summary>
    /// A page exported by 006's Export in a language asked for (the project is shown in it for the export): the
    /// project's displayed languages are put back afterwards, on the native-core stand-in.
    /// </summary>
    public unsafe class ExportLanguageTests : IDisposable
    {
        private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "exportlang-" + Guid.NewGuid().ToString("N"));

        public ExportLanguageTests()
        {
            Directory.CreateDirectory(m_strFolder);
        }

        public void Dispose()
        {
            Directory.Delete(m_strFolder, true);
        }

        [Fact]
        public void ExportInALanguageLeavesTheProjectInItsOwnLanguages()
        {
            const string file = "$(MD_PROJECTS)/ExportLanguage.qdx";
            Project project = new ProjectManager().OpenProject(file);
            void* hPage = NativeDataModel.Allocate(24);
            NativeDataModel.CreateObject(hPage, (uint)InternalTypeIds.TypeIds.Page, NativeDataModel.GetProjectId(Handle.Fetch(project)));
            NativeDataModel.SetAttribute(hPage, "Name", "1");
            Page page = new DMObjectsFinder(project).GetPages(null)[0];
            new Translate().SetDisplayedLanguages(file, "de_DE;fr_FR");

            new Export().GraphicPage(page, m_strFolder, Export.Format.PNG, 24, 100, Export.Compression.None, false, "en_US");

            Assert.True(File.Exists(Path.Combine(m_strFolder, "1.png")));
            Assert.Equal("de_DE;fr_FR", NativeHEServices.GetDisplayedLanguages(NativeHEServices.FindProjectId(file)));
        }
    }
}
