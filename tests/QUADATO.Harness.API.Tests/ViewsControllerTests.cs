using QUADATO.Harness.Common.IoC;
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
                var nailboard = NailboardShrinkTests.OpenNailboard(h);
                var views = new QUADATO.Harness.API.Projects.Documents.Nailboard(nailboard.ID).Views;
                var saved = views.SaveCurrentView("Front");
                views.View1 = saved;

                views.View1 = views.View1;

                Assert.Equal(saved.Id, views.View1.Id);
            }
        }
    }
}
