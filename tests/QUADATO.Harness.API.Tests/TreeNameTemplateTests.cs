using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Settings.Common;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // A tree name template of the project's workspace settings, built through the API: a property item whose
    // processors are added as one sequence.
    public class TreeNameTemplateTests
    {
        [Fact]
        public void EmptySequenceOfProcessorsAddsNothing()
        {
            HpdApi api = HpdApiInitTests.ProgramApi();
            string path = api.CreateProject("Harness8", HpdApiInitTests.NewDirectory());
            HpdApiInitTests.InProgram(api, path, project =>
            {
                var templates = project.Settings.Workspace.TreeNameTemplates.TreeNamesWorkspace;
                var template = templates.CreateTemplate(templates.OccTypeNames.First());
                var item = template.AddProperty(template.PropertyNames.First());
                string text = item.ItemText;

                item.AddSequenceOfProcessors(new List<ApiUvProcessor>());

                Assert.Empty(item.Processors);
                Assert.Equal(text, item.ItemText);
            });
        }
    }
}
