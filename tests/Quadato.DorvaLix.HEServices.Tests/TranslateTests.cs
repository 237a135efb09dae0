using Quadato.DorvaLix.DataModel;
using Xunit;

namespace Quadato.DorvaLix.HEServices.Tests
{
    /// <summary>
    /// A display language is taken out of a project opened through the data model by 006's Translate, on the
    /// native-core stand-in.
    /// </summary>
    public class TranslateTests
    {
        [Fact]
        public void RemovedLanguageIsNoLongerDisplayedAndAnUndisplayedOneIsRefused()
        {
            const string file = "$(MD_PROJECTS)/Languages.qdx";
            Project project = new ProjectManager().OpenProject(file);
            Translate translate = new Translate();
            translate.SetDisplayedLanguages(file, "de_DE;en_US;fr_FR");

            Assert.True(translate.RemoveProjectLanguage(project, "en_US"));
            Assert.False(translate.RemoveProjectLanguage(project, "en_US"));

            Assert.Equal("de_DE;fr_FR", NativeHEServices.GetDisplayedLanguages(NativeHEServices.FindProjectId(file)));
        }
    }
}
