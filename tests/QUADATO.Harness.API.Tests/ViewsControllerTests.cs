using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // The views of a nailboard opened in its view (as in NailboardShrinkTests): a view saved through the API is
    // put into a function-key slot.
    public class ViewsControllerTests
    {
        static ViewsControllerTests() => SimpleIoCContainer.TryRegisterType(typeof(QUADATO.Harness.ProjectCore.Reports.ReportColumnService));

        [Fact]
        public void ViewPutAgainIntoItsOwnSlotStaysThere()
        {
            HpdApiInitTests.ProgramApi();
            using (var h = new DesignedHarness())
            {
                var inputs = new Flex2DDrawingInputs("NB", h.Project, h.Variant);
                var harness = inputs.Harnesses[h.Harness.ID];
                harness.Use = true;
                inputs.Harnesses[h.Harness.ID] = harness;
                inputs.NailboardDisplayConfiguration = (NailboardDisplayConfiguration)h.Project.NailboardDisplayConfigurationSet.DefaultDisplayConfiguration;
                var nailboard = h.Project.CreateNailboard(inputs, h.Variant);
                var view = new GraphicsControl_NI();
                nailboard.CurrentView = view;
                Assert.True(nailboard.Read(DataReaderRequest.Full));
                nailboard.LayerMan.ZOrderMan = view.ZOrderMng;
                nailboard.IsOpened = true;
                nailboard.CommandInvoker = new CommandInvoker();
                var views = new QUADATO.Harness.API.Projects.Documents.Nailboard(nailboard.ID).Views;
                var saved = views.SaveCurrentView("Front");
                views.View1 = saved;

                views.View1 = views.View1;

                Assert.Equal(saved.Id, views.View1.Id);
            }
        }
    }
}
